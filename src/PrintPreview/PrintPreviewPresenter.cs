/*
 * Adapts the preview dialog and its ZoomablePreviewControl to IPrintJob. Document and start page
 * pass straight through to the control, and CloseDialog sets the dialog's result before closing
 * it. Zoom is translated between the control's numeric factor and PrintRange values through the
 * PrintRangeFactors table.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using App.Grid2;
using App.Printing;
using PrintRange = App.Printing.PrintRange;

namespace PrintPreview
{
    internal sealed class PrintPreviewPresenter : IPrintJob
    {
        public PrintPreviewPresenter(PrintPreviewDialog printPreviewForm, ZoomablePreviewControl printPreviewControl)
        {
            this.dialog = printPreviewForm;
            this.previewControl = printPreviewControl;
        }

        public void InvalidatePreview()
        {
            this.previewControl.InvalidatePreview();
        }

        public void CloseDialog(DialogResult e)
        {
            this.dialog.DialogResult = e;
            this.dialog.Close();
        }

        private double GetZoomDistance(KeyValuePair<PrintRange, double> e)
        {
            return Math.Abs(e.Value - this.previewControl.Zoom);
        }

        public PrintDocument GetDocument()
        {
            return this.previewControl.Document;
        }

        public void SetDocument(PrintDocument e)
        {
            this.previewControl.Document = e;
        }

        public int GetStartPage()
        {
            return this.previewControl.StartPage;
        }

        public void SetStartPage(int e)
        {
            this.previewControl.StartPage = e;
        }

        /// <summary>
        /// With a manual zoom, the control's factor may not equal any table entry, so the entry
        /// with the smallest absolute difference wins. With entries of 0.5 and 1.0 and a zoom of
        /// 0.8, the distances are 0.3 and 0.2, which gives the 1.0 entry. OrderBy is stable, so a
        /// tie goes to the entry enumerated first; an empty table makes First throw.
        /// </summary>
        public PrintRange GetZoomMode()
        {
            bool autoZoom = this.previewControl.AutoZoom;
            PrintRange result;
            if (autoZoom)
            {
                result = PrintRange.Auto;
            }
            else
            {
                result = PrintRangeFactors.Factors.OrderBy(this.GetZoomDistance).First<KeyValuePair<PrintRange, double>>().Key;
            }

            return result;
        }

        public void SetZoomMode(PrintRange e)
        {
            bool flag = e == PrintRange.Auto;
            if (flag)
            {
                this.previewControl.AutoZoom = true;
            }
            else
            {
                // Setting Zoom on a PrintPreviewControl also turns AutoZoom off, so choosing a
                // fixed range leaves auto mode.
                this.previewControl.Zoom = PrintRangeFactors.Factors[e];
            }
        }

        private readonly PrintPreviewDialog dialog;

        private readonly ZoomablePreviewControl previewControl;
    }
}
