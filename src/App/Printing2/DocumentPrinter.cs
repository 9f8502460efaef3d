/*
 * Prints through System.Drawing.Printing by driving an IRenderer one page at a time. Print builds
 * a PrintDocument with fixed margins and with a printer name checked against the installed
 * printers. It wires the BeginPrint and PrintPage events and lets prepare handlers inspect the
 * document or cancel before printing. OnBeginPrint resets paging and passes the persisted start
 * page to the renderer. OnPrintPage then renders into the margin bounds until the renderer reports
 * the last page. The renderer field is set only while Print runs, and the event handlers depend on
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using App.Contracts;

namespace App.Printing2
{
    /// <summary>
    /// Print goes ahead only if cancel is false once all handlers have run, so a later handler can
    /// clear an earlier cancel.
    /// </summary>
    internal class PrintRequestEventArgs : EventArgs
    {
        private readonly PrintDocument document;

        private bool cancel;

        public PrintDocument GetDocument()
        {
            return document;
        }

        public bool GetCancel()
        {
            return cancel;
        }

        public void SetCancel(bool value)
        {
            cancel = value;
        }

        public PrintRequestEventArgs(PrintDocument document)
        {
            this.document = document;
        }
    }
    internal sealed class DocumentPrinter
    {
        /// <summary>
        /// Margins are in hundredths of an inch, as System.Drawing.Printing.Margins expects: 0.79
        /// in left, 0.59 in top, 0.2 in right and bottom.
        /// </summary>
        private const int LeftMargin = 79;

        private const int TopMargin = 59;

        private const int RightMargin = 20;

        private const int BottomMargin = 20;

        private IRenderer renderer;

        private int pageIndex;

        private EventHandler<PrintRequestEventArgs> prepareHandlers;

        /// <summary>
        /// Starts true so IsLastPage reports true before any job; OnBeginPrint sets it false.
        /// </summary>
        private bool lastPage = true;

        public int GetPageIndex()
        {
            return pageIndex;
        }

        private void SetPageIndex(int value)
        {
            pageIndex = value;
        }

        public bool IsLastPage()
        {
            return lastPage;
        }

        private void SetLastPage(bool value)
        {
            lastPage = value;
        }

        /// <summary>
        /// The start page is read from and written to AppData rather than kept in this object.
        /// </summary>
        public int GetStartPage()
        {
            return AppData.GetStartPage();
        }

        public void SetStartPage(int value)
        {
            AppData.SetStartPage(value);
        }

        public void AddPrepareHandler(EventHandler<PrintRequestEventArgs> handler)
        {
            // Combines onto a snapshot and swaps it in only if the field still holds that
            // snapshot. If another thread changed the field in between, it retries with the newer
            // value so that no handler is lost.
            EventHandler<PrintRequestEventArgs> current = prepareHandlers;
            EventHandler<PrintRequestEventArgs> expected;
            do
            {
                expected = current;
                EventHandler<PrintRequestEventArgs> combined = (EventHandler<PrintRequestEventArgs>)Delegate.Combine(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref prepareHandlers, combined, expected);
            }
            while (current != expected);
        }

        public void RemovePrepareHandler(EventHandler<PrintRequestEventArgs> handler)
        {
            // Same compare-and-swap retry as AddPrepareHandler, removing instead of combining.
            EventHandler<PrintRequestEventArgs> current = prepareHandlers;
            EventHandler<PrintRequestEventArgs> expected;
            do
            {
                expected = current;
                EventHandler<PrintRequestEventArgs> remaining = (EventHandler<PrintRequestEventArgs>)Delegate.Remove(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref prepareHandlers, remaining, expected);
            }
            while (current != expected);
        }

        public void Print(IRenderer renderer, string documentName)
        {
            this.renderer = renderer;
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = documentName;
                // Keeps the default printer if it is installed and otherwise switches to the first
                // installed one; it throws when none are installed.
                document.PrinterSettings.PrinterName = ResolvePrinterName(document.PrinterSettings.PrinterName);
                document.DefaultPageSettings.Margins = new Margins(LeftMargin, RightMargin, TopMargin, BottomMargin);
                document.BeginPrint += new PrintEventHandler(OnBeginPrint);
                document.PrintPage += new PrintPageEventHandler(OnPrintPage);
                if (RaisePrepare(new PrintRequestEventArgs(document)))
                {
                    document.Print();
                }
                document.BeginPrint -= new PrintEventHandler(OnBeginPrint);
                document.PrintPage -= new PrintPageEventHandler(OnPrintPage);
            }
            // Cleared after the job so the printer does not keep the renderer between calls.
            this.renderer = null;
        }

        private bool RaisePrepare(PrintRequestEventArgs args)
        {
            prepareHandlers?.Invoke(this, args);
            return !args.GetCancel();
        }

        private void OnBeginPrint(object sender, PrintEventArgs args)
        {
            SetPageIndex(0);
            SetLastPage(false);
            // Each job restarts from page 0 and asks the renderer to begin at the stored start
            // page.
            renderer.SetDepth(GetStartPage());
        }

        private void OnPrintPage(object sender, PrintPageEventArgs args)
        {
            PrintDocument document = sender as PrintDocument;
            Rectangle bounds = AdjustBounds(args.MarginBounds, args.PageSettings, document.PrintController.IsPreview);
            // Mono's libgdiplus places and clips text on a printer page in points whatever the
            // unit; points scaled to hundredths of an inch put everything where .NET does. Its
            // Graphics serves every page, so the scale is set anew on each.
            if (!document.PrintController.IsPreview && Type.GetType("Mono.Runtime") != null)
            {
                args.Graphics.PageUnit = GraphicsUnit.Point;
                args.Graphics.ResetTransform();
                args.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            // Render's result marks the last page, and HasMorePages is its negation, so PrintPage
            // keeps firing until the renderer returns true.
            SetLastPage(renderer.Render(args.Graphics, bounds));
            int index = GetPageIndex();
            SetPageIndex(index + 1);
            args.HasMorePages = !IsLastPage();
        }

        private static string ResolvePrinterName(string printerName)
        {
            string[] installed = PrinterSettings.InstalledPrinters.Cast<string>().ToArray();
            if (printerName == null)
            {
                throw new ArgumentNullException(Bindings.Messages2.Ҳ());
            }
            if (installed.Length == 0)
            {
                throw new OperationException(Bindings.Messages2.ҳ());
            }
            if (installed.Contains(printerName))
            {
                return printerName;
            }
            return installed.ElementAt(0);
        }

        private static Rectangle AdjustBounds(Rectangle marginBounds, PageSettings pageSettings, bool isPreview)
        {
            if (isPreview)
            {
                return marginBounds;
            }
            // On a printer the Graphics origin lies at the printable-area corner, while
            // MarginBounds is measured from the paper edge, so the hard margin is subtracted. For
            // MarginBounds.X 79 and HardMarginX 25.4, the cast gives 25 and X becomes 54.
            return new Rectangle(marginBounds.X - (int)pageSettings.HardMarginX, marginBounds.Y - (int)pageSettings.HardMarginY, marginBounds.Width, marginBounds.Height);
        }
    }
}
