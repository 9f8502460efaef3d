/*
 * Fluent helpers that set one or more properties on a TextStyle and return the style they were
 * given, so a cell's look and key bindings can be written as one chained expression. Most helpers
 * pass one value to a single setter, wrapping colors and numbers in nullable types. Several call
 * setters whose names differ from the helper's, so trace an effect through the setter rather than
 * the helper name. RowEventBinder builds click handlers that move a NavigatingGrid's current cell
 * to the first decorated cell bound to a given row key and column, subject to a caller-supplied
 * predicate.
 */
namespace App.Reports.Formatting
{
    using App.Collections;
    using App.Configuration;
    using App.Converters;
    using App.Grid;
    using App.Options;
    using App.Reports.Grouping;
    using App.Storage;
    using Bindings;
    using GridExtensions;
    using System;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Linq;

    internal static class StyleExtensions
    {
        /// <summary>
        /// Sets the highlighted flag, which CellStyler.StyleCell copies into the painted cell's
        /// IsSpanning setting.
        /// </summary>
        public static TextStyle WithWrapping(this TextStyle style)
        {
            style.SetHighlighted(true);
            return style;
        }

        public static TextStyle WithBackColor(this TextStyle style, Color color)
        {
            style.SetBackColor(new Color?(color));
            return style;
        }

        public static TextStyle WithForeColor(this TextStyle style, Color color)
        {
            style.SetForeColor(new Color?(color));
            return style;
        }

        /// <summary>
        /// The text goes to SetTooltip, not SetFormat. The suffix that CellStyler.BuildText appends
        /// is set by WithTitle instead.
        /// </summary>
        public static TextStyle WithFormat(this TextStyle style, string text)
        {
            style.SetTooltip(text);
            return style;
        }

        /// <summary>
        /// Stores the text through SetFormat. CellStyler.BuildText appends it to the cell's text,
        /// so a value "12" with " kg" shows as "12 kg".
        /// </summary>
        public static TextStyle WithTitle(this TextStyle style, string text)
        {
            style.SetFormat(text);
            return style;
        }

        /// <summary>
        /// CellStyler.MapBorderStyle maps this placement: Read1 and Read2 get their own AccessMode,
        /// and every other mode becomes Access0.
        /// </summary>
        public static TextStyle WithAlignment(this TextStyle style, ReadMode mode)
        {
            style.SetPlacement(mode);
            return style;
        }

        /// <summary>
        /// Painted cells read this color for their top and bottom borders. When it is unset they
        /// use SystemColors.ControlDarkDark.
        /// </summary>
        public static TextStyle WithHorizontalBorderColor(this TextStyle style, Color color)
        {
            style.SetHorizontalBorderColor(new Color?(color));
            return style;
        }

        /// <summary>
        /// Sets the border color that CellStyler uses for the cell's left and right edges, with
        /// ControlDarkDark as the fallback when unset.
        /// </summary>
        public static TextStyle WithSelectionForeColor(this TextStyle style, Color color)
        {
            style.SetBorderColor(new Color?(color));
            return style;
        }

        /// <summary>
        /// Sets the layout alignment that CellStyleResolver.GetStyle turns into the base CellStyle
        /// of the painted cell.
        /// </summary>
        public static TextStyle WithBorderStyle(this TextStyle style, Alignment value)
        {
            style.SetLayout(value);
            return style;
        }

        /// <summary>
        /// The scope style is merged only when the bound registry entry reports its tertiary flag,
        /// no label mode matched, and the scope is not Alignment.None.
        /// </summary>
        public static TextStyle WithSelectionStyle(this TextStyle style, Alignment value)
        {
            style.SetScope(value);
            return style;
        }

        /// <summary>
        /// Writes into the named-mode map under the fixed key DisplayStrings.labelText01, replacing
        /// any earlier entry for that key.
        /// </summary>
        public static TextStyle WithValueType(this TextStyle style, Alignment value)
        {
            style.GetNamedModes()[DisplayStrings.labelText01] = value;
            return style;
        }

        /// <summary>
        /// ResolveStyle looks up the bound registry entry's label in this map. The key must
        /// therefore equal that label for the mode to apply, and assigning an existing key
        /// overwrites it.
        /// </summary>
        public static TextStyle WithKeyedValue(this TextStyle style, string key, Alignment value)
        {
            style.GetNamedModes()[key] = value;
            return style;
        }

        public static TextStyle WithIndent(this TextStyle style, int percent)
        {
            style.SetSizePercent(new int?(percent));
            return style;
        }

        public static TextStyle WithFontStyle(this TextStyle style, System.Drawing.FontStyle fontStyle)
        {
            style.SetFontStyle(new System.Drawing.FontStyle?(fontStyle));
            return style;
        }

        /// <summary>
        /// Uses the generic monospace family, creating a new FontFamily object on each call.
        /// </summary>
        public static TextStyle WithMonospaceFont(this TextStyle style)
        {
            style.SetFontFamily(new FontFamily(GenericFontFamilies.Monospace));
            return style;
        }

        /// <summary>
        /// The order is later cast to int and used as the index into the registry entries for the
        /// style's source. An unset order counts as 0.
        /// </summary>
        public static TextStyle WithDisplayOrder(this TextStyle style, uint order)
        {
            style.SetOrder(new uint?(order));
            return style;
        }

