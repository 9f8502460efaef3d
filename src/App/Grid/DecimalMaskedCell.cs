/*
 * Masked cell whose editor, on entry, carries a selection from just after the first occurrence of
 * the Messages2.fiu() string to the end of the text. Only Return, Backspace and digit keys start
 * editing from KeyEntersEditMode. A '.' keypress instead starts an edit whose stored selection is
 * applied, through the restoreSelection flag this cell hands to the editor.
 */
using System;
using System.Windows.Forms;
using EditingControls;
using Bindings;

namespace App.Grid
{
    internal sealed class DecimalMaskedCell : MaskedTextCell
    {
        /// <summary>
        /// Cleared on every KeyEntersEditMode call and set only by a '.' keypress; passed to the
        /// editor on each edit start.
        /// </summary>
        private bool restoreSelection;

        public override Type EditType
        {
            get
            {
                return typeof(MaskedEditingControl);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            MaskedEditingControl editor = GetOwnerGrid().EditingControl as MaskedEditingControl;
            if (editor != null)
            {
                editor.SetRestoreSelection(restoreSelection);
                // IndexOf gives -1 when the string is absent, so the start becomes 0 and the
                // length spans all the text. If the string is found at index 3 of a 6-character
                // text, the start is 4 and the length is 2.
                editor.SetSelectionStart(editor.Text.IndexOf(Messages2.fiu(), StringComparison.OrdinalIgnoreCase) + 1);
                editor.SetSelectionLength(editor.Text.Length - editor.GetSelectionStart());
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            if (e == null)
            {
                throw new ArgumentNullException(Messages2.ftq());
            }
            if (e.Handled)
            {
                return;
            }
            if (e.KeyChar == '.')
            {
                restoreSelection = true;
                // The flag is set before BeginEdit because BeginEdit runs
                // InitializeEditingControl, which hands it on. With it true, the stored range wins
                // over selectAll.
                GetOwnerGrid().BeginEdit(selectAll: true);
                e.Handled = true;
            }
            base.OnKeyPress(e, rowIndex);
        }

        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            if (e == null)
            {
                return false;
            }
            restoreSelection = false;
            // KeyData includes modifiers, so Shift+1 (0x10031) lies outside both digit ranges
            // (48–57 and 96–105) and does not start editing.
            if (e.KeyData != Keys.Return && e.KeyData != Keys.Back && ((e.KeyData < Keys.D0 || e.KeyData > Keys.D9) && (e.KeyData < Keys.NumPad0 || e.KeyData > Keys.NumPad9)))
            {
                return false;
            }
            return base.KeyEntersEditMode(e);
        }
    }
}
