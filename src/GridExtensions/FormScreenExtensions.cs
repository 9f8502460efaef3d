/*
 * Moves a form so its bounds fit inside a screen's working area, without ever changing its size.
 * The target screen is taken from the form itself, from a point, or given directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bindings;

namespace GridExtensions
{
    public static class FormScreenExtensions
    {
        public static void KeepOnScreen(this Form e)
        {
            // Screen.FromControl picks the screen holding the largest part of the form.
            e.KeepOnScreen(Screen.FromControl(e));
        }

        public static void KeepOnScreen(this Form e, Point p)
        {
            e.KeepOnScreen(Screen.FromPoint(p));
        }

        public static void KeepOnScreen(this Form e, Screen s)
        {
            if (e == null)
            {
                throw new ArgumentNullException(Messages2.fla());
            }

            if (s == null)
            {
                throw new ArgumentNullException(Messages2.flb());
            }

            Rectangle bound = e.Bounds;
            Rectangle workingArea = s.WorkingArea;
            // Bottom and right are corrected before top and left, so an oversized form keeps its
            // top-left corner visible. Example: a working area spanning 0..1000 and a form 1200
            // high at Y = 100 gives Y = -200, then Y = 0.
            if (bound.Bottom > workingArea.Bottom)
            {
                bound.Y = workingArea.Bottom - bound.Height;
            }

            if (bound.Top < workingArea.Top)
            {
                bound.Y = workingArea.Top;
            }

            if (bound.Right > workingArea.Right)
            {
                bound.X = workingArea.Right - bound.Width;
            }

            if (bound.Left < workingArea.Left)
            {
                bound.X = workingArea.Left;
            }

            // The form is moved once, with the corrected rectangle.
            e.Bounds = bound;
        }
    }
}
