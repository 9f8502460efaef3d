/*
 * Builds the row and cell styling for report sheets and registers one format rule per setting name
 * in a static lookup. Each sheet builder creates a FormatRule, sets visibility and rule options,
 * then appends rows as TextStyle arrays and, in the summary sheet, bound cell sequences. Helpers
 * produce the repeated header, value, warning and placeholder shapes, so header and value rows
 * share the same four-cell width. Each cell is composed by nesting StyleExtensions calls around a
 * TextStyle factory, and the innermost call runs first.
 */
using System.Collections.Generic;
using System.Drawing;
using App.Configuration;
using App.Converters;
using App.Options;
using App.Reports.Formatting;
using App.Reports.Grouping;
using Bindings;

namespace App.Reports
{
    /// <summary>
    /// 列配置信息
    /// </summary>
    internal static partial class ReportLayouts
    {
        /// <summary>
        /// Rows appear in AddStyles call order, so moving a call moves that row on the sheet. Each row
        /// holds two cells except the closing one-cell row.
        /// </summary>
        private static FormatRule BuildSummarySheet()
        {
            var rule = new FormatRule();
            rule.SetVisible(true);
            rule.GetRules().SetComparison(Rank.All);
            rule.GetRules().SetLowerBound(0);
            // The title row pairs a wrapped teal caption with a wide-count cell; CreateWideCount
            // alone later forms the one-cell closing row.
            rule.GetRules().AddStyles(new TextStyle[]
            {
                StyleExtensions.WithWrapping(TextStyle.CreateTeal(Messages2.SummaryTitle())),
                TextStyle.CreateWideCount(),
            });
            // Field1001 has its value type set to Alignment.None rather than a wrap mode.
            rule.GetRules().AddStyles(new TextStyle[]
            {
                TextStyle.CreateControlDark(Messages2.SummaryLabel1()),
                StyleExtensions.WithValueType(TextStyle.CreateDefault(FieldId.Field1001), Alignment.None),
            });
            // Field1002 is the only value on this sheet with wrap mode Code90.
            rule.GetRules().AddStyles(new TextStyle[]
            {
                TextStyle.CreateControlDark(Messages2.SummaryLabel2()),
                StyleExtensions.WithWrapMode(TextStyle.CreateForItem(FieldId.Field1002), CodeKind.Code90),
            });
            rule.GetRules().AddStyles(new TextStyle[]
            {
                TextStyle.CreateControlDark(Messages2.SummaryLabel3()),
                TextStyle.CreateForItem(FieldId.Field1003),
            });
            // Both cells of this row get a white horizontal border, and the value cell also gets
            // SummaryFormat, which sets it apart from the label/value rows above.
            rule.GetRules().AddStyles(new TextStyle[]
            {
                StyleExtensions.WithHorizontalBorderColor(TextStyle.CreateControlDark(Messages2.SummaryLabel4()), Color.White),
                StyleExtensions.WithHorizontalBorderColor(StyleExtensions.WithFormat(TextStyle.CreateForItem(FieldId.Field1004), Messages2.SummaryFormat()), Color.White),
            });
            rule.GetRules().AddStyles(new TextStyle[]
            {
                TextStyle.CreateWideCount(),
            });
            // Warning ranges are appended after all style rows, first for Field1005 and then for
            // Field1006, each with its own text.
            rule.GetRules().AddRanges(new CellSequence[] { CreateWarningSequence(FieldId.Field1005, Messages2.WarningText1()) });
            rule.GetRules().AddRanges(new CellSequence[] { CreateWarningSequence(FieldId.Field1006, Messages2.WarningText2()) });
            return rule;
        }

