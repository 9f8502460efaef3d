/*
 * Builds a modal progress dialog from a tuple: the first item is the window title, and the second
 * is the Progress<ProgressInfo> passed to the ProgressForm constructor. ModalFormBase shows the
 * dialog and disposes it when it closes.
 */
using System;
using System.Windows.Forms;
using OFF9GZ;
using Dialogs;

namespace Dialogs2 {
  /// <summary>
  /// プログレス ダイアログ フォーム生成制御機能です。
  /// </summary>
  internal sealed class ProgressFormPresenter : ModalFormBase<(string, Progress<ProgressInfo>)> {
    public ProgressFormPresenter(Form parent_form)
      : base(parent_form) {
    }

    protected override Form CreateForm((string, Progress<ProgressInfo>) arg) {
      ProgressForm result = null;
      ProgressForm form = null;
      try {
        form = new ProgressForm(arg.Item2);
        form.SetTitle(arg.Item1);
        result = form;
        form = null;
      } finally {
        form?.Dispose();
      }
      return result;
    }
  } // internal sealed class ProgressFormPresenter : ModalFormBase<(string, Progress<ProgressInfo>)> { ... }
} // namespace Dialogs2
