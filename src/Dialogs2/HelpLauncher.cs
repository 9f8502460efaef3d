/*
 * Opens a help file over the owner form with Help.ShowHelp after checking that the file exists. If
 * the file is missing, it shows an error message box whose text is formatted with the configured
 * path.
 */
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using App.Reports;

namespace Dialogs2 {
  /// <summary>
  /// ヘルプ ファイル表示支援機能です。
  /// </summary>
  internal sealed class HelpLauncher {
    #region メンバー (private readonly)

    private readonly Form _owner_form;
    private readonly string _help_file_path;
    private readonly MessageBoxService _messagebox_helper;

    #endregion

    public HelpLauncher(
      Form parent_form,
      string help_file_path,
      MessageBoxService messagebox_helper) {
      _owner_form = parent_form;
      _help_file_path = help_file_path;
      _messagebox_helper = messagebox_helper;
    }

    /// <summary>
    /// ヘルプ ファイル表示命令。
    /// </summary>
    public void ShowHelp() {
      //指定したヘルプ ファイルの確認
      if (!File.Exists(_help_file_path)) {
        _messagebox_helper.Show(new MessageBoxRequest(
           string.Format(CultureInfo.InvariantCulture, ResourceStrings.ResourceText086, _help_file_path),
           ResourceStrings.ResourceText004,
           MessageBoxButtons.OK,
           MessageBoxIcon.Error,
           MessageBoxDefaultButton.Button1));
        // Returning after the error box means Help.ShowHelp is reached only when the path existed
        // at the check.
        return;
      }

      // 指定したヘルプ ファイルを表示
      Help.ShowHelp(_owner_form, _help_file_path);
      return;
    }
  } // internal sealed class HelpLauncher { ... }
} // namespace Dialogs2