        /// <summary>
        /// Returns a two-cell sequence bound to the given field through a CellReference whose other
        /// two arguments are null. The first cell is the shared warning label with a red
        /// background, right border style and white horizontal border. The second shows the given
        /// text, uses that same string as its format, and is bold red with a white horizontal
        /// border.
        /// </summary>
        private static CellSequence CreateWarningSequence(FieldId field, string text)
        {
            return new CellSequence(new CellReference(field, null, null), new TextStyle[]
            {
                StyleExtensions.WithHorizontalBorderColor(StyleExtensions.WithBorderStyle(StyleExtensions.WithBackColor(TextStyle.CreateControlDark(Messages2.WarningLabel()), Color.Red), Alignment.Right), Color.White),
                StyleExtensions.WithForeColor(StyleExtensions.WithFontStyle(StyleExtensions.WithHorizontalBorderColor(StyleExtensions.WithFormat(TextStyle.CreateRegular(text), text), Color.White), FontStyle.Bold), Color.Red),
            });
        }

        /// <summary>
        /// Unlike the summary sheet, this sheet sets ApplyToAll, uses Rank.None and attaches a
        /// legend in yellow and dark red.
        /// </summary>
        private static FormatRule BuildDetailSheet3()
        {
            var rule = new FormatRule();
            rule.SetVisible(true);
            rule.GetRules().SetLowerBound(0);
            rule.GetRules().SetApplyToAll(true);
            rule.GetRules().SetComparison(Rank.None);
            rule.SetLegend(new SeriesLegend(Messages2.LegendTitle(), new Color?(Color.Yellow), new Color?(Color.DarkRed), null, null));
            // Two blocks of four-cell rows: a header and eleven value rows (Field1008 to
            // Field1018), a one-cell spacer, then a second header and five value rows (Field1019
            // to Field1023). That is 19 AddStyles calls in all.
            rule.GetRules().AddStyles(CreateHeaderRow(Messages2.HeaderName()));
            // The last argument sets the fourth cell's wrap mode. Rows 01, 02, 07 and 08 use
            // Code86, Code87, Code88 and Code89; all other rows use Code85.
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel01(), FieldId.Field1008, CodeKind.Code86));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel02(), FieldId.Field1009, CodeKind.Code87));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel03(), FieldId.Field1010, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel04(), FieldId.Field1011, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel05(), FieldId.Field1012, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel06(), FieldId.Field1013, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel07(), FieldId.Field1014, CodeKind.Code88));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel08(), FieldId.Field1015, CodeKind.Code89));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel09(), FieldId.Field1016, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel10(), FieldId.Field1017, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel11(), FieldId.Field1018, CodeKind.Code85));
            // This one-cell wide-count row separates the two blocks.
            rule.GetRules().AddStyles(new TextStyle[] { TextStyle.CreateWideCount() });
            rule.GetRules().AddStyles(CreateHeaderRow(Messages2.HeaderName2()));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel12(), FieldId.Field1019, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel13(), FieldId.Field1020, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel14(), FieldId.Field1021, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel15(), FieldId.Field1022, CodeKind.Code85));
            rule.GetRules().AddStyles(CreateValueRow(Messages2.RowLabel16(), FieldId.Field1023, CodeKind.Code85));
            return rule;
        }

        /// <summary>
        /// Returns four red-background, muted bold cells, matching the width of CreateValueRow. The
        /// first holds the caller's title with HeaderNameFormat. The next two hold fixed captions
        /// with left border style and HeaderValueFormat. The last holds a fixed caption with left
        /// border style and HeaderThirdFormat.
        /// </summary>
        private static TextStyle[] CreateHeaderRow(string title)
        {
            return new TextStyle[]
            {
                StyleExtensions.WithFormat(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(title), Color.Red), Messages2.HeaderNameFormat()),
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.HeaderFirst()), Color.Red), Alignment.Left), Messages2.HeaderValueFormat()),
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.HeaderSecond()), Color.Red), Alignment.Left), Messages2.HeaderValueFormat()),
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.HeaderThird()), Color.Red), Alignment.Left), Messages2.HeaderThirdFormat()),
            };
        }

        /// <summary>
        /// Returns a label cell followed by three cells bound to the same field, which differ only
        /// in wrap mode: none, Code83, then kind. For example, Field1008 with Code86 gives the
        /// label, then Field1008 plain, with Code83 and with Code86. Only the value cells go
        /// through CreateValueCell, so the label keeps its right border style and olive background.
        /// </summary>
        private static TextStyle[] CreateValueRow(string label, FieldId field, CodeKind kind)
        {
            return new TextStyle[]
            {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(label), Alignment.Right), Color.Olive),
                CreateValueCell(TextStyle.CreateDefault(field)),
                CreateValueCell(StyleExtensions.WithWrapMode(TextStyle.CreateDefault(field), CodeKind.Code83)),
                CreateValueCell(StyleExtensions.WithWrapMode(TextStyle.CreateDefault(field), kind)),
            };
        }

        /// <summary>
        /// Applies center border style first and then center value type to an already built cell.
        /// </summary>
        private static TextStyle CreateValueCell(TextStyle style)
        {
            return StyleExtensions.WithValueType(StyleExtensions.WithBorderStyle(style, Alignment.Center), Alignment.Center);
        }

        /// <summary>
        /// Maps each setting name to its format rule. Every builder runs once, while the class
        /// initializes, and not on each lookup. Keys that use CreateBlankSheet each get a separate
        /// call. A duplicate key, or an exception in any builder, surfaces as a failure to
        /// initialize the type.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, FormatRule> SheetBuilders = new Dictionary<string, FormatRule>()
        {
            {SettingNames.SettingValue01, BuildSummarySheet2()},
            {SettingNames.SettingValue02, CreateBlankSheet()},
            {SettingNames.SettingValue03, BuildDetailSheet()},
            {SettingNames.SettingValue04, CreateBlankSheet()},
            {SettingNames.SettingValue05, BuildIndexSheet()},
            {SettingNames.SettingValue06, BuildContactSheet()},
            {SettingNames.SettingValue07, BuildChecklistSheet()},
            {SettingNames.SettingValue08, BuildScoreSheet()},
            {SettingNames.SettingValue09, BuildRankedSheet()},
            {SettingNames.SettingValue10, CreateMainGrid()},
            {SettingNames.SettingValue11, CreateNumberedGrid()},
            {SettingNames.SettingValue12, CreateCountedGrid()},
            {SettingNames.SettingValue13, CreateSummaryGrid()},
            {SettingNames.SettingValue14, CreateColoredGrid()},
            {SettingNames.SettingValue15, CreateBlankSheet()},
            {SettingNames.SettingValue16, CreateDetailGrid()},
            {SettingNames.SettingValue17, CreateExtendedGrid()},
            {SettingNames.SettingValue18, CreateDefaultStyle()},
            {SettingNames.SettingValue19, BuildSchedule()},
            {SettingNames.SettingValue20, CreateBlankSheet()},
            {SettingNames.SettingValue21, BuildSummary()},
            {SettingNames.SettingValue22, CreateBlankSheet()},
            {SettingNames.SettingValue23, BuildDetails()},
            {SettingNames.SettingValue24, BuildGroupA()},
            {SettingNames.SettingValue25, BuildGroupB()},
            {SettingNames.SettingValue26, BuildGroupC()},
            {SettingNames.SettingValue27, BuildCounters()},
            {SettingNames.SettingValue28, BuildTotals()},
            {SettingNames.SettingValue29, BuildMainSheet()},
            {SettingNames.SettingValue30, BuildTitleSheet()},
            {SettingNames.SettingValue31, BuildDetailSheet2()},
            {SettingNames.SettingValue32, BuildDefaultFormat()},
            {SettingNames.SettingValue33, BuildReport()},
            {SettingNames.SettingValue34, BuildSummarySheet()},
            {SettingNames.SettingValue35, BuildDetailSheet3()},
        };

        /// <summary>
        /// Builds a sequence with a null reference, unlike CreateWarningSequence, holding three
        /// identical cells: count-one, red background, wrapping. Each cell comes from its own
        /// factory call.
        /// </summary>
        internal static CellSequence CreateThreeCellPlaceholderRow()
        {
            return new CellSequence(null, new TextStyle[]
            {
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
            });
        }

        /// <summary>
        /// The same cell as CreateThreeCellPlaceholderRow, repeated six times.
        /// </summary>
        internal static CellSequence CreateSixCellPlaceholderRow()
        {
            return new CellSequence(null, new TextStyle[]
            {
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red)),
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateCountOne(), System.Drawing.Color.Red))
            });
        }
    }
}
