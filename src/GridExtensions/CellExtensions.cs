/*
 * Provides extension helpers for WinForms DataGridView cells. AllCells walks every row and keeps
 * the cells of one type. ColumnCells and RowCells gather a cell's column or row as an array. The
 * four direction methods filter those arrays by index, and their bool says whether the starting
 * cell itself is included. These helpers return null for a null cell. ToHorizontalAlignment
 * reduces the grid's nine content alignments to left, centre or right.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GridExtensions
{
    public static class CellExtensions
    {
        public static IEnumerable<TCell> AllCells<TCell>(
            this DataGridView e) where TCell : DataGridViewCell
        {
            // Filters with is before Cast, so cells of other types are skipped rather than causing
            // a cast error.
            return e.Rows.Cast<DataGridViewRow>()
                .SelectMany(o => o.Cells.Cast<DataGridViewCell>())
                .Where(o => o is TCell).Cast<TCell>();
        }

        public static TCellType[] ColumnCells<TCellType>(this DataGridViewCell e) where TCellType : DataGridViewCell
        {
            if (e == null)
            {
                return null;
            }

            // Unlike AllCells, Cast throws InvalidCastException if any cell in the column is not a
            // TCellType. The cell must belong to a grid, since DataGridView is dereferenced.
            return e.DataGridView.Rows.Cast<DataGridViewRow>().Select(o => o.Cells[e.ColumnIndex]).Cast<TCellType>()
                .ToArray();
        }

        public static TCellType[] RowCells<TCellType>(this DataGridViewCell e) where TCellType : DataGridViewCell
        {
            if (e == null)
            {
                return null;
            }

            // Uses the cell's own row, so the same cast and attached-grid requirements apply.
            return e.DataGridView.Rows[e.RowIndex].Cells.Cast<TCellType>().ToArray();
        }

        public static TCellType[] CellsAbove<TCellType>(this DataGridViewCell e, bool p) where TCellType : DataGridViewCell
        {
            if (e == null)
            {
                return null;
            }

            TCellType[] cells = e.ColumnCells<TCellType>();
            if (p)
            {
                // Above means a smaller row index. For a cell in row 3, p true gives rows 0..3 and
                // p false gives 0..2.
                return cells.Where(o => o.RowIndex <= e.RowIndex).ToArray();
            }

            return cells.Where(o => o.RowIndex < e.RowIndex).ToArray();
        }

        public static TCellType[] CellsBelow<TCellType>(this DataGridViewCell e, bool p) where TCellType : DataGridViewCell
        {
            if (e == null)
            {
                return null;
            }

            TCellType[] cells = e.ColumnCells<TCellType>();
            if (p)
            {
                // Below means a larger row index. For a cell in row 3, p true starts at row 3 and
                // p false at row 4.
                return cells.Where(o => e.RowIndex <= o.RowIndex).ToArray();
            }

            return cells.Where(o => e.RowIndex < o.RowIndex).ToArray();
        }

        public static TCellType[] CellsLeft<TCellType>(this DataGridViewCell e, bool p) where TCellType : DataGridViewCell
        {
            if (e == null)
            {
                return null;
            }

            TCellType[] cells = e.RowCells<TCellType>();
            if (p)
            {
                // Left means a smaller column index. p true keeps the starting cell.
                return cells.Where(o => o.ColumnIndex <= e.ColumnIndex).ToArray();
            }

            return cells.Where(o => o.ColumnIndex < e.ColumnIndex).ToArray();
        }

        public static TCellType[] CellsRight<TCellType>(this DataGridViewCell e, bool p) where TCellType : DataGridViewCell
        {
            if (e == null)
            {
                return null;
            }

            TCellType[] cells = e.RowCells<TCellType>();
            if (p)
            {
                // Right means a larger column index. For column 2, p true gives 2 onward and p
                // false gives 3 onward.
                return cells.Where(o => e.ColumnIndex <= o.ColumnIndex).ToArray();
            }

            return cells.Where(o => e.ColumnIndex < o.ColumnIndex).ToArray();
        }

        public static HorizontalAlignment ToHorizontalAlignment(this DataGridViewContentAlignment e)
        {
            switch (e)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    return HorizontalAlignment.Left;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                // NotSet and any unlisted value map to Left.
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }
}
