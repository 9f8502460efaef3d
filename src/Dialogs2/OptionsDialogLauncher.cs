/*
 * Lets the user pick an output port in a modal dialog that starts with the current AppData
 * print-options Level. The chosen port is written back to Level only when the dialog closes with
 * OK; any other result leaves the setting unchanged.
 */
using System.Windows.Forms;
using App.Contracts;
using Dialogs;

namespace Dialogs2 {
  /// <summary>
  /// 出力先選択ダイアログ表示機能です。
  /// </summary>
  internal sealed class OptionsDialogLauncher {
    #region メンバー (private readonly)

    private readonly Form _owner_form;

    #endregion

    public OptionsDialogLauncher(Form parent_form)
      => _owner_form = parent_form;

    /// <summary>
    /// 出力先選択ダイアログ表示命令。
    /// </summary>
    public void ShowOptions() {
      using (PortPickerDialog dialog = new PortPickerDialog(AppData.GetPrintOptions().Level)) {
        dialog.ShowDialog(_owner_form);
        if (dialog.DialogResult == DialogResult.OK) {
          AppData.GetPrintOptions().Level = dialog.GetSelectedPort();
        }
      }
    }
  } // internal sealed class OptionsDialogLauncher { ... }
} // namespace Dialogs2
