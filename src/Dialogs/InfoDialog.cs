/*
 * Shows a modal dialog with one GridSummaryPanel, filled by a SheetPresenter, and an OK button
 * that closes it with DialogResult.OK. Construction builds the controls first and then a
 * PipelineHost from the four registries passed in. It then builds the presenter on that host's
 * worker, loads one settings entry into the panel and publishes a refresh message on the shared
 * bus. The host stays in the context field for the dialog's lifetime and is disposed from the
 * Disposed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using App.Converters;
using App.Core;
using App.Reports;
using App.Reports.Grouping;
using Bindings;
using Grid;
using Pipelines;
using OFF9GZ;
using Properties;

namespace Dialogs
{
    /// <summary>
    /// Modal summary dialog. It creates its own PipelineHost and disposes it when the form is
    /// disposed.
    /// </summary>
    internal class InfoDialog : Form
    {
        public InfoDialog(ParameterRegistry parameters, ConverterRegistry converters, RuleDictionary rules, DataStore dataStore)
        {
            this.InitializeComponent();
            // Initialize runs after InitializeComponent because it hands previewControl to the
            // presenter and resizes it; swapping the two would pass a null control.
            this.Initialize(parameters, converters, rules, dataStore);
            this.Text = ResourceStrings.ResourceText004;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.StartPosition = FormStartPosition.CenterParent;
            base.MinimizeBox = false;
            base.MaximizeBox = false;
            base.Icon = Resources2.FormIcon();
            this.OkButton.Text = ResourceStrings.ResourceText001;
            this.OkButton.DialogResult = DialogResult.OK;
        }

        private void Initialize(ParameterRegistry parameters, ConverterRegistry converters, RuleDictionary rules, DataStore dataStore)
        {
            // The context is set first because the presenter is built from the host's Worker().
            this.SetContext(new PipelineHost(parameters, converters, rules, dataStore));
            // Subscribed only after SetContext, so OnDisposed finds the host that Initialize
            // created.
            this.Disposed += new EventHandler(this.OnDisposed);
            this.sheetPresenter = new SheetPresenter(this.previewControl, this.GetContext().Worker(), converters);
            this.sheetPresenter.Load(SettingNames.SettingValue34);
            // Runs after Load so the grid size reflects the loaded content.
            this.previewControl.UpdateGridSize();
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
            this.OkButton = new Button();
            this.bottomPanel = new Panel();
            this.previewControl = new GridSummaryPanel();
            this.bottomPanel.SuspendLayout();
            base.SuspendLayout();
            this.OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.OkButton.Location = new Point(676, 5);
            this.OkButton.Name = Messages2.gxl();
            this.OkButton.Size = new Size(80, 27);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = Messages2.gxf();
            this.OkButton.UseVisualStyleBackColor = true;
            this.bottomPanel.Controls.Add(this.OkButton);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 433);
            this.bottomPanel.Name = Messages2.gwv();
            this.bottomPanel.Size = new Size(764, 37);
            this.bottomPanel.TabIndex = 14;
            this.previewControl.AutoSize = true;
            this.previewControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.previewControl.Dock = DockStyle.Fill;
            this.previewControl.Location = new Point(0, 0);
            this.previewControl.Name = Messages2.gxm();
            this.previewControl.Size = new Size(764, 433);
            this.previewControl.TabIndex = 15;
            this.previewControl.Expanded = true;
            this.previewControl.CaptionBackColor = SystemColors.Control;
            this.previewControl.CaptionFont = new Font(Messages2.gxn(), 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.previewControl.CaptionForeColor = SystemColors.ControlText;
            this.previewControl.RowHeight = 20f;
            this.previewControl.CaptionText = "";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(764, 470);
            base.Controls.Add(this.previewControl);
            base.Controls.Add(this.bottomPanel);
            base.Name = Messages2.gxo();
            base.ShowInTaskbar = false;
            this.Text = Messages2.gxi();
            this.bottomPanel.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Disposes whatever host the context field holds at that moment. If SetContext replaced
        /// the host later, only the last one set is disposed here.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            this.GetContext().Dispose();
        }

        public PipelineHost GetContext()
        {
            return this.context;
        }

        /// <summary>
        /// Replacing the host doesn't dispose the previous one, so whoever swaps it owns the old
        /// instance.
        /// </summary>
        public void SetContext(PipelineHost e)
        {
            this.context = e;
        }

        private SheetPresenter sheetPresenter;

        private PipelineHost context;

        private IContainer components;

        private Button OkButton;

        private Panel bottomPanel;

        private GridSummaryPanel previewControl;
    }
}
