/*
 * Hosts a print preview window with a toolbar at the top, a ZoomablePreviewControl filling the
 * middle and a status bar at the bottom. The CommandBinder passed to the constructor supplies
 * presenters for the toolbar and status bar. It also receives a PrintPreviewPresenter wrapping
 * this form and the preview control, through which it reaches the document, page and zoom. The
 * form disposes that binder when the form itself is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using App.Adapters;
using App.Core;
using App.Grid2;
using App.Printing;
using App.StatusBars;
using Bindings;
using Printing;
using Resources;

namespace PrintPreview
{
    internal class PrintPreviewDialog : Form
    {
        public PrintPreviewDialog(CommandBinder printer)
        {
            this.InitializeComponent();
            this.Initialize(printer);
            this.Disposed += new EventHandler(this.OnDisposed);
        }

        private void Initialize(CommandBinder printer)
        {
            // Stored first because every following line reads the binder back through GetModel.
            this.SetModel(printer);
            this.toolStripContainer1.Presenter = this.GetModel().Toolbar;
            this.winAspectControl1.Presenter = this.GetModel().LabelUpdater;
            // Bound before the Submit and ApplyFilter calls, so the binder already holds the
            // preview presenter when they run.
            this.GetModel().BindDocument(new PrintPreviewPresenter(this, this.printPreviewControl1));
            this.GetModel().Toolbar.Submit(LabelResources.HeaderText);
            this.GetModel().LabelUpdater.ApplyFilter(PrintKeys.PageCountText);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Panel();
            this.toolStripContainer1 = new ToolbarControl();
            this.headerRightLeftPanel = new Panel();
            this.printPreviewControl1 = new ZoomablePreviewControl();
            this.winAspectControl1 = new StatusBarControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.headerRightLeftPanel.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.Controls.Add(this.toolStripContainer1);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = Messages2.gwt();
            this.tableLayoutPanel1.Size = new Size(584, 25);
            this.tableLayoutPanel1.TabIndex = 1;
            this.toolStripContainer1.AutoSize = true;
            this.toolStripContainer1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = Messages2.gwu();
            this.toolStripContainer1.Size = new Size(584, 25);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Presenter = null;
            this.headerRightLeftPanel.AutoSize = true;
            this.headerRightLeftPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.headerRightLeftPanel.Controls.Add(this.printPreviewControl1);
            this.headerRightLeftPanel.Controls.Add(this.winAspectControl1);
            this.headerRightLeftPanel.Dock = DockStyle.Fill;
            this.headerRightLeftPanel.Location = new Point(0, 25);
            this.headerRightLeftPanel.Name = Messages2.gwv();
            this.headerRightLeftPanel.Size = new Size(584, 837);
            this.headerRightLeftPanel.TabIndex = 0;
            this.printPreviewControl1.Dock = DockStyle.Fill;
            this.printPreviewControl1.Location = new Point(0, 0);
            this.printPreviewControl1.Name = Messages2.gww();
            this.printPreviewControl1.Size = new Size(584, 815);
            this.printPreviewControl1.TabIndex = 0;
            this.printPreviewControl1.UseAntiAlias = true;
            this.winAspectControl1.Dock = DockStyle.Bottom;
            this.winAspectControl1.Location = new Point(0, 815);
            this.winAspectControl1.Name = Messages2.gwx();
            this.winAspectControl1.Size = new Size(584, 22);
            this.winAspectControl1.TabIndex = 2;
            this.winAspectControl1.TabStop = false;
            this.winAspectControl1.Presenter = null;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(584, 862);
            base.Controls.Add(this.headerRightLeftPanel);
            base.Controls.Add(this.tableLayoutPanel1);
            base.MinimizeBox = false;
            base.Name = Messages2.gwy();
            base.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.headerRightLeftPanel.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Disposes the binder the caller passed in, so the caller can't reuse it once this form is
        /// disposed.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            this.GetModel().Dispose();
        }

        public CommandBinder GetModel()
        {
            return this.model;
        }

        public void SetModel(CommandBinder e)
        {
            this.model = e;
        }

        public PrintDocument GetDocument()
        {
            return this.printPreviewControl1.Document;
        }

        public void SetDocument(PrintDocument e)
        {
            this.printPreviewControl1.Document = e;
        }

        private CommandBinder model;

        private IContainer components;

        private Panel tableLayoutPanel1;

        private ToolbarControl toolStripContainer1;

        private Panel headerRightLeftPanel;

        private StatusBarControl winAspectControl1;

        private ZoomablePreviewControl printPreviewControl1;
    }
}
