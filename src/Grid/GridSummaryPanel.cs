/*
 * Hosts a captioned card grid and the objects that show or hide its rows and expose its column
 * widths. GridSummaryPanel stacks a caption label above a NavigatingGrid in a
 * CollapsibleTablePanel and can fit the grid to its visible rows and columns. RowGroup passes a
 * visibility change to each child, and RowNode carries it out by toggling a grid row and asking
 * the grid to re-size that row. ColumnSizing presents a SheetPresenter's column widths and font
 * size as an IDataSet of index-width pairs and a scale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using App.Collections;
using App.Configuration;
using App.Grid2;
using App.Reports.Grouping;

namespace Grid
{
    /// <summary>
    /// Visible starts true and changes the children only when the value actually changes; children
    /// added later are not brought to the current value.
    /// </summary>
    internal sealed class RowGroup : ISelectionHost
    {
        private readonly CellReference context;

        private readonly List<IColumnSource> children = new();

        public RowGroup(CellReference context)
        {
            this.context = context;
        }

        public void AddChildren(IEnumerable<IColumnSource> items)
        {
            this.children.AddRange(items);
        }

        public CellReference Context
        {
            get
            {
                return (this.context);
            }
        }

        public IReadOnlyList<IColumnSource> Children
        {
            get
            {
                return (this.children);
            }
        }

        public Boolean Visible
        {
            get
            {
                return (this.visible);
            }
            set
            {
                if (value != this.visible)
                {
                    // Each child is updated before the new value is stored; for a RowNode child
                    // this shows or hides its grid row.
                    foreach (IColumnSource child in this.Children)
                    {
                        child.SetEnabled(value);
                    }
                    this.visible = value;
                }
            }
        }

        private Boolean visible = true;
    }

    /// <summary>
    /// Its enabled state is the visibility of its grid row.
    /// </summary>
    internal sealed class RowNode : IColumnSource
    {
        private readonly DataGridViewRow row;
        private readonly CellReference handle;

        private readonly List<IGridCell> cells = new();

        public RowNode(DataGridViewRow row, CellReference handle)
        {
            this.row = row;
            this.handle = handle;
        }

        public void AddCells(IEnumerable<IGridCell> items)
        {
            this.cells.AddRange(items);
        }

        private DataGridViewRow Row
        {
            get
            {
                return (this.row);
            }
        }

        private List<IGridCell> CellList
        {
            get
            {
                return (this.cells);
            }
        }

        public CellReference Handle()
        {
            return (this.handle);
        }

        public Boolean IsEnabled()
        {
            return (this.Row.Visible);
        }

        /// <summary>
        /// Does nothing when visibility already matches. The row must belong to a NavigatingGrid;
        /// otherwise the as-cast yields null and the auto-size call throws NullReferenceException.
        /// </summary>
        public void SetEnabled(Boolean value)
        {
            if (this.Row.Visible == value)
            {
                return;
            }
            this.Row.Visible = value;
            ((this.Row.DataGridView as NavigatingGrid)!).AutoSizeRow(this.Row.Index);
        }

        public IReadOnlyList<IGridCell> Columns()
        {
            return (this.CellList);
        }
    }

    internal sealed class ColumnSizing : IDataSet
    {
        private readonly SheetPresenter presenter;

        public ColumnSizing(SheetPresenter presenter)
        {
            this.presenter = presenter;
        }

        public void Load(String source)
        {
            this.presenter.Load(source);
        }

        /// <summary>
        /// Yields (column index, width) for each column whose Resizable was never set explicitly,
        /// so its state lacks ResizableSet. Grouping by index keeps the first width, and because
        /// column indexes are unique within one grid, each group holds one column. Example: unset
        /// columns 0 and 2 with widths 80 and 120 give (0, 80) and (2, 120).
        /// </summary>
        public IEnumerable<KeyValuePair<Int32, Int32>> Pairs()
        {
            return (this.presenter.GetColumns().Cast<DataGridViewColumn>().Where((DataGridViewColumn column) => !column.State.HasFlag(DataGridViewElementStates.ResizableSet)).GroupBy((DataGridViewColumn column) => column.Index, (DataGridViewColumn column) => column.Width).Select((IGrouping<Int32, Int32> group) => new KeyValuePair<Int32, Int32>(group.Key, group.First())));
        }

        /// <summary>
        /// Keys are column indexes, as produced by Pairs; a key with no matching column throws from
        /// the collection indexer.
        /// </summary>
        public void SetPairs(IEnumerable<KeyValuePair<Int32, Int32>> pairs)
        {
            foreach (KeyValuePair<Int32, Int32> pair in pairs)
            {
                this.presenter.GetColumns()[pair.Key].Width = pair.Value;
            }
        }

        /// <summary>
        /// The scale is the presenter's font size.
        /// </summary>
        public Single Scale()
        {
            return (this.presenter.GetFontSize());
        }

        public void SetScale(Single scale)
        {
            this.presenter.SetFontSize(scale);
        }
    }

    internal sealed class GridSummaryPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private CollapsibleTablePanel panel;
        private Label label;
        private NavigatingGrid grid;

        /// <summary>
        /// Disposes the designer's component container only when called with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup, run with layout suspended: the caption label sits in panel row 0 at a
        /// fixed 20 pixels and the grid fills row 1. The grid forbids adding, deleting and
        /// resizing, hides headers, selects one cell at a time, starts editing on a keystroke, and
        /// uses StandardTab so Tab moves focus out of the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new CollapsibleTablePanel();
            this.label = new System.Windows.Forms.Label();
            this.grid = new NavigatingGrid();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.panel.AutoSize = true;
            this.panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.panel.ColumnCount = 1;
            this.panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panel.Controls.Add(this.label, 0, 0);
            this.panel.Controls.Add(this.grid, 0, 1);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "tableLayoutPanel";
            this.panel.RowCount = 2;
            this.panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panel.Size = new System.Drawing.Size(43, 65);
            this.panel.TabIndex = 0;
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label.Location = new System.Drawing.Point(5, 2);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(33, 20);
            this.label.TabIndex = 2;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucCard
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
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.grid.SetSelectionLocked(false);
            this.grid.Location = new System.Drawing.Point(5, 27);
            this.grid.MinimumSize = new System.Drawing.Size(1, 1);
            this.grid.MultiSelect = false;
            this.grid.Name = "ucCard";
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.RowTemplate.Height = 21;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grid.ShowCellErrors = false;
            this.grid.ShowCellToolTips = false;
            this.grid.ShowEditingIcon = false;
            this.grid.ShowRowErrors = false;
            this.grid.Size = new System.Drawing.Size(33, 33);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 3;
            // 
            // GridSummaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Name = Bindings.Messages2.fsg();
            this.Size = new System.Drawing.Size(43, 65);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public GridSummaryPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer gives the panel two rows (caption and grid), so this is true unless
        /// RowCount is changed to 1.
        /// </summary>
        public Boolean HasMultipleRows
        {
            get
            {
                return (this.panel.RowCount != 1);
            }
        }

        /// <summary>
        /// Write-only; shows or hides only the caption row through the CollapsibleTablePanel and
        /// leaves the grid row untouched.
        /// </summary>
        public Boolean Expanded
        {
            set
            {
                if (value)
                {
                    this.panel.ShowRow(0);
                }
                else
                {
                    this.panel.HideRow(0);
                }
            }
        }

        public String CaptionText
        {
            get
            {
                return (this.label.Text);
            }
            set
            {
                this.label.Text = value;
            }
        }

        public System.Drawing.Color CaptionBackColor
        {
            get
            {
                return (this.label.BackColor);
            }
            set
            {
                this.label.BackColor = value;
            }
        }

        public System.Drawing.Color CaptionForeColor
        {
            get
            {
                return (this.label.ForeColor);
            }
            set
            {
                this.label.ForeColor = value;
            }
        }

        public System.Drawing.Font CaptionFont
        {
            get
            {
                return (this.label.Font);
            }
            set
            {
                this.label.Font = value;
            }
        }

        /// <summary>
        /// Height of the caption row's style, which the designer sets as an absolute 20.
        /// </summary>
        public Single RowHeight
        {
            get
            {
                return (this.panel.RowStyles[0].Height);
            }
            set
            {
                this.panel.RowStyles[0].Height = value;
            }
        }

        /// <summary>
        /// Fits the grid to its visible content plus one pixel in each direction; call it after
        /// column widths or row visibility change.
        /// </summary>
        public void UpdateGridSize()
        {
            this.grid.Size = new System.Drawing.Size(this.GetGridWidth(), this.GetGridHeight());
        }

        private Int32 GetGridWidth()
        {
            // Mono's GetColumnsWidth always returns 0, so the widths are summed here.
            return (1 + this.grid.Columns.Cast<DataGridViewColumn>().Where((DataGridViewColumn column) => column.Visible).Sum((DataGridViewColumn column) => column.Width));
        }

        /// <summary>
        /// GetRowsHeight counts only rows in the Visible state, so rows hidden through RowNode do
        /// not count. Example: two visible 21-pixel rows and one hidden row give 43.
        /// </summary>
        private Int32 GetGridHeight()
        {
            return (1 + this.grid.Rows.GetRowsHeight(DataGridViewElementStates.Visible));
        }

        public NavigatingGrid Grid
        {
            get
            {
                return (this.grid);
            }
        }
    }
}
