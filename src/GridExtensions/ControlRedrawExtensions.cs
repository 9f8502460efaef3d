/*
 * Brackets bulk changes to a control tree. SuspendRedraw sends WindowMessages.SetRedraw with true
 * and then suspends layout on the control and all its descendants. ResumeRedraw resumes layout,
 * sends SetRedraw with false, and repaints with Refresh. The two calls are meant to be paired on
 * the same control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Bindings;
using Constants;

namespace GridExtensions
{
    public static class ControlRedrawExtensions
    {
        public static void SuspendRedraw(this Control e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(Messages2.fkz());
            }

            // Reading Handle creates the window handle if it does not exist yet. HandleRef keeps
            // the control referenced for the duration of the call.
            WindowMessages.SetRedraw(new HandleRef(e, e.Handle), true);
            e.SuspendLayoutAll();
        }

        public static void ResumeRedraw(this Control e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(Messages2.fkz());
            }

            e.ResumeLayoutAll();
            WindowMessages.SetRedraw(new HandleRef(e, e.Handle), false);
            e.Refresh();
        }

        private static void SuspendLayoutAll(this Control e)
        {
            foreach (Control c in e.GetAllControls())
            {
                c.SuspendLayout();
            }
        }

        private static void ResumeLayoutAll(this Control e, bool p = true)
        {
            // The list holds the root, then descendants in post-order. Reversed, each descendant
            // is resumed before its own children, and the root is resumed last. With p true,
            // pending layouts are performed.
            foreach (Control c in e.GetAllControls().Reverse())
            {
                c.ResumeLayout(p);
            }
        }

        private static Control[] GetAllControls(this Control e)
        {
            List<Control> cons = new List<Control>() { e };
            // Visits children before their parent, recursing through every nesting level.
            VisitControls(e.Controls, (c) => cons.Add(c));
            return cons.ToArray();
        }

        private static void VisitControls(Control.ControlCollection e, Action<Control> p)
        {
            foreach (Control c in e)
            {
                if (c.Controls.Count != 0)
                {
                    VisitControls(c.Controls, p);
                }

                p.Invoke(c);
            }
        }
    }
}
