/*
 * Builds the information dialog, which ModalFormBase shows modally over the parent form and
 * disposes when it closes. The dialog receives the view model, converter registry, rule dictionary
 * and data store passed in at construction. The CreateForm argument is ignored.
 */
using System.Windows.Forms;
using App.Converters;
using App.Reports.Grouping;
using Bindings;
using Dialogs;
using OFF9GZ;

namespace Dialogs2 {
  /// <summary>
  /// 情報 ダイアログ フォーム生成制御機能です。
  /// </summary>
  internal sealed class ObjectFormPresenter : ModalFormBase<object> {

    #region メンバー (private readonly)

    private readonly ParameterRegistry _view_model;
    private readonly ConverterRegistry _localize;
    private readonly RuleDictionary _provider;
    private readonly DataStore _printer;

    #endregion

    public ObjectFormPresenter(
      Form parent_form,
      ParameterRegistry parent_view_model,
      ConverterRegistry localize,
      RuleDictionary provider,
      DataStore printer)
      : base(parent_form) {
      _view_model = parent_view_model;
      _provider = provider;
      _localize = localize;
      _printer = printer;
    }

    protected override Form CreateForm(object arg = null) {
      InfoDialog result = null;
      InfoDialog form = null;
      // Because of the result/form swap, the finally block disposes only a form that is not being
      // returned. On success form is null and nothing is disposed.
      try {
        form = new InfoDialog(
                     _view_model,
                     _localize,
                     _provider,
                     _printer);
        result = form;
        form = null;
      } finally {
        form?.Dispose();
      }
      return result;
    }
  } // internal sealed class ObjectFormPresenter : ModalFormBase<object> { ... }
} // namespace Dialogs2
