/*
 * Popup-list editor for FilteredListCell, hosted by the grid through IDataGridViewEditingControl.
 * Entering edit opens the popup at once. Picking an entry either commits it as the cell value or,
 * for entries with a key, ends the edit unchanged and runs the matching action from the cell's
 * CommandRegistry. The formatted value is the selected value object, not text.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Collections;
using App.Grid;
using App.Reports.Grouping;
using App.Storage;

namespace EditingControls
{
    internal class ListEditingControl : PopupLabel, IDataGridViewEditingControl
    {
        /// <summary>
        /// Assigned by the grid; RaiseValueChanged and ApplyCellStyleToEditingControl dereference
        /// it, so both need the control to be hosted.
        /// </summary>
        private DataGridView dataGridView;

        private int rowIndex;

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
                SetValue(value);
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

        protected override void RaiseValueChanged(CellValueArgs e)
        {
            // The base event is raised before the edit ends, so its handlers run while the edit is
            // still open.
            base.RaiseValueChanged(e);
            // An entry whose HasKey() is true acts as an action: the edit ends without marking the
            // cell changed. Then the sink registered under GetKey().Value is invoked with the cell's
            // value source. Any other entry marks the cell changed and ends the edit, so the value
            // is committed.
            if (e?.GetItem()?.HasKey() == true)
            {
                EditingControlValueChanged = false;
                // Clearing the dirty flag before EndEdit leaves the grid nothing to commit, so the
                // cell keeps its old value.
                EditingControlDataGridView.NotifyCurrentCellDirty(dirty: false);
                EditingControlDataGridView.EndEdit();
                // EndEdit leaves the current cell unchanged, so this reads the cell that was being
                // edited. For any other cell type the as cast gives null and no action runs.
                FilteredListCell cell = EditingControlDataGridView?.CurrentCell as FilteredListCell;
                CellReference source = cell?.GetValueSource();
                IPayloadSink sink;
                if (cell == null)
                {
                    sink = null;
                }
                else
                {
                    // Requires the cell to have an action provider and GetKey() to have a value.
                    sink = cell.GetActionProvider().Get(e.GetItem().GetKey().Value);
                }
                sink?.Execute(source);
            }
            else
            {
                EditingControlValueChanged = true;
                EditingControlDataGridView.NotifyCurrentCellDirty(dirty: true);
                EditingControlDataGridView.EndEdit();
            }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (dataGridViewCellStyle != null)
            {
                // The current cell must be a DecoratedTextCell, whose ApplyCellStyle resolves the
                // style. Selection colours are then used, so the editor looks like a selected
                // cell.
                DataGridViewCellStyle resolvedStyle = (EditingControlDataGridView.CurrentCell as DecoratedTextCell).ApplyCellStyle(ref dataGridViewCellStyle, false);
                this.Font = resolvedStyle.Font;
                this.ForeColor = resolvedStyle.SelectionForeColor;
                this.BackColor = resolvedStyle.SelectionBackColor;
                // The cast relies on ContentAlignment and DataGridViewContentAlignment sharing
                // values for the nine positions.
                this.TextAlign = (ContentAlignment)resolvedStyle.Alignment;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Up and Down are always kept by the control, whatever the grid wants; other keys go
            // to the control only when the grid does not claim them.
            if ((keyData & Keys.KeyCode) == Keys.Up || (keyData & Keys.KeyCode) == Keys.Down)
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return GetValue();
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // selectAll is ignored; every edit start just shows the popup.
            ShowPopup();
        }
    }
}
