/*
 * Pairs a window rectangle with a FormWindowState in a mutable holder; AppData builds its
 * placements with it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static System.Math;

namespace App.Contracts
{
    internal class WindowPlacement
    {
        private Rectangle bounds;

        private FormWindowState windowState;

        public Rectangle GetBounds()
        {
            return bounds;
        }

        public void SetBounds(Rectangle value)
        {
            bounds = value;
        }

        public FormWindowState GetWindowState()
        {
            return windowState;
        }

        public void SetWindowState(FormWindowState value)
        {
            windowState = value;
        }

        /// <summary>
        /// Nothing is checked: any rectangle, empty or negative sizes included, is stored as given.
        /// </summary>
        public WindowPlacement(Rectangle bounds, FormWindowState windowState)
        {
            SetBounds(bounds);
            SetWindowState(windowState);
        }
    }
}
