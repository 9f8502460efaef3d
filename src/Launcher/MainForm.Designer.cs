using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Adapters;
using App.Shell;
using App.StatusBars;
using App.Views;
using Bindings;
using Grid;
using MenuBars;

namespace Launcher
{
    internal partial class MainForm
    {
        private SheetPresenter sheetPresenter;
        private MainPresenter model;
        private IContainer components;
        private SplitContainer splitContainer;
        private TreeViewControl treeView;
        private ToolbarControl toolbar;
        private StatusBarControl statusBar;
        private Panel menuPanel;
        private Panel toolbarPanel;
        private Panel statusPanel;
        private Panel contentPanel;
        private MenuBarControl menuBar;
        private GridSummaryPanel summaryPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            treeView = new TreeViewControl();
            summaryPanel = new GridSummaryPanel();
            menuPanel = new Panel();
            menuBar = new MenuBarControl();
            toolbarPanel = new Panel();
            toolbar = new ToolbarControl();
            statusPanel = new Panel();
            statusBar = new StatusBarControl();
            contentPanel = new Panel();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            menuPanel.SuspendLayout();
            toolbarPanel.SuspendLayout();
            statusPanel.SuspendLayout();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = Messages2.SplitContainerName();
            splitContainer.Panel1.Controls.Add(treeView);
            splitContainer.Panel2.Controls.Add(summaryPanel);
            splitContainer.Size = new Size(784, 489);
            splitContainer.SplitterDistance = 200;
            splitContainer.TabIndex = 2;
            splitContainer.TabStop = false;
            // 
            // treeView
            // 
            treeView.Dock = DockStyle.Fill;
            treeView.Location = new Point(0, 0);
            treeView.Name = Messages2.TreeViewName();
            treeView.Size = new Size(200, 489);
            treeView.TabIndex = 0;
            treeView.SetPresenter(null);
            // 
            // summaryPanel
            // 
            summaryPanel.AutoSize = true;
            summaryPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            summaryPanel.Dock = DockStyle.Fill;
            summaryPanel.Location = new Point(0, 0);
            summaryPanel.Name = Messages2.SummaryPanelName();
            summaryPanel.Size = new Size(580, 489);
            summaryPanel.TabIndex = 0;
            summaryPanel.Expanded = true;
            summaryPanel.CaptionBackColor = SystemColors.Control;
            summaryPanel.CaptionFont = new Font(Messages2.CaptionFontName(), 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            summaryPanel.CaptionForeColor = SystemColors.ControlText;
            summaryPanel.RowHeight = 20f;
            summaryPanel.CaptionText = "";
            // 
            // menuPanel
            // 
            menuPanel.Controls.Add(menuBar);
            menuPanel.Dock = DockStyle.Top;
            menuPanel.Location = new Point(0, 0);
            menuPanel.Name = Messages2.MenuPanelName();
            menuPanel.Size = new Size(784, 26);
            menuPanel.TabIndex = 3;
            // 
            // menuBar
            // 
            menuBar.Dock = DockStyle.Fill;
            menuBar.Location = new Point(0, 0);
            menuBar.Name = Messages2.MenuBarName();
            menuBar.Size = new Size(784, 26);
            menuBar.TabIndex = 0;
            menuBar.TabStop = false;
            menuBar.SetMenuModel(null);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Controls.Add(toolbar);
            toolbarPanel.Dock = DockStyle.Top;
            toolbarPanel.Location = new Point(0, 26);
            toolbarPanel.Name = Messages2.ToolbarPanelName();
            toolbarPanel.Size = new Size(784, 25);
            toolbarPanel.TabIndex = 4;
            // 
            // toolbar
            // 
            toolbar.Dock = DockStyle.Fill;
            toolbar.Location = new Point(0, 0);
            toolbar.Name = Messages2.ToolbarName();
            toolbar.Size = new Size(784, 25);
            toolbar.TabIndex = 0;
            toolbar.TabStop = false;
            toolbar.Presenter = null;
            // 
            // statusPanel
            // 
            statusPanel.Controls.Add(statusBar);
            statusPanel.Dock = DockStyle.Bottom;
            statusPanel.Location = new Point(0, 540);
            statusPanel.Name = Messages2.StatusPanelName();
            statusPanel.Size = new Size(784, 22);
            statusPanel.TabIndex = 5;
            // 
            // statusBar
            // 
            statusBar.Dock = DockStyle.Fill;
            statusBar.Location = new Point(0, 0);
            statusBar.Name = Messages2.StatusBarName();
            statusBar.Size = new Size(784, 22);
            statusBar.TabIndex = 0;
            statusBar.TabStop = false;
            statusBar.Presenter = null;
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(splitContainer);
            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Location = new Point(0, 51);
            contentPanel.Name = Messages2.ContentPanelName();
            contentPanel.Size = new Size(784, 489);
            contentPanel.TabIndex = 6;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 562);
            Controls.Add(contentPanel);
            Controls.Add(statusPanel);
            Controls.Add(toolbarPanel);
            Controls.Add(menuPanel);
            DoubleBuffered = true;
            MinimumSize = new Size(400, 200);
            Name = Messages2.FormName();
            StartPosition = FormStartPosition.Manual;
            Text = Messages2.FormTitle();
            FormClosing += HandleFormClosing;
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            menuPanel.ResumeLayout(false);
            toolbarPanel.ResumeLayout(false);
            statusPanel.ResumeLayout(false);
            contentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
