/*
 * Models a report section's grid as cells, columns and rows that share one ReportSection, which
 * supplies the row and column lists, the frozen-line cursors, the scroll offsets and the visible
 * lists. Columns and rows turn their list position into an on-screen position by keeping frozen
 * lines fixed and shifting the rest by the offset. A cell may span into the cell to its right;
 * spanned cells then report the style of the leftmost cell in the chain. Cells work out border
 * thickness from their neighbours' border ownership. A row paints its rendered cells left to
 * right, and each cell paints its borders first and then its content inside them.
 */
namespace Access;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bindings;
using Properties;

internal sealed class GridCell
{
    /// <summary>
    /// Per-side border thickness in pixels, which is both added to a cell's preferred size and cut
    /// from its paint rectangle.
    /// </summary>
    private struct CellBorders
    {
        private readonly byte left;

        private readonly byte top;

        private readonly byte right;

        private readonly byte bottom;

        public CellBorders(byte left, byte top, byte right, byte bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public byte Left()
        {
            return this.left;
        }

        public byte Top()
        {
            return this.top;
        }

        public byte Right()
        {
            return this.right;
        }

        public byte Bottom()
        {
            return this.bottom;
        }
    }

    private const byte DefaultLeftBorder = 0;

    private const byte DefaultTopBorder = 0;

    private const byte DefaultRightBorder = 0;

    private const byte DefaultBottomBorder = 0;

    /// <summary>
    /// The icon margins are added to the icon's measured size and also used to inset the icon from
    /// the bottom-right corner when painting, so measuring and drawing agree.
    /// </summary>
    private const byte IconMarginX = 5;

    private const byte IconMarginY = 2;

    /// <summary>
    /// Null means the getter falls back to SystemFonts.DefaultFont.
    /// </summary>
    private Font font;

    public ContentAlignment BaseAlignment;

    public AccessMode BaseBorderStyle;

    private string text;

    private bool showIcon;

    private bool isSpanning;

    private bool borderOverride;

    private readonly ReportSection grid;

    private readonly GridRow row;

    private readonly GridColumn column;

    /// <summary>
    /// The Base fields hold this cell's own style; the matching getters return the span owner's
    /// values instead when the cell is spanned from the left. Setters always write these fields, so
    /// a value set on a spanned cell shows only once it no longer takes part in a span.
    /// </summary>
    public Color BaseForeColor = SystemColors.ControlText;

    public Color BaseBackColor = SystemColors.ControlDarkDark;

    public Color BaseLeftBorderColor = SystemColors.ControlDarkDark;

    public Color BaseRightBorderColor = SystemColors.ControlDarkDark;

    public Color BaseTopBorderColor = SystemColors.ControlDarkDark;

    public Color BaseBottomBorderColor = SystemColors.ControlDarkDark;

