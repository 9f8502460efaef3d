/*
 * Paints report sheets one page at a time. CellPainter builds one ReportLayout per sheet name, and
 * each Render call paints the current layout into the given bounds and then moves its cursor to
 * the next page. CellFactory assembles each layout from three parts: a title header built from the
 * sheet's legend, a caption header, and a ReportSection whose columns and rows come from the
 * sheet's RuleSet. Rows are filtered by their group's condition and their own optional boolean
 * condition. Each TextStyle in a remaining row then becomes a GridCell whose text, colors,
 * borders, alignment, icon and font come from the style, the registry and CellStyleResolver. Rows
 * shorter than the column count are padded with blank cells.
 */
namespace Layout
{
    using Access;
    using App.Configuration;
    using App.Converters;
    using App.Grid;
    using App.Options;
    using App.Reports;
    using App.Reports.Grouping;
    using App.Reports.Translation;
    using Bindings;
    using Fonts;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed class CellPainter : App.Printing2.IRenderer
    {
        /// <summary>
        /// Index into layouts of the sheet being painted. It only moves forward, advancing once a
        /// layout's cursor runs out.
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// Set after the first Render arranges every layout, so arranging happens once per
        /// SetDepth.
        /// </summary>
        private bool arranged;
        private readonly IEnumerable<string> sheetNames;
        private readonly ParameterRegistry registry;
        private readonly ConverterRegistry converters;
        /// <summary>
        /// Empty until SetDepth runs. Render indexes this array, so SetDepth must be called first.
        /// </summary>
        private ReportLayout[] layouts = new ReportLayout[0];

        public CellPainter(IEnumerable<string> sheetNames, ParameterRegistry registry, ConverterRegistry converters)
        {
            this.sheetNames = sheetNames;
            this.registry = registry;
            this.converters = converters;
        }

        /// <summary>
        /// Moves the body cursor one column right. At the end of a row it moves down one row and
        /// sets the column offset back to 0. It returns false only when neither move is possible,
        /// meaning the layout has no pages left.
        /// </summary>
        private static bool AdvanceCursor(ReportLayout layout)
        {
            if (layout.GetBody().MoveToNextColumn())
            {
                return true;
            }
            if (!layout.GetBody().MoveToNextRow())
            {
                return false;
            }
            layout.GetBody().SetColumnOffset(0);
            return true;
        }

        public void SetDepth(int scale)
        {
            // The scale is a percentage of the system default font size. For example, with a
            // 10-point default, a scale of 120 gives 12 points.
            Font font = new Font(SystemFonts.DefaultFont.FontFamily, (SystemFonts.DefaultFont.SizeInPoints * scale) / 100f, SystemFonts.DefaultFont.Style);
            // Rebuilding the layouts also resets the page index and the arranged flag, so painting
            // restarts from the first sheet.
            this.pageIndex = 0;
            this.arranged = false;
            this.layouts = Enumerable.ToArray<ReportLayout>(Enumerable.Select<string, ReportLayout>(sheetNames, delegate (string sheetName)
            {
                // Sheets are fetched with ReportLayouts.GetSheet in the order of sheetNames, and
                // all layouts share the one scaled font.
                FormatRule sheet = ReportLayouts.GetSheet(sheetName);
                return CellFactory.CreateColumnCell(this.registry, this.converters, sheet, font);
            }));
        }

        /// <summary>
        /// Paints one page per call and returns true once the last layout has finished. After true,
        /// pageIndex equals the array length, so callers stop calling at that point.
        /// </summary>
        public bool Render(Graphics graphics, Rectangle bounds)
        {
            if (!this.arranged)
            {
                // Every layout is arranged against the first Graphics passed in, before any layout
                // is painted.
                foreach (ReportLayout layout in this.layouts)
                {
                    layout.Arrange(graphics);
                }
                this.arranged = true;
            }
            ReportLayout current = this.layouts[this.pageIndex];
            current.SetBounds(bounds);
            current.Paint(graphics);
            // When the current layout has no further page, the next call starts on the following
            // sheet. For example, with sheets of three pages and one page, the fourth call returns
            // true.
            if (!AdvanceCursor(current))
            {
                this.pageIndex++;
            }
            if (this.pageIndex == this.layouts.Length)
            {
                return true;
            }
            return false;
        }
    }

