/*
 * Opens or closes a single modeless host window that shows a data sheet, using StartupPrompt's
 * owner slot to tell whether the window is open. ShowOrClose creates, registers and shows the form
 * when the slot is empty, and otherwise closes the registered form. The form owns a PipelineHost;
 * its scheduler runs the Reload command when the form is shown, on OK and on F5, and the host is
 * disposed with the form. Closing clears the slot, publishes a status-cleared message and saves
 * the window's bounds and state to AppData's tall-window settings. The next start position is read
 * from those same settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using App.Contracts;
using App.Converters;
using App.Reports;
using App.Reports.Grouping;
using App.Storage;
using Bindings;
using App.Core;
using Dialogs;
using Grid;
using OFF9GZ;
using Pipelines;
using Properties;

namespace Dialogs2 {
  /// <summary>
  /// 特定1プロジェクトへのアクセス経路を提供する機能です。
  /// </summary>
  internal sealed class MainFormController {
    #region メンバー (private)

    private readonly Form _parent_form;
    private readonly ConverterRegistry _localize;
    private readonly RuleDictionary _productinfos_provider;
    private readonly StartupPrompt _view_manager;
    private readonly ParameterRegistry _model;
    private readonly DataStore _printer_engine;

    #endregion

    public MainFormController(
      Form parent_form,
      RuleDictionary productinfos_provider,
      StartupPrompt view_manager,
      ParameterRegistry view_model,
      DataStore printer_engine,
      ConverterRegistry localize) {
      // Every dependency is required; a null argument throws ArgumentNullException with a
      // parameter name taken from Messages2.
      _parent_form = parent_form ?? throw new ArgumentNullException(Messages2.ParamParentForm());
      _productinfos_provider = productinfos_provider ?? throw new ArgumentNullException(Messages2.ParamRules());
      _view_manager = view_manager ?? throw new ArgumentNullException(Messages2.ParamPrompt());
      _model = view_model ?? throw new ArgumentNullException(Messages2.ParamRegistry());
      _printer_engine = printer_engine ?? throw new ArgumentNullException(Messages2.ParamStore());
      _localize = localize ?? throw new ArgumentNullException(Messages2.ParamConverters());
    }

    /// <summary>
    /// 表示フォーム起動命令。
    /// </summary>
    public void ShowOrClose() {

      // A null owner means no host form is registered. The FormClosed handler in _make_form resets
      // the owner to null, so after a close the next call opens a new form.
      if (_view_manager.Owner() == null) {
        // 未起動なら

        start_form();
        return;
      }

      close_form();
      return;

      // ============================================

      Form _make_form() {
        HostForm opened = null;
        HostForm form = null;
        try {
          form = new HostForm();
          form.StartPosition = FormStartPosition.Manual;
          form.Bounds = _get_start_position();

          var screenView = new PipelineHost(_model, _localize, _productinfos_provider, _printer_engine);
          var sheetPresenter = new SheetPresenter(form.ContentView, screenView.Worker(), _localize);
          sheetPresenter.Load(SettingNames.SettingValue35);
          form.FormClosed += delegate (object sender, FormClosedEventArgs e) {
            // Viewスロット解除
            _view_manager.SetOwner(null);

            // 前画面に遷移時のステータスメッセージのクリア
            MessageBusHolder.Bus().Publish(Messages2.StatusClearedTopic(), null);
          };
          form.FormClosed += midwindow_param_save;

          // ボタン処理紐づけ
          form.OkButton.Click += delegate (object sender, EventArgs e) {
            screenView.Scheduler().Execute(StatusCode.Reload, null);
          };
          form.CancelButton.Click += delegate (object sender, EventArgs e) {
            // The handler captures opened, which is assigned only after all wiring is done, before
            // any click can arrive.
            opened.Close();
          };
          form.KeyDown += delegate (object sender, KeyEventArgs e) {

            if (e.KeyCode == Keys.F5) {
              // 画面再読込

              screenView.Scheduler().Execute(StatusCode.Reload, null);
            }
          };

          // Viewが開いたとき
          form.Shown += delegate (object sender, EventArgs e) {
            screenView.Scheduler().Execute(StatusCode.Reload, null);
          };

          form.Icon = Resources2.FormIcon();
          form.Text = ResourceStrings.ResourceText004;
          form.Disposed += delegate (object sender, EventArgs e) {
            screenView.Dispose();
          };

          opened = form;
          form = null;
          return opened;
        } finally {
          form?.Dispose();
        }
      } // Form _make_form() { ... }

      void midwindow_param_save(object sender, FormClosedEventArgs e) {
        {
          Form form = sender as Form;
          // For a minimised or maximised window, RestoreBounds holds the normal-state rectangle,
          // so that is saved instead of the current Bounds.
          if (form.WindowState != FormWindowState.Normal) {
            AppData.GetTallWindow().SetBounds(form.RestoreBounds);
          } else {
            AppData.GetTallWindow().SetBounds(form.Bounds);
          }
          AppData.GetTallWindow().SetWindowState(form.WindowState);
        }
      } // void midwindow_param_save(object sender, FormClosedEventArgs e) { ... }

      Rectangle _get_start_position() {
        // Point.IsEmpty is true only for (0, 0), so a saved location exactly at the origin is also
        // treated as unset.
        if (AppData.GetTallWindow().GetBounds().Location.IsEmpty) {
          //空の場合は中央に表示
          var screen = Screen.PrimaryScreen.WorkingArea;
          var size = AppData.GetTallWindow().GetBounds().Size;
          // Centres the window horizontally and places its top at 30% of the spare height. For
          // example, on a 1920×1080 working area an 800×600 window starts at (560, 144).
          return new Rectangle(new Point((screen.Width - size.Width) / 2, (int)((screen.Height - size.Height) * 0.3)), size);
        }
        return AppData.GetTallWindow().GetBounds();
      }

      void close_form() {
        var form = _view_manager.Owner();
        form.Close();
      } // void close_form() { ... }

      void start_form() {
        var form = _make_form();
        // Registering the form before Show marks the slot as taken, so the next ShowOrClose call
        // closes this form instead of opening another.
        _view_manager.SetOwner(form);
        form.Show(_parent_form);
      } // void start_form() { ... }
    } // public void ShowOrClose() { ... }
  } // internal sealed class MainFormController { ... }
} // namespace Dialogs2
