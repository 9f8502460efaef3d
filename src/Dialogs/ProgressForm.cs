using System;
using System.Drawing;
using System.Windows.Forms;
using App.Reports;
using OFF9GZ;
using Properties;

namespace Dialogs
{
    /// <summary>
    /// Shows the reports of one device job as a bar. The report that marks completion closes the
    /// form.
    /// </summary>
    internal class ProgressForm : Form
    {
        public ProgressForm(Progress<ProgressInfo> progress)
        {
            this.InitializeComponent();
            this.Text = ResourceStrings.ResourceText004;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.StartPosition = FormStartPosition.CenterParent;
            // The job runs on without the form, so the form offers no way to close it early.
            base.ControlBox = false;
            base.ShowInTaskbar = false;
            base.Icon = Resources2.FormIcon();
            this.progress = progress;
            this.progress.ProgressChanged += this.OnProgressChanged;
            // The Progress can outlive the form. Unhooking on dispose keeps later reports from
            // closing or updating a disposed form.
            this.Disposed += (_, __) => this.progress.ProgressChanged -= this.OnProgressChanged;
        }

        public void SetTitle(string value)
        {
            this.titleLabel.Text = value;
        }

        private void OnProgressChanged(object sender, ProgressInfo e)
        {
            if (e.Finished)
            {
                this.Close();
                return;
            }

            // Maximum is set before Value because a Value outside Minimum..Maximum throws
            // ArgumentOutOfRangeException. With Total 10, a Current of 12 throws, as does any
            // negative Current.
            this.progressBar.Maximum = e.Total;
            this.progressBar.Value = e.Current;
        }

        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.progressBar = new ProgressBar();
            base.SuspendLayout();
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new Point(12, 12);
            this.titleLabel.TabIndex = 0;
            this.progressBar.Location = new Point(12, 36);
            this.progressBar.Size = new Size(360, 23);
            this.progressBar.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(384, 71);
            base.Controls.Add(this.titleLabel);
            base.Controls.Add(this.progressBar);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private readonly Progress<ProgressInfo> progress;

        private Label titleLabel;

        private ProgressBar progressBar;
    }
}
