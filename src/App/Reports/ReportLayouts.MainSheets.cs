/*
 * Builds three sheet layouts as FormatRule objects: a main sheet of labelled values, a title
 * sheet, and a detail sheet whose labelled values carry command and note cells. Each builder
 * creates its own FormatRule and sets sheet-level properties such as legend, formatter or
 * visibility. It then appends rows through GetRules(), mostly with AddStyles and sometimes with
 * AddRanges, so the order of the calls is the order in which rows are handed over. Cell styles are
 * built by nesting StyleExtensions calls around a TextStyle factory result, innermost first. The
 * methods share no state, and each returns the rule it built.
 */
using System.Drawing;
using App.Configuration;
using App.Converters;
using App.Grid;
using App.Options;
using App.Reports.Formatting;
using App.Reports.Grouping;
using App.Storage;
using Bindings;

namespace App.Reports {
    internal static partial class ReportLayouts {
        /// <summary>
        /// Builds the main sheet from eight red section headers, each followed by label rows, with
        /// a lone wide-count row between sections. Labels MainLabel01 through MainLabel27 map
        /// one-to-one onto Field700 through Field726 in call order, so label N reads field 699+N;
        /// for example, MainLabel13 sits beside Field712. Sections hold 2, 4, 4, 2, 4, 3, 3 and 5
        /// labels, which adds up to the 27 labels.
        /// </summary>
        private static FormatRule BuildMainSheet() {
            // rd is a local that is filled step by step and returned at the end, so each call to
            // this method produces a separate rule.
            FormatRule rd = new FormatRule();

            // The legend uses the main sheet's message text with yellow and dark red, and both
            // trailing arguments are null; the detail sheet uses the same colours with its own
            // text.
            rd.SetLegend(new SeriesLegend(Messages2.MainSheetLegend(), Color.Yellow, Color.DarkRed, null, null));

            // Comparison is set to Rank.First and relative mode is switched off before any row is
            // added; the title and detail builders do not call these setters.
            rd.GetRules().SetComparison(Rank.First);
            rd.GetRules().SetIsRelative(false);

            // The formatter points at FieldId.MainSheet with both remaining arguments null, while
            // the title and detail sheets both point at Field1026.
            rd.SetFormatter(new CellReference(FieldId.MainSheet, null, null));

            // Section 1 header row: a muted bold header cell followed by a wide-count cell. Read
            // the nesting from the inside: CreateMutedBold makes the base, then WithBorderStyle,
            // WithBackColor and WithWrapping are applied outward. Unlike the seven later section
            // headers, this one also gets a right-aligned border style before the red background.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.MainSection1Header()), Alignment.Right), Color.Red)),TextStyle.CreateWideCount()});
            // The first labelled row is added as a sequence row keyed by FieldId.MainGroup rather
            // than through AddStyles. It is the only row on this sheet tied to a group field; every
            // other label/value pair is a plain two-cell row.
            rd.GetRules().AddRanges(new CellSequence[] {
               new CellSequence(
                   new CellReference(FieldId.MainGroup, null, null),
                   new TextStyle[] {
                       StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel01()), Alignment.Right), Color.Olive),
                       TextStyle.CreateBound(FieldId.Field700, CodeKind.Code3)
                   })
            });

            // Label rows follow one pattern: CreateGrayBold label text, right border style and
            // olive background, then the value cell. Here the value is bound to Field701 with
            // CodeKind.Code3, the kind used by most bound values on this sheet.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel02()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field701, CodeKind.Code3)
            });
            // A row holding only a wide-count cell separates sections. One follows each of
            // sections 1 to 7, and section 8 ends the sheet without one.
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});
            // Section 2 header. It and the headers of sections 3 to 8 are wrapped and red-backed
            // but carry no border style. Section 2 covers MainLabel03 to MainLabel06, which read
            // Field702 to Field705.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.MainSection2Header()), Color.Red)),TextStyle.CreateWideCount()});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel03()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field702, CodeKind.Code3)
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel04()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field703, CodeKind.Code3)
            });


            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel05()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field704, CodeKind.Code3)
            });

            // Field705 is the only bound value in this section that uses CodeKind.Code68 instead
            // of Code3.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel06()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field705, CodeKind.Code68)
            });

            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});
            // Section 3 covers MainLabel07 to MainLabel10 and switches from bound cells to spanned
            // cells that carry a title.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.MainSection3Header()), Color.Red)),TextStyle.CreateWideCount()});

            // Field706 gets DefaultCellTitle plus its own format string from MainLabel07Format.
            // The next three spanned cells use AlternateCellTitle and have no format.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel07()), Alignment.Right), Color.Olive),
                StyleExtensions.WithFormat(StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Field706), Messages2.DefaultCellTitle()), Messages2.MainLabel07Format())
            });



            // Field707, Field708 and Field709 are built the same way, so a change to the title of
            // one usually means editing all three calls.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel08()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Field707), Messages2.AlternateCellTitle())
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel09()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Field708), Messages2.AlternateCellTitle())
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel10()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Field709), Messages2.AlternateCellTitle())
            });


            // Separator closing section 3.
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});


            // Section 4 holds MainLabel11 and MainLabel12, both spanned with DefaultCellTitle and
            // wrap mode CodeKind.Code69.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.MainSection4Header()), Color.Red)),TextStyle.CreateWideCount()});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel11()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field710), CodeKind.Code69), Messages2.DefaultCellTitle())
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel12()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field711), CodeKind.Code69), Messages2.DefaultCellTitle())
            });

            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});

            // Section 5 has three spanned cells whose wrap modes step from Code70 through Code71
            // to Code72 (Field712 to Field714), then a bound Code3 cell for Field715.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.MainSection5Header()), Color.Red)),TextStyle.CreateWideCount()});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel13()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field712), CodeKind.Code70), Messages2.DefaultCellTitle())
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel14()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field713), CodeKind.Code71), Messages2.DefaultCellTitle())
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel15()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field714), CodeKind.Code72), Messages2.DefaultCellTitle())
            });


            // MainLabel16 returns to the bound-value pattern inside a section that is otherwise
            // spanned cells.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel16()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field715, CodeKind.Code3)
            });

            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});

            // Section 6 covers MainLabel17 to MainLabel19 and binds Field716 to Field718, all with
            // Code3.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.MainSection6Header()), Color.Red)),TextStyle.CreateWideCount()});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel17()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field716, CodeKind.Code3)
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel18()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field717, CodeKind.Code3)
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel19()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field718, CodeKind.Code3)
            });

            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});

            // Section 7 binds Field719 to Field721 with CodeKind.Code82, the only bound cells on
            // this sheet that use that kind.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.MainSection7Header()), Color.Red)),TextStyle.CreateWideCount()});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel20()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field719, CodeKind.Code82)
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel21()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field720, CodeKind.Code82)
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel22()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field721, CodeKind.Code82)
            });

            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});


            // Section 8 is the last and longest, with five labels from MainLabel23 to MainLabel27,
            // and it ends without a separator row.
            rd.GetRules().AddStyles(new TextStyle[]{StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.MainSection8Header()), Color.Red)),TextStyle.CreateWideCount()});
            // Field722 and Field725 share one build: a spanned cell with wrap mode Code91 and
            // KeyedCellTitle, then WithKeyedValue with DisplayStrings.labelText04 and trailing
            // alignment. Keeping the two rows alike means editing both calls.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel23()), Alignment.Right), Color.Olive),
                StyleExtensions.WithKeyedValue(
                    StyleExtensions.WithTitle(
                        StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field722), CodeKind.Code91), Messages2.KeyedCellTitle()),DisplayStrings.labelText04,Alignment.Trailing)
            });

            // Field723 is spanned with DefaultCellTitle but gets no wrap mode, unlike its keyed
            // neighbours.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel24()), Alignment.Right), Color.Olive),
                StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Field723), Messages2.DefaultCellTitle())
            });

            // Field724 is a bare spanned cell with no title, unlike the spanned cells on either
            // side of it.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel25()), Alignment.Right), Color.Olive),
                TextStyle.CreateSpanned(FieldId.Field724)
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel26()), Alignment.Right), Color.Olive),
                StyleExtensions.WithKeyedValue(
                    StyleExtensions.WithTitle(
                        StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field725), CodeKind.Code91), Messages2.KeyedCellTitle()),DisplayStrings.labelText04,Alignment.Trailing)
            });

            // The final row binds Field726 with Code3, closing the sheet with no trailing
            // separator.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.MainLabel27()), Alignment.Right), Color.Olive),
                TextStyle.CreateBound(FieldId.Field726, CodeKind.Code3)
            });
            // The filled rule is returned as is; nothing here checks row counts or whether field
            // ids are unique.
            return rd;
        }

        /// <summary>
        /// Builds the title sheet with no legend, an explicit SetVisible(true) and a formatter on
        /// Field1026. One centred bold title row sits between spacer rows, and two plain note rows
        /// follow.
        /// </summary>
        private static FormatRule BuildTitleSheet() {
            FormatRule rd = new FormatRule();

            // Of the three builders here, only this one calls SetVisible.
            rd.SetVisible(true);

            // The title is read once into a local, so the cell text and the quoted format string
            // below come from a single call.
            string title = Messages2.DocumentTitle();
            rd.SetFormatter(new CellReference(FieldId.Field1026, null, null));

            // Spacer rows: a count-five cell and then a wide-count cell come before the title.
            // After it come wide-count, count-five, wide-count and wide-count rows.
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateCountFive()});
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});

            // Title row, built from the inside out. CreateWithLayout centres the text, WithIndent
            // applies 120, and WithFontStyle makes it bold. WithFormat then sets a format string
            // made of the title with TitleQuote's text on both sides.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithFormat(
                    StyleExtensions.WithFontStyle(StyleExtensions.WithIndent(TextStyle.CreateWithLayout(title,Alignment.Center),120),FontStyle.Bold), Messages2.TitleQuote() + title + Messages2.TitleQuote())
            });

            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateCountFive()});
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});

            // This last spacer is a separate call, giving two wide-count rows in a row before the
            // notes.
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});

            // Both notes are single-cell rows with Alignment.Default and no label or colour,
            // unlike the labelled rows of the other two sheets.
            rd.GetRules().AddStyles(new TextStyle[] {
                TextStyle.CreateWithLayout(Messages2.TitleNote1(),Alignment.Default)
            });

            rd.GetRules().AddStyles(new TextStyle[] {
                TextStyle.CreateWithLayout(Messages2.TitleNote2(), Alignment.Default)
            });

            return rd;
        }

        /// <summary>
        /// Builds the detail sheet in two sections. The first pairs DetailLabel01 to DetailLabel07
        /// with bound or flagged cells that carry change-and-arrow commands. The second pairs
        /// DetailLabel08 to DetailLabel18 with a value cell and a wrapped note cell, split into
        /// groups by placeholder rows. StatusCode values run from Code72 to Code91 across the
        /// method, with none repeated.
        /// </summary>
        private static FormatRule BuildDetailSheet2() {
            FormatRule rd = new FormatRule();

            // The legend colours match the main sheet; only the text differs.
            rd.SetLegend(new SeriesLegend(Messages2.DetailSheetLegend(), Color.Yellow, Color.DarkRed, null, null));
            rd.SetFormatter(new CellReference(FieldId.Field1026, null, null));

            // Section headers here are four cells wide: the red header, two wrapped wide-count
            // cells and a plain wide-count cell, against two cells on the main sheet.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.DetailSection1Header()), Color.Red)),
                StyleExtensions.WithWrapping(TextStyle.CreateWideCount()),
                StyleExtensions.WithWrapping(TextStyle.CreateWideCount()),TextStyle.CreateWideCount()});
            // DetailLabel01's value cell is built by CreateBoundThird on Field727 with
            // CodeKind.Code73, gets change-and-arrow commands on StatusCode.Code72, and takes a
            // format from DetailLabel01Format.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel01()), Alignment.Right), Color.Olive),
                StyleExtensions.WithFormat(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateBoundThird(FieldId.Field727,CodeKind.Code73),StatusCode.Code72),Messages2.DetailLabel01Format())});

             // DetailLabel02 is the widest row in section 1. It has a flagged Field728 cell with
             // commands on StatusCode.Code73, wrap mode Code78 and ReadMode.Read0, then a Field735
             // item cell with Read0 and its own format, then a wide-count filler.
             rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel02()), Alignment.Right), Color.Olive),
                StyleExtensions.WithAlignment(StyleExtensions.WithWrapMode(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateFlagged(FieldId.Field728),StatusCode.Code73), CodeKind.Code78),ReadMode.Read0),
                StyleExtensions.WithFormat(StyleExtensions.WithAlignment(TextStyle.CreateForItem(FieldId.Field735), ReadMode.Read0), Messages2.DetailLabel02Format()),TextStyle.CreateWideCount()});

            // DetailLabel03 to DetailLabel06, on Field736 to Field739, step CodeKind and
            // StatusCode together from 74 to 77, one per row.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel03()), Alignment.Right), Color.Olive),
                StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateBoundThird(FieldId.Field736,CodeKind.Code74),StatusCode.Code74)});

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel04()), Alignment.Right), Color.Olive),
                StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateBoundThird(FieldId.Field737,CodeKind.Code75),StatusCode.Code75)});

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel05()), Alignment.Right), Color.Olive),
                StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateBoundThird(FieldId.Field738,CodeKind.Code76),StatusCode.Code76)});

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel06()), Alignment.Right), Color.Olive),
                StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateBoundThird(FieldId.Field739,CodeKind.Code77),StatusCode.Code77)});

            // DetailLabel07 breaks the CodeKind run with Code3 but continues the StatusCode run at
            // Code78.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel07()), Alignment.Right), Color.Olive),
                StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateBoundThird(FieldId.Field740,CodeKind.Code3),StatusCode.Code78)});

            // A single wide-count row separates section 1 from section 2.
            rd.GetRules().AddStyles(new TextStyle[] {TextStyle.CreateWideCount()});


            // The section 2 header takes its text from DetailSheetLegend, the same message the
            // legend uses, not from a section header message.
            rd.GetRules().AddStyles(new TextStyle[] {
                 StyleExtensions.WithWrapping(StyleExtensions.WithBackColor(TextStyle.CreateMutedBold(Messages2.DetailSheetLegend()), Color.Red)),
                StyleExtensions.WithWrapping(TextStyle.CreateWideCount()),
                StyleExtensions.WithWrapping(TextStyle.CreateWideCount()),TextStyle.CreateWideCount()});

            // Section 2 rows have three cells. The first is the label. The second is a value built
            // from CreateSpannedAlt with change-and-arrow commands, ReadMode.Read0 and a left
            // border style. The third is a wrapped note cell. Fields come in value/note pairs:
            // DetailLabel08 uses Field741 and Field742, and each later label moves both up by two,
            // so DetailLabel11 uses Field747 and Field748.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel08()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field741),StatusCode.Code79),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field742)});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel09()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field743),StatusCode.Code80),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field744)});

            // DetailLabel10 closes the first group of three, DetailLabel08 to DetailLabel10,
            // before the first placeholder row.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel10()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field745),StatusCode.Code81),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field746)});
            // Placeholder rows from CreateThreeCellPlaceholderRow separate groups of value/note
            // rows. They go in through AddRanges, not AddStyles.
            rd.GetRules().AddRanges(new CellSequence[] {CreateThreeCellPlaceholderRow()});

            // DetailLabel11 stands alone between two placeholder rows, with commands on
            // StatusCode.Code82.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel11()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field747),StatusCode.Code82),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field748)});
            rd.GetRules().AddRanges(new CellSequence[] {CreateThreeCellPlaceholderRow()});

            // DetailLabel12 and DetailLabel13 form the next group, then DetailLabel14 and
            // DetailLabel15, then DetailLabel16 alone. StatusCode keeps rising by one per row,
            // from Code83 to Code87.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel12()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field749),StatusCode.Code83),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field750)});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel13()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field751),StatusCode.Code84),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field752)});
            rd.GetRules().AddRanges(new CellSequence[] {CreateThreeCellPlaceholderRow()});

            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel14()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field753),StatusCode.Code85),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field754)});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel15()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field755),StatusCode.Code86),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field756)});
            rd.GetRules().AddRanges(new CellSequence[] {CreateThreeCellPlaceholderRow()});

            // DetailLabel16 is followed by the fifth and last placeholder row, which separates it
            // from the final pair.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel16()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field757),StatusCode.Code87),ReadMode.Read0),
                Alignment.Left),
                TextStyle.CreateWrapped(FieldId.Field758)});
            rd.GetRules().AddRanges(new CellSequence[] {CreateThreeCellPlaceholderRow()});

            // The last two rows add a fourth cell holding DetailUnitText, give the note cell
            // ReadMode.Read0, and wrap the value in WithEnterCommand, so each row uses two status
            // codes: Code88 and Code89 here, Code90 and Code91 in the next row.
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel17()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithEnterCommand(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field759),StatusCode.Code88),StatusCode.Code89),ReadMode.Read0),
                Alignment.Left),
                StyleExtensions.WithAlignment(TextStyle.CreateWrapped(FieldId.Field760),ReadMode.Read0),
                TextStyle.CreateRegular(Messages2.DetailUnitText())});
            rd.GetRules().AddStyles(new TextStyle[] {
                StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateGrayBold(Messages2.DetailLabel18()), Alignment.Right), Color.Olive),
                StyleExtensions.WithBorderStyle(StyleExtensions.WithAlignment(StyleExtensions.WithEnterCommand(StyleExtensions.WithChangeAndArrowCommands(TextStyle.CreateSpannedAlt(FieldId.Field761),StatusCode.Code90),StatusCode.Code91),ReadMode.Read0),
                Alignment.Left),
                StyleExtensions.WithAlignment(TextStyle.CreateWrapped(FieldId.Field762),ReadMode.Read0),
                TextStyle.CreateRegular(Messages2.DetailUnitText())});

            // Returns the detail rule. The final pair, DetailLabel17 and DetailLabel18, is not
            // followed by a placeholder row.
            return rd;
        }
    }
}
