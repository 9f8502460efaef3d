using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using App.Reports;
using Properties;

namespace Dialogs
{
    /// <summary>
    /// Shows the version, date and copyright. The characters typed while it is open are watched,
    /// and each time they end in a registered watch word, KeyMatched is raised with that word.
    /// </summary>
    internal class AboutForm : Form
    {
        public AboutForm()
        {
            this.InitializeComponent();
            this.Text = ResourceStrings.ResourceText004;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.StartPosition = FormStartPosition.CenterParent;
            base.MinimizeBox = false;
            base.MaximizeBox = false;
            base.ShowInTaskbar = false;
            base.Icon = Resources2.FormIcon();
            // The form sees every key first, whichever control has the focus.
            base.KeyPreview = true;
            // Enter clicks OK, and its OK DialogResult closes the dialog.
            base.AcceptButton = this.okButton;
            this.okButton.Text = ResourceStrings.ResourceText001;
            this.okButton.DialogResult = DialogResult.OK;
        }

        public void SetVersion(string value)
        {
            this.versionLabel.Text = value;
        }

        public void SetDate(string value)
        {
            this.dateLabel.Text = value;
        }

        public void SetCopyright(string value)
        {
            this.copyrightLabel.Text = value;
        }

        public void AddKeyMatched(EventHandler<KeyMatchEventArgs> handler)
        {
            this.keyMatched += handler;
        }

        /// <summary>
        /// Duplicates are kept, but one key still raises at most one event.
        /// </summary>
        public void AddWatchWord(string word)
        {
            this.watchWords.Add(word);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Base handling runs first, so KeyPress handlers see the key before matching.
            base.OnKeyPress(e);
            // Every key character is kept, control characters included, until a match clears the
            // buffer.
            this.typed.Append(e.KeyChar);
            // Words are tried in the order added; the first match raises the only event for this
            // key.
            foreach (string word in this.watchWords)
            {
                // Null or empty words are skipped because every string ends with an empty one;
                // matching is ordinal, so case-sensitive.
                if (!string.IsNullOrEmpty(word) && this.typed.ToString().EndsWith(word, StringComparison.Ordinal))
                {
                    // Cleared first, so the same keys never match a second time.
                    this.typed.Clear();
                    this.keyMatched?.Invoke(this, new KeyMatchEventArgs(word));
                    return;
                }
            }
        }

        private void InitializeComponent()
        {
            this.versionLabel = new Label();
            this.dateLabel = new Label();
            this.copyrightLabel = new Label();
            this.okButton = new Button();
            base.SuspendLayout();
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new Point(20, 20);
            this.versionLabel.TabIndex = 1;
            this.dateLabel.AutoSize = true;
            this.dateLabel.Location = new Point(20, 45);
            this.dateLabel.TabIndex = 2;
            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Location = new Point(20, 70);
            this.copyrightLabel.TabIndex = 3;
            this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.okButton.Location = new Point(236, 104);
            this.okButton.Size = new Size(80, 27);
            this.okButton.TabIndex = 0;
            this.okButton.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(328, 143);
            base.Controls.Add(this.versionLabel);
            base.Controls.Add(this.dateLabel);
            base.Controls.Add(this.copyrightLabel);
            base.Controls.Add(this.okButton);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private readonly List<string> watchWords = new List<string>();

        private readonly StringBuilder typed = new StringBuilder();

        private EventHandler<KeyMatchEventArgs> keyMatched;

        private Label versionLabel;

        private Label dateLabel;

        private Label copyrightLabel;

        private Button okButton;
    }
}
