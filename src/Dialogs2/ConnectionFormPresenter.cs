using System.Windows.Forms;

using App.Contracts;
using App.Reports;
using App.Reports.Translation;
using Bindings;
using App.Core;
using Dialogs;

namespace Dialogs2 {
  /// <summary>
  /// バージョン情報 ダイアログ フォーム生成制御機能です。
  /// </summary>
  internal sealed class ConnectionFormPresenter : ModalFormBase<object> {

    #region メンバー (private readonly)

    private readonly StartupPrompt _view_manager;
    private readonly MessageBoxService _messagebox_helper;

    #endregion

    public ConnectionFormPresenter(
      Form parent_form,
      StartupPrompt view_manager,
      MessageBoxService messagebox_helper)
      : base(parent_form) {
      _view_manager = view_manager;
      _messagebox_helper = messagebox_helper;
    }

    protected override Form CreateForm(object arg = null) {
      AboutForm result = null;
      AboutForm form = null;
      // Until the form is handed to result, an exception in any setup call leaves it in form, and
      // the finally block disposes it. On success form is set to null, so the caller holds the
      // only reference.
      try {
        form = new AboutForm();
        form.SetVersion(AppData.GetFolderPaths().Name);
        form.SetDate(AppData.GetFolderPaths().Path);
        form.SetCopyright(AppData.GetFolderPaths().Label);
        form.AddKeyMatched(show_copyright_handler);
        form.AddKeyMatched(Change_DialogResult_Close_handler);

        form.AddWatchWord(_close_watch_word);
        form.AddWatchWord(_copyright_watch_word);

        result = form;
        form = null;
      } finally {
        form?.Dispose();
      }
      return result;
    }

    #region イベント ハンドラ
    private static readonly string _close_watch_word = Messages2.CloseWatchWord();
    private static readonly string _copyright_watch_word = Messages2.CopyrightWatchWord();

    private void Change_DialogResult_Close_handler(object sender, KeyMatchEventArgs e) {
      if (_view_manager.StartupFlag().IsEnabled()) {
        return;
      }

      if (e.MatchedWord != _close_watch_word) {
        return;
      }

      AboutForm dialog = sender as AboutForm;
      dialog.Close();
      _view_manager.StartupFlag().ApplyPredicate();
    }

    private void show_copyright_handler(object sender, KeyMatchEventArgs e) {
      if (e.MatchedWord != _copyright_watch_word)
        return;

      _messagebox_helper.Show(
        new MessageBoxRequest(
          AssemblyInfo.Copyright(),
          ResourceStrings.ResourceText005, 
          MessageBoxButtons.OK, 
          MessageBoxIcon.None, 
          MessageBoxDefaultButton.Button1));
    }
    #endregion
  } // internal sealed class ConnectionFormPresenter : ModalFormBase<object> { ... }
} // namespace Dialogs2
