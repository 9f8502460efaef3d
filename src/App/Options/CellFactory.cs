/*
 * Turns style descriptions into WinForms grid parts: fixed-width columns, styled cells and rows.
 * CellSequence and RowSequence hold the style lists and pad them so neither is ever empty.
 * CellListBuilder walks one style list, asks CellFactory for each cell and pads the result to a
 * minimum count, and RowFactory then wraps those cells in a row. CellFactory first picks a cell
 * class from the style's kind, then copies value, colours, borders, formatter and menu from the
 * style onto it. Column, row and single-cell creation each return a new disposable object and
 * dispose it themselves if setup throws, so the caller owns only what is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Configuration;
using App.Converters;
using App.Grid;
using App.Reports;
using App.Reports.Grouping;
using App.Storage;
using Utilities;

namespace App.Options
{
    /// <summary>
    /// Creates batches of identical MaskedTextColumn instances through one shared ColumnBuilder.
    /// </summary>
    internal sealed class ColumnFactory
    {
        private readonly ColumnBuilder builder = new();

        /// <summary>
        /// Builds count columns and returns them as an array; a count of zero or less yields an
        /// empty array. If any Build call throws, the finally block disposes the columns already
        /// built before the exception propagates.
        /// </summary>
        public IEnumerable<MaskedTextColumn> CreateColumns(Int32 count)
        {
            IEnumerable<MaskedTextColumn> result = null;
            List<MaskedTextColumn> columns = new();
            try
            {
                for (Int32 index = 0; index < count; index++)
                {
                    columns.Add(this.builder.Build());
                }
                result = columns.ToArray();
                // Clearing the list marks ownership as passed to the returned array, so the
                // finally block disposes nothing on success.
                columns = null;
            }
            finally
            {
                if (columns != null)
                {
                    SequenceExtensions.DisposeAll(columns);
                }
            }
            return (result);
        }

        /// <summary>
        /// Sets up one column with AutoSizeMode None and Resizable False, so its width changes only
        /// when code sets it, and never drops below MinimumColumnWidth pixels.
        /// </summary>
        private sealed class ColumnBuilder
        {
            public MaskedTextColumn Build()
            {
                MaskedTextColumn result = null;
                MaskedTextColumn column = null;
                try
                {
                    column = new MaskedTextColumn();
                    column.MinimumWidth = MinimumColumnWidth;
                    column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                    result = column;
                    column = null;
                }
                finally
                {
                    column?.Dispose();
                }
                return (result);
            }

            private const Int32 MinimumColumnWidth = 10;
        }
    }

    /// <summary>
    /// Turns one ordered list of styles into cells, using a CellFactory built around the converter
    /// registry passed in.
    /// </summary>
    internal sealed class CellListBuilder
    {
        private readonly CellFactory factory;

        public CellListBuilder(ConverterRegistry converters)
        {
            this.factory = new CellFactory(converters);
        }

        /// <summary>
        /// Creates one cell per style in list order and flags only the final style as last, then
        /// appends wide-count padding cells until at least minimumCount exist. Example: 2 styles
        /// with minimumCount 4 give the 2 styled cells, the second flagged last, plus 2 padding
        /// cells; 5 styles with minimumCount 4 get no padding. With an empty style list no cell is
        /// flagged last.
        /// </summary>
        public IEnumerable<DecoratedTextCell> BuildCells(IReadOnlyList<TextStyle> styles, Int32 minimumCount, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.ContextMenuStrip menu, CommandRegistry commands)
        {
            List<DecoratedTextCell> cells = new();
            Int32 index = 0;
            foreach (TextStyle style in styles)
            {
                Boolean isLast = index == (styles.Count - 1);
                DecoratedTextCell cell = this.factory.CreateCell(style, isLast, cellStyle, menu, commands);
                cells.Add(cell);
                index++;
            }
            while (cells.Count < minimumCount)
            {
                // Padding cells get no context menu and are never flagged last, even though they
                // come after the last styled cell.
                cells.Add(this.factory.CreateCell(TextStyle.CreateWideCount(), false, cellStyle, null, commands));
            }
            return (cells);
        }
    }

    /// <summary>
    /// Wraps cells in a new row that users cannot resize and that is at least 2 pixels tall.
    /// </summary>
    internal sealed class RowFactory
    {
        public System.Windows.Forms.DataGridViewRow CreateRow(IEnumerable<DecoratedTextCell> cells)
        {
            System.Windows.Forms.DataGridViewRow result = null;
            System.Windows.Forms.DataGridViewRow row = null;
            try
            {
                row = new System.Windows.Forms.DataGridViewRow();
                row.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                row.MinimumHeight = 2;
                // The cells are enumerated once and added in that order, so the row's column order
                // matches the order BuildCells produced; if adding fails, the new row is disposed
                // in the finally block.
                System.Windows.Forms.DataGridViewCell[] cellArray = cells.ToArray();
                row.Cells.AddRange(cellArray);
                result = row;
                row = null;
            }
            finally
            {
                row?.Dispose();
            }
            return (result);
        }
    }

    /// <summary>
    /// Builds a single cell in two steps: CreateForKind constructs the cell class for the style's
    /// kind, then ApplyStyle copies the style's appearance and behaviour onto it. The converter
    /// registry is used only to look up formatters.
    /// </summary>
    internal sealed class CellFactory
    {
        private readonly ConverterRegistry converters;

        public CellFactory(ConverterRegistry converters)
        {
            this.converters = converters;
        }

        /// <summary>
        /// If either step throws, the half-built cell is disposed before the exception leaves; on
        /// success the caller owns the returned cell. isLast affects only paint order.
        /// </summary>
        public DecoratedTextCell CreateCell(TextStyle style, Boolean isLast, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.ContextMenuStrip menu, CommandRegistry commands)
        {
            DecoratedTextCell result;
            DecoratedTextCell cell = null;
            try
            {
                cell = CreateForKind(style, commands);
                this.ApplyStyle(cell, style, isLast, cellStyle, menu);
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Kinds with no arm here fall back to CreateDefault. The Label and default kinds build
        /// identical cells, and the Masked, Overwrite, Decimal and Signed kinds all take their mask
        /// from the style's caption.
        /// </summary>
        private static DecoratedTextCell CreateForKind(TextStyle style, CommandRegistry commands) => style.GetKind() switch
        {
            SelectionState.Empty => CreatePlainCell(),
            SelectionState.Label => CreateLabelCell(),
            SelectionState.Second => CreateTextBoxCell(),
            SelectionState.List => CreateListCell(style, commands),
            SelectionState.Masked => CreateMaskedCell(style),
            SelectionState.Overwrite => CreateOverwriteCell(style),
            SelectionState.Decimal => CreateDecimalCell(style),
            SelectionState.Signed => CreateSignedCell(style),
            SelectionState.NoSpace => CreateNoSpaceCell(style),
            _ => CreateDefault(),
        };

        /// <summary>
        /// A plain DecoratedTextCell with edit on double-click turned off, which also means
        /// ApplyStyle later gives it no context menu.
        /// </summary>
        private static DecoratedTextCell CreateDefault()
        {
            DecoratedTextCell result;
            DecoratedTextCell cell = null;
            try
            {
                cell = new DecoratedTextCell();
                cell.SetEditOnDoubleClick(false);
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Built the same way as CreateDefault, with edit on double-click turned off.
        /// </summary>
        private static DecoratedTextCell CreateLabelCell()
        {
            DecoratedTextCell result;
            DecoratedTextCell cell = null;
            try
            {
                cell = new DecoratedTextCell();
                cell.SetEditOnDoubleClick(false);
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// The list items come from DescriptorTable, looked up by the style's end position, and the
        /// actions come from the command registry. The style must carry an end position: reading
        /// Value of an empty Nullable throws InvalidOperationException, which CreateCell lets
        /// propagate after disposing the cell.
        /// </summary>
        private static FilteredListCell CreateListCell(TextStyle style, CommandRegistry commands)
        {
            FilteredListCell result;
            FilteredListCell cell = null;
            try
            {
                cell = new FilteredListCell();
                cell.SetItems(DescriptorTable.FindDescriptor(style.GetEndPosition().Value));
                cell.SetActionProvider(commands);
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// The text box cell keeps its own defaults; nothing from the style is applied at this
        /// stage.
        /// </summary>
        private static TextBoxCell CreateTextBoxCell()
        {
            TextBoxCell result;
            TextBoxCell cell = null;
            try
            {
                cell = new TextBoxCell();
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Unlike CreateDefault, this leaves edit on double-click at the cell's own default, so
        /// whether the cell later gets the menu depends on that default.
        /// </summary>
        private static DecoratedTextCell CreatePlainCell()
        {
            DecoratedTextCell result;
            DecoratedTextCell cell = null;
            try
            {
                cell = new DecoratedTextCell();
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Uses the caption as the mask pattern and a space as the prompt character, so unfilled
        /// mask positions show as blanks.
        /// </summary>
        private static MaskedTextCell CreateMaskedCell(TextStyle style)
        {
            MaskedTextCell result;
            MaskedTextCell cell = null;
            try
            {
                cell = new MaskedTextCell();
                cell.SetMask(style.GetCaption());
                cell.SetPromptChar(' ');
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Same caption mask as the Masked kind, but typing replaces the character at the caret
        /// instead of inserting.
        /// </summary>
        private static MaskedTextCell CreateOverwriteCell(TextStyle style)
        {
            MaskedTextCell result;
            MaskedTextCell cell = null;
            try
            {
                cell = new MaskedTextCell();
                cell.SetMask(style.GetCaption());
                cell.SetInsertKeyMode(System.Windows.Forms.InsertKeyMode.Overwrite);
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        private static NoSpaceKeyCell CreateNoSpaceCell(TextStyle style)
        {
            NoSpaceKeyCell result;
            NoSpaceKeyCell cell = null;
            try
            {
                cell = new NoSpaceKeyCell();
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Takes its mask from the caption like the other masked kinds; its input behaviour comes
        /// from the DecimalMaskedCell class.
        /// </summary>
        private static DecimalMaskedCell CreateDecimalCell(TextStyle style)
        {
            DecimalMaskedCell result;
            DecimalMaskedCell cell = null;
            try
            {
                cell = new DecimalMaskedCell();
                cell.SetMask(style.GetCaption());
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Takes its mask from the caption; its input behaviour comes from the SignedNumberCell
        /// class.
        /// </summary>
        private static SignedNumberCell CreateSignedCell(TextStyle style)
        {
            SignedNumberCell result;
            SignedNumberCell cell = null;
            try
            {
                cell = new SignedNumberCell();
                cell.SetMask(style.GetCaption());
                result = cell;
                cell = null;
            }
            finally
            {
                cell?.Dispose();
            }
            return (result);
        }

        /// <summary>
        /// Copies the style onto the cell. The read-only flag comes from GetEnabled and enter-edit
        /// from GetVisible. Value is set before the wrap check, which reads it back. The source
        /// reference and formatter are set only when the style has a source or a position, and are
        /// cleared to null otherwise. The menu step runs last because it reads the
        /// edit-on-double-click setting fixed when the cell was created.
        /// </summary>
        private void ApplyStyle(DecoratedTextCell cell, TextStyle style, Boolean isLast, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.ContextMenuStrip menu)
        {
            cell.SetIsReadOnly(style.GetEnabled());
            cell.SetAllowEnterEdit(style.GetVisible());
            cell.Value = style.GetName();
            cell.SetValueSuffix(style.GetFormat());
            cell.Style.Font = TextStyle.ResolveFont(cellStyle.Font, style);
            cell.SetValueSource(style.GetSource().HasValue ? new CellReference(style.GetSource().Value, style.GetOrder(), style.GetPosition()) : null);
            cell.SetFormatter(style.GetPosition().HasValue ? this.converters.Find(style.GetPosition()) : null);
            cell.SetIsMergedCell(style.GetHighlighted());
            // Word wrap is switched on only when the name text contains the marker string from
            // Bindings.Messages2.Σ(); other cells keep the inherited wrap mode.
            if ((cell.Value != null) && (((cell.Value as String))!.Contains(Bindings.Messages2.Σ())))
            {
                cell.Style.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            }
            // Colours are overwritten only when the style supplies them, so missing colours keep
            // the inherited cell style.
            if (style.GetBackColor().HasValue)
            {
                cell.Style.BackColor = style.GetBackColor().Value;
            }
            if (style.GetForeColor().HasValue)
            {
                cell.Style.ForeColor = style.GetForeColor().Value;
            }
            // One border colour covers the left and right edges and GetHorizontalBorderColor
            // covers top and bottom, so the two pairs can differ.
            if (style.GetBorderColor().HasValue)
            {
                cell.SetLeftBorderColor(style.GetBorderColor().Value);
                cell.SetRightBorderColor(style.GetBorderColor().Value);
            }
            if (style.GetHorizontalBorderColor().HasValue)
            {
                cell.SetTopBorderColor(style.GetHorizontalBorderColor().Value);
                cell.SetBottomBorderColor(style.GetHorizontalBorderColor().Value);
            }
            cell.SetExtraText(style.GetTooltip());
            // The last cell always paints with ReadMode.Read0, whatever placement its style asks
            // for.
            cell.SetPaintOrder(isLast ? ReadMode.Read0 : style.GetPlacement());
            cell.SetFallbackKey(style.GetScope());
            cell.SetLookupTable(style.GetNamedModes());
            // Only cells with edit on double-click enabled keep the menu; all others have it
            // cleared, so Label and default cells never show it.
            cell.ContextMenuStrip = cell.GetEditOnDoubleClick() ? menu : null;
        }
    }

    /// <summary>
    /// Ordered styles for one row of cells plus an optional CellReference context. The constructor
    /// guarantees the list is never empty and never ends with a highlighted style.
    /// </summary>
    internal sealed class CellSequence : IEnumerable<TextStyle>
    {
        private readonly CellReference context;
        private readonly List<TextStyle> cells = new();

        public CellSequence(CellReference context = null, params TextStyle[] styles)
        {
            this.context = context;
            // Example: no styles gives [wide count]; (a, b) with b highlighted gives [a, b, wide
            // count]; (a, b) with b not highlighted stays [a, b]. Because BuildCells flags the
            // final element as last, a highlighted (merged) style never becomes the last cell.
            if (styles.Length == 0)
            {
                this.cells.Add(TextStyle.CreateWideCount());
            }
            else
            {
                this.cells.AddRange(styles);
                if (this.cells.Last().GetHighlighted())
                {
                    this.cells.Add(TextStyle.CreateWideCount());
                }
            }
        }

        public IEnumerator<TextStyle> GetEnumerator()
        {
            return (this.Cells.GetEnumerator());
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (this.Cells.GetEnumerator());
        }

        public CellReference Context
        {
            get
            {
                return (this.context);
            }
        }

        public IReadOnlyList<TextStyle> Cells
        {
            get
            {
                return (this.cells);
            }
        }
    }

    /// <summary>
    /// Ordered CellSequences with an optional context. The list is never empty: with no sequences
    /// it holds one CellSequence built without styles, which itself contains a single wide-count
    /// style.
    /// </summary>
    internal sealed class RowSequence : IEnumerable<CellSequence>
    {
        private readonly CellReference context;
        private readonly Nullable<FieldId> rowKey;
        private readonly UInt32 order;
        private readonly List<CellSequence> rows = new();

        public RowSequence(CellReference context = null, params CellSequence[] sequences)
        {
            this.context = context;
            if (sequences.Length == 0)
            {
                this.rows.Add(new CellSequence(null));
            }
            else
            {
                this.rows.AddRange(sequences);
            }
        }

        public IEnumerator<CellSequence> GetEnumerator()
        {
            return (this.Rows.GetEnumerator());
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (this.Rows.GetEnumerator());
        }

        public CellReference Context
        {
            get
            {
                return (this.context);
            }
        }

        public Nullable<FieldId> RowKey
        {
            get
            {
                return (this.rowKey);
            }
        }

        public UInt32 Order
        {
            get
            {
                return (this.order);
            }
        }

        public IReadOnlyList<CellSequence> Rows
        {
            get
            {
                return (this.rows);
            }
        }
    }
}
