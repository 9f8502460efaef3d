/*
 * Maps a field id to an operation-guide file name and opens that file through
 * LookupWindowLauncher. Two checks come first, and each ends in a message box on failure: the help
 * file path must exist (error), and the id must be present and found in MessageTables.CodeMessages
 * (warning). Only when both pass is the looked-up name handed to ShowLookup.
 */
using System.Windows.Forms;
using App.Configuration;
using App.Reports;
using Messages;

namespace Dialogs2 {
  /// <summary>
  /// ヘルプ トピック表示機能です。
  /// </summary>
  internal sealed class HelpTopicLauncher {
    #region メンバー (private)

    private readonly string _help_file_path;
    private readonly LookupWindowLauncher _lookup_launcher;
    private readonly MessageBoxService _messagebox_helper;

    #endregion

    public HelpTopicLauncher(
      string help_file_path,
      LookupWindowLauncher lookup_launcher,
      MessageBoxService messagebox_helper) {
      _help_file_path = help_file_path;
      _lookup_launcher = lookup_launcher;
      _messagebox_helper = messagebox_helper;
    }

    /// <summary>
    /// ヘルプ表示機能。
    /// </summary>
    public void ShowTopic(FieldId? help_id) {
      //ファイルの確認
      if (!System.IO.File.Exists(_help_file_path)) {
        _messagebox_helper.Show(
          new MessageBoxRequest(
            string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceStrings.ResourceText086, _help_file_path),
            ResourceStrings.ResourceText004,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error,
            MessageBoxDefaultButton.Button1));
        return;
      }

      //指定したIDの操作ガイドのファイルが存在することの確認
      string file_name;
      // A null id short-circuits before the lookup, so TryGetValue is called only with a real
      // value. A null id and an unknown id both give the same warning.
      if (!help_id.HasValue
            || !MessageTables.CodeMessages.TryGetValue(help_id.Value, out file_name)) {
        _messagebox_helper.Show(
          new MessageBoxRequest(
            ResourceStrings.ResourceText087,
            ResourceStrings.ResourceText004,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning,
            MessageBoxDefaultButton.Button1));
        return;
      }

      _lookup_launcher.ShowLookup(file_name);
    }
  } // internal sealed class HelpTopicLauncher { ... }
} // namespace Dialogs2
