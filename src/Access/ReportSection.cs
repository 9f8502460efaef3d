/*
 * Holds a grid's rows and columns, sizes them, tracks scroll offsets into the non-frozen part, and
 * paints rows stacked down its bounds. Measure auto-sizes every row and column and stores their
 * summed extent as the size. The visible-row and visible-column queries and Paint all read the
 * bounds, so until SetBounds runs they work against an empty rectangle. The Move methods advance
 * the offsets to the next row or column that is not yet visible and report whether one was found.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
// ReSharper disable All

namespace Access
{
    /// <summary>
    /// Prints a single set of report results.
    /// </summary>
    internal sealed class ReportSection
    {
        private readonly List<GridRow> rows = new List<GridRow>();
        private readonly List<GridColumn> columns = new List<GridColumn>();

        /// <summary>
        /// Null means no current row or column; MoveToNextColumn then starts its search at the
        /// first column.
        /// </summary>
        private int? rowCursor;
        private int? columnCursor;
        private Size size = Size.Empty;
        private Rectangle bounds;
        private int columnOffset;
        private int rowOffset;

        public List<GridRow> GetRows()
        {
            return rows;
        }

        public List<GridColumn> GetColumns()
        {
            return columns;
        }

        public IEnumerable<GridRow> GetVisibleRows()
        {
            int accumulatedHeight = 0;

            // Rows with a negative visible index are filtered out before any height is counted, so
            // they take no space.
            foreach (GridRow row in GetRows().Where(row => row.VisibleIndex() >= 0))
            {
                accumulatedHeight += row.Height();

                // A row is yielded only while the running height stays strictly below the bounds
                // height. With a height of 100 and rows of 40, the rows ending at 40 and 80 are
                // yielded, and the row reaching 120 is left out.
                if (accumulatedHeight < bounds.Height) yield return row;
            }
        }

        public IEnumerable<GridColumn> GetVisibleColumns()
        {
            int accumulatedWidth = 0;

            foreach (GridColumn column in GetColumns().Where(column => column.VisibleIndex() >= 0))
            {
                accumulatedWidth += column.Width();

                // Columns are cut off the same way as rows: with a width of 100 and columns of 60,
                // only the first column is yielded.
                if (accumulatedWidth < bounds.Width) yield return column;
            }
        }

        public int? GetRowCursor()
        {
            return rowCursor;
        }

        public void SetRowCursor(int? value)
        {
            rowCursor = value;
        }

        public int? GetColumnCursor()
        {
            return columnCursor;
        }

        public void SetColumnCursor(int? value)
        {
            columnCursor = value;
        }

        public Size GetSize()
        {
            return size;
        }

        public void SetSize(Size value)
        {
            size = value;
        }

        public Rectangle GetBounds()
        {
            return bounds;
        }

        public void SetBounds(Rectangle value)
        {
            bounds = value;
        }

        public int GetColumnOffset()
        {
            return columnOffset;
        }

        public void SetColumnOffset(int value)
        {
            columnOffset = value;
        }

        public int GetRowOffset()
        {
            return rowOffset;
        }

        public void SetRowOffset(int value)
        {
            rowOffset = value;
        }

        public bool MoveToNextColumn()
        {
            // The search begins after the column cursor, or at index 0 when the cursor is null,
            // then skips columnOffset more columns. It takes the first column that is not visible.
            // For example, a cursor of 1 and an offset of 3 start the search at index 5.
            GridColumn column = GetColumns()
                .Skip(GetColumnCursor().HasValue ? GetColumnCursor().Value + 1 : 0)
                .Skip(GetColumnOffset())
                .FirstOrDefault(c => !c.IsVisible());

            if (column != null)
            {
                // The new offset is that column's unfrozen index. When no such column exists, the
                // offset is left unchanged and false is returned.
                SetColumnOffset(column.UnfrozenIndex());

                return true;
            }

            return false;
        }

        public bool MoveToNextRow()
        {
            // Only the leading run of frozen rows is skipped, then rowOffset more rows. The first
            // row that is not visible sets the new offset.
            GridRow row = GetRows()
                .SkipWhile(r => r.IsFrozen())
                .Skip(GetRowOffset())
                .FirstOrDefault(r => !r.IsVisible());

            if (row != null)
            {
                SetRowOffset(row.UnfrozenIndex());

                return true;
            }

            return false;
        }

        public void Measure(Graphics graphics)
        {
            MeasureRows(graphics);
            MeasureColumns(graphics);
            // The size sums every row and column, including those that are not visible, so it
            // reports the full content extent rather than what fits in the bounds.
            SetSize(new Size(GetColumns().Sum(column => column.Width()), GetRows().Sum(row => row.Height())));
        }

        private void MeasureRows(Graphics graphics)
        {
            foreach (var item in GetRows()) item.AutoSizeHeight(graphics);
        }

        private void MeasureColumns(Graphics graphics)
        {
            foreach (GridColumn item in GetColumns()) item.AutoSizeWidth(graphics);
        }

        public void Paint(Graphics graphics)
        {
            // Paint selects rows by IsVisible, not by the height-limited GetVisibleRows.
            IEnumerable<GridRow> enumerable = GetRows().Where(row => row.IsVisible());
            var offset = 0;

            foreach (GridRow item in enumerable)
            {
                int height = item.Height();
                Rectangle clipArea =
                    new Rectangle(GetBounds().X, GetBounds().Y + offset, GetBounds().Width, height);
                item.Paint(graphics, clipArea);
                // Each row is drawn directly below the previous one. Heights of 20 and 30 paint at
                // Y and at Y plus 20.
                offset += height;
            }
        }
    }
}
