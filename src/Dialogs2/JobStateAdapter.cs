/*
 * Exposes page state of the shared DocumentPrinter to the print preview by forwarding each call:
 * page index, last-page flag and start page.
 */
using App.Printing2;

namespace Dialogs2 {
  /// <summary>
  /// 印刷ジョブ状態の参照機能です。
  /// </summary>
  internal sealed class JobStateAdapter {
    #region メンバー (private readonly)

    private readonly DocumentPrinter _printer;

    #endregion

    public JobStateAdapter(DocumentPrinter printer)
      => _printer = printer;

    public int GetPosition() {
      return _printer.GetPageIndex();
    }

    public bool IsPreviewMode {
      get { return _printer.IsLastPage(); }
    }

    /// <summary>
    /// Reads the printer's start page, which is the same value SetPosition writes.
    /// </summary>
    public int GetLength() {
      return _printer.GetStartPage();
    }

    public void SetPosition(int value) {
      _printer.SetStartPage(value);
    }
  } // internal sealed class JobStateAdapter { ... }
} // namespace Dialogs2
