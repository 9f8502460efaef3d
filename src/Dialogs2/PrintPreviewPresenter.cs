/*
 * Builds the print preview dialog that ModalFormBase shows modally for a given PrintDocument. The
 * dialog gets a CommandBinder over the view model, converters, job state and print dialog factory,
 * along with the owner's icon and the document. An EndPrint handler on the document reacts only to
 * preview passes. On the last page it publishes a status-cleared message; otherwise it closes the
 * dialog with Cancel.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using App.Converters;
using App.Printing;
using App.Reports;
using Bindings;
using App.Core;

namespace Dialogs2 {
  /// <summary>
  /// 印刷プレビュー ダイアログ フォーム生成制御機能です。
  /// </summary>
  internal sealed class PrintPreviewPresenter : ModalFormBase<PrintDocument> {

    #region メンバー(private readonly)

    private readonly JobStateAdapter _history_manager;
    private readonly PrintDialogFactory _printdialog_helper;
    private readonly ParameterRegistry _view_model;
    private readonly ConverterRegistry _localize;

    #endregion

    public PrintPreviewPresenter(
      Form parent_form
      , JobStateAdapter history_manager
      , PrintDialogFactory printdialog_helper
      , ParameterRegistry view_model
      , ConverterRegistry localize)
      : base(parent_form) {
      _history_manager = history_manager;
      _printdialog_helper = printdialog_helper;
      _view_model = view_model;
      _localize = localize;
    }

    protected override Form CreateForm(PrintDocument printable_doc) {
      PrintPreview.PrintPreviewDialog form = new PrintPreview.PrintPreviewDialog(new CommandBinder(
        _view_model, _localize, _history_manager,
        _printdialog_helper));
      try {

        form.Icon = Owner.Icon;
        form.Text = ResourceStrings.ResourceText004;
        form.SetDocument(printable_doc);

        form.GetDocument().EndPrint += delegate (object sender, PrintEventArgs e) {
          // プレビュー完了で再操作の場合以外は何もしない
          // 再操作の場合発生するPrintEventHandlerに対するイベントハンドラであること

          // Mono leaves PrintAction at PrintToFile; the controller tells a preview pass on both.
          if (!((PrintDocument)sender).PrintController.IsPreview) {
            return;
          }

          // IsPreviewMode forwards the printer's IsLastPage, so only a pass that ends on the last
          // page keeps the dialog open.
          if (_history_manager.IsPreviewMode) {
            MessageBusHolder.Bus().Publish(Messages2.StatusClearedTopic(), null);
            return;
          }
          // Setting Cancel before Close makes ShowForm return Cancel, which
          // BatchOperationRunner.on_prepare turns into a cancelled print.
          form.DialogResult = DialogResult.Cancel;
          form.Close();
        };
      } catch {
        form.Dispose();
        throw;
      }

      return form;
    }
  } // internal sealed class PrintPreviewPresenter : ModalFormBase<PrintDocument> { ... }
} // namespace Dialogs2
