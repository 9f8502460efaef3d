/*
 * Makes a grid cell edit through a TextEditingControl whose starting text is the cell's formatted
 * value, or the raw value when that is a string.
 */
using System.Windows.Forms;
using EditingControls;
// ReSharper disable All

namespace App.Grid
{
    internal class TextBoxCell : DecoratedTextCell
    {
        public override System.Type EditType
        {
            get { return typeof(TextEditingControl); }
        }

        public override void InitializeEditingControl(
            int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var control = GetOwnerGrid().EditingControl as TextEditingControl;

            // If the grid's editing control is of another type, the text and border setup is
            // skipped.
            if (control == null) return;

            control.Text =
                (
                    GetFormatter()?.Process(Value) as string ??
                    Value as string
                ) ?? "";

            control.BorderStyle = BorderStyle.None;
            // Selecting zero characters at position zero puts the caret at the start with nothing
            // highlighted.
            control.Select(0, 0);
        }
    }
}
