/*
 * Base for masked-entry cells. It configures the grid's shared MaskedEditingControl from the
 * cell's mask, insert mode and prompt character, and insets the editing panel inside the cell.
 * Subclasses call InitializeEditingControl first and then adjust the editor. The order matters
 * because this base resets the editor's text, caret and restoreSelection flag.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EditingControls;

namespace App.Grid
{
    internal class MaskedTextCell : DecoratedTextCell
    {
        /// <summary>
        /// Pixel insets used by PositionEditingPanel: 3 at the left, 5 at the right, and 2 from the
        /// top for middle alignments.
        /// </summary>
        private const byte LeftPadding = 3;

        private const byte RightPadding = 5;

        private const byte MiddleOffset = 2;

        private string mask;

        private char promptChar = '_';

        private InsertKeyMode insertKeyMode;

        public override Type EditType
        {
            get
            {
                return typeof(MaskedEditingControl);
            }
        }

        public string GetMask()
        {
            return mask;
        }

        public void SetMask(string value)
        {
            mask = value;
        }

        public InsertKeyMode GetInsertKeyMode()
        {
            return insertKeyMode;
        }

        public void SetInsertKeyMode(InsertKeyMode value)
        {
            insertKeyMode = value;
        }

        public char GetPromptChar()
        {
            return promptChar;
        }

        public void SetPromptChar(char value)
        {
            promptChar = value;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            MaskedEditingControl editor = GetOwnerGrid().EditingControl as MaskedEditingControl;
            if (editor != null)
            {
                editor.Mask = GetMask();
                // Uses the formatter's string output first, then the raw value if it is a string,
                // then the empty string. A null formatter or a non-string result falls through to
                // the next choice.
                editor.Text = (GetFormatter()?.Process(base.Value) as string) ?? (base.Value as string) ?? "";
                editor.BorderStyle = BorderStyle.None;
                editor.Select(0, 0);
                // The grid reuses this editing control between cells, so a flag left true by
                // another cell is cleared here; DecimalMaskedCell and SignedNumberCell set it
                // again afterwards.
                editor.SetRestoreSelection(false);
                editor.InsertKeyMode = GetInsertKeyMode();
                editor.PromptChar = GetPromptChar();
                // The invariant culture fixes how culture-dependent mask characters, such as the
                // decimal separator, are shown, whatever the user's locale.
                editor.Culture = CultureInfo.InvariantCulture;
            }
        }

        public override Rectangle PositionEditingPanel(Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            Rectangle rectangle = base.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            // Example: a 100-pixel panel at X 10 becomes X 13 with width 92. With a MiddleLeft
            // style, a 22-pixel height at Y 0 becomes Y 2 with height 20.
            rectangle.X += LeftPadding;
            rectangle.Width -= LeftPadding;
            rectangle.Width -= RightPadding;
            if (cellStyle != null)
            {
                int num = GetVerticalOffset(cellStyle.Alignment);
                rectangle.Y += num;
                rectangle.Height -= num;
            }
            return rectangle;
        }

        /// <summary>
        /// Only the three Middle alignments get the 2-pixel shift; top, bottom and NotSet give 0.
        /// </summary>
        private static int GetVerticalOffset(DataGridViewContentAlignment alignment)
        {
            switch (alignment)
            {
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.MiddleRight:
                    return MiddleOffset;
            }
            return 0;
        }
    }
}
