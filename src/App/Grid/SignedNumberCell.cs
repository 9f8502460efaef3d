/*
 * Masked cell whose editor text starts with a sign character, with a stored selection that covers
 * everything after that first character. The selection is applied only when a plain digit key
 * started the edit. KeyEntersEditMode records that case in restoreSelection before the grid begins
 * the edit and calls InitializeEditingControl.
 */
using System;
using System.Windows.Forms;
using EditingControls;
using Bindings;

namespace App.Grid
{
    internal sealed class SignedNumberCell : MaskedTextCell
    {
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
                // Text without a leading '-' or '+' gets Messages2.PlusSign() prepended.
                if (editor.Text.Length == 0 || !(editor.Text[0] == '-' || editor.Text[0] == '+'))
                {
                    editor.Text = Messages2.PlusSign() + editor.Text;
                }
                editor.SetRestoreSelection(restoreSelection);
                // Example: "-12" has length 3, so start 1 and length 2 select "12" and leave the
                // sign in place.
                editor.SetSelectionStart(1);
                editor.SetSelectionLength(editor.Text.Length - 1);
            }
        }

        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            if (e == null)
            {
                return false;
            }
            // KeyData is compared whole, so a digit pressed with Shift, Ctrl or Alt gives false.
            // Keys that fail this test still go to the base, which alone decides whether editing
            // starts.
            if (e.KeyData == Keys.D0 || e.KeyData == Keys.D1 || e.KeyData == Keys.D2 || e.KeyData == Keys.D3 || e.KeyData == Keys.D4 || e.KeyData == Keys.D5 || e.KeyData == Keys.D6 || e.KeyData == Keys.D7 || e.KeyData == Keys.D8 || e.KeyData == Keys.D9 || e.KeyData == Keys.NumPad0 || e.KeyData == Keys.NumPad1 || e.KeyData == Keys.NumPad2 || e.KeyData == Keys.NumPad3 || e.KeyData == Keys.NumPad4 || e.KeyData == Keys.NumPad5 || e.KeyData == Keys.NumPad6 || e.KeyData == Keys.NumPad7 || e.KeyData == Keys.NumPad8 || e.KeyData == Keys.NumPad9)
            {
                restoreSelection = true;
            }
            else
            {
                restoreSelection = false;
            }
            return base.KeyEntersEditMode(e);
        }
    }
}
