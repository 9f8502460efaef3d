using System.Windows.Forms;

namespace Dialogs2 {
  /// <summary>
  /// ダイアログ型フォームクラスの基本実装です。
  /// </summary>
  /// <typeparam name="TArg">
  /// 画面遷移時引数の型。
  /// </typeparam>
  internal abstract class ModalFormBase<TArg> {
    /// <summary>
    /// Called on every ShowForm. ShowForm disposes the returned form, so each call must return a
    /// new instance.
    /// </summary>
    protected abstract Form CreateForm(TArg arg);

    #region メンバー - 親フォーム(private readonly)

    private readonly Form _parent_form;

    protected Form Owner {
      get { return _parent_form; }
    }

    #endregion

    public ModalFormBase(Form parent_form)
      => this._parent_form = parent_form;

    /// <summary>
    /// Blocks until the form closes. The form is disposed on return, so only its DialogResult
    /// survives the call.
    /// </summary>
    public DialogResult ShowForm(TArg arg) {
      using (Form form = CreateForm(arg))
        return form.ShowDialog(Owner);
    }
  } // abstract class ModalFormBase<TArg> { ... }

  /// <summary>
  /// 操作選択型ダイアログ クラスの基本実装です。
  /// </summary>
  /// <typeparam name="TArg">
  /// 引数の型。
  /// </typeparam>
  internal abstract class CommonDialogBase<TArg> {
    protected abstract CommonDialog CreateDialog(TArg arg);

    /// <summary>
    /// Shown with no owner window, and disposed as soon as it closes.
    /// </summary>
    public DialogResult RunDialog(TArg arg) {
      using (CommonDialog dlg = CreateDialog(arg))
        return dlg.ShowDialog();
    }
  } // abstract class CommonDialogBase<TArg> { ... }

} // namespace Dialogs2
