/*
 * Plain text box editor for grid cells, with the raw Text as its value. It marks the cell dirty on
 * focus loss and on Return, PageUp, PageDown, Up and Down, so typed text is committed when the
 * user moves away. On edit start it either selects everything or puts the caret at the end.
 */
using System;
using System.Windows.Forms;
using Bindings;
using GridExtensions;

namespace EditingControls
{
    internal sealed class TextEditingControl : TextBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;

        private int rowIndex;

        /// <summary>
        /// Set by MarkValueChanged and by the grid through EditingControlValueChanged; the grid
        /// reads it to decide whether the text must be committed.
        /// </summary>
        private bool valueChanged;

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                // A non-string value becomes null through the as cast.
                base.Text = value as string;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(Messages2.ftq());
            }
            base.OnPreviewKeyDown(e);
            // The outer switch catches Return, Prior and Next, and the inner one catches Up and
            // Down; any other key returns without marking the cell.
            switch (e.KeyCode)
            {
                default:
                    switch (e.KeyCode)
                    {
                        default:
                            return;
                        case Keys.Up:
                        case Keys.Down:
                            break;
                    }
                    break;
                case Keys.Return:
                case Keys.Prior:
                case Keys.Next:
                    break;
            }
            MarkValueChanged();
        }

        protected override void OnLeave(EventArgs e)
        {
            // Runs before base.OnLeave, so the dirty flag is already set when Leave handlers run.
            MarkValueChanged();
            base.OnLeave(e);
        }

        private void MarkValueChanged()
        {
            EditingControlValueChanged = true;
            // Needs EditingControlDataGridView to be set by the grid first.
            EditingControlDataGridView.NotifyCurrentCellDirty(dirty: true);
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (dataGridViewCellStyle != null)
            {
                this.Font = dataGridViewCellStyle.Font;
                this.ForeColor = dataGridViewCellStyle.ForeColor;
                this.BackColor = dataGridViewCellStyle.BackColor;
                this.TextAlign = CellExtensions.ToHorizontalAlignment(dataGridViewCellStyle.Alignment);
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            // Home, End, Left and Right, with any modifiers, stay in the box for caret movement;
            // other keys go to the control only if the grid does not want them.
            if (keyCode == Keys.End || keyCode == Keys.Home || keyCode == Keys.Left || keyCode == Keys.Right)
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // context is ignored; the text is returned as typed.
            return base.Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // With selectAll false the caret goes to the end, e.g. after the fifth character of
            // "hello", so typing appends.
            if (selectAll)
            {
                this.SelectAll();
            }
            else
            {
                base.SelectionStart = base.TextLength;
            }
        }
    }
}
