/*
 * Presents a DecoratedTextCell through IGridCell, so grid code can read and set a cell's value,
 * flags, segments and position without using the cell type directly. Each call reads or writes the
 * wrapped cell at that moment, so changes made directly on the cell show up at once through the
 * adapter.
 */
using System.Collections.Generic;
using App.Configuration;
using App.Grid;
using App.Reports.Grouping;

namespace Grid
{
    /// <summary>
    /// Forwards every member to the wrapped cell and keeps no state. The pairing is fixed here:
    /// selected uses the icon flag, editing the lock flag, frozen the editable flag, selectable
    /// edit-on-double-click, error text the lookup key, dirty the suppress-value flag.
    /// </summary>
    sealed class GridCellAdapter : IGridCell {
        private readonly DecoratedTextCell Cell;
        /// <summary>
        /// The cell is stored as given and every member dereferences it.
        /// </summary>
        public GridCellAdapter(DecoratedTextCell cell)
        {
            Cell = cell;
        }
        /// <summary>
        /// Returns the cell's value source as its reference.
        /// </summary>
        public CellReference Reference()
        {
            return Cell.GetValueSource();
        }
        public object GetValue()
        {
            return Cell.Value;
        }
        public void SetValue(object _value)
        {
            Cell.Value = _value;
        }
        public bool IsSelected()
        {
            return Cell.GetShowsIcon();
        }
        public void SetSelected(bool _selected)
        {
            Cell.SetShowsIcon(_selected);
        }
        public bool IsEditing()
        {
            return Cell.GetIsCellLocked();
        }
        public void SetEditing(bool _editing)
        {
            Cell.SetIsCellLocked(_editing);
        }
        public bool IsVisible()
        {
            return Cell.Visible;
        }
        public bool IsFrozen()
        {
            return Cell.GetIsEditable();
        }
        public void SetFrozen(bool _frozen)
        {
            Cell.SetIsEditable(_frozen);
        }
        public bool IsSelectable()
        {
            return Cell.GetEditOnDoubleClick();
        }
        public void SetSelectable(bool _selectable)
        {
            Cell.SetEditOnDoubleClick(_selectable);
        }
        public string ErrorText()
        {
            return Cell.GetLookupKey();
        }
        public void SetErrorText(string _text)
        {
            Cell.SetLookupKey(_text);
        }
        public bool IsDirty()
        {
            return Cell.GetSuppressValue();
        }
        public void SetDirty(bool _dirty)
        {
            Cell.SetSuppressValue(_dirty);
        }
        public FieldId[] GetCellSegments()
        {
            return Cell.GetLookupItems();
        }
        /// <summary>
        /// X is the column and Y is the row, read on each call; a cell at column 3, row 5 gives
        /// Point(3, 5).
        /// </summary>
        public System.Drawing.Point Position()
        {
            return new System.Drawing.Point(Cell.ColumnIndex, Cell.RowIndex);
        }
        public void SetSegments(IEnumerable<FieldId> _segments)
        {
            Cell.SetLookupItems(_segments);
        }
        /// <summary>
        /// This reads the cell's extra objects, while SetItems writes through SetObjectItems, so
        /// the getter and setter use different cell members.
        /// </summary>
        public object[] GetValues()
        {
            return Cell.GetExtraObjects();
        }
        public void SetItems(IEnumerable<object> _items)
        {
            Cell.SetObjectItems(_items);
        }
    }
}
