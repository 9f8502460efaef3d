/*
 * Creates a standard PrintDialog bound to the given PrintDocument, which
 * CommonDialogBase.RunDialog shows and then disposes. If setting the document throws, the partly
 * built dialog is disposed in the finally block.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Dialogs2 {
  /// <summary>
  /// 印刷ドキュメント印刷ダイアログの操作機能です。
  /// </summary>
  internal sealed class PrintDialogFactory : CommonDialogBase<PrintDocument> {

    protected override CommonDialog CreateDialog(PrintDocument arg) {
      PrintDialog result = null;
      PrintDialog dlg = null;
      try {
        dlg = new PrintDialog();
        dlg.Document = arg;
        result = dlg;
        dlg = null;
      } finally {
        dlg?.Dispose();
      }
      return result;
    }
  } // internal sealed class PrintDialogFactory : CommonDialogBase<PrintDocument> { ... }
} // namespace Dialogs2
