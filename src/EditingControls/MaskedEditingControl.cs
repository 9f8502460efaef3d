/*
 * Masked text box editor for MaskedTextCell and its subclasses. During InitializeEditingControl a
 * cell stores a selection range and a restoreSelection flag here. PrepareEditingControlForEdit,
 * which the grid calls afterwards, applies that range instead of the usual select-all or
 * caret-at-end. The value is the raw Text. The control marks the cell dirty on focus loss and on
 * keys that move off the cell, so typed text is committed.
 */
using System;
using System.Windows.Forms;
using Bindings;
using GridExtensions;

namespace EditingControls
{
    internal class MaskedEditingControl : MaskedTextBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;

        private int rowIndex;

        private bool valueChanged;

        /// <summary>
        /// This flag and the two range fields below are filled by the cell before each edit start
        /// and read only by PrepareEditingControlForEdit; setting them does not move the caret by
        /// itself.
        /// </summary>
        private bool restoreSelection;

        private int selectionStart;

        private int selectionLength;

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

        public bool GetRestoreSelection()
        {
            return restoreSelection;
        }

        public void SetRestoreSelection(bool value)
        {
            restoreSelection = value;
        }

        public int GetSelectionStart()
        {
            return selectionStart;
        }

        public void SetSelectionStart(int value)
        {
            selectionStart = value;
        }

        public int GetSelectionLength()
        {
            return selectionLength;
        }

        public void SetSelectionLength(int value)
        {
            selectionLength = value;
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(Messages2.ftq());
            }
            base.OnPreviewKeyDown(e);
            // Only Return, PageUp (Prior), PageDown (Next), Up and Down reach MarkValueChanged;
            // every other key returns at the inner default. Marking the cell dirty here, before
            // the grid acts on these keys, means the text is committed as the grid leaves the
            // cell.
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
            // Marks the cell changed even when the text is the same, so every exit by focus loss
            // sends Text back through the cell.
            MarkValueChanged();
            base.OnLeave(e);
        }

        private void MarkValueChanged()
        {
            EditingControlValueChanged = true;
            // Needs EditingControlDataGridView, which the grid assigns before editing begins.
            EditingControlDataGridView.NotifyCurrentCellDirty(dirty: true);
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (dataGridViewCellStyle != null)
            {
                this.Font = dataGridViewCellStyle.Font;
                this.ForeColor = dataGridViewCellStyle.ForeColor;
                this.BackColor = dataGridViewCellStyle.BackColor;
                // Unlike the list editor, this one uses the normal colours rather than the
                // selection colours.
                this.TextAlign = CellExtensions.ToHorizontalAlignment(dataGridViewCellStyle.Alignment);
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            // Modifiers are masked off, so Shift+Left or Ctrl+Home stay in the text box for caret
            // movement and selection instead of moving the grid's current cell.
            if (keyCode == Keys.End || keyCode == Keys.Home || keyCode == Keys.Left || keyCode == Keys.Right)
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // context is ignored; the value is whatever MaskedTextBox.Text returns under the
            // current TextMaskFormat.
            return base.Text;
        }

        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            // Three cases. If restoreSelection is set, the stored range is applied, e.g. start 1
            // and length 2 for "-12". Otherwise selectAll selects everything; if neither holds,
            // the caret goes after the last character.
            if (GetRestoreSelection())
            {
                base.SelectionStart = GetSelectionStart();
                base.SelectionLength = GetSelectionLength();
            }
            else if (selectAll)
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