    internal static class CellFactory
    {
        public static ReportLayout CreateColumnCell(ParameterRegistry registry, ConverterRegistry converters, FormatRule rule, Font font)
        {
            // Combines the legend-based title header, the rule-based body section and the caption
            // header into one layout.
            return new ReportLayout(ValueCellBuilder.BuildValueCell(registry, converters, rule.GetLegend()), ColumnBuilder.BuildColumn(registry, converters, rule.GetRules(), font), HeaderBuilder.BuildHeader());
        }

        private static class ValueCellBuilder
        {
            public static TextHeader BuildValueCell(ParameterRegistry registry, ConverterRegistry converters, SeriesLegend legend)
            {
                TextHeader header = new TextHeader();
                // The title is the legend's left marker evaluated as text when a marker is set,
                // and the legend name otherwise.
                header.SetTitle(legend.GetLeftMarker() == null ? legend.GetName() : CellReference.EvaluateText(legend.GetLeftMarker(), registry, converters));
                // The subtitle is AssemblyInfo.FormatVersion applied to ResourceText085.
                header.SetSubtitle(AssemblyInfo.FormatVersion(ResourceStrings.ResourceText085));
                return header;
            }
        }

        private static class HeaderBuilder
        {
            public static CaptionRenderer BuildHeader()
            {
                CaptionRenderer renderer = new CaptionRenderer();
                renderer.SetCaption(AssemblyInfo.Company());
                return renderer;
            }
        }

        private static class ColumnBuilder
        {
            public static ReportSection BuildColumn(ParameterRegistry registry, ConverterRegistry converters, RuleSet rules, Font font)
            {
                ReportSection created = new ReportSection();
                // The section's starting column and row cursors come from the rule set's lower and
                // upper bounds.
                created.SetColumnCursor(rules.GetLowerBound());
                created.SetRowCursor(rules.GetUpperBound());
                ReportSection section = created;
                // Columns are built first because each row needs them to place its cells and to
                // work out how many padding cells to add. Both lists join the section only after
                // all rows exist.
                IList<GridColumn> columns = HeaderCellsBuilder.BuildHeaderCells(rules, section);
                IList<GridRow> rows = RowsBuilder.BuildRows(registry, converters, rules.GetGroups(), font, section, columns);
                section.GetColumns().AddRange(columns);
                section.GetRows().AddRange(rows);
                return section;
            }

            internal static class HeaderCellsBuilder
            {
                public static IList<GridColumn> BuildHeaderCells(RuleSet rules, ReportSection section)
                {
                    List<GridColumn> columns = new List<GridColumn>();
                    // Creates GetMaxCount columns, all attached to the section. A count of zero
                    // creates no columns.
                    for (int index = 0; index < rules.GetMaxCount(); index++)
                    {
                        columns.Add(new GridColumn(section));
                    }
                    return columns;
                }
            }

            internal static class RowsBuilder
            {
                public static IList<GridRow> BuildRows(ParameterRegistry registry, ConverterRegistry converters, IEnumerable<RowSequence> groups, Font font, ReportSection section, IEnumerable<GridColumn> columns)
                {
                    RowFilter filter = new RowFilter();
                    filter.Registry = registry;
                    filter.Converters = converters;
                    filter.Font = font;
                    filter.Section = section;
                    filter.Columns = columns;
                    // Drops whole groups whose condition is true, flattens the remaining groups
                    // into their rows, drops rows whose own condition is true, and builds each row
                    // that remains. ToList runs this query once.
                    IEnumerable<GridRow> rows = Enumerable.Select<CellSequence, GridRow>(Enumerable.Where<CellSequence>(Enumerable.SelectMany<RowSequence, CellSequence>(Enumerable.Where<RowSequence>(groups, filter.IsGroupVisible), delegate (RowSequence group)
                    {
                        return group.Rows;
                    }), filter.IsRowVisible), filter.BuildRow);
                    return Enumerable.ToList<GridRow>(rows);
                }