        /// <summary>
        /// This kind becomes the Format of the CellReference that BuildText evaluates, which
        /// selects the converter that processes the value.
        /// </summary>
        public static TextStyle WithWrapMode(this TextStyle style, CodeKind kind)
        {
            style.SetPosition(new CodeKind?(kind));
            return style;
        }

        /// <summary>
        /// Turns the style back into plain text. With no source, BuildText shows the name given
        /// here. The value-type mode is set back to Alignment.Default through WithValueType.
        /// </summary>
        public static TextStyle ResetTo(this TextStyle style, string name)
        {
            style.SetKind(SelectionState.Empty);
            style.SetName(name);
            style.SetSource(null);
            style.SetOrder(null);
            style.SetPosition(null);
            WithValueType(style, Alignment.Default);
            return style;
        }

        /// <summary>
        /// Commands are registered per ChoiceKind. Option1 is the change slot, which
        /// WithChangeAndArrowCommands also fills.
        /// </summary>
        public static TextStyle WithChangeCommand(this TextStyle style, StatusCode command)
        {
            style.AddValidator(ChoiceKind.Option1, command);
            return style;
        }

        /// <summary>
        /// Enter runs the command instead of starting an edit.
        /// </summary>
        public static TextStyle WithEnterCommand(this TextStyle style, StatusCode command)
        {
            // Besides registering the command in the Option2 slot, this sets visibility off
            // through SetVisible(false).
            style.AddValidator(ChoiceKind.Option2, command);
            style.SetVisible(false);
            return style;
        }

        public static TextStyle WithSpaceCommand(this TextStyle style, StatusCode command)
        {
            style.AddValidator(ChoiceKind.Option3, command);
            return style;
        }

        public static TextStyle WithBackSpaceCommand(this TextStyle style, StatusCode command)
        {
            style.AddValidator(ChoiceKind.Option4, command);
            return style;
        }

        public static TextStyle WithRightKeyCommand(this TextStyle style, StatusCode command)
        {
            style.AddValidator(ChoiceKind.Option5, command);
            return style;
        }

        public static TextStyle WithLeftKeyCommand(this TextStyle style, StatusCode command)
        {
            style.AddValidator(ChoiceKind.Option6, command);
            return style;
        }

        /// <summary>
        /// Registers one command in three slots (right arrow, left arrow and change), so any of
        /// those inputs runs the same command.
        /// </summary>
        public static TextStyle WithChangeAndArrowCommands(this TextStyle style, StatusCode command)
        {
            WithRightKeyCommand(style, command);
            WithLeftKeyCommand(style, command);
            WithChangeCommand(style, command);
            return style;
        }

        /// <summary>
        /// Handlers go in the Option7 slot. RowEventBinder.CreateRowHandler produces handlers of
        /// this shape.
        /// </summary>
        public static TextStyle WithClickHandler(this TextStyle style, EventHandler handler)
        {
            style.AddHandler(ChoiceKind.Option7, handler);
            return style;
        }
    }

    /// <summary>
    /// Holds the row key, column index and predicate in a private context object, whose OnCellClick
    /// method becomes the returned delegate.
    /// </summary>
    internal static class RowEventBinder
    {
        public static EventHandler CreateRowHandler(FieldId rowKey, uint columnIndex, Predicate<DecoratedTextCell> predicate)
        {
            BindingContext context = new BindingContext();
            context.RowKey = rowKey;
            context.ColumnIndex = columnIndex;
            context.RowPredicate = predicate;
            // The null check runs after the context is filled, so a null predicate throws
            // ArgumentNullException and no handler is created.
            if (context.RowPredicate == null)
            {
                throw new ArgumentNullException(Messages2.GetString43());
            }
            return new EventHandler(context.OnCellClick);
        }

        private sealed class BindingContext
        {
            public FieldId RowKey;
            public uint ColumnIndex;
            public Predicate<DecoratedTextCell> RowPredicate;

            internal void OnCellClick(object sender, EventArgs e)
            {
                NavigatingGrid grid = sender as NavigatingGrid;
                // Takes the first cell that MatchesRow accepts and ignores any later matches.
                DecoratedTextCell cell = Enumerable.FirstOrDefault<DecoratedTextCell>(CellExtensions.AllCells<DecoratedTextCell>(grid), MatchesRow);
                if (cell != null)
                {
                    // The predicate can veto the move. When it returns false, the grid's current
                    // cell stays as it was.
                    if (!this.RowPredicate(cell))
                    {
                        return;
                    }
                    grid.SetCurrentGridCell(cell);
                }
            }

            /// <summary>
            /// A cell matches when it has a value source whose key equals RowKey and whose column
            /// index equals ColumnIndex. Cells without a source never match.
            /// </summary>
            internal bool MatchesRow(DecoratedTextCell cell)
            {
                CellReference source = cell.GetValueSource();
                if (source != null)
                {
                    if (source.Key == this.RowKey)
                    {
                        CellReference current = cell.GetValueSource();
                        return (current?.ColumnIndex == this.ColumnIndex);
                    }
                }
                return false;
            }
        }
    }
}
