/*
 * Holds the five arguments of one message box call (message, caption, buttons, icon and default
 * button) as read-only values fixed at construction. A request can be built in one place and shown
 * later by MessageBoxService.
 */
using System.Windows.Forms;

namespace Dialogs2 {
  /// <summary>
  /// メッセージ ボックス表示要求です。
  /// </summary>
  internal sealed class MessageBoxRequest {
    #region メンバー (private readonly)

    private readonly string _message;
    private readonly string _caption;
    private readonly MessageBoxButtons _buttons;
    private readonly MessageBoxIcon _icon;
    private readonly MessageBoxDefaultButton _default_button;

    #endregion

    public string Message {
      get { return _message; }
    }

    public string Caption {
      get { return _caption; }
    }

    public MessageBoxButtons Buttons {
      get { return _buttons; }
    }

    public MessageBoxIcon Icon {
      get { return _icon; }
    }

    public MessageBoxDefaultButton DefaultButton {
      get { return _default_button; }
    }

    /// <summary>
    /// No argument is checked; a null message or caption is stored as given and passed on
    /// unchanged.
    /// </summary>
    public MessageBoxRequest(
      string message,
      string caption,
      MessageBoxButtons buttons,
      MessageBoxIcon icon,
      MessageBoxDefaultButton default_button) {
      _message = message;
      _caption = caption;
      _buttons = buttons;
      _icon = icon;
      _default_button = default_button;
    }
  } // internal sealed class MessageBoxRequest { ... }
} // namespace Dialogs2
