/*
 * Shows an operation-guide file in a modeless browser window owned by the given form, closing any
 * window it opened before. Each request builds a new window at the mouse cursor, sized from
 * AppData's saved normal-window bounds, then navigates it and shows it. When the window closes, it
 * writes its bounds and state back to those settings.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Contracts;
using Dialogs;
using GridExtensions;

namespace Dialogs2 {
  /// <summary>
  /// 操作ガイド ファイル表示支援機能です。
  /// </summary>
  internal sealed class LookupWindowLauncher {

    #region メンバー (private)

    private readonly Form _owner_form;
    private readonly string _base_directory;
    private BrowserForm _current_form;

    #endregion

    public LookupWindowLauncher(
      Form parent_form,
      string user_manual_directory)
      => (_owner_form, _base_directory)
        = (parent_form, user_manual_directory);

    /// <summary>
    /// 操作ガイド ファイル 表示機能。
    /// </summary>
    public void ShowLookup(string guide_file_name) {
      BrowserForm frmUserManual = _make_reference_book_form();
      frmUserManual?.Navigate(guide_file_name);

      frmUserManual?.Show(_owner_form);
    }

    private BrowserForm _make_reference_book_form() {
      var pt = Cursor.Position;
      // Closing the old window first runs its FormClosing handler, which saves its bounds before
      // the new window reads them below.
      _current_form?.Close();

      BrowserForm result = null;
      try {
        result = new BrowserForm(_base_directory);
        result.StartPosition = FormStartPosition.Manual;
        result.Width = AppData.GetNormalWindow().GetBounds().Width;
        result.Height = AppData.GetNormalWindow().GetBounds().Height;
        // Centres the window horizontally on the cursor, with its top edge at the cursor. For
        // example, a 600-pixel-wide window with the cursor at (800, 400) starts at (500, 400).
        result.Location = new Point(pt.X - result.Width / 2, pt.Y);
        FormScreenExtensions.KeepOnScreen(result, pt);
        result.FormClosing += delegate (object sender, FormClosingEventArgs e) {
          Form form = sender as Form;
          if (form.WindowState != FormWindowState.Normal) {
            AppData.GetNormalWindow().SetBounds(form.RestoreBounds);
          } else {
            AppData.GetNormalWindow().SetBounds(form.Bounds);
          }
          AppData.GetNormalWindow().SetWindowState(form.WindowState);
        };

        _current_form = result;
        result = null;
        return _current_form;
      } finally {
        result?.Dispose();
      }
    }
  } // internal sealed class LookupWindowLauncher { ... }
} // namespace Dialogs2
