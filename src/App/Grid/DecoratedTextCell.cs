/*
 * A text cell for a NavigatingGrid that adds per-side border colours, an optional corner icon,
 * horizontal merging of neighbouring cells, and value formatting driven by lookup styles. Paint
 * finds the first cell of the run this cell belongs to. When that first cell is flagged merged,
 * Paint draws its content across the summed width of the run, clipped so it does not cover frozen
 * columns or rows. GetFormattedValue first runs the value through the formatter, the suffix,
 * suppression and lookup text, and then ApplyCellStyle takes colours from a lookup style, a
 * fallback style or the defaults. Most setters that change appearance invalidate the cell, and
 * Clone copies each field declared here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Properties;
using App.Reports;
using App.Converters;
using App.Collections;
using App.Configuration;
using App.Reports.Grouping;
using Bindings;
using Extensions;
using GridExtensions;

namespace App.Grid
{
	internal class DecoratedTextCell : DataGridViewTextBoxCell
	{
		private const byte DefaultInset = 0;

		private const byte LeftInset = 0;

		private const byte TopInset = 0;

		private const byte PreferredHeightExtra = 3;

		private const byte IconRightMargin = 5;

		private const byte IconBottomMargin = 2;

		private static readonly Color HighlightColor = SystemColors.ControlLight;

		/// <summary>
		/// SetObjectItems replaces the whole contents; Clone appends them to the copy's list.
		/// </summary>
		protected List<object> objectItems = new List<object>();

		/// <summary>
		/// SetLookupItems clears this list before adding, so each call replaces the previous set.
		/// </summary>
		protected List<FieldId> itemList = new List<FieldId>();

		private List<FieldId> lookupItems = new List<FieldId>();

		private List<object> extraObjects = new List<object>();

		private bool allowEnterEdit = true;

		private bool editOnDoubleClick = true;

		/// <summary>
		/// Chooses how PaintBorder draws a single right border. Read1 uses the right border colour.
		/// Read2 covers the line with the fill colour and adds a short tick at the bottom. Any
		/// other value hides the line behind the fill colour.
		/// </summary>
		private ReadMode paintOrder = ReadMode.Read1;

		/// <summary>
		/// Null means the matching getter falls back to the grid's GridColor.
		/// </summary>
		private Color? topBorderColor;

		private Color? bottomBorderColor;

		private Color? leftBorderColor;

		private Color? rightBorderColor;

		/// <summary>
		/// When true and fallbackKey is not the default, formatting and styling use the fallback
		/// style wherever no lookup style applies.
		/// </summary>
		private bool isCellLocked;

		private bool showsIcon;

		private bool isEditable;

		/// <summary>
		/// Key into lookupTable; a null or empty key turns off lookup styling and lookup text.
		/// </summary>
		private string lookupKey;

		/// <summary>
		/// When true, FormatValue shows an empty string, and lookup or fallback text is not used.
		/// </summary>
		private bool suppressValue;

		private CellReference valueSource;

		private string extraText;

		private bool isReadOnly;

		private IProcessor formatter;

		/// <summary>
		/// Flags this cell as joined to the next cell on its right; a run goes on while each cell's
		/// predecessor carries the flag.
		/// </summary>
		private bool isMergedCell;

		private Alignment fallbackKey;

		private IReadOnlyDictionary<string, Alignment> lookupTable;

		/// <summary>
		/// Appended only to non-empty string values, after the formatter has run.
		/// </summary>
		private string valueSuffix;

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (graphics == null)
			{
				throw new ArgumentNullException(Messages2.ftu());
			}
			if (cellStyle == null)
			{
				throw new ArgumentNullException(Messages2.ftv());
			}
			if (advancedBorderStyle == null)
			{
				throw new ArgumentNullException(Messages2.ftw());
			}
			// GetMergeOwner returns the first cell of this cell's run. That is this cell itself
			// when its left neighbour is not merged, and null when the row or column index is
			// negative.
			DecoratedTextCell ownerCell = GetMergeOwner();
			// Merged painting changes the clip, and the same Graphics then goes on to paint other
			// cells, so the old clip is saved here and restored at the end.
			RectangleF previousClip = graphics.ClipBounds;
			// Only when the run's first cell is flagged merged is every argument replaced by the
			// owner's, so the whole run draws one text, style and border set over the combined
			// bounds.
			if (ownerCell != null && ownerCell.IsMergedCell())
			{
				graphics.SetClip(ownerCell.GetMergedClipBounds());
				cellBounds = ownerCell.GetMergedBounds();
				elementState = ownerCell.State;
				value = ownerCell.Value;
				formattedValue = ownerCell.FormattedValue;
				errorText = ownerCell.ErrorText;
				cellStyle = ownerCell.Style.Clone();
				// Borders are recomputed for the owner's own position, counting it as first column
				// or first row when it is the first displayed one, because the incoming border
				// style describes this cell.
				advancedBorderStyle = ownerCell.AdjustCellBorderStyle(ownerCell.GetOwnerGrid().AdvancedCellBorderStyle, new DataGridViewAdvancedBorderStyle(), singleVerticalBorderAdded: true, singleHorizontalBorderAdded: true, ownerCell.ColumnIndex == ownerCell.GetFirstDisplayedColumnIndex(), ownerCell.RowIndex == ownerCell.GetOwnerGrid().Rows.GetFirstRow(DataGridViewElementStates.Displayed));
			}
			(ownerCell ?? this).PaintCell(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			graphics.SetClip(previousClip);
		}

		private void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			// The icon is drawn after the base paint so it sits on top of the background and text.
			PaintIcon(graphics, cellBounds);
		}

		private void PaintIcon(Graphics graphics, Rectangle bounds)
		{
			if (GetShowsIcon())
			{
				DrawIcon(graphics, bounds);
			}
		}

		private static void DrawIcon(Graphics graphics, Rectangle bounds)
		{
			Icon icon = Resources2.ResourceIcon01();
			// Puts the icon in the bottom-right corner inside the margins. For bounds with right
			// 200 and bottom 40 and a 16x16 icon, the icon lands at (179, 22).
			Rectangle rectangle = new Rectangle(bounds.Right - icon.Width - IconRightMargin, bounds.Bottom - icon.Height - IconBottomMargin, icon.Width, icon.Height);
			graphics.DrawIcon(icon, rectangle);
		}

		protected override void PaintBorder(Graphics graphics, Rectangle clipBounds, Rectangle bounds, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle)
		{
			if (graphics == null)
			{
				throw new ArgumentNullException(Messages2.ftu());
			}
			if (cellStyle == null)
			{
				throw new ArgumentNullException(Messages2.ftv());
			}
			if (advancedBorderStyle == null)
			{
				throw new ArgumentNullException(Messages2.ftw());
			}
			// Works on a copy so the caller's style is not changed. Each Single side drawn here is
			// set to None so base.PaintBorder does not draw it again; other border styles are left
			// to the base.
			DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyle = new DataGridViewAdvancedBorderStyle
			{
				Top = advancedBorderStyle.Top,
				Bottom = advancedBorderStyle.Bottom,
				Left = advancedBorderStyle.Left,
				Right = advancedBorderStyle.Right
			};
			if (advancedBorderStyle.Left == DataGridViewAdvancedCellBorderStyle.Single)
			{
				DrawLeftBorder(graphics, bounds, GetLeftBorderColor());
				dataGridViewAdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
			}
			if (advancedBorderStyle.Right == DataGridViewAdvancedCellBorderStyle.Single)
			{
				switch (GetPaintOrder())
				{
				case ReadMode.Read1:
					DrawRightBorder(graphics, bounds, GetRightBorderColor());
					break;
				case ReadMode.Read2:
					// The fill colour hides the grid line, then the tick redraws only its lower
					// part in the border colour.
					DrawRightBorder(graphics, bounds, GetRightBorderFillColor(cellStyle));
					DrawRightBorderTick(graphics, bounds, GetRightBorderColor());
					break;
				default:
					DrawRightBorder(graphics, bounds, GetRightBorderFillColor(cellStyle));
					break;
				}
				dataGridViewAdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
			}
			if (advancedBorderStyle.Top == DataGridViewAdvancedCellBorderStyle.Single)
			{
				DrawTopBorder(graphics, bounds, GetTopBorderColor());
				dataGridViewAdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
			}
			if (advancedBorderStyle.Bottom == DataGridViewAdvancedCellBorderStyle.Single)
			{
				DrawBottomBorder(graphics, bounds, GetBottomBorderColor());
				dataGridViewAdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
			}
			base.PaintBorder(graphics, clipBounds, bounds, cellStyle, dataGridViewAdvancedBorderStyle);
		}

		private static void DrawTopBorder(Graphics graphics, Rectangle bounds, Color color)
		{
			using Pen pen = new Pen(color);
			graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right - 1, bounds.Top);
		}

		private static void DrawBottomBorder(Graphics graphics, Rectangle bounds, Color color)
		{
			using Pen pen = new Pen(color);
			graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
		}

		private static void DrawRightBorder(Graphics graphics, Rectangle bounds, Color color)
		{
			using Pen pen = new Pen(color);
			// Stops at Bottom - 2, so it ends above the bottom border row at Bottom - 1.
			graphics.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 2);
		}

		private static void DrawRightBorderTick(Graphics graphics, Rectangle bounds, Color color)
		{
			using Pen pen = new Pen(color);
			// The tick covers a quarter of the height less two. For a height of 22, (22 - 2) / 4 =
			// 5, so it runs from Bottom - 2 up to Bottom - 7.
			graphics.DrawLine(pen, bounds.Right - 1, bounds.Bottom - 2, bounds.Right - 1, bounds.Bottom - 2 - (bounds.Height - 2) / 4);
		}

		private static void DrawLeftBorder(Graphics graphics, Rectangle bounds, Color color)
		{
			using Pen pen = new Pen(color);
			graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 1);
		}

		/// <summary>
		/// Returns the colour the cell's background shows along its right edge, so the border line
		/// blends into it. With full-row select this is the normal or the selection back colour.
		/// Otherwise it is the highlight colour on a highlighted row except in the last column by
		/// index, and otherwise the grid background.
		/// </summary>
		private Color GetRightBorderFillColor(DataGridViewCellStyle cellStyle)
		{
			if (GetOwnerGrid().SelectionMode == DataGridViewSelectionMode.FullRowSelect)
			{
				if (!base.Selected)
				{
					return cellStyle.BackColor;
				}
				return cellStyle.SelectionBackColor;
			}
			if (IsRowHighlighted() && base.ColumnIndex != GetOwnerGrid().ColumnCount - 1)
			{
				return HighlightColor;
			}
			return GetOwnerGrid().BackgroundColor;
		}

		protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
		{
			if (graphics == null)
			{
				throw new ArgumentNullException(Messages2.ftu());
			}
			if (cellStyle == null)
			{
				throw new ArgumentNullException(Messages2.ftv());
			}
			// GetPreferredSizeAxis throws for a negative side or for two nonzero sides.
			SizeAxis sizeAxis = GetPreferredSizeAxis(constraintSize);
			Padding borderInsets = GetBaseBorderInsets();
			Size size = GetContentSize(graphics, cellStyle);
			int num = size.Width + borderInsets.GetTop() + cellStyle.Padding.Horizontal;
			// Height example: content height 15, bottom inset 1, vertical padding 2 and
			// PreferredHeightExtra 3 give 21.
			int num2 = size.Height + borderInsets.GetBottom() + cellStyle.Padding.Vertical + PreferredHeightExtra;
			// The axis that was not asked for is returned as 0.
			Size result = sizeAxis switch
			{
				SizeAxis.WidthOnly => new Size(num, 0), 
				SizeAxis.HeightOnly => new Size(0, num2), 
				_ => new Size(num, num2), 
			};
			return result;
		}

		private DecoratedTextCell GetMergeOwner()
		{
			// Negative indices occur for shared rows or for a cell not placed in a row and column;
			// Paint then draws this cell itself.
			if (base.ColumnIndex < 0 || base.RowIndex < 0)
			{
				return null;
			}
			// The owner is the cell just after the last unmerged cell that CellsLeft yields; with
			// no unmerged cell there, the run starts at column 0. For columns 0 to 3 with only 1
			// and 2 flagged, column 3's owner is column 1.
			DecoratedTextCell lastUnmerged = (from cell in CellExtensions.CellsLeft<DecoratedTextCell>(this, false)
				where !cell.IsMergedCell()
				select cell).LastOrDefault();
			if (lastUnmerged == null)
			{
				return GetOwnerGrid().GetGridCell(0, base.RowIndex);
			}
			return GetOwnerGrid().GetGridCell(lastUnmerged.ColumnIndex + 1, base.RowIndex);
		}

		private DecoratedTextCell[] GetMergedCells()
		{
			DecoratedTextCell[] cellsRight = CellExtensions.CellsRight<DecoratedTextCell>(this, true);
			// Keeps the first element and then each next one while the element before it is
			// flagged merged. For a sequence A, B, C, D with only A and B flagged, A, B and C are
			// kept.
			DecoratedTextCell[] array = cellsRight.TakeWhile((DecoratedTextCell cell, int index) => index == 0 || cellsRight.ElementAt(index - 1).IsMergedCell()).ToArray();
			return array;
		}

		/// <summary>
		/// Computed from summed cell sizes rather than the grid's own layout, so hidden or scrolled
		/// cells of a run still give a rectangle.
		/// </summary>
		private Rectangle GetCellRectangle()
		{
			Size size = GetSizeWithBorders();
			return new Rectangle(GetCellLocation(), size);
		}

		private Size GetSizeWithBorders()
		{
			Padding borderInsets = GetBorderInsets();
			Size size = Size;
			size.Width += borderInsets.GetLeft();
			size.Height += borderInsets.GetRight();
			return size;
		}

		private Point GetCellLocation()
		{
			// Sums the bordered widths of visible cells to the left and the heights of visible
			// cells above, then shifts by the scroll offset unless frozen. Two cells of width 100
			// to the left with an offset of 50 give x = 150.
			int num = (from cell in CellExtensions.CellsLeft<DecoratedTextCell>(this, false)
				where cell.Visible
				select cell).Sum((DecoratedTextCell cell) => cell.GetSizeWithBorders().Width);
			int num2 = (from cell in CellExtensions.CellsAbove<DecoratedTextCell>(this, false)
				where cell.Visible
				select cell).Sum((DecoratedTextCell cell) => cell.GetSizeWithBorders().Height);
			if (!OwningColumn.Frozen)
			{
				num -= GetOwnerGrid().HorizontalScrollingOffset;
			}
			if (!OwningRow.Frozen)
			{
				num2 -= GetOwnerGrid().VerticalScrollingOffset;
			}
			return new Point(num, num2);
		}

		/// <summary>
		/// Keeps a scrolled merged run from painting over frozen columns on the left and frozen
		/// rows on the top.
		/// </summary>
		private Rectangle GetMergedClipBounds()
		{
			Rectangle rectangle = GetMergedBounds();
			rectangle = ClipFrozenColumns(rectangle);
			rectangle = ClipFrozenRows(rectangle);
			return rectangle;
		}

		private Rectangle ClipFrozenColumns(Rectangle bounds)
		{
			if (OwningColumn.Frozen)
			{
				// A run that starts in a frozen column never scrolls under the frozen area.
				return bounds;
			}
			DecoratedTextCell[] array = (from cell in CellExtensions.RowCells<DecoratedTextCell>(this)
				where cell.OwningColumn.Frozen
				select cell).ToArray();
			if (array.Length == 0)
			{
				return bounds;
			}
			// num is the x of the last pixel covered by frozen columns. Frozen widths summing to
			// 150 give 149, so a run starting at x = 120 moves to x = 150 and loses 30 pixels of
			// width.
			int num = array.Sum((DecoratedTextCell cell) => cell.GetSizeWithBorders().Width) - 1;
			if (bounds.Left <= num)
			{
				int num2 = num - bounds.Left;
				bounds.X += num2 + 1;
				bounds.Width -= num2 + 1;
			}
			return bounds;
		}

		private Rectangle ClipFrozenRows(Rectangle bounds)
		{
			if (OwningRow.Frozen)
			{
				return bounds;
			}
			DecoratedTextCell[] array = (from cell in CellExtensions.ColumnCells<DecoratedTextCell>(this)
				where cell.OwningRow.Frozen
				select cell).ToArray();
			if (array.Length == 0)
			{
				return bounds;
			}
			// Same as for columns: frozen heights summing to 44 give 43, so a run with top 40
			// moves to y = 44 and loses 4 pixels of height.
			int num = array.Sum((DecoratedTextCell cell) => cell.GetSizeWithBorders().Height) - 1;
			if (bounds.Top <= num)
			{
				int num2 = num - bounds.Top;
				bounds.Y += num2 + 1;
				bounds.Height -= num2 + 1;
			}
			return bounds;
		}

		private Rectangle GetMergedBounds()
		{
			// Aggregate without a seed starts from the first visible cell's rectangle and adds the
			// others' widths, keeping its location and height. Widths 80, 60 and 40 at x = 10 give
			// width 180 at x = 10, so the run needs at least one visible cell.
			return (from cell in GetMergedCells()
				where cell.Visible
				select cell).ToArray().Select((DecoratedTextCell cell) => cell.GetCellRectangle()).Aggregate(delegate(Rectangle total, Rectangle next)
			{
				total.Width += next.Width;
				return total;
			});
		}

		protected virtual Padding GetBorderInsets()
		{
			if (GetOwnerGrid() == null)
			{
				return Padding.GetEmpty();
			}
			// These flags let AdjustCellBorderStyle treat the first displayed column and row
			// apart, so the insets match what the grid draws there.
			bool isFirstColumn = base.ColumnIndex == GetFirstDisplayedColumnIndex();
			bool isFirstRow = base.RowIndex == GetOwnerGrid().Rows.GetFirstRow(DataGridViewElementStates.Displayed);
			DataGridViewAdvancedBorderStyle borderStyle = AdjustCellBorderStyle(GetOwnerGrid().AdvancedCellBorderStyle, new DataGridViewAdvancedBorderStyle(), singleVerticalBorderAdded: true, singleHorizontalBorderAdded: true, isFirstColumn, isFirstRow);
			return ToBorderInsets(borderStyle);
		}

		/// <summary>
		/// Mono's GetFirstColumn always returns null, so the first displayed column is found here.
		/// </summary>
		private int GetFirstDisplayedColumnIndex()
		{
			// First() needs at least one displayed column.
			return GetOwnerGrid().Columns.Cast<DataGridViewColumn>().Where(column => column.Displayed).OrderBy(column => column.DisplayIndex).First().Index;
		}

		protected Padding GetBaseBorderInsets()
		{
			if (GetOwnerGrid() == null)
			{
				return Padding.GetEmpty();
			}
			// With every position flag false, the insets do not depend on where the cell sits;
			// GetPreferredSize uses them.
			DataGridViewAdvancedBorderStyle border = AdjustCellBorderStyle(GetOwnerGrid().AdvancedCellBorderStyle, new DataGridViewAdvancedBorderStyle(), singleVerticalBorderAdded: false, singleHorizontalBorderAdded: false, isFirstDisplayedColumn: false, isFirstDisplayedRow: false);
			return ToBorderInsets(border);
		}

		protected Padding ToBorderInsets(DataGridViewAdvancedBorderStyle borderStyle)
		{
			Rectangle rectangle = BorderWidths(borderStyle);
			Padding result = default(Padding);
			result.SetLeft(rectangle.X);
			result.SetRight(rectangle.Y);
			result.SetTop(rectangle.Width);
			result.SetBottom(rectangle.Height);
			return result;
		}

		internal static SizeAxis GetPreferredSizeAxis(Size constraintSize)
		{
			// Negative sides are rejected.
			if (constraintSize.Width < 0 || constraintSize.Height < 0)
			{
				throw new ArgumentException(Messages2.fts(), constraintSize.ToString());
			}
			// At most one side may be constrained.
			if (constraintSize.Width != 0 && constraintSize.Height != 0)
			{
				throw new ArgumentException(Messages2.ftt(), constraintSize.ToString());
			}
			if (constraintSize.Height == 0 && constraintSize.Width == 0)
			{
				return SizeAxis.FullSize;
			}
			// A zero width with a fixed height asks for width only, so (0, 20) gives WidthOnly and
			// (100, 0) gives HeightOnly.
			if (constraintSize.Width == 0)
			{
				return SizeAxis.WidthOnly;
			}
			return SizeAxis.HeightOnly;
		}

		protected virtual IEnumerable<string> GetDisplayLines()
		{
			List<string> list = new List<string>();
			// An empty or non-string formatted value becomes a placeholder message, so the first
			// line always exists; extra text adds a second line.
			if (string.IsNullOrEmpty(base.FormattedValue as string))
			{
				list.Add(Messages2.fjc());
			}
			else
			{
				list.Add(base.FormattedValue as string);
			}
			if (!string.IsNullOrEmpty(GetExtraText()))
			{
				list.Add(GetExtraText());
			}
			return list;
		}

		private Size GetContentSize(Graphics graphics, DataGridViewCellStyle cellStyle)
		{
			Size result = MeasureContent(graphics, cellStyle);
			// Cells in a merged range report zero width, so auto-sizing does not widen a column
			// for text spread over the run; their height still counts.
			if (IsInMergedRange())
			{
				return new Size(0, result.Height);
			}
			return result;
		}

		private Size MeasureContent(Graphics graphics, DataGridViewCellStyle cellStyle)
		{
			IEnumerable<Size> enumerable = from line in GetDisplayLines()
				select TextRenderer.MeasureText(graphics, line, cellStyle.Font, Size.Empty, TextFormatFlags.NoPrefix);
			// Width and height are each the largest over the lines. The list is never empty, so
			// Max has a value, and NoPrefix measures '&' literally.
			int width = enumerable.Max((Size size) => size.Width);
			int height = enumerable.Max((Size size) => size.Height);
			return new Size(width, height);
		}

		private void InvalidateOwnCell()
		{
			GetOwnerGrid()?.InvalidateCell(this);
		}

		public CellReference GetValueSource()
		{
			return valueSource;
		}

		public void SetValueSource(CellReference valueSource)
		{
			this.valueSource = valueSource;
		}

		public string GetExtraText()
		{
			return extraText;
		}

		public void SetExtraText(string extraText)
		{
			this.extraText = extraText;
		}

		public bool GetShowsIcon()
		{
			return showsIcon;
		}

		public void SetShowsIcon(bool showsIcon)
		{
			// Repaints only when the value actually changes.
			if (this.showsIcon != showsIcon)
			{
				this.showsIcon = showsIcon;
				RaiseCellChanged();
			}
		}

		public virtual bool GetIsCellLocked()
		{
			return isCellLocked;
		}

		public virtual void SetIsCellLocked(bool isCellLocked)
		{
			if (this.isCellLocked != isCellLocked)
			{
				this.isCellLocked = isCellLocked;
				InvalidateOwnCell();
			}
		}

		public bool GetIsReadOnly()
		{
			return isReadOnly;
		}

		/// <summary>
		/// Unlike SetIsEditable this does not repaint; within this class it only gates
		/// KeyEntersEditMode.
		/// </summary>
		public void SetIsReadOnly(bool value)
		{
			isReadOnly = value;
		}

		public bool GetAllowEnterEdit()
		{
			return allowEnterEdit;
		}

		public void SetAllowEnterEdit(bool value)
		{
			allowEnterEdit = value;
		}

		public virtual bool GetIsEditable()
		{
			return isEditable;
		}

		public virtual void SetIsEditable(bool isEditable)
		{
			if (this.isEditable != isEditable)
			{
				this.isEditable = isEditable;
				InvalidateOwnCell();
			}
		}

		public bool GetEditOnDoubleClick()
		{
			return editOnDoubleClick;
		}

		public void SetEditOnDoubleClick(bool editOnDoubleClick)
		{
			this.editOnDoubleClick = editOnDoubleClick;
		}

		public virtual string GetLookupKey()
		{
			return lookupKey;
		}

		public virtual void SetLookupKey(string lookupKey)
		{
			if (this.lookupKey != lookupKey)
			{
				this.lookupKey = lookupKey;
				InvalidateOwnCell();
			}
		}

		public virtual bool GetSuppressValue()
		{
			return suppressValue;
		}

		public virtual void SetSuppressValue(bool suppressValue)
		{
			if (this.suppressValue != suppressValue)
			{
				this.suppressValue = suppressValue;
				InvalidateOwnCell();
			}
		}

		public virtual FieldId[] GetLookupItems()
		{
			// Returns a copy, so changes to the array do not reach the cell.
			return lookupItems.ToArray();
		}

		/// <summary>
		/// GetLookupItems gives the candidate keys; the keys set here are those whose slot is set,
		/// which FilteredListCell.FillList hides.
		/// </summary>
		public void SetLookupItems(IEnumerable<FieldId> items)
		{
			itemList.Clear();
			itemList.AddRange(items);
		}

		public virtual object[] GetExtraObjects()
		{
			return extraObjects.ToArray();
		}

		public void SetObjectItems(IEnumerable<object> items)
		{
			objectItems.Clear();
			objectItems.AddRange(items);
		}

		public IProcessor GetFormatter()
		{
			return formatter;
		}

		public void SetFormatter(IProcessor formatter)
		{
			this.formatter = formatter;
		}

		public ReadMode GetPaintOrder()
		{
			return paintOrder;
		}

		public void SetPaintOrder(ReadMode paintOrder)
		{
			this.paintOrder = paintOrder;
		}

		public Color GetLeftBorderColor()
		{
			Color? color = leftBorderColor;
			if (!color.HasValue)
			{
				// With no colour set, the getter needs an owner grid to read GridColor from.
				return GetOwnerGrid().GridColor;
			}
			return color.GetValueOrDefault();
		}

		public void SetLeftBorderColor(Color color)
		{
			// Does not repaint; the colour shows at the next border paint.
			leftBorderColor = color;
		}

		public Color GetRightBorderColor()
		{
			Color? color = rightBorderColor;
			if (!color.HasValue)
			{
				return GetOwnerGrid().GridColor;
			}
			return color.GetValueOrDefault();
		}

		public void SetRightBorderColor(Color color)
		{
			rightBorderColor = color;
		}

		public Color GetTopBorderColor()
		{
			Color? color = topBorderColor;
			if (!color.HasValue)
			{
				return GetOwnerGrid().GridColor;
			}
			return color.GetValueOrDefault();
		}

		public void SetTopBorderColor(Color color)
		{
			topBorderColor = color;
		}

		public Color GetBottomBorderColor()
		{
			Color? color = bottomBorderColor;
			if (!color.HasValue)
			{
				return GetOwnerGrid().GridColor;
			}
			return color.GetValueOrDefault();
		}

		public void SetBottomBorderColor(Color color)
		{
			bottomBorderColor = color;
		}

		public bool IsMergedCell()
		{
			return isMergedCell;
		}

		public void SetIsMergedCell(bool isMergedCell)
		{
			this.isMergedCell = isMergedCell;
		}

		private bool IsInMergedRange()
		{
			if (IsMergedCell())
			{
				return true;
			}
			// Checks the neighbour at column index minus one, not in display order, so the last
			// cell of a run also counts.
			if (base.ColumnIndex > 0 && GetOwnerGrid().GetGridCell(base.ColumnIndex - 1, base.RowIndex).IsMergedCell())
			{
				return true;
			}
			return false;
		}

		public Alignment GetFallbackKey()
		{
			return fallbackKey;
		}

		public void SetFallbackKey(Alignment fallbackKey)
		{
			this.fallbackKey = fallbackKey;
		}

		public IReadOnlyDictionary<string, Alignment> GetLookupTable()
		{
			return lookupTable;
		}

		public void SetLookupTable(IReadOnlyDictionary<string, Alignment> dicFilters)
		{
			lookupTable = dicFilters;
		}

		public string GetValueSuffix()
		{
			return valueSuffix;
		}

		public void SetValueSuffix(string valueSuffix)
		{
			this.valueSuffix = valueSuffix;
		}

		public NavigatingGrid GetOwnerGrid()
		{
			return DataGridView as NavigatingGrid;
		}

		private bool IsRowHighlighted()
		{
			// True when the grid's selection is locked, this cell is unselected, double-click
			// editing is on, and another cell in the same row is selected.
			if (GetOwnerGrid().GetSelectionLocked() && !base.Selected && GetEditOnDoubleClick())
			{
				return (from cell in OwningRow.Cells.Cast<DataGridViewCell>()
					where cell.Selected
					select cell).Any();
			}
			return false;
		}

		private bool HasValueSuffix()
		{
			return !string.IsNullOrEmpty(GetValueSuffix());
		}

		private bool UsesFallbackStyle()
		{
			if (GetIsCellLocked())
			{
				// A default Alignment counts as no fallback key.
				return !GetFallbackKey().Equals(default(Alignment));
			}
			return false;
		}

		private bool HasLookupKey()
		{
			return !string.IsNullOrEmpty(GetLookupKey());
		}

		private bool IsValueSuppressed()
		{
			return GetSuppressValue();
		}

		private bool TryGetLookupAlignment(out Alignment? alignment)
		{
			alignment = GetLookupAlignment();
			return alignment.HasValue;
		}

		private Alignment? GetLookupAlignment()
		{
			string key = GetLookupKey();
			if (string.IsNullOrEmpty(key))
			{
				return null;
			}
			// Expects the lookup table to be set whenever a lookup key is set; a key not found
			// gives null, and styling falls through to the fallback.
			if (!GetLookupTable().TryGetValue(key, out var value))
			{
				return null;
			}
			return value;
		}

		public override object Clone()
		{
			// Some fields are assigned directly rather than through setters, which skips their
			// repaint. The lists get this cell's items appended, while the formatter, value source
			// and lookup table are shared references.
			DecoratedTextCell cell = base.Clone() as DecoratedTextCell;
			cell.SetPaintOrder(GetPaintOrder());
			cell.SetIsMergedCell(IsMergedCell());
			cell.SetValueSource(GetValueSource());
			cell.SetFormatter(GetFormatter());
			cell.showsIcon = showsIcon;
			cell.SetExtraText(GetExtraText());
			cell.SetIsReadOnly(GetIsReadOnly());
			cell.SetAllowEnterEdit(GetAllowEnterEdit());
			cell.isEditable = isEditable;
			cell.lookupKey = lookupKey;
			cell.suppressValue = suppressValue;
			cell.SetEditOnDoubleClick(GetEditOnDoubleClick());
			cell.objectItems.AddRange(objectItems);
			cell.itemList.AddRange(itemList);
			cell.extraObjects.AddRange(extraObjects);
			cell.topBorderColor = topBorderColor;
			cell.bottomBorderColor = bottomBorderColor;
			cell.leftBorderColor = leftBorderColor;
			cell.rightBorderColor = rightBorderColor;
			cell.lookupTable = lookupTable;
			cell.fallbackKey = fallbackKey;
			cell.valueSuffix = valueSuffix;
			cell.isCellLocked = isCellLocked;
			cell.lookupItems.AddRange(lookupItems);
			return cell;
		}

		protected virtual void RaiseCellChanged()
		{
			GetOwnerGrid()?.InvalidateCell(this);
		}

		/// <summary>
		/// Empty override, so the base click handling does not run; editing starts from keys or a
		/// double click.
		/// </summary>
		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
		}

		public override bool KeyEntersEditMode(KeyEventArgs e)
		{
			// Editability and read-only are checked first and block every key. Enter is then
			// blocked only when Enter editing is off. After that, Enter, F2 and Backspace start
			// editing, and any other key goes to the base.
			if (!GetIsEditable())
			{
				return false;
			}
			if (GetIsReadOnly())
			{
				return false;
			}
			if (!GetAllowEnterEdit() && e.KeyCode == Keys.Return)
			{
				return false;
			}
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.F2 || e.KeyCode == Keys.Back)
			{
				return true;
			}
			return base.KeyEntersEditMode(e);
		}

		protected override void OnDoubleClick(DataGridViewCellEventArgs e)
		{
			// Starts editing with the whole text selected before the base handler runs.
			if (GetEditOnDoubleClick())
			{
				GetOwnerGrid().BeginEdit(selectAll: true);
			}
			base.OnDoubleClick(e);
		}

		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			// The value is formatted before the style is adjusted; ApplyCellStyle changes the
			// style passed by ref, which the base then uses.
			object displayValue = FormatValue(value);
			ApplyCellStyle(ref cellStyle, GetOwnerGrid().Focused);
			return base.GetFormattedValue(displayValue, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		private object FormatValue(object value)
		{
			object obj;
			if (GetFormatter() != null)
			{
				try
				{
					// On a mismatch the resource text is returned at once, skipping the suffix,
					// suppression and lookup steps.
					obj = GetFormatter().Process(value);
				}
				catch (ConversionMismatchException)
				{
					return App.Reports.ResourceStrings.ResourceText013;
				}
			}
			else
			{
				obj = value;
			}
			// Only non-empty strings get the suffix, so "12" with " kg" becomes "12 kg"; values of
			// other types are unchanged.
			if (HasValueSuffix() && !string.IsNullOrEmpty(obj as string))
			{
				obj = obj?.ToString() + GetValueSuffix();
			}
			// Order of precedence: suppression first, then lookup style text, then fallback style
			// text. A style with empty text leaves the value as it is.
			if (IsValueSuppressed())
			{
				obj = string.Empty;
			}
			else if (HasLookupKey() && TryGetLookupAlignment(out var alignment) && CellStyleResolver.TryGetStyle(alignment.Value, out var lookupStyle) && !StringExtensions.IsEmptyString(lookupStyle.GetText()))
			{
				obj = lookupStyle.GetText();
			}
			else if (UsesFallbackStyle() && CellStyleResolver.TryGetStyle(GetFallbackKey(), out var fallbackStyle) && !StringExtensions.IsEmptyString(fallbackStyle.GetText()))
			{
				obj = fallbackStyle.GetText();
			}
			return obj;
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Mono's text box cell puts its own text box in place of the EditType control here, so
			// on Mono the base runs only for cells that the stock text box edits.
			if (EditType == typeof(DataGridViewTextBoxEditingControl) || Type.GetType("Mono.Runtime") == null)
			{
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			}
		}

		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			// With no formatter, the edited text is stored as it is.
			if (GetFormatter() == null)
			{
				return formattedValue;
			}
			try
			{
				return GetFormatter().Transform(formattedValue);
			}
			catch (ConversionException)
			{
				// A failed conversion keeps the current Value, so the edit has no effect.
				return base.Value;
			}
		}

		public override Type FormattedValueType => typeof(string);

		public DataGridViewCellStyle ApplyCellStyle(ref DataGridViewCellStyle cellStyle, bool hasFocus)
		{
			if (!hasFocus)
			{
				// When the grid lacks focus, selected cells get a silver background.
				cellStyle.SelectionBackColor = Color.Silver;
			}
			// The highlight is applied before the lookup or fallback style, so a style's colours
			// still override it.
			if (IsRowHighlighted())
			{
				ApplyHighlight(ref cellStyle);
			}
			// Lookup style first, then fallback style, then default selection colours.
			if (HasLookupKey() && TryGetLookupAlignment(out var alignment) && CellStyleResolver.TryGetStyle(alignment.Value, out var lookupStyle))
			{
				ApplyStyle(ref cellStyle, lookupStyle, hasFocus);
			}
			else if (UsesFallbackStyle() && CellStyleResolver.TryGetStyle(GetFallbackKey(), out var fallbackStyle))
			{
				ApplyStyle(ref cellStyle, fallbackStyle, hasFocus);
			}
			else
			{
				ApplyDefaultSelection(ref cellStyle, hasFocus);
			}
			return cellStyle;
		}

		private void ApplyHighlight(ref DataGridViewCellStyle cellStyle)
		{
			// With two or more cells selected, highlighted cells take the selection colours; with
			// fewer, they get the light control colour.
			if (GetOwnerGrid().SelectedCells.Count >= 2)
			{
				cellStyle.BackColor = cellStyle.SelectionBackColor;
				cellStyle.ForeColor = cellStyle.SelectionForeColor;
			}
			else
			{
				cellStyle.BackColor = HighlightColor;
			}
		}

		private static void ApplyDefaultSelection(ref DataGridViewCellStyle cellStyle, bool hasFocus)
		{
			// Without focus, selected text keeps the normal fore colour.
			if (!hasFocus)
			{
				cellStyle.SelectionForeColor = cellStyle.ForeColor;
			}
		}

		private static void ApplyStyle(ref DataGridViewCellStyle cellStyle, CellStyle style, bool hasFocus)
		{
			// Only the colours the style sets override the cell style.
			if (style.GetForeColor().HasValue)
			{
				cellStyle.ForeColor = style.GetForeColor().Value;
			}
			// Focus decides whether the active or the inactive selection fore colour is used.
			if (hasFocus)
			{
				if (style.GetSelectionForeColor().HasValue)
				{
					cellStyle.SelectionForeColor = style.GetSelectionForeColor().Value;
				}
			}
			else if (style.GetInactiveSelectionForeColor().HasValue)
			{
				cellStyle.SelectionForeColor = style.GetInactiveSelectionForeColor().Value;
			}
			// NotSet leaves the alignment unchanged.
			if (!style.GetAlignment().Equals(DataGridViewContentAlignment.NotSet))
			{
				cellStyle.Alignment = style.GetAlignment();
			}
		}

		protected override bool SetValue(int rowIndex, object value)
		{
			bool result = base.SetValue(rowIndex, value);
			NavigatingGrid grid = GetOwnerGrid();
			if (grid == null)
			{
				return result;
			}
			// Repaints after the value is stored; a cell outside a NavigatingGrid skips this.
			grid.InvalidateCell(this);
			return result;
		}

		/// <summary>
		/// GetPreferredSizeAxis returns this, and GetPreferredSize fills only the named axis.
		/// </summary>
		internal enum SizeAxis
		{
			WidthOnly = 0,
			HeightOnly = 1,
			FullSize = 2
		}
	}
}
