/*
 * A borderless grid control that lists rows of coloured text and reports one outcome through its
 * selected handlers: the clicked row or the row under Enter, or a cancel on Escape or loss of
 * focus. SetRows builds cells and rows from a RowList, adds them with matching columns, auto-sizes
 * the grid, then sizes the grid to its columns and up to visibleRowCount rows. The handled flag is
 * set just before the first outcome is raised and is never cleared, so at most one selection or
 * cancel event is raised per panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Grid;
using App.Options;
using Bindings;
using Utilities;

namespace App.Collections
{
	internal class GridPanel : UserControl
	{
		private const int DefaultVisibleRowCount = 8;

		private static readonly string CellExtraText = Messages2.ftj();

		private EventHandler<CellValueArgs> selected;
		private System.ComponentModel.IContainer components = null;
		private NavigatingGrid grid;
		private ColumnFactory columnFactory = new ColumnFactory();

		public GridPanel()
		{
			InitializeComponent();
			grid.CellClick += OnGridCellClick;
			grid.KeyDown += OnGridKeyDown;
			grid.LostFocus += OnGridLostFocus;
			grid.CellMouseMove += OnGridCellMouseMove;
		}

		public void SelectRowByTag(object data)
		{
			// Data must be non-null, because Equals is called on it.
			var datagridviewdata_equals = new Func<DataGridViewRow, bool>(dgv => data.Equals((dgv.Tag as ParentItem).GetValue()));
			var set_datagridviewrow = new Func<DataGridViewRow, bool>(dgv => dgv.Tag is ParentItem);
			var set_something = new Func<DataGridViewRow, bool>(dgv => !(dgv.Tag as ParentItem).HasKey());
			// The type filter must run before the HasKey filter, and both before the equality
			// test. A non-ParentItem tag would give a null reference, and GetValue throws on keyed
			// tags. If no row matches, null is passed as the current cell.
			DataGridViewRow dgvr = grid.Rows.Cast<DataGridViewRow>().Where(set_datagridviewrow).Where(set_something).FirstOrDefault(datagridviewdata_equals);
			grid.SetCurrentGridCell((dgvr?.Cells[0]) as DecoratedTextCell);
		}

		public int GetVisibleRowCount()
		{
			return visibleRowCount;
		}

		public void SetVisibleRowCount(int value)
		{
			// Accepts 1 to 100. Any other value throws ArgumentException and keeps the old count.
			if (value < 1 || 100 < value)
			{
				throw new ArgumentException(Messages2.fjx());
			}
			visibleRowCount = value;
		}

		private bool IsHandled()
		{
			return handled;
		}

		private void SetHandled(bool value)
		{
			handled = value;
		}

		public void AddSelected(EventHandler<CellValueArgs> value)
		{
			selected += value;
		}

		public void RemoveSelected(EventHandler<CellValueArgs> value)
		{
			selected -= value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.grid = new NavigatingGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			//
			// grid
			//
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeColumns = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.grid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.ColumnHeadersVisible = false;
			this.grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.grid.SetSelectionLocked(false);
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Margin = new System.Windows.Forms.Padding(1);
			this.grid.MinimumSize = new System.Drawing.Size(1, 1);
			this.grid.MultiSelect = false;
			this.grid.Name = Messages2.fsf();
			this.grid.RowHeadersVisible = false;
			this.grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.grid.RowTemplate.Height = 21;
			this.grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.ShowCellErrors = false;
			this.grid.ShowCellToolTips = false;
			this.grid.ShowEditingIcon = false;
			this.grid.ShowRowErrors = false;
			this.grid.Size = new System.Drawing.Size(1, 1);
			this.grid.StandardTab = true;
			this.grid.TabIndex = 0;
			//
			// GridPanel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.grid);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(1, 1);
			this.Name = Messages2.ftk();
			this.Size = new System.Drawing.Size(2, 2);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}

		#region grid

		private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectRow(e.RowIndex);
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Handled)
			{
				return;
			}
			switch (e.KeyCode)
			{
				case Keys.Enter:
					// Enter picks the row of the current cell, which hovering may have moved.
					SelectRow(grid.GetCurrentGridCell().RowIndex);
					e.Handled = true;
					break;

				case Keys.Escape:
					Cancel();
					e.Handled = true;
					break;
			}
		}

		private void OnGridLostFocus(object sender, EventArgs e)
		{
			// Focus loss counts as a cancel unless a selection was already raised.
			Cancel();
		}

		private void OnGridCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			NavigatingGrid dgv = sender as NavigatingGrid;
			DecoratedTextCell dgvc = grid.GetGridCell(e.ColumnIndex, e.RowIndex);
			// Every cell built by BuildCell has EditOnDoubleClick set, so hovering moves the
			// current cell and Enter then picks the hovered row.
			if (dgvc.GetEditOnDoubleClick())
			{
				dgv.SetCurrentGridCell(dgvc);
			}
		}
		#endregion

		public void SetRows(RowList items)
		{
			DataGridViewRow[] dgvrs = BuildRows(items);
			AddRows(dgvrs);
			// Columns must be auto-sized before UpdateSize, because the width is the sum of column
			// widths.
			grid.AutoSizeAll();
			UpdateSize();
		}

		private static DataGridViewRow[] BuildRows(RowList items)
		{
			DataGridViewRow[] result = null;
			DataGridViewRow[] dgvrs = null;
			try
			{
				// Every row gets as many cells as the widest row. Rows with 2 and 3 entries both
				// get 3 cells. An empty list gives 0 cells per row.
				int max = items.Select(x => x.GetCells().Length).DefaultIfEmpty(0).Max();
				int index = 0;
				dgvrs = new DataGridViewRow[items.Count()];
				foreach (ListItem kvp in items)
				{
					DataGridViewRow row = BuildRow(kvp, max);
					dgvrs[index] = row;
					index++;
				}
				result = dgvrs;
				dgvrs = null;
			}
			finally
			{
				if (dgvrs != null)
				{
					SequenceExtensions.DisposeAll(dgvrs);
				}
			}
			return result;
		}

		private static DataGridViewRow BuildRow(ListItem kvp, int max)
		{
			DataGridViewRow result = null;
			DataGridViewRow row = null;
			try
			{
				DecoratedTextCell[] cells = BuildCells(kvp, max);
				row = new DataGridViewRow();
				row.Cells.AddRange(cells);
				row.Tag = kvp.GetTag();
				result = row;
				row = null;
			}
			finally
			{
				row?.Dispose();
			}
			return result;
		}

		private static DecoratedTextCell[] BuildCells(ListItem item, int max)
		{
			DecoratedTextCell[] result = null;
			DecoratedTextCell[] cells = null;
			try
			{
				cells = new DecoratedTextCell[max];
				for (int i = 0; i < max; i++)
				{
					var dgvic = BuildCell(item, i);
					cells[i] = dgvic;
				}
				result = cells;
				cells = null;
			}
			finally
			{
				if (cells != null)
				{
					SequenceExtensions.DisposeAll(cells);
				}
			}
			return result;
		}

		private static DecoratedTextCell BuildCell(ListItem item, int i)
		{
			DecoratedTextCell result = null;
			DecoratedTextCell dgvic = null;
			try
			{
				// Cells past the item's entry count are blank padding with the control background.
				// For example, 2 entries with max 3 gives cells 0 and 1 with text and a blank cell
				// 2.
				ChildEntry[] items = item.GetCells();
				dgvic = new DecoratedTextCell();
				dgvic.SetIsEditable(false);
				dgvic.SetExtraText(CellExtraText);
				dgvic.Style.BackColor = SystemColors.Control;
				dgvic.SetLeftBorderColor(dgvic.Style.BackColor);
				dgvic.SetTopBorderColor(dgvic.Style.BackColor);
				dgvic.SetRightBorderColor(dgvic.Style.BackColor);
				dgvic.SetPaintOrder(ReadMode.Read1);
				dgvic.SetEditOnDoubleClick(true);
				if (i < items.Length)
				{
					ChildEntry entry = items[i];
					dgvic.Value = entry.GetText();
					var fore = entry.GetForeColor();
					if (fore.HasValue)
					{
						dgvic.Style.ForeColor = fore.Value;
					}
					var back = entry.GetBackColor();
					dgvic.SetBottomBorderColor(back ?? dgvic.Style.BackColor);
				}
				// Only the last real entry cell gets the icon flag, set from IsLast. With 2
				// entries, that is cell 1. An item with no entries never matches, because Length -
				// 1 is -1.
				if (i == items.Length - 1)
				{
					dgvic.SetShowsIcon(item.IsLast());
				}
				result = dgvic;
				dgvic = null;
			}
			finally
			{
				dgvic?.Dispose();
			}
			return result;
		}

		public void AddRows(DataGridViewRow[] rows)
		{
			// An empty input adds no columns and no rows.
			if (rows == null || rows.Length == 0)
			{
				return;
			}
			var max = rows.Max(x => x.Cells.Count);
			// Columns are created for the widest row, and rows are built with that many cells.
			IEnumerable<MaskedTextColumn> columns = columnFactory.CreateColumns(max);
			grid.Columns.AddRange(columns.ToArray());
			grid.Rows.AddRange(rows);
		}

		public void UpdateSize()
		{
			grid.Size = new Size(CalculateWidth(), CalculateHeight());
		}

		private int CalculateWidth()
		{
			// A scroll bar is counted when visible rows exceed the limit. For example, 10 rows
			// with the default 8 adds the scroll bar width.
			bool hasScrollBar = grid.Rows.GetRowCount(DataGridViewElementStates.Visible) > GetVisibleRowCount();
			// Mono's GetColumnsWidth always returns 0, so the widths are summed here.
			return 1
			 + grid.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).Sum(x => x.Width)
			 + ((hasScrollBar) ? grid.GetVerticalScrollBarWidth() : 0);
		}

		private int CalculateHeight()
		{
			// The extra 1 is added to the height of at most visibleRowCount visible rows. For
			// example, 8 rows of height 21 give 1 + 168 = 169.
			return 1
			 + grid.Rows.Cast<DataGridViewRow>()
			 .Where(x => (x.State & DataGridViewElementStates.Visible) == DataGridViewElementStates.Visible)
			 .Take(GetVisibleRowCount()).Sum(x => x.Height);
		}

		private int visibleRowCount = DefaultVisibleRowCount;

		private void SelectRow(int number)
		{
			if (!IsHandled())
			{
				DataGridViewRow row = grid.Rows[number];
				// A tag that is not a ParentItem reaches handlers as a null item with cancel
				// false.
				OnSelected(new CellValueArgs(row.Tag as ParentItem, false));
			}
		}

		private void Cancel()
		{
			if (!IsHandled())
			{
				OnSelected(new CellValueArgs(null, true));
			}
		}

		private bool handled = false;

		protected virtual void OnSelected(CellValueArgs e)
		{
			// The flag is set before handlers run. A focus loss caused by a handler, such as the
			// form closing, then raises no second, cancelling event.
			SetHandled(true);
			selected?.Invoke(this, e);
		}
	}
}
