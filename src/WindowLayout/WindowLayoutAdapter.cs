/*
 * Exposes a MainForm and its SplitContainer as an ILayout, mapping bounds to the form and spacing
 * to the splitter distance. Name and visibility live in this object, and setting either calls back
 * into the form's ApplyViewState with this adapter. The bounds and spacing setters write straight
 * to the controls without that callback.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Shell;
using Launcher;

namespace WindowLayout
{
    internal sealed class WindowLayoutAdapter : ILayout
    {
        public WindowLayoutAdapter(MainForm window, SplitContainer splitContainer1)
        {
            this.window = window;
            this.splitContainer = splitContainer1;
        }

        public void Close()
        {
            this.window.Close();
        }

        private void ApplyViewState()
        {
            this.window.ApplyViewState(this);
        }

        public string Name()
        {
            return this.name;
        }

        public void SetName(string e)
        {
            this.name = e;
            this.ApplyViewState();
        }

        public bool IsVisible()
        {
            return this.visible;
        }

        public void SetVisible(bool e)
        {
            this.visible = e;
            this.ApplyViewState();
        }

        /// <summary>
        /// When the form is maximized or minimized, RestoreBounds gives the normal-state rectangle.
        /// A saved layout therefore records the size the window returns to, not its maximized or
        /// minimized size.
        /// </summary>
        public Rectangle Bounds()
        {
            bool flag = this.window.WindowState != FormWindowState.Normal;
            Rectangle result;
            if (flag)
            {
                result = this.window.RestoreBounds;
            }
            else
            {
                result = this.window.Bounds;
            }

            return result;
        }

        public void SetBounds(Rectangle e)
        {
            this.window.Bounds = e;
        }

        public int Spacing()
        {
            return this.splitContainer.SplitterDistance;
        }

        /// <summary>
        /// The value is in pixels from the container's left or top edge, depending on its
        /// Orientation.
        /// </summary>
        public void SetSpacing(int e)
        {
            this.splitContainer.SplitterDistance = e;
        }

        private string name = "";

        private bool visible;

        private readonly MainForm window;

        private readonly SplitContainer splitContainer;
    }
}
