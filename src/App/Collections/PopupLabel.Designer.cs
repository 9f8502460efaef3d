using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Collections
{
    partial class PopupLabel : Label
    {
        private System.ComponentModel.IContainer components = null;

        public object GetValue()
        {
            return value;
        }
        public void SetValue(object value)
        {
            this.value = value;
        }
        public RowList GetPopupContent()
        {
            return popupContent;
        }
        public void AddValueChangedHandler(EventHandler<CellValueArgs> event_)
        {
            EventHandler<CellValueArgs> send_eve = valueChanged;
            EventHandler<CellValueArgs> old_eve;
            do
            {
                old_eve = send_eve;
                EventHandler<CellValueArgs> new_eve = (EventHandler<CellValueArgs>)System.Delegate.Combine(old_eve, event_);
                send_eve = System.Threading.Interlocked.CompareExchange(ref valueChanged, new_eve, old_eve);
            }
            while (!ReferenceEquals(send_eve, old_eve));
        }
        public void RemoveValueChangedHandler(EventHandler<CellValueArgs> event_)
        {
            EventHandler<CellValueArgs> send_eve = valueChanged;
            EventHandler<CellValueArgs> old_eve;
            do
            {
                old_eve = send_eve;
                EventHandler<CellValueArgs> new_eve = (EventHandler<CellValueArgs>)System.Delegate.Remove(old_eve, event_);
                send_eve = System.Threading.Interlocked.CompareExchange(ref valueChanged, new_eve, old_eve);
            }
            while (!ReferenceEquals(send_eve, old_eve));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}