    [System.Runtime.CompilerServices.SpecialName]
    public string Text()
{
	return this.text;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void Text(string e)
{
this.text = e;
}

    /// <summary>
    /// A spanned cell reads the owner's raw font field, not the owner's Font getter, and falls back
    /// to the default font when that field is null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public Font Font()
{
	Font result;
	if (!this.IsSpannedFromLeft())
	{
		bool flag = this.font != null;
		if (flag)
		{
			result = this.font;
		}
		else
		{
			result = SystemFonts.DefaultFont;
		}
	}
	else
	{
		result = (this.GetSpanOwner().font ?? SystemFonts.DefaultFont);
	}
	return result;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void Font(Font e)
{
this.font = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public Color ForeColor()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseForeColor : this.BaseForeColor;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void ForeColor(Color e)
{
this.BaseForeColor = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public Color BackColor()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseBackColor : this.BaseBackColor;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void BackColor(Color e)
{
this.BaseBackColor = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public Color LeftBorderColor()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseLeftBorderColor : this.BaseLeftBorderColor;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void LeftBorderColor(Color e)
{
this.BaseLeftBorderColor = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public Color RightBorderColor()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseRightBorderColor : this.BaseRightBorderColor;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void RightBorderColor(Color e)
{
this.BaseRightBorderColor = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public Color TopBorderColor()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseTopBorderColor : this.BaseTopBorderColor;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void TopBorderColor(Color e)
{
this.BaseTopBorderColor = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public Color BottomBorderColor()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseBottomBorderColor : this.BaseBottomBorderColor;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void BottomBorderColor(Color e)
{
this.BaseBottomBorderColor = e;
}

    /// <summary>
    /// Unlike the style getters, Text and ShowIcon are never taken from the span owner.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool ShowIcon()
{
	return this.showIcon;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void ShowIcon(bool e)
{
this.showIcon = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public ContentAlignment Alignment()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseAlignment : this.BaseAlignment;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void Alignment(ContentAlignment e)
{
this.BaseAlignment = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public AccessMode BorderStyle()
{
	return this.IsSpannedFromLeft() ? this.GetSpanOwner().BaseBorderStyle : this.BaseBorderStyle;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void BorderStyle(AccessMode e)
{
this.BaseBorderStyle = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsSpanning()
{
	return this.isSpanning;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void IsSpanning(bool e)
{
this.isSpanning = e;
}

    /// <summary>
    /// True when the cell to the left has IsSpanning set; column 0 never is. This indexes the row's
    /// cell list by column index, so the list is expected to be in column order.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsSpannedFromLeft()
{
	return this.ColumnIndex() != 0 && this.Row().Cells()[this.ColumnIndex() - 1].IsSpanning();
}

    /// <summary>
    /// A spanned cell is skipped when its left neighbour is visible, because that neighbour's Width
    /// already covers it; if the neighbour is scrolled out, the spanned cell draws itself with the
    /// owner's style.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool ShouldRender()
{
	if (!this.IsVisible())
	{
		return false;
	}
	if (this.IsSpannedFromLeft() && this.Row().Cells()[this.ColumnIndex() - 1].IsVisible())
	{
		return false;
	}
	return true;
}

    /// <summary>
    /// A cell in a span, either the spanning or the spanned side, never owns its borders even with
    /// the override set, so it uses the default border layout.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool OwnsBorders()
{
	return this.borderOverride && !this.IsSpanning() && !this.IsSpannedFromLeft();
}

    [System.Runtime.CompilerServices.SpecialName]
    public void BorderOverride(bool e)
{
this.borderOverride = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public ReportSection Grid()
{
	return this.grid;
}

    [System.Runtime.CompilerServices.SpecialName]
    public GridRow Row()
{
	return this.row;
}

    [System.Runtime.CompilerServices.SpecialName]
    public GridColumn Column()
{
	return this.column;
}

    [System.Runtime.CompilerServices.SpecialName]
    public int RowIndex()
{
	return this.Row().Index();
}

    [System.Runtime.CompilerServices.SpecialName]
    public int ColumnIndex()
{
	return this.Column().Index();
}

    /// <summary>
    /// RowStart and ColumnStart are on-screen positions, not list positions; GetDefaultBorders uses
    /// them to put outer edges on the first visible row and column.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int RowStart()
{
	return this.Row().VisibleIndex();
}

    [System.Runtime.CompilerServices.SpecialName]
    public int ColumnStart()
{
	return this.Column().VisibleIndex();
}

    [System.Runtime.CompilerServices.SpecialName]
    public int Height()
{
	return this.Row().Height();
}

    /// <summary>
    /// A spanning cell adds the next cell's Width, which recurses along a chain. Example: widths
    /// 40, 30, 20 with cells 0 and 1 spanning gives 40 + (30 + 20) = 90. A hidden next cell adds
    /// nothing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int Width()
{
	GridCell nextCell = this.GetNextCell(false);
	return this.IsSpanning() && nextCell != null && nextCell.IsVisible() ? (this.Column().Width() + nextCell.Width()) : this.Column().Width();
}

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsVisible()
{
	return this.Column().IsVisible() && this.Row().IsVisible();
}

    public GridCell(ReportSection grid, GridRow row, GridColumn column)
    {
        this.grid = grid;
        this.row = row;
        this.column = column;
    }

    /// <summary>
    /// Walks left through spanning cells to the first cell of the chain. Example: cells 0 and 1
    /// spanning makes cell 2 ask cell 1, which asks cell 0, which returns itself.
    /// </summary>
    private GridCell GetSpanOwner()
    {
        if (this.ColumnIndex() == 0)
        {
            return this;
        }
        return !this.IsSpannedFromLeft() ? this : this.Row().Cells()[this.ColumnIndex() - 1].GetSpanOwner();
    }

    /// <summary>
    /// Returns null at the row's last cell. With e true it skips cells covered by a span and
    /// returns the first cell to the right that starts its own span chain, or null if none.
    /// </summary>
    private GridCell GetNextCell(bool e = false)
{
	int num = this.ColumnIndex() + 1;
	GridCell result;
	if (num >= this.Row().Cells().Count)
	{
		result = null;
	}
	else
	{
		GridCell nextCell = this.Row().Cells()[num];
		result = ((e && nextCell.IsSpannedFromLeft()) ? nextCell.GetNextCell(true) : nextCell);
	}
	return result;
}

    /// <summary>
    /// Returns null on the last row, and also when the row below has fewer cells than this column
    /// index.
    /// </summary>
    private GridCell GetCellBelow()
{
	int num = this.RowIndex() + 1;
	GridCell result;
	if (num >= this.Grid().GetRows().Count)
	{
		result = null;
	}
	else
	{
		bool flag = this.ColumnIndex() >= this.Grid().GetRows()[num].Cells().Count;
		if (flag)
		{
			result = null;
		}
		else
		{
			result = this.Grid().GetRows()[num].Cells()[this.ColumnIndex()];
		}
	}
	return result;
}

    /// <summary>
    /// Content size plus border thickness on each side; column and row auto-sizing take maxima of
    /// these values.
    /// </summary>
    public Size GetPreferredSize(Graphics e)
{
	Size size = this.GetContentSize(e);
	GridCell.CellBorders borders = this.GetBorders();
	return new Size(size.Width + borders.Left() + borders.Right(), size.Height + borders.Top() + borders.Bottom());
}

    /// <summary>
    /// Text and icon sit side by side, so widths add and the height is the larger of the two.
    /// </summary>
    private Size GetContentSize(Graphics e)
{
	Size size = this.MeasureText(e);
	Size size2 = this.GetIconSize();
	return new Size(size.Width + size2.Width, Math.Max(size.Height, size2.Height));
}

    private Size MeasureText(Graphics e)
{
	using (StringFormat stringFormat = GridCell.CreateStringFormat(this.Alignment()))
	{
		// Empty or null text is measured as the Messages2.fjc string instead, while painting still
		// draws the real text.
		string text = string.IsNullOrEmpty(this.Text()) ? Messages2.fjc() : this.Text();
		// MeasureString returns floating sizes; Ceiling rounds up so the text is not clipped by a
		// fraction of a pixel.
		Size size = Size.Ceiling(e.MeasureString(text, this.Font(), PointF.Empty, stringFormat));
		return new Size(size.Width, size.Height);
	}
}

    /// <summary>
    /// Size.Empty when the icon is off, so it adds zero to width and height.
    /// </summary>
    private Size GetIconSize()
    {
        return !this.ShowIcon() ? Size.Empty : new Size(Resources2.ResourceIcon01().Size.Width + IconMarginX, Resources2.ResourceIcon01().Size.Height + IconMarginY);
    }

    /// <summary>
    /// Both layouts give thicknesses of 0 or 1 only.
    /// </summary>
    private GridCell.CellBorders GetBorders()
    {
        return !this.OwnsBorders() ? this.GetDefaultBorders() : this.GetOverrideBorders();
    }

    public void Paint(Graphics e, Rectangle r)
    {
        if (e == null)
        {
            throw new ArgumentNullException(Messages2.ftx());
        }
        GridCell.CellBorders borders = this.GetBorders();
        // Content is inset by the borders. Example: r = (0, 0, 100, 20) with all sides 1 gives
        // content (1, 1, 98, 18).
        Rectangle contentRect = new Rectangle(r.X + borders.Left(), r.Y + borders.Top(), r.Width - (borders.Left() + borders.Right()), r.Height - (borders.Top() + borders.Bottom()));
        // Borders are drawn over the full rectangle first and the content fill covers only the
        // inner part, so neither overwrites the other.
        this.PaintBorders(e, r);
        this.PaintContent(e, contentRect);
    }

    private void PaintContent(Graphics e, Rectangle r)
    {
        // Background goes first, then text, then the icon on top of both.
        GridCell.FillBackground(e, r, this.BackColor());
        GridCell.DrawText(e, r, this.Text(), this.Font(), this.ForeColor(), this.Alignment());
        if (this.ShowIcon())
        {
            GridCell.PaintIcon(e, r);
        }
    }

    private static void FillBackground(Graphics e, Rectangle r, Color c)
{
	using (SolidBrush solidBrush = new SolidBrush(c))
	{
		e.FillRectangle(solidBrush, r);
	}
}

    private static void DrawText(Graphics e, Rectangle r, string s, Font f, Color c, ContentAlignment ca)
{
	using (SolidBrush solidBrush = new SolidBrush(c))
	{
		using (StringFormat stringFormat = GridCell.CreateStringFormat(ca))
		{
			// Create a rectangle with an extra pixel on the right
			Rectangle modifiedRect = new Rectangle(r.X, r.Y, r.Width + 1, r.Height);
			e.DrawString(s, f, solidBrush, modifiedRect, stringFormat);
		}
	}
}

    /// <summary>
    /// The caller owns the returned StringFormat and disposes it. The try/finally disposes the new
    /// object only if an exception occurs before it is handed out, which is why the local is
    /// cleared once assigned to result.
    /// </summary>
    private static StringFormat CreateStringFormat(ContentAlignment ca)
{
	StringFormat result = null;
	StringFormat stringFormat = null;
	try
	{
		stringFormat = new StringFormat(StringFormat.GenericDefault);
		// A right-to-left format swaps Near and Far, so the reversed flag keeps right-aligned
		// content on the visual right.
		bool flags = stringFormat.FormatFlags.HasFlag(StringFormatFlags.DirectionRightToLeft);
		stringFormat.Alignment = GridCell.GetHorizontalAlignment(ca, flags);
		stringFormat.LineAlignment = GridCell.GetVerticalAlignment(ca);
		result = stringFormat;
		stringFormat = null;
	}
	finally
	{
		if (stringFormat != null)
		{
			stringFormat.Dispose();
		}
	}
	return result;
}

    /// <summary>
    /// Center alignments stay centered; right alignments map to Far, or Near when reversed; left
    /// alignments and any other value map to Near, or Far when reversed.
    /// </summary>
    private static StringAlignment GetHorizontalAlignment(ContentAlignment ca, bool reversed)
{
	switch (ca)
	{
	case ContentAlignment.TopCenter:
	case ContentAlignment.MiddleCenter:
	case ContentAlignment.BottomCenter:
		return StringAlignment.Center;
	case ContentAlignment.TopRight:
	case ContentAlignment.MiddleRight:
	case ContentAlignment.BottomRight:
		return reversed ? StringAlignment.Near : StringAlignment.Far;
	default:
		return reversed ? StringAlignment.Far : StringAlignment.Near;
	}
}

    /// <summary>
    /// Top maps to Near and bottom to Far; Middle alignments and any other value are centered
    /// vertically.
    /// </summary>
    private static StringAlignment GetVerticalAlignment(ContentAlignment ca)
{
	switch (ca)
	{
	case ContentAlignment.TopLeft:
	case ContentAlignment.TopCenter:
	case ContentAlignment.TopRight:
		return StringAlignment.Near;
	case ContentAlignment.BottomLeft:
	case ContentAlignment.BottomCenter:
	case ContentAlignment.BottomRight:
		return StringAlignment.Far;
	default:
		return StringAlignment.Center;
	}
}

    private static void PaintIcon(Graphics e, Rectangle r)
{
	Icon icon = Resources2.ResourceIcon01();
	// Places the icon at its natural size in the bottom-right corner of the content area, inset by
	// the two margins.
	Rectangle targetRect = new Rectangle(r.Right - icon.Width - IconMarginX, r.Bottom - icon.Height - IconMarginY, icon.Width, icon.Height);
	e.DrawIcon(icon, targetRect);
}

    private void PaintBorders(Graphics e, Rectangle r)
{
	GridCell.CellBorders borders = this.GetBorders();
	// The left strip runs only between the top and bottom strips, while top and bottom span the
	// full width.
	if (borders.Left() != 0)
	{
		Rectangle rectangle = new Rectangle(r.X, r.Y + borders.Top(), borders.Left(), r.Height - (borders.Top() + borders.Bottom()));
		using (SolidBrush solidBrush = new SolidBrush(this.LeftBorderColor()))
		{
			e.FillRectangle(solidBrush, rectangle);
		}
	}
	if (borders.Top() != 0)
	{
		Rectangle rectangle2 = new Rectangle(r.X, r.Y, r.Width, borders.Top());
		using (SolidBrush solidBrush2 = new SolidBrush(this.TopBorderColor()))
		{
			e.FillRectangle(solidBrush2, rectangle2);
		}
	}
	if (borders.Right() != 0)
	{
		Rectangle rightRect;
		AccessMode borderStyle = this.BorderStyle();
		// The default AccessMode yields an empty rectangle, so no right border shows although its
		// thickness was still reserved.
		if (borderStyle == default(AccessMode))
		{
			rightRect = Rectangle.Empty;
		}
		else if (borderStyle == AccessMode.Access2)
		{
			// Access2 draws a short right tick a quarter of the inner height, at the bottom.
			// Example: height 20 with top and bottom 1 gives 18 / 4 = 4, so at r.Y = 0 the tick
			// covers y 15 to 18, just above the bottom strip at 19.
			int num = (r.Height - (borders.Top() + borders.Bottom())) / 4;
			rightRect = new Rectangle(r.Right - 1 - (borders.Right() - 1), r.Bottom - 1 - borders.Bottom() - (num - 1), borders.Right(), num);
		}
		else
		{
			rightRect = new Rectangle(r.Right - 1 - (borders.Right() - 1), r.Y + borders.Top(), borders.Right(), r.Height - (borders.Top() + borders.Bottom()));
		}
		using (SolidBrush solidBrush3 = new SolidBrush(this.RightBorderColor()))
		{
			e.FillRectangle(solidBrush3, rightRect);
		}
	}
	if (borders.Bottom() != 0)
	{
		// r.Bottom - 1 - (thickness - 1) places the strip so its last row is r.Bottom - 1, the
		// rectangle's last pixel row.
		Rectangle rectangle3 = new Rectangle(r.X, r.Bottom - 1 - (borders.Bottom() - 1), r.Width, borders.Bottom());
		using (SolidBrush solidBrush4 = new SolidBrush(this.BottomBorderColor()))
		{
			e.FillRectangle(solidBrush4, rectangle3);
		}
	}
}

    /// <summary>
    /// An owning cell draws no left or top edge and adds right and bottom edges only toward
    /// neighbours that use the default layout, since those draw no left or top edge themselves
    /// except on the first visible column or row.
    /// </summary>
    private GridCell.CellBorders GetOverrideBorders()
{
	byte b = DefaultLeftBorder;
	byte b2 = DefaultTopBorder;
	byte b3 = DefaultRightBorder;
	byte b4 = DefaultBottomBorder;
	GridCell nextCell = this.GetNextCell(false);
	// This uses the immediate next cell without skipping span members; a spanned cell never owns
	// borders, so it counts as a default neighbour here.
	bool flag = nextCell != null && !nextCell.OwnsBorders();
	if (flag)
	{
		b3 = 1;
	}
	GridCell cellBelow = this.GetCellBelow();
	bool flag2 = cellBelow != null && !cellBelow.OwnsBorders();
	if (flag2)
	{
		b4 = 1;
	}
	return new GridCell.CellBorders(b, b2, b3, b4);
}

    /// <summary>
    /// Every default cell draws right and bottom edges, and only the first visible column and row
    /// add left and top edges, so an inner line is drawn once. Example: the cell at visible (0, 0)
    /// with a default neighbour gets 1, 1, 1, 1.
    /// </summary>
    private GridCell.CellBorders GetDefaultBorders()
{
	byte b = 0;
	byte b2 = 0;
	byte b3 = 1;
	byte b4 = 1;
	bool flag = this.ColumnStart() == 0;
	if (flag)
	{
		b = 1;
	}
	bool flag2 = this.RowStart() == 0;
	if (flag2)
	{
		b2 = 1;
	}
	GridCell nextCell = this.GetNextCell(true);
	// No right edge on the last cell in a chain-free walk, or next to a cell that owns borders,
	// since that cell decides for itself whether to draw there.
	bool flag3 = nextCell == null || nextCell.OwnsBorders();
	if (flag3)
	{
		b3 = 0;
	}
	return new GridCell.CellBorders(b, b2, b3, b4);
}
}

internal sealed class GridColumn
{
    /// <summary>
    /// List position, looked up once and then reused; if the column is not in the grid's list,
    /// IndexOf gives -1 and that value is kept.
    /// </summary>
    private int? cachedIndex;

    private int width;

    private readonly ReportSection grid;

    [System.Runtime.CompilerServices.SpecialName]
    public int Width()
{
	return this.width;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void Width(int e)
{
this.width = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public int Index()
{
	if (this.cachedIndex == null)
	{
		this.cachedIndex = new int?(Grid().GetColumns().IndexOf(this));
	}
	return this.cachedIndex.Value;
}

    /// <summary>
    /// Frozen means at or left of the column cursor; with no cursor nothing is frozen.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsFrozen()
{
	int val = this.Index();
	int? num = this.Grid().GetColumnCursor();
	return val <= num.GetValueOrDefault() && num != null;
}

    /// <summary>
    /// Frozen columns keep their list position. Others are shifted by the scroll offset, and a
    /// result that would land on a frozen slot is moved below zero. Example: cursor 1 and offset 2
    /// give column 3 the value 3 - 2 = 1, which is at or below 1, so 1 - 2 = -1; column 4 gives 2.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int VisibleIndex()
{
	if (this.IsFrozen())
	{
		return this.Index();
	}
	int num = this.Index() - this.Grid().GetColumnOffset();
	int? num2 = this.Grid().GetColumnCursor();
	if (num2 != null)
	{
		num2 = this.Grid().GetColumnCursor();
		if (num <= num2.GetValueOrDefault() && num2 != null)
		{
			num = num - (this.Grid().GetColumnCursor().Value + 1);
		}
	}
	return num;
}

    /// <summary>
    /// Position counted from the first unfrozen column. Example: cursor 1 and index 3 give 3 - 2 =
    /// 1.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int UnfrozenIndex()
{
	return this.Grid().GetColumnCursor() == null ? this.Index() : (this.Index() - (this.Grid().GetColumnCursor().Value + 1));
}

    /// <summary>
    /// Frozen columns are always visible; a negative visible index is hidden; otherwise membership
    /// in the grid's visible column list decides.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsVisible()
{
	bool result;
	if (this.IsFrozen())
	{
		result = true;
	}
	else
	{
		bool flag = this.VisibleIndex() < 0;
		if (flag)
		{
			result = false;
		}
		else
		{
			result = Enumerable.Contains<GridColumn>(this.Grid().GetVisibleColumns(), this);
		}
	}
	return result;
}

    [System.Runtime.CompilerServices.SpecialName]
    public ReportSection Grid()
{
	return this.grid;
}

    public GridColumn(ReportSection grid)
    {
        this.grid = grid;
    }

    /// <summary>
    /// Takes the widest preferred width among every row's cell in this column, spanned cells
    /// included. Max throws InvalidOperationException when no row holds a cell for this column.
    /// </summary>
    public void AutoSizeWidth(Graphics e)
{
	Width(Enumerable.Max(Enumerable.Select(Enumerable.Where(Enumerable.SelectMany(Grid().GetRows(), (GridRow row) => row.Cells()), (GridCell cell) => cell.ColumnIndex() == this.Index()), (GridCell cell) => cell.GetPreferredSize(e).Width)));
}
}

internal sealed class GridRow
{
    /// <summary>
    /// Cached the same way as GridColumn's index, including a kept -1 when the row is not in the
    /// grid's list.
    /// </summary>
    private int? cachedIndex;

    private int height;

    private readonly List<GridCell> cells = new List<GridCell>();

    private readonly ReportSection grid;

    [System.Runtime.CompilerServices.SpecialName]
    public int Height()
{
	return this.height;
}

    [System.Runtime.CompilerServices.SpecialName]
    public void Height(int e)
{
this.height = e;
}

    [System.Runtime.CompilerServices.SpecialName]
    public int Index()
{
	if (this.cachedIndex == null)
	{
		this.cachedIndex = new int?(this.Grid().GetRows().IndexOf(this));
	}
	return this.cachedIndex.Value;
}

    [System.Runtime.CompilerServices.SpecialName]
    public List<GridCell> Cells()
{
	return this.cells;
}

    [System.Runtime.CompilerServices.SpecialName]
    public ReportSection Grid()
{
	return this.grid;
}

    /// <summary>
    /// Rows use the row cursor and row offset with the same rules as GridColumn's frozen and
    /// visible logic.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsFrozen()
{
	int val = this.Index();
	int? num = this.Grid().GetRowCursor();
	return val <= num.GetValueOrDefault() && num != null;
}

    [System.Runtime.CompilerServices.SpecialName]
    public int VisibleIndex()
{
	if (this.IsFrozen())
	{
		return this.Index();
	}
	int num = this.Index() - this.Grid().GetRowOffset();
	int? num2 = this.Grid().GetRowCursor();
	if (num2 != null)
	{
		num2 = this.Grid().GetRowCursor();
		if (num <= num2.GetValueOrDefault() && num2 != null)
		{
			num = num - (this.Grid().GetRowCursor().Value + 1);
		}
	}
	return num;
}

    [System.Runtime.CompilerServices.SpecialName]
    public int UnfrozenIndex()
{
	return this.Grid().GetRowCursor() == null ? this.Index() : (this.Index() - (this.Grid().GetRowCursor().Value + 1));
}

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsVisible()
{
	bool result;
	if (this.IsFrozen())
	{
		result = true;
	}
	else
	{
		bool flag = this.VisibleIndex() < 0;
		if (flag)
		{
			result = false;
		}
		else
		{
			result = Enumerable.Contains<GridRow>(this.Grid().GetVisibleRows(), this);
		}
	}
	return result;
}

    public GridRow(ReportSection grid)
    {
        this.grid = grid;
    }

    /// <summary>
    /// The tallest preferred cell height wins; a row with no cells makes Max throw
    /// InvalidOperationException.
    /// </summary>
    public void AutoSizeHeight(Graphics e)
{
	this.Height(Enumerable.Max(Enumerable.Select(this.Cells(), (GridCell cell) => cell.GetPreferredSize(e)), (Size size) => size.Height));
}

    /// <summary>
    /// Rendered cells are packed left to right from r.X with no gaps, so hidden cells take no space
    /// and a spanning cell's Width already includes the cells it covers. Every cell gets the row
    /// rectangle's full height.
    /// </summary>
    public void Paint(Graphics e, Rectangle r)
{
	IEnumerable<GridCell> enumerable = Enumerable.Where(this.Cells(), (GridCell cell) => cell.ShouldRender());
	int num = 0;
	foreach (GridCell current in enumerable)
	{
		int num2 = current.Width();
		Rectangle r2 = new Rectangle(r.X + num, r.Y, num2, r.Height);
		current.Paint(e, r2);
		num += num2;
	}
}
}
