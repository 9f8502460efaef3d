/*
 * Extends the framework print preview control with keyboard and mouse-wheel scrolling. Wheel input
 * and the arrow keys both become a signed line count, which ScrollBy passes to the WindowMessages
 * helpers for the control's own window handle. The control is then invalidated so it repaints.
 * Clicking gives the control focus, which the arrow-key handling in ProcessDialogKey depends on.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Bindings;
using Constants;

namespace App.Grid2
{
    public class ZoomablePreviewControl : PrintPreviewControl
    {
        public ZoomablePreviewControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A zero count returns without touching the window, so wheel deltas that round down to
        /// zero lines do nothing. The handle is wrapped in a HandleRef so the control stays
        /// reachable while the native calls run.
        /// </summary>
        private void ScrollBy(int lines, bool vertical)
        {
            bool flag = lines == 0;
            if (!flag)
            {
                HandleRef hWnd = new HandleRef(this, base.Handle);
                WindowMessages.SetRedraw(hWnd, true);
                WindowMessages.ScrollLines(hWnd, vertical, lines);
                WindowMessages.SetRedraw(hWnd, false);
                base.Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            bool flag = e == null;
            if (flag)
            {
                throw new ArgumentNullException(Messages2.ftq());
            }

            base.OnMouseWheel(e);
            // Integer division by the one-notch size means partial notches scroll nothing. With a
            // system setting of 3 lines, a delta of 120 gives 3, a delta of -240 gives -6, and a
            // delta of 60 gives 0.
            int lines = e.Delta / mouseWheelDelta * SystemInformation.MouseWheelScrollLines;
            this.ScrollBy(lines, true);
        }

        protected override void OnClick(EventArgs e)
        {
            bool flag = e == null;
            if (flag)
            {
                throw new ArgumentNullException(Messages2.ftq());
            }

            base.OnClick(e);
            base.Focus();
        }

        /// <summary>
        /// keyData carries modifier flags, so Shift+Up or Ctrl+Left don't match these cases and go
        /// to the base handling. Up and Left pass +1, while Down and Right pass -1. Returning true
        /// marks the key as consumed.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool result;
            switch (keyData)
            {
                case Keys.Up:
                    this.ScrollBy(1, true);
                    result = true;
                    break;
                case Keys.Down:
                    this.ScrollBy(-1, true);
                    result = true;
                    break;
                case Keys.Left:
                    this.ScrollBy(1, false);
                    result = true;
                    break;
                case Keys.Right:
                    this.ScrollBy(-1, false);
                    result = true;
                    break;
                default:
                    result = base.ProcessDialogKey(keyData);
                    break;
            }

            return result;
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
            this.components = new Container();
        }

        /// <summary>
        /// The wheel delta reported for one notch in Windows mouse-wheel messages.
        /// </summary>
        private const int mouseWheelDelta = 120;

        private IContainer components;
    }
}
