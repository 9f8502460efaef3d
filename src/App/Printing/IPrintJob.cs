using System.Drawing.Printing;
using System.Windows.Forms;

namespace App.Printing
{
    /// <summary>
    /// The preview as the commands and status updaters drive it: document, start page, zoom mode
    /// and closing.
    /// </summary>
    internal interface IPrintJob
    {
        void InvalidatePreview();

        void CloseDialog(DialogResult e);

        PrintDocument GetDocument();

        int GetStartPage();

        void SetStartPage(int e);

        PrintRange GetZoomMode();

        void SetZoomMode(PrintRange e);
    }
}
