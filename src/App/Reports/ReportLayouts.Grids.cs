/*
 * Builds the report grid layouts for the partial ReportLayouts class. Each private Create method
 * makes a new FormatRule, gives it a SeriesLegend that carries only a title message, sets
 * comparison and bound options through GetRules(), and then appends style arrays with AddStyles.
 * The label/value grids pair a gray bold message with a field-bound style. They split sections
 * with a CreateWideCount entry followed by a wrapped heading. The repeated-row grids add a header
 * array and then one array per loop step, and use the step number both as the visible row label
 * and as the display order of that row's field cells. Apart from the two predicate delegates that
 * CreateColoredGrid caches in static fields of EmptyValuePredicates, the methods share no state.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using App.Configuration;
using App.Converters;
using App.Grid;
using App.Options;
using App.Reports.Formatting;
using Bindings;

namespace App.Reports
{
    internal static partial class ReportLayouts
    {        
        
        /// <summary>
        /// Builds the largest label/value grid. It opens with a section for Field97 and Field98,
        /// then has four more sections, each started by a CreateWideCount entry and a wrapped
        /// heading. No call in this method gives an index or a display order, so the order of the
        /// AddStyles calls is the only thing here that decides where each pair sits.
        /// </summary>
        private static FormatRule CreateMainGrid()
        {
            FormatRule dataView = new FormatRule();
            // The legend carries only the grid's title message. The other four SeriesLegend
            // arguments are null here, as they are in every grid in this file.
            dataView.SetLegend(new SeriesLegend(Messages2.ghx(), null, null, null, null));
            
            // Each setting goes through a fresh dataView.GetRules() call, and no result is kept in
            // a local. This grid sets only the comparison and a lower bound of 0, and leaves the
            // upper bound, the relative flag and the stop flag as they are.
            dataView.GetRules().SetComparison(Rank.Rank1);
            dataView.GetRules().SetLowerBound(new int?(0));
            // Each label/value array holds two entries: a gray bold label and a style bound to one
            // FieldId with a CodeKind. The first two pairs use Code79 and Code80, while most later
            // pairs use Code3. The kind is chosen per field and must move with its field when
            // lines are reordered.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ghy()),
                
                TextStyle.CreateBound(FieldId.Field97, CodeKind.Code79)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ghz()),
                
                TextStyle.CreateBound(FieldId.Field98, CodeKind.Code80)
                
            });
            // A CreateWideCount entry always stands alone in its array and is always followed by a
            // one-entry wrapped heading, and together they open a new section. Removing one
            // without the other leaves a heading with no separator, or a separator with no
            // heading.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateWideCount()
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gia()))
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gib()),
                
                TextStyle.CreateBound(FieldId.Field99, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gic()),
                
                TextStyle.CreateBound(FieldId.Field100, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gid()),
                
                TextStyle.CreateBound(FieldId.Field101, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gie()),
                
                TextStyle.CreateBound(FieldId.Field102, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gif()),
                
                TextStyle.CreateBound(FieldId.Field103, CodeKind.Code3)
                
            });
            // Field104 uses a spanned style instead of a bound one, with wrap mode Code2 layered
            // on top. Field107 further down has the same shape but uses Code1.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gig()),
                
                StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field104), CodeKind.Code2)
                
            });
            // Field105 is the only spanned cell that gets a title, taken from Messages2.gbs(),
            // instead of a wrap mode.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gih()),
                
                StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Field105), Messages2.gbs())
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gii()),
                
                TextStyle.CreateBound(FieldId.Field106, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gij()),
                
                StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field107), CodeKind.Code1)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateWideCount()
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gik()))
                
            });
            // Label messages repeat from here on. Messages2.gak() labels Field108, Field111 and
            // Field113, and Messages2.ght() labels Field110, Field112 and Field114. The last
            // sections therefore show the same label text over different fields, and
            // CreateSummaryGrid reuses ghs and ght too, so editing those messages changes several
            // grids at once.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gak()),
                
                TextStyle.CreateBound(FieldId.Field108, CodeKind.Code81)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ghs()),
                
                TextStyle.CreateBound(FieldId.Field109, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ght()),
                
                StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field110), CodeKind.Code2)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateWideCount()
                
            });
            // This section has the same two-pair shape as the one after it. The sections differ
            // only in their heading message and in their field ids, Field111/Field112 here and
            // Field113/Field114 after.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gil()))
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gak()),
                
                TextStyle.CreateBound(FieldId.Field111, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ght()),
                
                StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field112), CodeKind.Code2)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateWideCount()
                
            });
            // This last section, for Field113 and Field114, closes the grid and has no trailing
            // separator.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gim()))
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gak()),
                
                TextStyle.CreateBound(FieldId.Field113, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ght()),
                
                StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field114), CodeKind.Code2)
                
            });
            // Each call constructs and returns its own FormatRule. This method keeps no reference
            // to it.
            return dataView;
        }

        /// <summary>
        /// Builds a grid with a two-cell header and one numbered row per count of
        /// ColumnSet.NumberedGridRows, each row showing Field115. A new FormatRule is returned on every
        /// call.
        /// </summary>
        private static FormatRule CreateNumberedGrid()
        {
            FormatRule dataView = new FormatRule();
            dataView.SetLegend(new SeriesLegend(Messages2.ghw(), null, null, null, null));

            // The repeated-row grids also call SetUpperBound, SetIsRelative and SetStopIfTrue. The
            // label/value grids call only SetComparison and SetLowerBound.
            dataView.GetRules().SetComparison(Rank.Rank1);
            dataView.GetRules().SetLowerBound(new int?(0));
            // Both bounds are 0 and both flags are true. CreateCountedGrid uses these same five
            // settings with the same values, and CreateColoredGrid uses the same values with
            // Rank5.
            dataView.GetRules().SetUpperBound(new int?(0));
            dataView.GetRules().SetIsRelative(true);
            dataView.GetRules().SetStopIfTrue(true);
            // The first header entry uses Messages2.ghi() as both its text and its format. The
            // second shows ghv but is formatted with gco. Both are centered. The first is olive
            // bold, matching the number cell that opens each loop row below, and the second is
            // muted bold.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateOliveBold(Messages2.ghi()), Alignment.Center), Messages2.ghi()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghv()), Alignment.Center), Messages2.gco())
                
            });
            // Each row pairs a label cell with a Field115 cell placed at display order num, giving
            // two cells to match the two header cells. The label is formatted with the invariant
            // culture from num + 1, so the row with num 0 receives 1 and the row with num 4
            // receives 5, whatever the user's regional settings. If ColumnSet.NumberedGridRows is 0,
            // only the header row is produced.
            for (uint num = 0u; num < (Constants2.ColumnSet.NumberedGridRows); num += 1u)
            {
                // The number cell is built by FormattableStringFactory.Create, with Messages2.ª()
                // as the composite format and the boxed uint as the only argument. That format may
                // use placeholder index 0 alone, because a {1} would throw FormatException when
                // Invariant formats it. Because num stays below the row bound, num + 1 never
                // exceeds that bound and cannot wrap around. The Field115 cell uses
                // CreateNamedFive with ghc, the same name given to Field116 and Field122 elsewhere
                // in this file.
                dataView.GetRules().AddStyles(new TextStyle[]
                {
                    
                    StyleExtensions.WithBorderStyle(TextStyle.CreateOliveBold(FormattableString.Invariant(FormattableStringFactory.Create(Messages2.ª(), new object[]
                    {
                        num + 1u
                    }
                    ))), Alignment.Center),
                    
                    StyleExtensions.WithWrapMode(StyleExtensions.WithDisplayOrder(TextStyle.CreateNamedFive(FieldId.Field115, Messages2.ghc()), num), CodeKind.Code56)
                    
                });
            }
            return dataView;
        }

        /// <summary>
        /// Builds a grid with the same rule settings and the same two-entry header as
        /// CreateNumberedGrid, but titled with ghu instead of ghw. Its rows bind Field116, and
        /// their count comes from ColumnSet.CountedGridRows. Each call returns a new FormatRule.
        /// </summary>
        private static FormatRule CreateCountedGrid()
        {
            FormatRule dataView = new FormatRule();
            dataView.SetLegend(new SeriesLegend(Messages2.ghu(), null, null, null, null));

            dataView.GetRules().SetComparison(Rank.Rank1);
            dataView.GetRules().SetLowerBound(new int?(0));
            dataView.GetRules().SetUpperBound(new int?(0));
            dataView.GetRules().SetIsRelative(true);
            dataView.GetRules().SetStopIfTrue(true);
            // This header matches CreateNumberedGrid's entry for entry. Both grids show the same
            // column titles over different row fields.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateOliveBold(Messages2.ghi()), Alignment.Center), Messages2.ghi()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghv()), Alignment.Center), Messages2.gco())
                
            });
            // This loop mirrors the one in CreateNumberedGrid. Only the bound
            // (ColumnSet.CountedGridRows) and the field (Field116 instead of Field115)
            // differ, so a layout change in one usually belongs in the other as well.
            for (uint num = 0u; num < (Constants2.ColumnSet.CountedGridRows); num += 1u)
            {
                // With a bound of 3, the rows get labels 1, 2 and 3, and their Field116 cells get
                // display orders 0, 1 and 2. In every row the label is one more than the display
                // order.
                dataView.GetRules().AddStyles(new TextStyle[]
                {
                    
                    StyleExtensions.WithBorderStyle(TextStyle.CreateOliveBold(FormattableString.Invariant(FormattableStringFactory.Create(Messages2.ª(), new object[]
                    {
                        num + 1u
                    }
                    ))), Alignment.Center),
                    
                    StyleExtensions.WithWrapMode(StyleExtensions.WithDisplayOrder(TextStyle.CreateNamedFive(FieldId.Field116, Messages2.ghc()), num), CodeKind.Code56)
                    
                });
            }
            return dataView;
        }

        /// <summary>
        /// Builds a short label/value grid that opens with a wrapped heading and no CreateWideCount
        /// separator. It then has two pairs labelled by ghs and ght on Field117 and Field118. The
        /// second pair repeats the spanned, Code2 shape used in the closing sections of
        /// CreateMainGrid.
        /// </summary>
        private static FormatRule CreateSummaryGrid()
        {
            FormatRule dataView = new FormatRule();
            dataView.SetLegend(new SeriesLegend(Messages2.ghq(), null, null, null, null));

            dataView.GetRules().SetComparison(Rank.Rank1);
            dataView.GetRules().SetLowerBound(new int?(0));
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.ghr()))
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ghs()),
                
                TextStyle.CreateBound(FieldId.Field117, CodeKind.Code3)
                
            });
            // Field118 is spanned with wrap mode Code2, like Field104, Field110, Field112 and
            // Field114 in CreateMainGrid.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ght()),
                
                StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Field118), CodeKind.Code2)
                
            });
            return dataView;
        }

        /// <summary>
        /// Builds a grid with a four-cell colored header and one row per count of
        /// ColumnSet.RowCount. Two cells in each row carry click handlers.
        /// </summary>
        private static FormatRule CreateColoredGrid()
        {
            FormatRule dataView = new FormatRule();
            dataView.SetLegend(new SeriesLegend(Messages2.ghh(), null, null, null, null));

            // Only this grid compares with Rank5. It also calls SetIsRelative before the two
            // bounds, unlike the other repeated-row grids, although the values it sets are the
            // same: both bounds 0, and the relative and stop flags true.
            dataView.GetRules().SetComparison(Rank.Rank5);
            dataView.GetRules().SetIsRelative(true);
            dataView.GetRules().SetLowerBound(new int?(0));
            dataView.GetRules().SetUpperBound(new int?(0));
            dataView.GetRules().SetStopIfTrue(true);
            // Every header entry is muted bold and centered, and has a back color: Olive for the
            // first, Gray for the other three. The first uses ghi for both text and format, as in
            // the other repeated-row grids. The others each pair two different messages: gbz with
            // ghj, ghk with ghl, and ghm with ghn.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghi()), Alignment.Center), Color.Olive), Messages2.ghi()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.gbz()), Alignment.Center), Color.Gray), Messages2.ghj()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghk()), Alignment.Center), Color.Gray), Messages2.ghl()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghm()), Alignment.Center), Color.Gray), Messages2.ghn())
                
            });
            // Every row built here has four cells (label, Field119, Field120, Field121), matching
            // the four header cells above. Keep the two counts equal when adding or removing a
            // column. If ColumnSet.RowCount is 0, the grid has only the header row.
            for (uint num = 0u; num < (Constants2.ColumnSet.RowCount); num += 1u)
            {
                // All field cells in a row share num as their display order, and the number cell
                // is olive like the first header entry. Both click handlers are built by
                // RowEventBinder.CreateRowHandler from Field119 and num, including the ones on the
                // Field120 and Field121 cells. Each predicate is created once: the assignment
                // inside the conditional both stores the new delegate and yields it. Every later
                // row, and every later call, reuses the stored delegate, one for HasEmptyText and
                // one for IsEmptyText.
                dataView.GetRules().AddStyles(new TextStyle[]
                {
                    
                    StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(FormattableString.Invariant(FormattableStringFactory.Create(Messages2.ª(), new object[]
                    {
                        num + 1u
                    }
                    ))), Alignment.Center), Color.Olive),
                    
                    StyleExtensions.WithDisplayOrder(TextStyle.CreateDefault(FieldId.Field119), num),
                    
                    StyleExtensions.WithClickHandler(StyleExtensions.WithWrapMode(StyleExtensions.WithDisplayOrder(TextStyle.CreateNamedSix(FieldId.Field120, Messages2.gho()), num), CodeKind.Code66), RowEventBinder.CreateRowHandler(FieldId.Field119, num, (((ReportLayouts.EmptyValuePredicates.EmptyTextFilter == null))?(ReportLayouts.EmptyValuePredicates.EmptyTextFilter = new Predicate<DecoratedTextCell>(ReportLayouts.EmptyValuePredicates.Instance.HasEmptyText)) : ReportLayouts.EmptyValuePredicates.EmptyTextFilter))),
                    
                    StyleExtensions.WithClickHandler(StyleExtensions.WithWrapMode(StyleExtensions.WithDisplayOrder(TextStyle.CreateNamedSix(FieldId.Field121, Messages2.ghp()), num), CodeKind.Code67), RowEventBinder.CreateRowHandler(FieldId.Field119, num, (((ReportLayouts.EmptyValuePredicates.EmptyTextFilterAlt == null))?(ReportLayouts.EmptyValuePredicates.EmptyTextFilterAlt = new Predicate<DecoratedTextCell>(ReportLayouts.EmptyValuePredicates.Instance.IsEmptyText)) : ReportLayouts.EmptyValuePredicates.EmptyTextFilterAlt)))
                    
                });
            }
            return dataView;
        }

        /// <summary>
        /// Builds a label/value grid with two opening pairs, on Field122 and Field123, followed by
        /// two sections. Each of those sections starts with a CreateWideCount separator and a
        /// wrapped heading. Each call returns a new FormatRule.
        /// </summary>
        private static FormatRule CreateDetailGrid()
        {
            FormatRule dataView = new FormatRule();
            dataView.SetLegend(new SeriesLegend(Messages2.gha(), null, null, null, null));

            dataView.GetRules().SetComparison(Rank.Rank1);
            dataView.GetRules().SetLowerBound(new int?(0));
            // Field122 uses the same CreateNamedFive name, ghc, as the loop cells of
            // CreateNumberedGrid and CreateCountedGrid. Here it adds wrap mode Code36 and an
            // explicit format from gav.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ghb()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithWrapMode(TextStyle.CreateNamedFive(FieldId.Field122, Messages2.ghc()), CodeKind.Code36), Messages2.gav())
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ghd()),
                
                TextStyle.CreateBound(FieldId.Field123, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateWideCount()
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.ghe()))
                
            });
            // The three pairs labelled by gcq, gcr and gcs bind Field124, Field125 and Field126,
            // all with Code3.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gcq()),
                
                TextStyle.CreateBound(FieldId.Field124, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gcr()),
                
                TextStyle.CreateBound(FieldId.Field125, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gcs()),
                
                TextStyle.CreateBound(FieldId.Field126, CodeKind.Code3)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateWideCount()
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.ghf()))
                
            });
            // This closing pair is the only one in this grid that uses Code37. The grid ends here
            // without a separator.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ghg()),
                
                TextStyle.CreateBound(FieldId.Field127, CodeKind.Code37)
                
            });
            return dataView;
        }

        /// <summary>
        /// Builds a five-column grid: a header array of five headings, nine data rows of five
        /// entries each, and then a separated section of three label/value pairs. In the nine rows,
        /// each column's FieldId grows by one from row to row and by nine from column to column.
        /// For example, the fifth row (label ggr) binds Field128+4, Field137+4, Field146+4 and
        /// Field155+4, which are Field132, Field141, Field150 and Field159.
        /// </summary>
        private static FormatRule CreateExtendedGrid()
        {
            FormatRule dataView = new FormatRule();
            dataView.SetLegend(new SeriesLegend(Messages2.ggj(), null, null, null, null));

            dataView.GetRules().SetComparison(Rank.Rank1);
            dataView.GetRules().SetLowerBound(new int?(0));
            // The first heading has no border style and no format, and sits above the plain gray
            // bold label that opens each row. The other four headings are centered and formatted.
            // ggl is formatted by ggm, and the other three are formatted by their own text
            // message. Keep five entries here so the header lines up with the five entries in each
            // data row.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateHeading(Messages2.ggk()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.ggl()), Alignment.Center), Messages2.ggm()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.ggn()), Alignment.Center), Messages2.ggn()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.ged()), Alignment.Center), Messages2.ged()),
                
                StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.gee()), Alignment.Center), Messages2.gee())
                
            });
            // The first two rows differ from the rest in their fourth entry. Here it is a default
            // style on Field146 or Field147 with value type Alignment.Numeric, while the later
            // seven rows use CreateBound with Code48 instead. In every row the fourth and fifth
            // entries are right-aligned, the second entry uses Code46, and the third is a plain
            // spanned style.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.gcc()),
                
                TextStyle.CreateBound(FieldId.Field128, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field137),
                
                StyleExtensions.WithBorderStyle(StyleExtensions.WithValueType(TextStyle.CreateDefault(FieldId.Field146), Alignment.Numeric), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field155, CodeKind.Code3), Alignment.Right)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggo()),
                
                TextStyle.CreateBound(FieldId.Field129, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field138),
                
                StyleExtensions.WithBorderStyle(StyleExtensions.WithValueType(TextStyle.CreateDefault(FieldId.Field147), Alignment.Numeric), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field156, CodeKind.Code3), Alignment.Right)
                
            });
            // From this row through the ggv row the five-entry shape stays the same. Only the
            // label message and the four FieldIds change from row to row.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggp()),
                
                TextStyle.CreateBound(FieldId.Field130, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field139),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field148, CodeKind.Code48), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field157, CodeKind.Code3), Alignment.Right)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggq()),
                
                TextStyle.CreateBound(FieldId.Field131, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field140),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field149, CodeKind.Code48), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field158, CodeKind.Code3), Alignment.Right)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggr()),
                
                TextStyle.CreateBound(FieldId.Field132, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field141),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field150, CodeKind.Code48), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field159, CodeKind.Code3), Alignment.Right)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggs()),
                
                TextStyle.CreateBound(FieldId.Field133, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field142),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field151, CodeKind.Code48), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field160, CodeKind.Code3), Alignment.Right)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggt()),
                
                TextStyle.CreateBound(FieldId.Field134, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field143),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field152, CodeKind.Code48), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field161, CodeKind.Code3), Alignment.Right)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggu()),
                
                TextStyle.CreateBound(FieldId.Field135, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field144),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field153, CodeKind.Code48), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field162, CodeKind.Code3), Alignment.Right)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggv()),
                
                TextStyle.CreateBound(FieldId.Field136, CodeKind.Code46),
                
                TextStyle.CreateSpanned(FieldId.Field145),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field154, CodeKind.Code48), Alignment.Right),
                
                StyleExtensions.WithBorderStyle(TextStyle.CreateBound(FieldId.Field163, CodeKind.Code3), Alignment.Right)
                
            });
            // This separator and heading follow the nine rows and start the closing section. Its
            // pairs have two entries each instead of five.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateWideCount()
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.ggw()))
                
            });
            // Field164 uses Code49, while Field165 and Field166 both use Code50.
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggx()),
                
                TextStyle.CreateBound(FieldId.Field164, CodeKind.Code49)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggy()),
                
                TextStyle.CreateBound(FieldId.Field165, CodeKind.Code50)
                
            });
            dataView.GetRules().AddStyles(new TextStyle[]
            {
                
                TextStyle.CreateGrayBold(Messages2.ggz()),
                
                TextStyle.CreateBound(FieldId.Field166, CodeKind.Code50)
                
            });
            // As in every method here, the returned FormatRule is newly created by this call.
            return dataView;
        }
    }
}
