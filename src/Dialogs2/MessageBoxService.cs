/*
 * Shows a MessageBoxRequest and returns the user's choice, choosing how to show it from the owner
 * form's state.
 */
using System;
using System.Windows.Forms;

namespace Dialogs2 {
  /// <summary>
  /// メッセージ ボックス表示支援機能です。
  /// </summary>
  internal sealed class MessageBoxService {
    #region メンバー (private readonly)

    private readonly Form _owner_form;

    #endregion

    public MessageBoxService(Form owner_form)
      => _owner_form = owner_form;

    /// <summary>
    /// メッセージ ボックス表示命令。
    /// </summary>
    public DialogResult Show(MessageBoxRequest request) {
      // A disposed owner shows nothing and returns Cancel, the same result as a declined prompt.
      if (_owner_form.IsDisposed) {
        return DialogResult.Cancel;
      }

      // Once the window handle exists, Invoke runs the box on the owner's UI thread with the form
      // as owner. Before that, the box is shown unowned on the calling thread.
      if (_owner_form.IsHandleCreated) {
        // UI スレッドで表示
        return (DialogResult)_owner_form.Invoke(new Func<DialogResult>(() =>
          MessageBox.Show(
            _owner_form,
            request.Message,
            request.Caption,
            request.Buttons,
            request.Icon,
            request.DefaultButton)));
      }

      return MessageBox.Show(
        request.Message,
        request.Caption,
        request.Buttons,
        request.Icon,
        request.DefaultButton);
    }
  } // internal sealed class MessageBoxService { ... }
} // namespace Dialogs2
