/*
 * Lets the user pick a numbered port from a drop-down list filled by a WMI query. The constructor
 * stores the initial port number, builds the controls, fills the list and preselects the entry
 * whose leading number equals that port. On OK the selection is parsed back into a number. A
 * number inside the accepted range closes the dialog with OK; otherwise an error box appears and
 * the dialog stays open. Callers read the result through GetSelectedPort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using App.Reports;
using App.Reports.Translation;
using Bindings;
using Properties;

namespace Dialogs
{
    public class PortPickerDialog : Form
    {
        public PortPickerDialog(int portNumber)
        {
            // Stored before LoadPorts runs, since LoadPorts compares each entry against it to
            // choose the initial selection.
            this.SetSelectedPort(portNumber);
            this.InitializeComponent();
            this.Text = ResourceStrings.ResourceText015;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.StartPosition = FormStartPosition.CenterParent;
            base.MinimizeBox = false;
            base.MaximizeBox = false;
            base.AcceptButton = this.okButton1;
            base.Icon = Resources2.FormIcon();
            this.label1.Text = ResourceStrings.ResourceText016;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LoadPorts();
            this.okButton1.Text = ResourceStrings.ResourceText001;
            // The OK button has no DialogResult of its own, so clicking it or pressing Enter (it
            // is the AcceptButton) always goes through OnOkClick's validation instead of closing
            // the dialog directly.
            this.okButton1.Click += new EventHandler(this.OnOkClick);
            this.canselButton2.Text = ResourceStrings.ResourceText002;
            this.canselButton2.DialogResult = DialogResult.Cancel;
        }

        private void LoadPorts()
        {
            this.comboBox1.Items.Clear();
            ComboBox.ObjectCollection items = this.comboBox1.Items;
            object[] items2 = GetPortEntries();
            items.AddRange(items2);
            // Resets the selection before the search; if no entry matches the stored port, this
            // reset value is what remains.
            this.comboBox1.SelectedItem = "";
            foreach (object obj in this.comboBox1.Items)
            {
                // The text before the first ':' is compared with the invariant text of the stored
                // port. When several entries match, the last one stays selected.
                if (obj.ToString().Split(':')
                    .First<string>() == this.GetSelectedPort().ToString(CultureInfo.InvariantCulture))
                {
                    this.comboBox1.SelectedItem = obj;
                }
            }
        }

        /// <summary>
        /// Reads one property from every instance of the queried management class and keeps the
        /// non-empty values that the regex matches. The port number is the regex match with its
        /// first three characters removed; int.Parse throws if what remains isn't an integer. Ports
        /// outside the range are dropped, and the rest are sorted numerically (so 9 comes before
        /// 10, unlike a text sort) and formatted with the invariant culture. An empty query result
        /// gives an empty array.
        /// </summary>
        private static string[] GetPortEntries()
        {
            string[] result;
            // The using block disposes the ManagementClass only after ToArray has forced the lazy
            // query to run inside it.
            using (ManagementClass managementClass = new ManagementClass(Messages2.gxj()))
            {
                var regex = new Regex(Messages2.gxk());
                result = managementClass.GetInstances().Cast<ManagementBaseObject>()
                    .Select(e => e.GetPropertyValue(Messages2.gbz())?.ToString())
                    .Where(e => !string.IsNullOrEmpty(e) && regex.IsMatch(e))
                    .Select(e => (Port: int.Parse(regex.Match(e).Value.Remove(0, 3), CultureInfo.InvariantCulture), Name: e))
                    .Where(e => IsValidPort(e.Port))
                    .OrderBy(e => e.Port)
                    .Select(e => FormattableString.Invariant(FormattableStringFactory.Create(Messages2.hau(), e.Port, e.Name)))
                    .ToArray<string>();
            }

            return result;
        }

        private static bool IsValidPort(int port)
        {
            // minPort and maxPort are 1 and 256; whether the two ends count as valid is decided by
            // IsInRange.
            return ComparableExtensions.IsInRange(port, minPort, maxPort);
        }

        /// <summary>
        /// A null selection passes null to TryParse, which fails, so NoPort (-1) is stored. -1 is
        /// below minPort, so OnOkClick rejects it.
        /// </summary>
        private void UpdateSelectedPort()
        {
            object selectedItem = this.comboBox1.SelectedItem;
            string s;
            if (selectedItem == null)
            {
                s = null;
            }
            else
            {
                s = selectedItem.ToString().Split(':')
                    .First<string>();
            }

            int x;
            if (int.TryParse(s, out x))
            {
                this.SetSelectedPort(x);
                return;
            }

            this.SetSelectedPort(NoPort);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            this.UpdateSelectedPort();
            if (IsValidPort(this.GetSelectedPort()))
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }

            MessageBox.Show(this, ResourceStrings.ResourceText017, ResourceStrings.ResourceText004, MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
            this.label1 = new Label();
            this.comboBox1 = new ComboBox();
            this.okButton1 = new Button();
            this.canselButton2 = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 15);
            this.label1.Name = Messages2.gxb();
            this.label1.Size = new Size(25, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = Messages2.gxc();
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(13, 39);
            this.comboBox1.Name = Messages2.gxd();
            this.comboBox1.Size = new Size(270, 20);
            this.comboBox1.TabIndex = 1;
            this.okButton1.Location = new Point(128, 78);
            this.okButton1.Name = Messages2.gxe();
            this.okButton1.Size = new Size(74, 23);
            this.okButton1.TabIndex = 2;
            this.okButton1.Text = Messages2.gxf();
            this.okButton1.UseVisualStyleBackColor = true;
            this.canselButton2.Location = new Point(208, 78);
            this.canselButton2.Name = Messages2.gxg();
            this.canselButton2.Size = new Size(75, 23);
            this.canselButton2.TabIndex = 3;
            this.canselButton2.Text = Messages2.gxh();
            this.canselButton2.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(294, 113);
            base.Controls.Add(this.canselButton2);
            base.Controls.Add(this.okButton1);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.label1);
            base.Name = Messages2.fop();
            base.ShowInTaskbar = false;
            this.Text = Messages2.gxi();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public int GetSelectedPort()
        {
            return this.selectedPort;
        }

        private void SetSelectedPort(int value)
        {
            this.selectedPort = value;
        }

        private IContainer components;

        private Label label1;

        private ComboBox comboBox1;

        private Button okButton1;

        private Button canselButton2;

        private const int NoPort = -1;

        private const int minPort = 1;

        private const int maxPort = 256;

        private int selectedPort;
    }
}
