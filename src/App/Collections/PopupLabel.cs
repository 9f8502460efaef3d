/*
 * A Label whose ShowPopup opens a selection form listing its popupContent rows, with the row
 * tagged by the stored value preselected. The form is placed just below the label or, when that
 * would pass the bottom of the screen's working area, just above it. Picks come back through
 * Popup_ValueChanged, which may store a new value and forwards each event to the label's handlers.
 */
using System;
using System.Windows.Forms;
using GridExtensions;
using System.Drawing;

namespace App.Collections
{
    partial class PopupLabel
    {
        public PopupLabel()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }
        public void ShowPopup()
        {
            // A new SelectionForm is created on every call. The field must be assigned before
            // CalculateHelpFormPoint runs, because that method reads popup.Size.
            popup = new SelectionForm();
            popup.Font = Font;
            popup.TopMost = false;
            popup.AddSelected(new EventHandler<CellValueArgs>(Popup_ValueChanged));
            popup.SetRows(GetPopupContent());
            popup.SelectByTag(GetValue());
            popup.Location = CalculateHelpFormPoint();
            FormScreenExtensions.KeepOnScreen(popup, Cursor.Position);
            popup.Show(FindForm());
        }
        protected virtual void RaiseValueChanged(CellValueArgs e)
        {
            valueChanged?.Invoke(this, e);
        }
        void Popup_ValueChanged(object sender, CellValueArgs e)
        {
            // The stored value changes only on a pick that is not a cancel and whose item holds a
            // value rather than a key. Listeners are notified for every event.
            if (e.IsCancel() == false && e.GetItem().HasKey() == false)
            {
                SetValue(e.GetItem().GetValue());
            }
            RaiseValueChanged(e);
        }
        /// <summary>
        /// Keeps the spot below the label while the form's bottom edge ends above the bottom of the
        /// working area of the screen under the cursor. Otherwise the form's bottom is placed at
        /// the label's top. Both points are built in the parent's coordinates and then converted to
        /// screen coordinates.
        /// </summary>
        Point CalculateHelpFormPoint()
        {
            Rectangle area = Screen.FromPoint(Cursor.Position).WorkingArea;
            Point above = Parent.PointToScreen(AroundUpperPoint());
            Rectangle upper = new Rectangle(above, popup.Size);
            if (upper.Bottom < area.Bottom)
            {
                return above;
            }

            return Parent.PointToScreen(AroundLowerPoint());
        }
        Point AroundUpperPoint()
        {
            var rect = Bounds;
            var left = rect.Left + LeftFix();
            var top = rect.Bottom + TopFix();
            return new Point(left, top);
        }
        /// <summary>
        /// Shifts right by LEFT_ADJUSTMENT, unless the label starts further left than that; then
        /// the shift equals the overhang. Example: Left = -25 gives -25 + 25 = 0.
        /// </summary>
        int LeftFix()
        {
            if (Left < -1 * LEFT_ADJUSTMENT)
                return Math.Abs(Left);
            return LEFT_ADJUSTMENT;
        }
        /// <summary>
        /// Works like LeftFix with TOP_ADJUSTMENT, as an offset below the label's bottom edge.
        /// </summary>
        int TopFix()
        {
            if (Top < -1 * TOP_ADJUSTMENT)
                return Math.Abs(Top);
            return TOP_ADJUSTMENT;
        }
        Point AroundLowerPoint()
        {
            var rect = Bounds;
            var left = rect.Left + LowerLeftFix();
            var top = rect.Top - popup.Size.Height;
            return new Point(left, top);
        }
        int LowerLeftFix()
        {
            return LeftFix();
        }
        const byte LEFT_ADJUSTMENT = 10;
        const byte TOP_ADJUSTMENT = 1;
        protected SelectionForm popup;
        object value;
        System.EventHandler<CellValueArgs> valueChanged;
        private readonly RowList popupContent = new RowList();
    }
}
