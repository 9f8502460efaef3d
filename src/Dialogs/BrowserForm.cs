using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Reports;
using Properties;

namespace Dialogs
{
    /// <summary>
    /// The lookup window: shows one guide page, a file that lies beside the help file it is given.
    /// </summary>
    internal class BrowserForm : Form
    {
        /// <summary>
        /// Pages are resolved against the help file's folder, so every guide page must sit beside
        /// the help file.
        /// </summary>
        public BrowserForm(string helpFilePath)
        {
            this.InitializeComponent();
            this.Text = ResourceStrings.ResourceText004;
            base.ShowInTaskbar = false;
            base.Icon = Resources2.FormIcon();
            this.baseDirectory = Path.GetDirectoryName(helpFilePath);
        }

        public void Navigate(string fileName)
        {
            // The Uri constructor throws UriFormatException unless the joined path is absolute, so
            // the help file path should be absolute.
            this.browser.Navigate(new Uri(Path.Combine(this.baseDirectory, fileName)));
        }

        private void InitializeComponent()
        {
            this.browser = new WebBrowser();
            base.SuspendLayout();
            this.browser.Dock = DockStyle.Fill;
            this.browser.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.browser);
            base.ResumeLayout(false);
        }

        private readonly string baseDirectory;

        private WebBrowser browser;
    }
}
