using System;
using System.Linq;
using System.Drawing;
using App.Configuration;
using App.Converters;
using App.Options;
using App.Reports.Formatting;
using App.Reports.Grouping;
using Bindings;

namespace App.Reports
{
    static partial class ReportLayouts
    {
        /// <summary>
        /// Builds the schedule table. It has a title row, a column header row, then one row for
        /// each slot value produced from SlotCodes and ScheduleRepeat.
        /// </summary>
        static FormatRule BuildSchedule()
        {
            var app = new FormatRule();

            app.SetLegend(new SeriesLegend( Messages2.ScheduleTitle() ));

            app.GetRules().SetComparison(Rank.Medium);
            app.GetRules().SetIsRelative( true );
            app.GetRules().SetLowerBound(0);

            app.GetRules().SetUpperBound( 1 );
            app.GetRules().SetStopIfTrue( true );
            // Title row: a wide spacer cell followed by the wrapped name heading.
            app.GetRules().AddStyles(
                TextStyle.CreateWideCount(),
                StyleExtensions.WithWrapping( TextStyle.CreateHeading( Messages2.NameHeader() ) )
            );
            // Column header row. Its six cells line up with the six cells of each slot row added
            // below.
            app.GetRules().AddStyles(
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NumberHeader() ),
                            Alignment.Center
                        ),
                        System.Drawing.Color.Olive
                    ),
                    Messages2.ScheduleNumberFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.StartHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.ScheduleStartFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.EndHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.ScheduleEndFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.CodeHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.CodeFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.ValueHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.ValueHeader()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NoteHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.NoteFormat()
                )
            );
            // Number of passes over SlotCodes; each pass adds one more to every code value.
            ulong repeatCount = Constants2.ColumnSet.ScheduleRepeat;

            // The values are unboxed to int, so SlotCodes needs an int underlying type or Cast
            // throws InvalidCastException.
            var values = System.Linq.Enumerable.ToArray(
                System.Linq.Enumerable.Cast<int>(
                    Enum.GetValues(
                        typeof (
                            Constants2.SlotCodes
                        )
                    )
                )
            );

            int valueCount = values.Length;

            // Display order of the bound cells, starting at 0 for the first added row.
            uint order = 0;

            // The bound is computed as long so the product does not wrap in 32 bits. An empty
            // SlotCodes gives a bound of zero, so the modulo by values.Length is never reached.
            for ( uint index = 0; index < valueCount * (long) repeatCount; index++ )
            {
                // Each pass walks the codes in the order Enum.GetValues returns them and adds the
                // pass number. With codes 100 and 200 and a repeat of 3, the values run 100, 200,
                // 101, 201, 102, 202. The int plus uint sum is computed as long.
                var value = values[index % values.Length] + index / values.Length;
                // A value whose remainder modulo 1000 lies in 29 to 59 gets no row. In C# % keeps
                // the sign of the left operand, so a negative value never matches and is never
                // skipped.
                if ( value % 1000 >= 29 && value % 1000 <= 59 ) continue;
                // All bound cells in a row share order, except the note, which is shifted by
                // valueCount. With 4 codes, the first row's note gets order 4 and its other cells
                // get order 0.
                app.GetRules().AddStyles(

                    StyleExtensions.WithBackColor(
                        
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( FormattableString.Invariant( $"{value}" ) ),
                            Alignment.Left
                        ),
                        Color.Olive
                    ),
                    StyleExtensions.WithDisplayOrder(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateBound(
                                FieldId.ScheduleStart,
                                CodeKind.Code53
                            ),
                            Alignment.Right
                        ),
                        order
                    ),
                    StyleExtensions.WithDisplayOrder(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateBound(
                                FieldId.ScheduleEnd,
                                CodeKind.Code53
                            ),
                            Alignment.Right
                        ),
                        order
                    ),
                    StyleExtensions.WithValueType(
                        StyleExtensions.WithDisplayOrder(
                            StyleExtensions.WithBorderStyle(
                                TextStyle.CreateBound(
                                    FieldId.ScheduleCode,
                                    CodeKind.Code54
                                ),
                                Alignment.Right
                            ),
                            order
                        ),
                        Alignment.Number
                    ),
                    StyleExtensions.WithValueType(
                        StyleExtensions.WithDisplayOrder(
                            StyleExtensions.WithBorderStyle(
                                TextStyle.CreateBound(
                                    FieldId.ScheduleValue,
                                    CodeKind.Code55
                                ),
                                Alignment.Right
                            ),
                            order
                        ),
                        Alignment.Number
                    ),
                    StyleExtensions.WithValueType(
                        StyleExtensions.WithDisplayOrder(
                            TextStyle.CreateDefault(
                                FieldId.ScheduleNote
                            ),
                            order + (uint) valueCount
                        ),
                        Alignment.Number
                    )
                );

                // Only added rows advance order, so skipped values leave no gap in the display
                // order.
                order++;
            }

            return app;
        }

        /// <summary>
        /// Builds the summary as four sections, each a wrapped heading followed by label and value
        /// rows. Values 01 to 08, 09 to 14, 15 to 17 and 18 fall in sections one to four.
        /// </summary>
        static FormatRule BuildSummary()
        {
            var app = new FormatRule();

            app.SetLegend(new SeriesLegend( Messages2.SummaryTitle() ));

            app.GetRules().SetComparison( Rank.Medium );

            app.GetRules().SetLowerBound( 0 );
            app.GetRules().AddStyles(
                StyleExtensions.WithWrapping( TextStyle.CreateHeading( Messages2.SummarySection1() ) )
            );

            // Label in the first cell and the spanned, field-bound value in the second. Every
            // value cell in the summary carries the same SummaryValueTitle title.
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel01()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithTitle(
                        TextStyle.CreateSpanned(
                            FieldId.SummaryValue01
                        ),
                        Messages2.SummaryValueTitle()
                    ),
                    Messages2.SummaryValueFormat()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel02()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue02
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel03()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue03
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel04()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue04
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel05()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue05
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel06()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue06
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel07()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue07
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel08()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue08
                    ),
                    Messages2.SummaryValueTitle()
                )
            );

            // A single wide spacer row closes each section before the next heading.
            app.GetRules().AddStyles(
                TextStyle.CreateWideCount()
            );
            app.GetRules().AddStyles(
                StyleExtensions.WithWrapping( TextStyle.CreateHeading( Messages2.SummarySection2() ) )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel09()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue09
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel10()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue10
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel11()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue11
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel12()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue12
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel13()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue13
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel14()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue14
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateWideCount()
            );
            app.GetRules().AddStyles(
                StyleExtensions.WithWrapping( TextStyle.CreateHeading( Messages2.SummarySection3() ) )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel15()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue15
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel16()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue16
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel17()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue17
                    ),
                    Messages2.SummaryValueTitle()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateWideCount()
            );
            app.GetRules().AddStyles(
                StyleExtensions.WithWrapping( TextStyle.CreateHeading( Messages2.SummarySection4() ) )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.SummaryLabel18()
                ),
                    
                StyleExtensions.WithTitle(
                    TextStyle.CreateSpanned(
                        FieldId.SummaryValue18
                    ),
                    Messages2.SummaryValueTitle()
                )
            );

            return app;
        }

        /// <summary>
        /// Builds the details section: a key row, a spacer, a heading, then three label and value
        /// rows bound with Code3.
        /// </summary>
        static FormatRule BuildDetails()
        {
            var app = new FormatRule();

            app.SetLegend(new SeriesLegend( Messages2.DetailsTitle() ));

            app.GetRules().SetComparison( Rank.Medium );
            app.GetRules().SetLowerBound(0);

            // Cell formatting for this section comes from the DetailsFormatter field.
            app.SetFormatter(
                new CellReference(
                    FieldId.DetailsFormatter
                )
            );

            app.GetRules().AddStyles(
                TextStyle.CreateGrayBold(
                    Messages2.DetailsKeyLabel()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithWrapMode(
                        TextStyle.CreateNamedFive(
                            FieldId.DetailsKey,
                            Messages2.DetailsKeyName()
                            
                        ),
                        CodeKind.Code57
                    ),
                    Messages2.DetailsKeyFormat()
                )
            );
            app.GetRules().AddStyles(
                TextStyle.CreateWideCount()
            );
            app.GetRules().AddStyles(
                StyleExtensions.WithWrapping( TextStyle.CreateHeading( Messages2.DetailsSection() ) )
            );
            app.GetRules().AddStyles(
                    TextStyle.CreateGrayBold(
                        Messages2.DetailsLabel1()
                    ),
                    
                    TextStyle.CreateBound(
                        FieldId.DetailsValue1,
                        CodeKind.Code3
                    )
                );
            app.GetRules().AddStyles(
                    TextStyle.CreateGrayBold(
                        Messages2.DetailsLabel2()
                    ),
                    
                    TextStyle.CreateBound(
                        FieldId.DetailsValue2,
                        CodeKind.Code3
                    )
                );
            app.GetRules().AddStyles(
                    TextStyle.CreateGrayBold(
                        Messages2.DetailsLabel3()
                    ),
                    
                    TextStyle.CreateBound(
                        FieldId.DetailsValue3,
                        CodeKind.Code3
                    )
                );

            return app;
        }

        /// <summary>
        /// The three group tables share the layout in BuildTable and differ only in the fields they
        /// bind.
        /// </summary>
        static FormatRule BuildGroupA()
        {
            return BuildTable(
                FieldId.GroupAFormatter,
                FieldId.GroupASequence,
                FieldId.GroupALegend,
                FieldId.GroupAHeader,
                FieldId.GroupAName,
                FieldId.GroupAFirst,
                FieldId.GroupASecond,
                FieldId.GroupAThird,
                FieldId.GroupAKeyed,
                FieldId.GroupADefault
            );
        }

        /// <summary>
        /// Same layout as group A, bound to the GroupB fields.
        /// </summary>
        static FormatRule BuildGroupB()
        {
            return BuildTable(
                FieldId.GroupBFormatter,
                FieldId.GroupBSequence,
                FieldId.GroupBLegend,
                FieldId.GroupBHeader,
                FieldId.GroupBName,
                FieldId.GroupBFirst,
                FieldId.GroupBSecond,
                FieldId.GroupBThird,
                FieldId.GroupBKeyed,
                FieldId.GroupBDefault
            );
        }

        /// <summary>
        /// Same layout as group A, bound to the GroupC fields.
        /// </summary>
        static FormatRule BuildGroupC()
        {
            return BuildTable(
                FieldId.GroupCFormatter,
                FieldId.GroupCSequence,
                FieldId.GroupCLegend,
                FieldId.GroupCHeader,
                FieldId.GroupCName,
                FieldId.GroupCFirst,
                FieldId.GroupCSecond,
                FieldId.GroupCThird,
                FieldId.GroupCKeyed,
                FieldId.GroupCDefault
            );
        }

        /// <summary>
        /// Builds one group table. It has a field-driven formatter and legend, a seven-column
        /// header row, then one cell sequence per row index. All field arguments should come from
        /// the same group, or one table shows data from several groups.
        /// </summary>
        static FormatRule BuildTable(
            FieldId formatterField, FieldId sequenceField,
            FieldId legendField, FieldId headerField, FieldId nameField,
            FieldId firstValueField, FieldId secondValueField, FieldId thirdValueField,
            FieldId keyedValueField, FieldId defaultField
        )
        {
            var rule = new FormatRule();

            rule.SetFormatter(
                new CellReference(
                    formatterField
                )
            );
            // Only the last two legend parts are given. Every group table uses TableLegendSeries
            // as its series, so changing that field affects all three.
            rule.SetLegend(
                new SeriesLegend(
                    null,
                    null,
                    null,
                    new CellReference(
                        legendField
                    ),
                    new CellReference(
                        FieldId.TableLegendSeries
                    )
                )
            );

            rule.GetRules().SetComparison( Rank.Medium );
            rule.GetRules().SetIsRelative( true );
            rule.GetRules().SetLowerBound(0);
            rule.GetRules().SetUpperBound( 0 );
            rule.GetRules().SetStopIfTrue( true );
            rule.GetRules().AddStyles(
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NumberHeader() ),
                            Alignment.Center
                        ),
                        Color.Olive
                    ),
                    Messages2.TableNumberFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.TableNameHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.TableNameFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.TableFirstHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.TableFirstFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold(
                                Messages2.TableSecondHeader()
                            ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.TableSecondHeader()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.CodeHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.CodeFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.ValueHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.ValueHeader()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NoteHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.NoteFormat()
                )
            );

            // Number of key rows: the count of KeyCodes values times KeyRepeat, computed in long.
            // With 5 codes and a repeat of 2 this gives 10 key rows.
            var keyColumns = 
                (long) System.Linq.Enumerable.Count(
                    System.Linq.Enumerable.Cast<int>(
                        Enum.GetValues(
                            typeof (
                                Constants2.KeyCodes
                            )
                        )
                    )
                )
                * Constants2.ColumnSet.KeyRepeat;

            // ExtraRows rows follow the key rows. With 10 key rows and 3 extra, rows 0 to 12 are
            // built. ExtraRows also sets the row count in BuildTotals, so changing it resizes
            // both.
            var rowCount = keyColumns + Constants2.ColumnSet.ExtraRows;

            for
            (
                var row = 0u; 
                row < rowCount; 
                row++
            )
            {
                // Header cell read from headerField, placed at this row's display order, bold on
                // olive with white as the selection colour.
                var header = 
                    StyleExtensions.WithHorizontalBorderColor(
                        StyleExtensions.WithFontStyle(
                            StyleExtensions.WithBackColor(
                                StyleExtensions.WithDisplayOrder(
                                    TextStyle.CreateForItem(
                                        headerField
                                    ), 
                                    row
                                ), 
                                Color.Olive
                            ), 
                            FontStyle.Bold
                        ), 
                        Color.White
                    );

                if (row >= keyColumns)
                    header = StyleExtensions.WithBorderStyle
                    (
                        header, 
                        Alignment.Center
                    );
                else
                    header = StyleExtensions.WithBorderStyle
                    (
                        header, 
                        Alignment.Left
                    );

                // Each sequence reads sequenceField at this row index. All seven cells take row as
                // their display order, so the rows keep index order. The keyed value cell is the
                // only one marked with labelText02 and emphasis.
                rule.GetRules()
                .AddRanges(
                    new CellSequence(
                        new CellReference(
                            sequenceField,
                            row
                        ),
                        header,
                        StyleExtensions.WithWrapMode(
                            StyleExtensions.WithDisplayOrder(
                                TextStyle.CreateBoundAlt(
                                    nameField,
                                    CodeKind.Code59
                                ),
                                row
                            ),
                            CodeKind.Code58
                        ),

                        StyleExtensions.WithValueType(
                            StyleExtensions.WithBorderStyle(
                                StyleExtensions.WithDisplayOrder(
                                    TextStyle.CreateBound(
                                        firstValueField,
                                        CodeKind.Code60
                                    ),
                                    row
                                ),
                                Alignment.Right
                            ),
                            Alignment.Number
                        ),
                        StyleExtensions.WithValueType(
                            StyleExtensions.WithBorderStyle(
                                StyleExtensions.WithDisplayOrder(
                                    TextStyle.CreateBound(
                                        secondValueField,
                                        CodeKind.Code61
                                    ),
                                    row
                                ),
                                Alignment.Right
                            ),
                            Alignment.Number
                        ),
                        StyleExtensions.WithValueType(
                            StyleExtensions.WithBorderStyle(
                                StyleExtensions.WithDisplayOrder(
                                    TextStyle.CreateBound(
                                        thirdValueField,
                                        CodeKind.Code62
                                    ),
                                    row
                                ),
                                Alignment.Right
                            ),
                            Alignment.Number
                        ),
                        StyleExtensions.WithKeyedValue(
                            StyleExtensions.WithValueType(
                                StyleExtensions.WithBorderStyle(
                                    StyleExtensions.WithDisplayOrder(
                                        TextStyle.CreateBound(
                                            keyedValueField,
                                            CodeKind.Code63
                                        ),
                                        row
                                    ),
                                    Alignment.Right
                                ),
                                Alignment.Number
                            ),
                            DisplayStrings.labelText02,
                            Alignment.Emphasis
                        ),
                        StyleExtensions.WithValueType(
                            StyleExtensions.WithDisplayOrder(
                                TextStyle.CreateDefault(
                                    defaultField
                                ),
                                row
                            ),
                            Alignment.Number
                        )
                    )
                );
            }

            return rule;
        }

        /// <summary>
        /// Builds the counter list: a three-column header row, then CounterRows numbered rows.
        /// </summary>
        static FormatRule BuildCounters()
        {
            var rule = new FormatRule();

            rule.SetLegend(new SeriesLegend( Messages2.CountersTitle() ));

            rule.GetRules().SetComparison( Rank.Medium );
            rule.GetRules().SetIsRelative( true );
            rule.GetRules().SetLowerBound(0);
            rule.GetRules().SetUpperBound( 0 );
            rule.GetRules().SetStopIfTrue( true );
            rule.SetFormatter(
                new CellReference(
                    FieldId.CountersFormatter
                )
            );
            rule.GetRules().AddStyles(
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NumberHeader() ),
                            Alignment.Center
                        ),
                        Color.Olive
                    ),
                    Messages2.NumberHeader()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NameHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.NameHeader()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NoteHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.NoteFormat()
                )
            );

            // Labels count from 1 (index + 1) while display order counts from 0. A CounterRows of
            // zero leaves only the header row.
            for ( uint index =0;index <Constants2.ColumnSet.CounterRows;index ++ )
            rule.GetRules().AddStyles(
                    
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold(
                                FormattableString.Invariant(
                                    $"{index +1}"
                                )
                            ),
                            Alignment.Left
                        ),
                        Color.Olive
                    ),
                    StyleExtensions.WithDisplayOrder(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateBound(
                                FieldId.CountersValue,
                                CodeKind.Code64
                            ),
                            Alignment.Right
                        ),
                        index
                    ),
                    StyleExtensions.WithValueType(
                        StyleExtensions.WithDisplayOrder(
                            TextStyle.CreateDefault(
                                FieldId.CountersDefault
                            ),
                            index
                        ),
                        Alignment.Percent
                    )
                );

            return rule;
        }

        /// <summary>
        /// Builds the totals list: a caption row, a four-column header row, then ExtraRows numbered
        /// rows.
        /// </summary>
        static FormatRule BuildTotals()
        {
            var rule = new FormatRule();

            rule.SetLegend(new SeriesLegend( Messages2.TotalsTitle() ));

            rule.GetRules().SetComparison( Rank.Medium );
            rule.GetRules().SetIsRelative( true );
            rule.GetRules().SetLowerBound(0);
            rule.GetRules().SetUpperBound( 1 );
            rule.GetRules().SetStopIfTrue( true );
            // The green caption sits in the third of four cells, with wide spacer cells around it.
            rule.GetRules().AddStyles(
                TextStyle.CreateWideCount(),
                TextStyle.CreateWideCount(),
                StyleExtensions.WithWrapping(
                    StyleExtensions.WithBackColor(
                        TextStyle.CreateMutedBold( Messages2.TotalsCaption() ),
                        Color.Green
                    )
                ),
                TextStyle.CreateWideCount()
            );
            rule.GetRules().AddStyles(
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NumberHeader() ),
                            Alignment.Center
                        ),
                        Color.Olive
                    ),
                    Messages2.NumberHeader()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.NoteHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.NoteHeader()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.EndHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.TotalsFormat()
                ),
                StyleExtensions.WithFormat(
                    StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold( Messages2.StartHeader() ),
                            Alignment.Center
                        ),
                        Color.Gray
                    ),
                    Messages2.TotalsFormat()
                )
            );

            // Uses the same count as the extra rows of the group tables. Labels count from 1 while
            // display order counts from 0.
            for ( uint index =0;index <Constants2.ColumnSet.ExtraRows;index ++ )
            rule.GetRules().AddStyles(
                    
                   StyleExtensions.WithBackColor(
                        StyleExtensions.WithBorderStyle(
                            TextStyle.CreateMutedBold(
                                FormattableString.Invariant(
                                    $"{index +1}"
                                )
                            ),
                            Alignment.Left
                        ),
                        Color.Olive
                    ),
                    StyleExtensions.WithDisplayOrder(
                        TextStyle.CreateDefault(
                            FieldId.TotalsDefault
                        ),
                        index
                    ),
                    StyleExtensions.WithValueType(
                        StyleExtensions.WithBorderStyle(
                            StyleExtensions.WithWrapMode(
                                StyleExtensions.WithDisplayOrder(
                                    TextStyle.CreateSpanned(
                                        FieldId.TotalsFirst
                                    ),
                                    index
                                ),
                                CodeKind.Code65

                            ),
                            Alignment.Top
                        ),
                        Alignment.Number
                    ),
                    StyleExtensions.WithValueType(
                        StyleExtensions.WithBorderStyle(
                            StyleExtensions.WithKeyedValue(
                                StyleExtensions.WithWrapMode(
                                    StyleExtensions.WithDisplayOrder(
                                        TextStyle.CreateSpanned(
                                            FieldId.TotalsSecond
                                        ),
                                        index
                                    ),
                                    CodeKind.Code65

                                ),
                                DisplayStrings.labelText03,
                                Alignment.Flag
                            ),
                            Alignment.Top
                        ),
                        Alignment.Number
                    )
                );
            return rule;
        }
    }
}