                internal static class RowCellBuilder
                {
                    public static GridRow BuildRowCell(ParameterRegistry registry, ConverterRegistry converters, CellSequence cells, Font font, ReportSection section, IEnumerable<GridColumn> columns)
                    {
                        RowCellContext context = new RowCellContext();
                        context.Registry = registry;
                        context.Converters = converters;
                        context.Font = font;
                        context.Section = section;
                        context.Columns = columns;
                        context.Row = new GridRow(context.Section);
                        // The indexed Select overload pairs the n-th style with the n-th column.
                        // Row must be assigned first because BuildCell reads it when AddRange
                        // enumerates the query. A row with more styles than columns makes
                        // ElementAt throw ArgumentOutOfRangeException.
                        IEnumerable<GridCell> built = Enumerable.Select<TextStyle, GridCell>(cells, context.BuildCell);
                        context.Row.Cells().AddRange(built);
                        int columnCount = Enumerable.Count<GridColumn>(context.Columns);
                        int index = context.Row.Cells().Count;
                        // Pads short rows with blank styles from TextStyle.CreateWideCount. For
                        // example, with four columns and one style, three padding cells are added
                        // at indexes 1 to 3.
                        while (index < columnCount)
                        {
                            context.Row.Cells().Add(CellStyler.StyleCell(context.Registry, context.Converters, TextStyle.CreateWideCount(), context.Font, context.Section, context.Row, Enumerable.ElementAt<GridColumn>(context.Columns, index)));
                            index = context.Row.Cells().Count;
                        }
                        return context.Row;
                    }

                    internal static class CellStyler
                    {
                        public static GridCell StyleCell(ParameterRegistry registry, ConverterRegistry converters, TextStyle style, Font font, ReportSection section, GridRow row, GridColumn column)
                        {
                            // The resolved CellStyle supplies any text override, the foreground
                            // color and the alignment. The TextStyle itself supplies the back and
                            // border colors.
                            CellStyle resolved = ResolveStyle(registry, style);
                            GridCell cell = new GridCell(section, row, column);
                            cell.Text(BuildText(registry, converters, style, resolved));
                            Color? color = resolved?.GetForeColor();
                            // Each color falls back to a system color when unset: ControlText for
                            // text, Window for the background and ControlDarkDark for every
                            // border.
                            cell.ForeColor(color.HasValue ? color.GetValueOrDefault() : SystemColors.ControlText);
                            color = style.GetBackColor();
                            cell.BackColor(color.HasValue ? color.GetValueOrDefault() : SystemColors.Window);
                            color = style.GetBorderColor();
                            cell.LeftBorderColor(color.HasValue ? color.GetValueOrDefault() : SystemColors.ControlDarkDark);
                            color = style.GetBorderColor();
                            cell.RightBorderColor(color.HasValue ? color.GetValueOrDefault() : SystemColors.ControlDarkDark);
                            color = style.GetHorizontalBorderColor();
                            cell.TopBorderColor(color.HasValue ? color.GetValueOrDefault() : SystemColors.ControlDarkDark);
                            color = style.GetHorizontalBorderColor();
                            cell.BottomBorderColor(color.HasValue ? color.GetValueOrDefault() : SystemColors.ControlDarkDark);
                            cell.Alignment(ToContentAlignment(resolved?.GetAlignment() ?? DataGridViewContentAlignment.NotSet));
                            FieldId? source = style.GetSource();
                            bool showIcon;
                            // The icon shows when the style is bound and the registry entry at its
                            // order index has the primary flag set. Unbound styles never show it.
                            if (source == null)
                            {
                                showIcon = false;
                            }
                            else
                            {
                                source = style.GetSource();
                                showIcon = registry.EntriesFor(source.Value)[(int)style.GetOrder().GetValueOrDefault()].CheckPrimaryFlag();
                            }
                            cell.ShowIcon(showIcon);
                            cell.IsSpanning(style.GetHighlighted());
                            cell.BorderStyle(MapBorderStyle(style.GetPlacement()));
                            // The font resolved from the base font and the style passes through
                            // FontExtensions.ToRegular before it is set.
                            cell.Font(FontExtensions.ToRegular(TextStyle.ResolveFont(font, style)));
                            cell.BorderOverride(style.IsSubtotal());
                            return cell;
                        }

