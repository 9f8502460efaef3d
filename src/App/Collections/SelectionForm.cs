/*
 * A borderless form with no taskbar entry that hosts a GridPanel. It forwards the panel's one
 * selection or cancel event to its own handlers, then closes itself. Callers fill it with SetRows,
 * may preselect a row with SelectByTag, and subscribe with AddSelected. The start position is
 * manual, so the caller places the form before showing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bindings;

namespace App.Collections
{
	internal class SelectionForm : Form
	{
		private EventHandler<CellValueArgs> selected;
		private GridPanel gridPanel;

		public void SetRows(RowList items)
		{
			gridPanel.SetRows(items);
		}

		public SelectionForm()
		{
			InitializeComponent();
			gridPanel.AddSelected(OnPanelSelected);
		}

		private void OnPanelSelected(object sender, CellValueArgs e)
		{
			OnSelected(e);
		}

		protected virtual void OnSelected(CellValueArgs e)
		{
			selected?.Invoke(this, e);
			// The form closes only after all handlers have run, so handlers see the outcome while
			// the form is still open.
			Close();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public void SelectByTag(object data)
		{
			// Data must be non-null and must match an unkeyed row tag for a row to become current.
			gridPanel.SelectRowByTag(data);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				// Adds one class style bit to the base creation parameters and keeps all others.
				var cp = base.CreateParams;
				cp.ClassStyle |= 0x20000;
				return cp;
			}
		}

		public void AddSelected(EventHandler<CellValueArgs> value)
		{
			selected += value;
		}

		public void RemoveSelected(EventHandler<CellValueArgs> value)
		{
			selected -= value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;
		private void InitializeComponent()
		{
			this.gridPanel = new GridPanel();
			this.SuspendLayout();
			//
			// gridPanel
			//
			this.gridPanel.AutoSize = true;
			this.gridPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gridPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPanel.Location = new System.Drawing.Point(0, 0);
			this.gridPanel.Margin = new System.Windows.Forms.Padding(0);
			this.gridPanel.MinimumSize = new System.Drawing.Size(2, 2);
			this.gridPanel.Name = Messages2.ftl();
			this.gridPanel.Size = new System.Drawing.Size(2, 2);
			this.gridPanel.TabIndex = 0;
			//
			// SelectionForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.ClientSize = new System.Drawing.Size(0, 0);
			this.ControlBox = false;
			this.Controls.Add(this.gridPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = Messages2.ftm();
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = Messages2.ftn();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
