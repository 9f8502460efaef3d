/*
 * Extends the WinForms DataGridView so that the current cell and the selection rest only on
 * DecoratedTextCell cells for which GetEditOnDoubleClick is true. SetCurrentCellAddressCore and
 * SetSelectedCellCore pass each target through GetAvailableCell. That method classifies the move
 * against the current address with GetDirection, then searches with a GetCell* and FindCell* pair,
 * trying one side first and the opposite side second. After the current cell changes, the grid
 * scrolls it back into view. Keys reach context menu shortcuts, and Enter commits edits in place.
 * ProcessKeyEventArgs shares the message being handled with BeginEdit through keyMessage, and the
 * AutoSize methods share measurements through sizeCash.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Collections;
using App.Configuration;
using App.Grid;
using GridExtensions;
using Utilities;

namespace App.Collections
{
    [DefaultMember("Item")]
    class NavigatingGrid : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Raises the user-interaction event before the base press handling. A press that starts
        /// under a non-default cursor turns double buffering off, and OnMouseUp turns it back on
        /// after every release.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            OnUserInteracted(new EventArgs());
            base.OnMouseDown(e);
            if (Cursor != DefaultCursor)
                DoubleBuffered = false;
        }
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            DoubleBuffered = true;
            // Mono's grid never shows a cell's context menu, which .NET shows when the right
            // button is released over the cell.
            var hit = HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right && hit.Type == DataGridViewHitTestType.Cell && OnMono)
                this[hit.ColumnIndex, hit.RowIndex].GetInheritedContextMenuStrip(hit.RowIndex)?.Show(this, e.Location);
        }
        /// <summary>
        /// Redirects a selection change to the cell GetAvailableCell picks. When that is
        /// Fallback_Point, which includes any negative index, the change is dropped without calling
        /// the base, so the selection stays as it was.
        /// </summary>
        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
        {
            var point = GetAvailableCell(columnIndex, rowIndex);
            if (point == Fallback_Point)
                return;
            columnIndex = point.X;
            rowIndex = point.Y;
            base.SetSelectedCellCore(columnIndex, rowIndex, selected);
        }
        /// <summary>
        /// Moves the current cell to the usable cell GetAvailableCell finds rather than the one
        /// asked for. A negative index yields Fallback_Point, so a request to clear the current
        /// cell reaches the base as (-1, -1). On .NET, a cell target with no usable cell is also
        /// passed on as (-1, -1), which clears the current cell.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            var point = GetAvailableCell(columnIndex, rowIndex);
            // Mono's MoveCurrentCell reads the row at the new address without checking for -1, so
            // on Mono a cell target with no usable cell is refused instead of clearing the address.
            if (point == Fallback_Point && columnIndex >= 0 && rowIndex >= 0 && OnMono)
                return false;
            columnIndex = point.X;
            rowIndex = point.Y;
            // Mono begins an edit when a click lands on the current cell; on .NET that is the text
            // cell's OnMouseClick, which DecoratedTextCell turns off.
            if (OnMono)
                throughMouseClick = false;
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }
        /// <summary>
        /// Repaints the whole grid, then scrolls rows before columns so that a current cell that
        /// has left the view is brought back.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            Invalidate();
            AdjustDisplayedRow();
            AdjustDisplayedColumn();
        }
        /// <summary>
        /// Scrolls vertically only when a current DecoratedTextCell exists and is not displayed.
        /// firstRow is the first displayed row that is not frozen and lastRow is the last displayed
        /// row; if either is missing, nothing scrolls.
        /// </summary>
        void AdjustDisplayedRow()
        {
            if (GetCurrentGridCell() == null || GetCurrentGridCell().Displayed)
            {
                return;
            }

            var cellRow = GetCurrentGridCell().RowIndex;
            var firstRow = Rows.GetFirstRow(DataGridViewElementStates.Displayed, DataGridViewElementStates.Frozen);
            var lastRow = Rows.GetLastRow(DataGridViewElementStates.Displayed);

            if (firstRow < 0 || lastRow < 0)
            {
                return;
            }

            if (cellRow < firstRow)
            {
                FirstDisplayedScrollingRowIndex = cellRow;
            }
            else if (cellRow > lastRow)
            {
                // Moving down, the first scrolling row advances by the number of visible rows
                // between the last displayed row and the current row, with hidden rows left out of
                // the count. Example: rows 10 to 15 are displayed, none hidden, and the current
                // row is 18, so the gap is 3 and row 13 becomes the first scrolling row. If the
                // shifted position runs past the visible rows, ElementAtOrDefault yields null and
                // the grid does not scroll.
                var visibleRows = Rows.Cast<DataGridViewRow>().Where(e => e.Visible);
                var firstIndex = SequenceExtensions.IndexOf(visibleRows, Rows[firstRow]);
                var chunkings = SequenceExtensions.IndexOf(visibleRows, Rows[cellRow]) - SequenceExtensions.IndexOf(visibleRows, Rows[lastRow]);
                var fix = visibleRows.ElementAtOrDefault(firstIndex + chunkings)?.Index;
                if (fix != null)
                    FirstDisplayedScrollingRowIndex = fix.Value;
            }
        }
        /// <summary>
        /// Scrolls horizontally when the current cell exists but is off view. The scrolling range
        /// is taken from the displayed, non-frozen columns ordered by DisplayIndex.
        /// </summary>
        void AdjustDisplayedColumn()
        {
            if (GetCurrentGridCell() == null || GetCurrentGridCell().Displayed)
            {
                return;
            }

            var cellColumn = GetCurrentGridCell().ColumnIndex;
            // Mono's GetFirstColumn and GetLastColumn always return null, so the displayed columns
            // that scroll are read here.
            var scrollingColumns = Columns.Cast<DataGridViewColumn>().Where(e => e.Displayed && !e.Frozen).OrderBy(e => e.DisplayIndex);
            var firstColumn = scrollingColumns.FirstOrDefault()?.Index;
            var lastColumn = scrollingColumns.LastOrDefault()?.Index;
            if (firstColumn == null || lastColumn == null)
            {
                return;
            }

            // Moving left scrolls straight to the current column. Moving right, the gap is counted
            // among visible columns in display order so hidden columns do not skew the scroll.
            // Example: columns 5 to 9 are displayed, none hidden, and the current column is 12, so
            // the first scrolling column index grows by 3.
            if (cellColumn < firstColumn)
            {
                // Moving left, the shift is a difference of column indexes rather than of display
                // positions. Example: a first scrolling column of 5 and a current column of 2
                // lower the first scrolling index by 3.
                var fix1 = firstColumn.Value - cellColumn;
                FirstDisplayedScrollingColumnIndex -= fix1;
            }
            else if (cellColumn > lastColumn)
            {
                var visibleColumns = Columns.Cast<DataGridViewColumn>().Where(e => e.Visible).OrderBy(e => e.DisplayIndex);
                var firstIndex = SequenceExtensions.IndexOf(visibleColumns, Columns[firstColumn.Value]);
                var fix2 = SequenceExtensions.IndexOf(visibleColumns, Columns[cellColumn]) - SequenceExtensions.IndexOf(visibleColumns, Columns[lastColumn.Value]);
                // A shifted position past the last visible column yields null and leaves the
                // scroll unchanged.
                var target = visibleColumns.ElementAtOrDefault(firstIndex + fix2)?.Index;
                if (target != null)
                    FirstDisplayedScrollingColumnIndex = target.Value;
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // Once Mono has shown both scroll bars, each keeps the other shown even when the grid
            // has grown to fit its cells; .NET then drops them and the scroll.
            if (OnMono && Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Sum(column => column.Width) <= Width && Rows.GetRowsHeight(DataGridViewElementStates.Visible) <= Height)
            {
                // The horizontal offset is set back to zero before its bar is hidden, because
                // every visible column now fits and no bar will remain to move it.
                HorizontalScrollBar.Value = 0;
                HorizontalScrollBar.Visible = false;
                VerticalScrollBar.Visible = false;
            }
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// Repaints the whole grid after each scroll, on top of whatever the base redraws.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            Invalidate();
        }
        /// <summary>
        /// While no cell is being edited, a key that matches a shortcut on the current cell's
        /// context menu runs that menu item and is consumed. During an edit, or when nothing
        /// matches, the base handles the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (IsCurrentCellInEditMode == false &&
            ProcessCmdKeyCore(GetCurrentGridCell(), keyData))
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Looks only at the top-level items of the menu the cell inherits for its row and skips
        /// items that are not ToolStripMenuItem. The first item whose ShortcutKeys equals the whole
        /// key combination, modifiers included, is clicked. A null cell, or a cell without a menu,
        /// returns false; GetCurrentGridCell gives null for a cell that is not a DecoratedTextCell.
        /// </summary>
        static bool ProcessCmdKeyCore(DataGridViewCell cell, Keys keyData)
        {
            if (cell == null)
                return false;

            var menuItem = cell.GetInheritedContextMenuStrip(cell.RowIndex)?.Items.Cast<ToolStripItem>().Where(e => e is System.Windows.Forms.ToolStripMenuItem).Cast<ToolStripMenuItem>().FirstOrDefault(e => e.ShortcutKeys == keyData);
            if (menuItem == null)
                return false;
            menuItem.PerformClick();
            return true;
        }
        /// <summary>
        /// Enter and the 0 key, on both the main row and the keypad, are reported as unhandled
        /// without calling the base, so the base grid's own handling of them never runs. Other keys
        /// go to the base, and a null argument returns false.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e == null)
            {
                return false;
            }

            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.D0:
                case Keys.NumPad0:
                    return false;
            }
            return base.ProcessDataGridViewKey(e);
        }
        protected override bool IsInputKey(Keys keyData)
        {
            // On .NET the editing control has the focus while a cell is edited, so Enter goes to
            // ProcessDialogKey; Mono keeps the focus on the grid, which takes Enter as input.
            if ((keyData & Keys.KeyCode) == Keys.Return && IsCurrentCellInEditMode && OnMono)
                return false;
            return base.IsInputKey(keyData);
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Modifier bits are masked off, so Enter with Shift, Ctrl or Alt takes the same path
            // as a plain Enter.
            Keys key = (keyData & Keys.KeyCode);
            if (ProcessDialogKeyCore(key))
                return true;
            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// Only Return is handled here; any other key, or a Return that ProcessEnterKeyCore
        /// refuses, falls back to the base dialog-key processing.
        /// </summary>
        bool ProcessDialogKeyCore(Keys key)
        {
            if (key == Keys.Return && ProcessEnterKeyCore())
                return true;
            return false;
        }
        bool ProcessEnterKeyCore()
        {
            // Mono's ProcessEnterKey takes Ctrl+Enter as Ctrl+Down, to the last row; .NET's
            // commits the edit in place.
            if (OnMono)
            {
                EndEdit();
                return true;
            }
            // The flags add up to 1 + 4 + 8 = 13, the Return key code, plus Control. The base
            // therefore always receives Ctrl+Enter, whatever modifiers were actually pressed.
            return ProcessEnterKey(Keys.LButton | Keys.MButton | Keys.Back | Keys.Control);
        }
        /// <summary>
        /// Refuses to start an edit when there is no current DecoratedTextCell.
        /// </summary>
        public override bool BeginEdit(bool selectAll)
        {
            if (GetCurrentGridCell() == null)
            {
                return false;
            }
            // Mono's ProcessKeyEventArgs asks the cell on WM_CHAR and WM_KEYUP too, so the Enter
            // that has just committed an edit would begin the next; .NET asks on key down only.
            if (keyMessage != 0 && keyMessage != 0x100 && keyMessage != 0x104 && OnMono)
            {
                return false;
            }
            // keyMessage is 0 outside ProcessKeyEventArgs, and 0x100 and 0x104 are WM_KEYDOWN and
            // WM_SYSKEYDOWN. Edits begun by the mouse, by code or on a key-down therefore reach
            // the base on every runtime.
            return base.BeginEdit(selectAll);
        }
        /// <summary>
        /// Records the window message being processed so that BeginEdit, when the base calls it,
        /// can tell which message led there. The finally block clears the field even if the base
        /// throws, so later calls see 0.
        /// </summary>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            keyMessage = m.Msg;
            try
            {
                return base.ProcessKeyEventArgs(ref m);
            }
            finally
            {
                keyMessage = 0;
            }
        }
        /// <summary>
        /// Header presses, which have a negative index, go straight to the base. On a cell for
        /// which GetEditOnDoubleClick is false, the press is swallowed, so it neither selects nor
        /// moves the current cell. The exception is when the cursor is one of the sizing cursors;
        /// then the base still receives the press.
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                base.OnCellMouseDown(e);
                return;
            }
            var cell = GetGridCell(e.ColumnIndex, e.RowIndex);
            if (cell.GetEditOnDoubleClick() == false &&
            Cursor != Cursors.SizeAll && Cursor != Cursors.SizeNESW &&
            Cursor != Cursors.SizeNS && Cursor != Cursors.SizeNWSE && Cursor != Cursors.SizeWE)
            {
                return;
            }
            base.OnCellMouseDown(e);
            // Mono moves the current cell before raising CellMouseDown, whose handler clears it;
            // .NET moves it after, so on Mono a left press moves it again here.
            if (e.Button == MouseButtons.Left && cell.GetEditOnDoubleClick() && OnMono)
                SetCurrentCellAddressCore(e.ColumnIndex, e.RowIndex, true, false, true);
            // A right press on a usable cell makes it current. If the cell is already selected,
            // the grid takes focus and the address is moved directly with validateCurrentCell
            // false; otherwise the CurrentCell setter is used.
            if (((e.Button == MouseButtons.Right)) && (cell.GetEditOnDoubleClick()))
            {
                if (cell.Selected)
                {
                    Focus();
                    SetCurrentCellAddressCore(e.ColumnIndex, e.RowIndex, true, false, true);
                }
                else
                {
                    SetCurrentGridCell(cell);
                }
            }
        }
        /// <summary>
        /// The wheel is ignored while a cell is being edited, so the grid does not scroll during an
        /// open edit.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (IsCurrentCellInEditMode)
            {
                return;
            }
            base.OnMouseWheel(e);
        }
        /// <summary>
        /// Every key press that reaches the grid raises the user-interaction event, as a mouse
        /// press does in OnMouseDown.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            OnUserInteracted(new EventArgs());
            base.OnPreviewKeyDown(e);
        }
        /// <summary>
        /// Invokes the handlers added through AddUserInteracted; with none added, nothing happens.
        /// </summary>
        protected virtual void OnUserInteracted(EventArgs e)
        {
            userInteracted?.Invoke(this, e);
        }
        /// <summary>
        /// Clears the measurement cache first so sizes are measured afresh. It then fits every
        /// column and then every row, and the row pass reuses sizes the column pass stored.
        /// </summary>
        public void AutoSizeAll()
        {
            sizeCash.Clear();
            foreach (var item in Columns.Cast<DataGridViewColumn>())
            {
                AutoSizeColumn(item.Index);
            }
            foreach (var item in Rows.Cast<DataGridViewRow>())
            {
                AutoSizeRow(item.Index);
            }
        }
        /// <summary>
        /// Sets the column width to the widest preferred width among its visible cells, or 0 when
        /// it has none. Every cell in the grid must be a DecoratedTextCell, because Cast throws
        /// otherwise.
        /// </summary>
        public void AutoSizeColumn(int index)
        {
            Size tmpSize;
            var column = Columns[index];
            var cells = Rows.Cast<DataGridViewRow>().SelectMany(e => e.Cells.Cast<DecoratedTextCell>()).Where(e => e.ColumnIndex == column.Index).ToArray();
            var number = 0;
            foreach (var item in cells.Where(e => e.Visible == true))
            {
                // A value source whose Key is already cached supplies the stored Size. Otherwise
                // the cell is measured and, if it has a value source, the size is stored; Add
                // cannot meet a duplicate because TryGetValue has just missed. Cells without a
                // value source are measured every time.
                if (item.GetValueSource() == null || sizeCash.TryGetValue(item.GetValueSource().Key, out tmpSize) == false)
                {
                    tmpSize = item.PreferredSize;
                    if (item.GetValueSource() != null)
                        sizeCash.Add(item.GetValueSource().Key, tmpSize);
                }
                number = tmpSize.Width > number ? tmpSize.Width : number;
            }
            column.Width = number;
        }
        /// <summary>
        /// Sets the row height to the tallest preferred height among the row's visible cells, or 0
        /// when none are visible. It uses the same cache as AutoSizeColumn, so a Size stored while
        /// sizing columns also decides heights.
        /// </summary>
        public void AutoSizeRow(int index)
        {
            var row = Rows[index];
            var number = 0;
            Size tmpSize;
            foreach (var cell in row.Cells.Cast<DecoratedTextCell>().Where(e => e.Visible == true))
            {
                if (cell.GetValueSource() == null || sizeCash.TryGetValue(cell.GetValueSource().Key, out tmpSize) == false)
                {
                    tmpSize = cell.PreferredSize;
                    if (cell.GetValueSource() != null)
                        sizeCash.Add(cell.GetValueSource().Key, tmpSize);
                }
                number = tmpSize.Height > number ? tmpSize.Height : number;
            }
            row.Height = number;
        }

        /// <summary>
        /// Combines the two position classes into a target that GetAvailableCell maps to a search.
        /// Both classes are Before when there is no current cell or when the target is the current
        /// cell, which gives Unresolved. Example: with the current cell at (2, 5) and a target of
        /// (4, 3), the classes are After and Equal, giving Forward, so the search runs right from
        /// column 4 while scanning up from row 3.
        /// </summary>
        private NavigationTarget GetDirection(int columnIndex, int rowIndex)
        {
            CellPosition horizontal = GetHorizontalDirection(columnIndex), vertical = GetVerticalDirection(rowIndex);
            if (horizontal == CellPosition.Before && vertical == CellPosition.Equal)
            {
                return NavigationTarget.First;
            }
            else if (horizontal == CellPosition.After && vertical == CellPosition.Equal)
            {
                return NavigationTarget.Forward;
            }
            else if (horizontal == CellPosition.After && vertical == CellPosition.Before)
            {
                return NavigationTarget.Third;
            }
            else if (horizontal == CellPosition.After && vertical == CellPosition.After)
            {
                return NavigationTarget.Downward;
            }
            else if (horizontal == CellPosition.Before && vertical == CellPosition.After)
            {
                return NavigationTarget.Fifth;
            }
            else if (horizontal == CellPosition.Equal && vertical == CellPosition.After)
            {
                return NavigationTarget.BackwardFirst;
            }
            else if (horizontal == CellPosition.Equal && vertical == CellPosition.Before)
            {
                return NavigationTarget.UpwardFirst;
            }
            else if (horizontal == CellPosition.Equal && vertical == CellPosition.Equal)
            {
                return NavigationTarget.DownwardFirst;
            }
            else
            {
                return NavigationTarget.Unresolved;
            }
        }
        /// <summary>
        /// Classifies the target column against the current one: Before for the same column or when
        /// there is no current cell, Equal for a smaller index, and After for a larger one.
        /// </summary>
        private CellPosition GetHorizontalDirection(int columnIndex)
        {
            if (CurrentCellAddress.X < 0)
            {
                return CellPosition.Before;
            }
            if (columnIndex < CurrentCellAddress.X)
            {
                return CellPosition.Equal;
            }
            else if (columnIndex > CurrentCellAddress.X)
            {
                return CellPosition.After;
            }
            else
            {
                return CellPosition.Before;
            }
        }
        /// <summary>
        /// Classifies the target row the same way: Before for the same row or no current cell,
        /// Equal for a smaller index, and After for a larger one.
        /// </summary>
        private CellPosition GetVerticalDirection(int rowIndex)
        {
            if (CurrentCellAddress.Y < 0)
            {
                return CellPosition.Before;
            }
            if (rowIndex < CurrentCellAddress.Y)
            {
                return CellPosition.Equal;
            }
            else if (rowIndex > CurrentCellAddress.Y)
            {
                return CellPosition.After;
            }
            else
            {
                return CellPosition.Before;
            }
        }
        /// <summary>
        /// Returns the target itself when GetEditOnDoubleClick is true for it. Otherwise the
        /// matching GetCell* search looks for a visible usable cell. Negative indices and an
        /// unresolved direction give Fallback_Point.
        /// </summary>
        private Point GetAvailableCell(int columnIndex, int rowIndex)
        {
            if (columnIndex < 0 || rowIndex < 0)
                return Fallback_Point;
            if (GetGridCell(columnIndex, rowIndex).GetEditOnDoubleClick())
                return new Point(columnIndex, rowIndex);

            switch (GetDirection(columnIndex, rowIndex))
            {
                case NavigationTarget.First:
                    return GetCellUpward(columnIndex, rowIndex);
                case NavigationTarget.Forward:
                    return GetCellUpRight(columnIndex, rowIndex);
                case NavigationTarget.Third:
                    return GetCellRight(columnIndex, rowIndex);
                case NavigationTarget.Downward:
                    return GetCellDownRight(columnIndex, rowIndex);
                case NavigationTarget.Fifth:
                    return GetCellDownward(columnIndex, rowIndex);
                case NavigationTarget.BackwardFirst:
                    return GetCellDownLeft(columnIndex, rowIndex);
                case NavigationTarget.UpwardFirst:
                    return GetCellLeft(columnIndex, rowIndex);
                case NavigationTarget.DownwardFirst:
                    return GetCellUpLeft(columnIndex, rowIndex);
                default:
                    return Fallback_Point;
            }
        }
        /// <summary>
        /// Each GetCell* method tries its first search and, when that finds nothing, the opposite
        /// search. A found cell becomes a column-and-row point; no cell becomes Fallback_Point.
        /// </summary>
        Point GetCellUpward(int columnIndex, int rowIndex)
        {
            var cell = FindCellAbove(columnIndex, rowIndex) ?? FindCellBelow(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        Point GetCellUpRight(int columnIndex, int rowIndex)
        {
            var cell = FindCellRightScanningUp(columnIndex, rowIndex) ?? FindCellLeftScanningDown(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        Point GetCellRight(int columnIndex, int rowIndex)
        {
            var cell = FindCellRight(columnIndex, rowIndex) ?? FindCellLeft(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        Point GetCellDownRight(int columnIndex, int rowIndex)
        {
            var cell = FindCellRightScanningDown(columnIndex, rowIndex) ?? FindCellLeftScanningUp(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        Point GetCellDownward(int columnIndex, int rowIndex)
        {
            var cell = FindCellBelow(columnIndex, rowIndex) ?? FindCellAbove(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        Point GetCellDownLeft(int columnIndex, int rowIndex)
        {
            var cell = FindCellLeftScanningDown(columnIndex, rowIndex) ?? FindCellRightScanningUp(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        Point GetCellLeft(int columnIndex, int rowIndex)
        {
            var cell = FindCellLeft(columnIndex, rowIndex) ?? FindCellRight(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        Point GetCellUpLeft(int columnIndex, int rowIndex)
        {
            var cell = FindCellLeftScanningUp(columnIndex, rowIndex) ?? FindCellRightScanningDown(columnIndex, rowIndex);
            return cell == null ? Fallback_Point : new Point(cell.ColumnIndex, cell.RowIndex);
        }
        /// <summary>
        /// Each FindCell* helper keeps only the visible cells, with GetEditOnDoubleClick true,
        /// among those CellExtensions yields from the start cell. Searches above and to the left
        /// take the last match in the order yielded; searches below and to the right take the
        /// first.
        /// </summary>
        DecoratedTextCell FindCellAbove(int columnIndex, int rowIndex)
        {
            return CellExtensions.CellsAbove<DecoratedTextCell>(GetGridCell(columnIndex, rowIndex), true).Where(e => e.Visible).Where(e => e.GetEditOnDoubleClick()).Reverse().FirstOrDefault();
        }
        /// <summary>
        /// Tries FindCellRight from the same column on each row, from rowIndex up to row 0, and
        /// returns the first match.
        /// </summary>
        DecoratedTextCell FindCellRightScanningUp(int columnIndex, int rowIndex)
        {
            for (var i = rowIndex; 0 <= i; --i)
            {
                var result = FindCellRight(columnIndex, i);
                if (result != null)
                    return result;
            }
            return null;
        }
        DecoratedTextCell FindCellRight(int columnIndex, int rowIndex)
        {
            return CellExtensions.CellsRight<DecoratedTextCell>(GetGridCell(columnIndex, rowIndex), true).Where(e => e.Visible).Where(e => e.GetEditOnDoubleClick()).FirstOrDefault();
        }
        /// <summary>
        /// Tries FindCellRight from the same column on each row, from rowIndex toward the last row,
        /// and returns the first match.
        /// </summary>
        DecoratedTextCell FindCellRightScanningDown(int columnIndex, int rowIndex)
        {
            for (var i = rowIndex; i < RowCount; ++i)
            {
                var result = FindCellRight(columnIndex, i);
                if (result != null)
                    return result;
            }
            return null;
        }
        DecoratedTextCell FindCellBelow(int columnIndex, int rowIndex)
        {
            return CellExtensions.CellsBelow<DecoratedTextCell>(GetGridCell(columnIndex, rowIndex), true).Where(e => e.Visible).Where(e => e.GetEditOnDoubleClick()).FirstOrDefault();
        }
        /// <summary>
        /// Tries FindCellLeft from the same column on each row, from rowIndex toward the last row.
        /// </summary>
        DecoratedTextCell FindCellLeftScanningDown(int columnIndex, int rowIndex)
        {
            for (var i = rowIndex; i < RowCount; ++i)
            {
                var result = FindCellLeft(columnIndex, i);
                if (result != null)
                    return result;
            }
            return null;
        }
        DecoratedTextCell FindCellLeft(int columnIndex, int rowIndex)
        {
            return CellExtensions.CellsLeft<DecoratedTextCell>(GetGridCell(columnIndex, rowIndex), true).Where(e => e.Visible).Where(e => e.GetEditOnDoubleClick()).Reverse().FirstOrDefault();
        }
        /// <summary>
        /// Tries FindCellLeft from the same column on each row, from rowIndex up to row 0.
        /// </summary>
        DecoratedTextCell FindCellLeftScanningUp(int columnIndex, int rowIndex)
        {
            for (var i = rowIndex; 0 <= i; --i)
            {
                var result = FindCellLeft(columnIndex, i);
                if (result != null)
                    return result;
            }
            return null;
        }

        #region interface
        /// <summary>
        /// Marks "no usable cell". SetCurrentCellAddressCore hands it to the base as an address,
        /// which clears the current cell.
        /// </summary>
        private static readonly Point Fallback_Point = new Point(-1, -1);

        public bool GetSelectionLocked()
        {
            return selectionLocked;
        }
        public void SetSelectionLocked(bool _selectionLocked)
        {
            selectionLocked = _selectionLocked;
        }
        /// <summary>
        /// Returns null when there is no current cell or the current cell is not a
        /// DecoratedTextCell.
        /// </summary>
        public DecoratedTextCell GetCurrentGridCell()
        {
            return CurrentCell as DecoratedTextCell;
        }
        public void SetCurrentGridCell(DecoratedTextCell decoratedTextCell)
        {
            CurrentCell = decoratedTextCell;
        }
        internal int GetVerticalScrollBarWidth()
        {
            return VerticalScrollBar.Width;
        }
        /// <summary>
        /// Returns null for a cell that is not a DecoratedTextCell.
        /// </summary>
        public DecoratedTextCell GetGridCell(int columnIndex, int rowIndex)
        {
            return base[columnIndex, rowIndex] as DecoratedTextCell;
        }
        /// <summary>
        /// Adds a handler without a lock. The combined delegate is swapped in only if the field
        /// still holds the value that was read; if another thread changed it in between, the loop
        /// retries with the newer value.
        /// </summary>
        public void AddUserInteracted(EventHandler callback)
        {
            EventHandler send_eve = userInteracted;
            EventHandler old_eve;
            do
            {
                old_eve = send_eve;
                EventHandler new_eve = (EventHandler)System.Delegate.Combine(old_eve, callback);
                send_eve = System.Threading.Interlocked.CompareExchange(ref userInteracted, new_eve, old_eve);
            }
            while (!ReferenceEquals(send_eve, old_eve));
        }
        /// <summary>
        /// Uses the same retry loop as AddUserInteracted, with Delegate.Remove instead; removing a
        /// handler that was never added leaves the list unchanged.
        /// </summary>
        public void RemoveUserInteracted(EventHandler callback)
        {
            EventHandler send_eve = userInteracted;
            EventHandler old_eve;
            do
            {
                old_eve = send_eve;
                EventHandler new_eve = (EventHandler)System.Delegate.Remove(old_eve, callback);
                send_eve = System.Threading.Interlocked.CompareExchange(ref userInteracted, new_eve, old_eve);
            }
            while (!ReferenceEquals(send_eve, old_eve));
        }
        #endregion

        #region variable
        bool selectionLocked = false;
        EventHandler userInteracted;
        IContainer components;
        /// <summary>
        /// Measured cell sizes keyed by the value source's Key. AutoSizeColumn and AutoSizeRow
        /// share them, and only AutoSizeAll clears them.
        /// </summary>
        Dictionary<FieldId, Size> sizeCash = new Dictionary<FieldId, Size>();
        /// <summary>
        /// The message number ProcessKeyEventArgs is handling, or 0 when none; BeginEdit reads it.
        /// </summary>
        int keyMessage;
        // The Mono differences mended in this class are taken only where Mono runs.
        static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;
        enum RowState
        {
            None,
            Single,
            Double,
            Triple,
            Quadruple,
            Sextuple,
        }
        enum NavigationTarget
        {
            Unresolved,
            First,
            Forward,
            Third,
            Downward,
            Fifth,
            BackwardFirst,
            UpwardFirst,
            DownwardFirst,
        }
        enum CellPosition
        {
            Before,
            Equal,
            After
        }
        #endregion
        /// <summary>
        /// Double buffering starts on; OnMouseDown may turn it off for a press, and OnMouseUp turns
        /// it back on.
        /// </summary>
        public NavigatingGrid()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }
        /// <summary>
        /// Disposes the container created in InitializeComponent together with the grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