                        /// <summary>
                        /// Starts from the layout's style. For a bound style it checks the entry at
                        /// the order index. If the entry has a non-empty label that maps through
                        /// the named modes to a known style, that style is merged on top. Failing
                        /// that, an entry with the tertiary flag gets the scope style merged,
                        /// provided the scope is not None and is known. At most one extra style is
                        /// merged.
                        /// </summary>
                        private static CellStyle ResolveStyle(ParameterRegistry registry, TextStyle style)
                        {
                            CellStyle resolved = CellStyleResolver.GetStyle(style.GetLayout());
                            if (style.GetSource() == null)
                            {
                                return resolved;
                            }
                            FieldId source = style.GetSource().Value;
                            int order = (int)style.GetOrder().GetValueOrDefault();
                            Alignment mode;
                            CellStyle named;
                            if (!string.IsNullOrEmpty(registry.EntriesFor(source)[order].GetLabel()) && style.GetNamedModes().TryGetValue(registry.EntriesFor(source)[order].GetLabel(), out mode) && CellStyleResolver.TryGetStyle(mode, out named))
                            {
                                resolved = CellStyleResolver.MergeStyles(resolved, named);
                            }
                            else if (registry.EntriesFor(source)[order].CheckTertiaryFlag())
                            {
                                CellStyle scoped;
                                if (!style.GetScope().Equals(Alignment.None) && CellStyleResolver.TryGetStyle(style.GetScope(), out scoped))
                                {
                                    resolved = CellStyleResolver.MergeStyles(resolved, scoped);
                                }
                            }
                            return resolved;
                        }

                        /// <summary>
                        /// Text is chosen in this order: empty when the bound entry's status check
                        /// passes, then the resolved style's non-empty text, then the name for
                        /// unbound styles or the converted registry value for bound ones. The
                        /// format string is appended only in the last case, so "5" with " %"
                        /// becomes "5 %".
                        /// </summary>
                        private static string BuildText(ParameterRegistry registry, ConverterRegistry converters, TextStyle style, CellStyle resolved)
                        {
                            FieldId? source = style.GetSource();
                            if (source != null && registry.EntriesFor(source.Value)[(int)style.GetOrder().GetValueOrDefault()].CheckStatus())
                            {
                                return string.Empty;
                            }
                            if (resolved != null && !string.IsNullOrEmpty(resolved.GetText()))
                            {
                                return resolved.GetText();
                            }
                            // EvaluateText returns null for non-string values. In that case null
                            // plus the format string yields just the format string.
                            string text = (style.GetSource() == null) ? (style.GetName()) : (CellReference.EvaluateText(new CellReference(style.GetSource().Value, style.GetOrder(), style.GetPosition()), registry, converters));
                            if (style.GetFormat() != null)
                            {
                                return text + style.GetFormat();
                            }
                            return text;
                        }

