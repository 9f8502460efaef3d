using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Access;
using App.Converters;
using App.Core;
using App.Printing2;
using App.Reports;
using Bindings;
using Dialogs2;
using Layout;
using Xunit;

namespace Tests
{
    public class PrintingTests
    {
        /// <summary>
        /// The parameters and converters as MainForm builds them.
        /// </summary>
        private static (ParameterRegistry, ConverterRegistry) Model()
        {
            ParameterRegistry registry = new RegisterBank(new StartupPrompt(new MessageBoxService(null))).GetPrimaryRegister();
            // CreateConverterRegistry is called by name, so renaming it breaks at run time.
            return (registry, MainFormParts.Call<ConverterRegistry>("CreateConverterRegistry", registry));
        }

        /// <summary>
        /// The font CellPainter.SetDepth(100) gives.
        /// </summary>
        private static Font Font100()
        {
            return new Font(SystemFonts.DefaultFont.FontFamily, SystemFonts.DefaultFont.SizeInPoints, SystemFonts.DefaultFont.Style);
        }

        /// <summary>
        /// The sheet with the most cells: it spreads over pages both ways.
        /// </summary>
        private static string LargestSheet()
        {
            // Only sheets with a legend take part. On a tie, the first in enumeration order wins.
            return ReportLayouts.GetAllSheets().Where(s => s.Value.GetLegend() != null)
                .OrderByDescending(s => s.Value.GetRules().GetGroups().Sum(g => g.Rows.Sum(r => r.Cells.Count))).First().Key;
        }

        private static string[] Texts(ReportSection body)
        {
            // Hidden rows, cells not rendered and empty texts are left out.
            return body.GetRows().Where(r => r.IsVisible()).SelectMany(r => r.Cells().Where(c => c.ShouldRender())).Select(c => c.Text()).Where(t => !string.IsNullOrEmpty(t)).ToArray();
        }

        [Fact]
        public void ASheetLaysOutAcrossThenDownAndEachPageHoldsItsHeaderAndCells()
        {
            var (registry, converters) = Model();
            string sheet = LargestSheet();
            ReportLayout layout = CellFactory.CreateColumnCell(registry, converters, ReportLayouts.GetSheet(sheet), Font100());
            ReportSection body = layout.GetBody();
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                layout.Arrange(graphics);
                // A page that holds about half the sheet each way.
                var bounds = new Rectangle(0, 0, body.GetSize().Width * 6 / 10, layout.GetHeader().GetHeight() + layout.GetFooter().GetHeight() + body.GetSize().Height * 6 / 10);
                var pages = new List<(int Row, int Column, string Title, string[] Texts)>();
                bool more;
                do
                {
                    layout.SetBounds(bounds);
                    pages.Add((body.GetRowOffset(), body.GetColumnOffset(), layout.GetHeader().GetTitle(), Texts(body)));
                    more = body.MoveToNextColumn();
                    // With no column left on this row, the body moves down a row and starts again
                    // at column 0.
                    if (!more && body.MoveToNextRow())
                    {
                        body.SetColumnOffset(0);
                        more = true;
                    }
                }
                while (more);

                Assert.Contains(pages, p => p.Column > 0);
                Assert.Contains(pages, p => p.Row > 0);
                // Columns across first: the row offset only grows, and each new row starts again at column 0.
                for (int i = 1; i < pages.Count; i++)
                {
                    // Each page either starts a new row at column 0, or stays on the same row one
                    // column further on.
                    Assert.True(pages[i].Row > pages[i - 1].Row ? pages[i].Column == 0 : pages[i].Row == pages[i - 1].Row && pages[i].Column > pages[i - 1].Column);
                }
                Assert.All(pages, p => Assert.Equal(pages[0].Title, p.Title));
                Assert.False(string.IsNullOrEmpty(pages[0].Title));
                Assert.All(pages, p => Assert.NotEmpty(p.Texts));
                string[] all = body.GetRows().SelectMany(r => r.Cells()).Select(c => c.Text()).Where(t => !string.IsNullOrEmpty(t)).Distinct().ToArray();
                // Every non-empty body text appears on at least one page.
                Assert.Empty(all.Except(pages.SelectMany(p => p.Texts)));

                // The painter the print job drives gives the same number of pages on the same page size.
                var painter = new CellPainter(new[] { sheet }, registry, converters);
                painter.SetDepth(100);
                // Render returns false while pages remain, so the page it returns true on is
                // counted by starting at 1.
                int printed = 1;
                while (!painter.Render(graphics, bounds))
                {
                    printed++;
                }
                Assert.Equal(pages.Count, printed);
            }
        }

        [Fact]
        public void PrintingToThePdfPrinterGivesAPdfWithThePagesOfThePreview()
        {
            Assert.True(PrinterSettings.InstalledPrinters.Count > 0, "no printer: run stubs/printer/setup.sh");
            var (registry, converters) = Model();
            string sheet = LargestSheet();
            var printer = new DocumentPrinter();

            // The preview's pass, as the preview window makes it: its page count is what the status shows.
            EventHandler<PrintRequestEventArgs> toPreview = (s, e) => e.GetDocument().PrintController = new PreviewPrintController();
            printer.AddPrepareHandler(toPreview);
            printer.Print(new CellPainter(new[] { sheet }, registry, converters), sheet);
            printer.RemovePrepareHandler(toPreview);
            int pages = printer.GetPageIndex();
            Assert.True(pages > 1);

            string folder = PdfFolder();
            string[] before = Directory.GetFiles(folder, "*.pdf");
            printer.Print(new CellPainter(new[] { sheet }, registry, converters), sheet);
            Assert.Equal(pages, printer.GetPageIndex());

            string text = null;
            // Polls up to 300 times at 100 ms, about 30 seconds, until a new PDF ends in %%EOF and
            // so is fully written.
            for (int i = 0; i < 300 && (text == null || !text.TrimEnd().EndsWith("%%EOF", StringComparison.Ordinal)); i++)
            {
                Thread.Sleep(100);
                string pdf = Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault();
                text = pdf == null ? null : Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
            }
            Assert.NotNull(text);
            // The lookahead skips "/Type /Pages", so only page objects are counted.
            Assert.Equal(pages, Regex.Matches(text, @"/Type\s*/Page\b(?!s)").Count);
        }

        /// <summary>
        /// Where cups-pdf writes, from its configuration (stubs/printer/setup.sh sets it).
        /// </summary>
        private static string PdfFolder()
        {
            // The last "Out " line is used, as the later setting.
            string line = File.ReadAllLines("/etc/cups/cups-pdf.conf").Last(l => l.StartsWith("Out ", StringComparison.Ordinal));
            return line.Substring(4).Trim();
        }
    }
}
