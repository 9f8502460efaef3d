/*
 * Prints a set of items as one batch job, with a modal preview between the request and the real
 * print. RunBatch publishes a message on the bus, wraps the items in a CellPainter, and registers
 * on_prepare on the shared DocumentPrinter for the length of one Print call. An OperationException
 * from the print becomes an error message box. on_prepare shows the preview through
 * PrintPreviewPresenter and cancels the print unless the preview returns OK.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using App.Converters;
using App.Printing2;
using App.Reports;
using Bindings;
using CUNCA;
using App.Core;
using Layout;

namespace Dialogs2 {
  /// <summary>
  /// 一括印刷実行機能です。
  /// </summary>
  internal sealed class BatchOperationRunner {
    #region メンバー (private readonly)

    private readonly PrintPreviewPresenter _preview_presenter;
    private readonly MessageBoxService _messagebox_helper;
    private readonly DocumentPrinter _printer;
    private readonly DocumentController _document_controller;
    private readonly ParameterRegistry _view_model;
    private readonly ConverterRegistry _localize;

    #endregion

    public BatchOperationRunner(
      PrintPreviewPresenter preview_presenter,
      MessageBoxService messagebox_helper,
      DocumentPrinter printer,
      DocumentController document_controller,
      ParameterRegistry view_model,
      ConverterRegistry localize) {
      _messagebox_helper = messagebox_helper;
      _preview_presenter = preview_presenter;
      _printer = printer;
      _document_controller = document_controller;
      _view_model = view_model;
      _localize = localize;
    }

    /// <summary>
    /// 一括印刷命令。
    /// </summary>
    public void RunBatch(IEnumerable<string> items) {
      MessageBusHolder.Bus().Publish(Messages2.RegisterUpdateKey(), null);
      var painter = new CellPainter(items, _view_model, _localize);
      // The handler is registered only around this Print call. Removal comes after the try/catch,
      // so it runs on success and after an OperationException.
      _printer.AddPrepareHandler(on_prepare);
      try {
        _printer.Print(painter, _document_controller.GetFileName());
      } catch (OperationException) {
        _messagebox_helper.Show(
          new MessageBoxRequest(
            ResourceStrings.ResourceText083,
            ResourceStrings.ResourceText004,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error,
            MessageBoxDefaultButton.Button1));
      }
      _printer.RemovePrepareHandler(on_prepare);
    }

    private void on_prepare(object sender, PrintRequestEventArgs e) {
      // プレビューで印刷が選択されなければ中止
      PrintController controller = e.GetDocument().PrintController;
      // A preview that its own EndPrint handler closes reports Cancel, so that path also cancels
      // the print here.
      if (_preview_presenter.ShowForm(e.GetDocument()) != DialogResult.OK) {
        e.SetCancel(true);
        return;
      }
      // Mono's preview control leaves its preview controller on the document; .NET puts the
      // earlier one back, as this does.
      e.GetDocument().PrintController = controller;
    }
  } // internal sealed class BatchOperationRunner { ... }
} // namespace Dialogs2
