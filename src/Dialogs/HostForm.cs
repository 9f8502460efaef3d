using System.Drawing;
using System.Windows.Forms;
using App.Reports;
using Grid;

namespace Dialogs
{
    /// <summary>
    /// The host window that MainFormController opens beside the main window: a sheet view above an
    /// OK and a Cancel button, whose actions the controller attaches.
    /// </summary>
    internal class HostForm : Form
    {
        public HostForm()
        {
            this.InitializeComponent();
            base.ShowInTaskbar = false;
            // The controller's F5 handler is on the form, so the form sees every key first.
            base.KeyPreview = true;
            this.OkButton.Text = ResourceStrings.ResourceText001;
            this.CancelButton.Text = ResourceStrings.ResourceText002;
        }

        public GridSummaryPanel ContentView
        {
            get { return this.contentView; }
        }

        public Button OkButton
        {
            get { return this.okButton; }
        }

        /// <summary>
        /// Hides Form.CancelButton rather than setting it. Code that holds this window as a plain
        /// Form reaches the base property, not this button.
        /// </summary>
        public new Button CancelButton
        {
            get { return this.cancelButton; }
        }

        /// <summary>
        /// The Fill view is added before the bottom-docked panel. Docking works from the back of
        /// the control collection, so the panel claims its strip first and the view fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.bottomPanel = new Panel();
            this.contentView = new GridSummaryPanel();
            this.bottomPanel.SuspendLayout();
            base.SuspendLayout();
            this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.okButton.Location = new Point(170, 5);
            this.okButton.Size = new Size(80, 27);
            this.okButton.TabIndex = 0;
            this.okButton.UseVisualStyleBackColor = true;
            this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.cancelButton.Location = new Point(256, 5);
            this.cancelButton.Size = new Size(80, 27);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 456);
            this.bottomPanel.Size = new Size(344, 37);
            this.bottomPanel.TabIndex = 1;
            this.contentView.AutoSize = true;
            this.contentView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.contentView.Dock = DockStyle.Fill;
            this.contentView.Location = new Point(0, 0);
            this.contentView.Size = new Size(344, 456);
            this.contentView.TabIndex = 0;
            this.contentView.Expanded = true;
            this.contentView.CaptionBackColor = SystemColors.Control;
            this.contentView.CaptionForeColor = SystemColors.ControlText;
            this.contentView.RowHeight = 20f;
            this.contentView.CaptionText = "";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(344, 493);
            base.Controls.Add(this.contentView);
            base.Controls.Add(this.bottomPanel);
            this.bottomPanel.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private GridSummaryPanel contentView;

        private Button okButton;

        private Button cancelButton;

        private Panel bottomPanel;
    }
}