                        /// <summary>
                        /// Maps each grid alignment to the ContentAlignment of the same name.
                        /// NotSet and any unlisted value become MiddleLeft, and BottomRight is
                        /// reached through the default branch.
                        /// </summary>
                        private static ContentAlignment ToContentAlignment(DataGridViewContentAlignment alignment)
                        {
                            switch (alignment)
                            {
                                case DataGridViewContentAlignment.NotSet:
                                case DataGridViewContentAlignment.MiddleLeft:
                                    {
                                        return ContentAlignment.MiddleLeft;
                                    }
                                case DataGridViewContentAlignment.TopLeft:
                                    {
                                        return ContentAlignment.TopLeft;
                                    }
                                case DataGridViewContentAlignment.TopCenter:
                                    {
                                        return ContentAlignment.TopCenter;
                                    }
                                case DataGridViewContentAlignment.MiddleCenter:
                                    {
                                        return ContentAlignment.MiddleCenter;
                                    }
                                case DataGridViewContentAlignment.TopRight:
                                    {
                                        return ContentAlignment.TopRight;
                                    }
                                case DataGridViewContentAlignment.MiddleRight:
                                    {
                                        return ContentAlignment.MiddleRight;
                                    }
                                case DataGridViewContentAlignment.BottomLeft:
                                    {
                                        return ContentAlignment.BottomLeft;
                                    }
                                case DataGridViewContentAlignment.BottomCenter:
                                    {
                                        return ContentAlignment.BottomCenter;
                                    }
                                default:
                                    {
                                        if (alignment != DataGridViewContentAlignment.BottomRight)
                                        {
                                            return ContentAlignment.MiddleLeft;
                                        }
                                        return ContentAlignment.BottomRight;
                                    }
                            }
                        }

                        /// <summary>
                        /// Read1 and Read2 map to Access1 and Access2; every other ReadMode maps to
                        /// Access0.
                        /// </summary>
                        private static AccessMode MapBorderStyle(ReadMode mode)
                        {
                            switch (mode)
                            {
                                case ReadMode.Read1:
                                    {
                                        return AccessMode.Access1;
                                    }
                                case ReadMode.Read2:
                                    {
                                        return AccessMode.Access2;
                                    }
                                default:
                                    {
                                        return AccessMode.Access0;
                                    }
                            }
                        }
                    }

                    /// <summary>
                    /// Holds the shared arguments for one row so that BuildCell can serve as the
                    /// indexed Select callback.
                    /// </summary>
                    internal sealed class RowCellContext
                    {
                        public ParameterRegistry Registry;
                        public ConverterRegistry Converters;
                        public Font Font;
                        public ReportSection Section;
                        public GridRow Row;
                        public IEnumerable<GridColumn> Columns;

                        internal GridCell BuildCell(TextStyle style, int index)
                        {
                            return CellStyler.StyleCell(this.Registry, this.Converters, style, this.Font, this.Section, this.Row, Enumerable.ElementAt<GridColumn>(this.Columns, index));
                        }
                    }
                }

                /// <summary>
                /// Holds the build arguments so that its methods can serve as the Where and Select
                /// callbacks in BuildRows.
                /// </summary>
                internal sealed class RowFilter
                {
                    public ParameterRegistry Registry;
                    public ConverterRegistry Converters;
                    public Font Font;
                    public ReportSection Section;
                    public IEnumerable<GridColumn> Columns;

                    internal bool IsExcluded(CellReference condition)
                    {
                        // A null condition never excludes anything. Otherwise the condition is
                        // read as a bool, and true hides the group or row. A non-bool value throws
                        // ConversionMismatchException and aborts the whole build.
                        if (condition == null)
                        {
                            return false;
                        }
                        return CellReference.Evaluate<bool>(condition, this.Registry, this.Converters);
                    }

                    internal bool IsGroupVisible(RowSequence group)
                    {
                        return !this.IsExcluded(group.Context);
                    }

                    internal bool IsRowVisible(CellSequence cells)
                    {
                        return !this.IsExcluded(cells.Context);
                    }

                    internal GridRow BuildRow(CellSequence cells)
                    {
                        return RowCellBuilder.BuildRowCell(this.Registry, this.Converters, cells, this.Font, this.Section, this.Columns);
                    }
                }
            }
        }
    }
}
