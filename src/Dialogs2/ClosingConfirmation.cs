/*
 * Asks the user whether to discard, in an OK/Cancel box owned by the given form and titled with
 * the fixed caption, and writes the answer into a CancelEventArgs.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Dialogs2 {
  /// <summary>
  /// 破棄確認メッセージ表示機能です。
  /// </summary>
  internal sealed class ClosingConfirmation {
    #region メンバー (private readonly)

    private readonly Form _owner_form;
    private readonly string _caption;

    #endregion

    public ClosingConfirmation(Form owner_form, string caption) {
      _owner_form = owner_form;
      _caption = caption;
    }

    /// <summary>
    /// 破棄確認命令。
    /// </summary>
    public void ConfirmDiscard(string message, CancelEventArgs e) {
      DialogResult result = MessageBox.Show(
        _owner_form,
        message,
        _caption,
        MessageBoxButtons.OKCancel,
        MessageBoxIcon.Exclamation,
        MessageBoxDefaultButton.Button1);
      // Any result other than OK, including closing the box, sets Cancel to true and so stops the
      // pending operation.
      e.Cancel = !(result == DialogResult.OK);
    }
  } // internal sealed class ClosingConfirmation { ... }
} // namespace Dialogs2
