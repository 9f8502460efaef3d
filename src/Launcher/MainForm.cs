/*
 * Builds every service the main window needs, wires them to the message bus, then binds the
 * presenters to the controls the designer created. The constructor calls InitUi after
 * InitializeComponent, so every control field already exists here. Objects are created in
 * dependency order: the prompt, register bank and document controller come first, and the
 * parameter registry, converters and rules are then shared by most presenters. Bus subscriptions
 * are disposed when the form is disposed. The static factories build the converter registry keyed
 * by CodeKind, one conditional rule per report sheet, and a document controller with a slot
 * already loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Collections;
using App.Configuration;
using App.Contracts;
using App.Converters;
using CUNCA;
using App.Options;
using OFF9GZ;
using App.Printing2;
using App.Reports;
using App.Reports.Grouping;
using App.Shell;
using App.Storage;
using Bindings;
using Constants2;
using App.Core;
using Dialogs2;
using Grid;
using GridExtensions;
using Printing;
using Resources;
using Utilities;
using WindowLayout;
using SplitContainer = System.Windows.Forms.SplitContainer;

namespace Launcher
{
    /// <seealso cref="System.Windows.Forms.Form" />
    internal partial class MainForm
    {
        /// <summary>
        /// Initializes the user interface.
        /// </summary>
        private void InitUi()
        {
            var messageBox = new MessageBoxService(this);
            var prompt = CreateStartupPrompt(messageBox);
            // Runs before the prompt is passed to any other object, so all of them receive it
            // already configured from the command line.
            prompt.ApplyCommandLine();
            var registerBank = new RegisterBank(prompt);
            // The document controller needs the register bank and prompt, and the data store needs
            // the controller, so these lines cannot be reordered.
            var documentController = CreateDocumentController(registerBank, prompt, messageBox);
            var dataStore = new DataStore(registerBank, documentController, prompt, messageBox);
            var parameterRegistry = GetParameterRegistry(registerBank);
            var printer = new DocumentPrinter();
            // One help path, formatted with the invariant culture from the startup directory and a
            // file name, is shared by the lookup, help and topic launchers.
            var installationPath = System.FormattableString.Invariant(FormattableStringFactory.Create(Messages2.HelpPathFormat(), Application.StartupPath, Messages2.HelpFileName()));
            // Converters must exist before the rule dictionary, because each rule takes them.
            var converters = CreateConverterRegistry(parameterRegistry);
            var rules = CreateRuleDictionary(ReportLayouts.GetAllSheets(), parameterRegistry, converters);
            var connectionForm = new ConnectionFormPresenter(this, prompt, messageBox);
            var lookupLauncher = new LookupWindowLauncher(this, installationPath);
            var helpLauncher = new HelpLauncher(this, installationPath, messageBox);
            var topicLauncher = new HelpTopicLauncher(installationPath, lookupLauncher, messageBox);
            var jobState = new JobStateAdapter(printer);
            var printDialogs = new PrintDialogFactory();
            // The preview presenter shares jobState with the printer, and the same jobState
            // instance is handed to MainPresenter later.
            var batchRunner = new BatchOperationRunner(
                new PrintPreviewPresenter(this, jobState, printDialogs, parameterRegistry, converters),
                messageBox, printer, documentController, parameterRegistry, converters
            );
            var objectForm = new ObjectFormPresenter(this, parameterRegistry, converters, rules, dataStore);
            var progressForm = new ProgressFormPresenter(this);
            var optionsLauncher = new OptionsDialogLauncher(this);
            var closingConfirmation = new ClosingConfirmation(this, ResourceStrings.ResourceText004);
            var mainFormController = new MainFormController(this, rules, prompt, parameterRegistry, dataStore, converters);

            // Handlers that take an object argument cast it directly, so a publisher sending any
            // other payload type gets an InvalidCastException. The topic handler accepts null,
            // because it casts to a nullable FieldId.
            var subscriptions = new IDisposable[]
            {
                MessageBusHolder.Bus().Subscribe(Messages2.BeginEditKey(), () => summaryPanel.Grid.BeginEdit(true)),
                MessageBusHolder.Bus().Subscribe(Messages2.EndEditKey(), () => summaryPanel.Grid.EndEdit()),
                MessageBusHolder.Bus().Subscribe(Messages2.ShowHelpKey(), () => helpLauncher.ShowHelp()),
                MessageBusHolder.Bus().Subscribe(Messages2.ShowTopicKey(), (object arg) => topicLauncher.ShowTopic((FieldId?)arg)),
                MessageBusHolder.Bus().Subscribe(Messages2.ObjectFormKey(), () => objectForm.ShowForm(null)),
                MessageBusHolder.Bus().Subscribe(Messages2.ProgressFormKey(), (object arg) => progressForm.ShowForm(((string, Progress<ProgressInfo>))arg)),
                MessageBusHolder.Bus().Subscribe(Messages2.OptionsKey(), () => optionsLauncher.ShowOptions()),
                MessageBusHolder.Bus().Subscribe(Messages2.ConnectionFormKey(), () => connectionForm.ShowForm(null)),
                MessageBusHolder.Bus().Subscribe(Messages2.ConfirmDiscardKey(), (object arg) =>
                {
                    // The payload must be a boxed (string, CancelEventArgs) tuple, and it is
                    // unpacked before being passed on.
                    var (text, cancelArgs) = ((string, CancelEventArgs))arg;
                    closingConfirmation.ConfirmDiscard(text, cancelArgs);
                }),
                MessageBusHolder.Bus().Subscribe(Messages2.MainFormKey(), () => mainFormController.ShowOrClose()),
                MessageBusHolder.Bus().Subscribe(Messages2.SuspendRedrawKey(), () => ControlRedrawExtensions.SuspendRedraw(summaryPanel)),
                MessageBusHolder.Bus().Subscribe(Messages2.ResumeRedrawKey(), () => ControlRedrawExtensions.ResumeRedraw(summaryPanel)),
                MessageBusHolder.Bus().Subscribe(Messages2.RegisterUpdateKey(), () => registerBank.ApplyRegisterUpdate(ViewMode.Default, CheckValueUpdate.Kind1, prompt.PromptFlag().IsEnabled(), AppData.GetExportOptions().GetCopies()))
            };
            // Ends every subscription when the form is disposed, so no handler can reach the grid
            // or the dialogs after teardown.
            Disposed += (_, __) => SequenceExtensions.DisposeAll(subscriptions);

            // Until this line model is null, so the constructor's Disposed handler uses a
            // null-conditional call.
            model = new MainPresenter(parameterRegistry, documentController, dataStore, converters, rules, prompt, batchRunner, jobState);
            // StatusClearedTopic is published here when the form is first shown, and also at the end
            // of this method.
            Shown += (_, __) => MessageBusHolder.Bus().Publish(Messages2.StatusClearedTopic(), null);
            model.BindTrayIcon(new WindowLayoutAdapter(this, splitContainer));
            sheetPresenter = new SheetPresenter(summaryPanel, model.GetRibbon(), converters);
            // These four assignments replace the null presenters set by InitializeComponent, so
            // the controls have no presenter until this point.
            treeView.SetPresenter(model.GetStatusBar());
            menuBar.SetMenuModel(model.GetSessionPanel());
            toolbar.Presenter = model.GetShortcuts();
            statusBar.Presenter = model.GetRecentList();
            // Initial commands run only after all views are bound, so any updates they trigger
            // reach live controls.
            model.GetCommands().Execute(StatusCode.Code28, SettingNames.SettingValue01);
            model.GetShortcuts().Submit(LabelResources.TitleText);
            model.GetRecentList().ApplyFilter(PrintKeys.PageNumberText);
            MessageBusHolder.Bus().Publish(Messages2.StatusClearedTopic(), null);
        }

        /// <summary>
        /// Returns a prompt that is already active, before its command line is applied.
        /// </summary>
        private StartupPrompt CreateStartupPrompt(MessageBoxService messageBox)
        {
            var prompt = new StartupPrompt(messageBox);
            prompt.SetActive(true);
            return prompt;
        }

        /// <summary>
        /// For each sheet, collects every field id that any cell in any group row refers to,
        /// skipping cells without a source and dropping duplicates. For example, cells whose
        /// sources are A, null, A and B produce [A, B]. That array is stored with the sheet's
        /// visibility and formatter under the sheet key.
        /// </summary>
        private static RuleDictionary CreateRuleDictionary(IEnumerable<KeyValuePair<string, FormatRule>> sheets, ParameterRegistry registry, ConverterRegistry converters)
        {
            var rules = new RuleDictionary();
            foreach (var sheet in sheets)
            {
                FieldId[] fieldIds = sheet.Value.GetRules().GetGroups()
                    .SelectMany(row => row.Rows)
                    .SelectMany(cells => cells.Cells)
                    .Select(style => style.GetSource())
                    .Where(id => id.HasValue)
                    .Distinct()
                    .Select(id => id.Value)
                    .ToArray();
                var rule = new ConditionalRule(sheet.Value.GetVisible(), sheet.Value.GetFormatter(), fieldIds, registry, converters);
                rules.Add(sheet.Key, rule);
            }
            return rules;
        }

        /// <summary>
        /// The registry is passed into GetConverters while it is still empty, so lookup converters
        /// keep a reference to the same registry that is filled in afterwards.
        /// </summary>
        private static ConverterRegistry CreateConverterRegistry(ParameterRegistry parameters)
        {
            var registry = new ConverterRegistry();
            foreach (var (code, processor) in GetConverters(parameters, registry))
            {
                registry.Register(code, processor);
            }
            return registry;
        }

        private static IEnumerable<(CodeKind, IProcessor)> GetConverters(ParameterRegistry parameters, ConverterRegistry registry)
        {
            // Lookup pairs are added to the list before the fixed pairs, so they are registered
            // first.
            var converters = new List<(CodeKind, IProcessor)>();
            var scaleBy100 = new NullableScaleConverter(1, 100);
            var rounding = new TenthsConverter(5);
            var scaleBy10 = new NullableScaleConverter(2, 10);
            // This has the same arguments as scaleBy10 but is a separate instance. It is
            // registered under three codes, while Code69 gets its own instance.
            var sharedScaleBy10 = new NullableScaleConverter(2, 10);
            // Each text processor wraps its own ScaledIntConverter2 instance, chained through
            // ThenText with a different resource string.
            IProcessor firstText = ConverterExtensions.ThenText(new ScaledIntConverter2(1), ResourceStrings.ResourceText107);
            IProcessor secondText = ConverterExtensions.ThenText(new ScaledIntConverter2(1), ResourceStrings.ResourceText108);
            var modeText = new ModeTextConverter(parameters);
            // The bidirectional map is registered directly as the processor for Code90, mapping
            // the integers 7 through 13 to resource texts in both directions.
            var modeNames = new BidirectionalMap<int, string>(new (int, string)[]
            {
                (7, ResourceStrings.ResourceText007),
                (8, ResourceStrings.ResourceText008),
                (9, ResourceStrings.ResourceText009),
                (10, ResourceStrings.ResourceText010),
                (11, ResourceStrings.ResourceText011),
                (12, ResourceStrings.ResourceText012),
                (13, ResourceStrings.ResourceText006)
            });
            var intToString = new IntToStringConverter();
            var scaledInt = new ScaledIntConverter();
            var statusFlags = new StatusFlagsConverter();
            var percent30 = new PercentageConverter(3.0m, 2);
            var percent33 = new PercentageConverter(3.3m, 2);
            var percent1626 = new PercentageConverter(16.26m, 2);
            var percent2574 = new PercentageConverter(25.74m, 2);
            var resistanceTemperature = new ResistanceTemperatureConverter(2);
            var thermistorTemperature = new ThermistorTemperatureConverter(2);

            converters.AddRange(GetLookupConverters(parameters, registry));
            converters.Add((CodeKind.Code0, new ScaledIntConverter2(0)));
            converters.Add((CodeKind.Code10, new DurationConverter()));
            converters.Add((CodeKind.Code1, secondText));
            converters.Add((CodeKind.Code2, firstText));
            converters.Add((CodeKind.Code19, scaleBy100));
            converters.Add((CodeKind.Code69, scaleBy10));
            converters.Add((CodeKind.Code70, sharedScaleBy10));
            converters.Add((CodeKind.Code71, sharedScaleBy10));
            converters.Add((CodeKind.Code72, sharedScaleBy10));
            converters.Add((CodeKind.Code65, rounding));
            converters.Add((CodeKind.Code11, new QuotientRemainderConverter(1000u, 100u, 5, 1)));
            converters.Add((CodeKind.Code12, new QuotientRemainderConverter(1000u, 1u, 5, 3)));
            converters.Add((CodeKind.Code78, modeText));
            converters.Add((CodeKind.Code56, new SeparatedIntConverter(Messages2.GroupSeparator())));
            converters.Add((CodeKind.Code36, new SeparatedIntConverter(ResourceStrings.ResourceText106)));
            converters.Add((CodeKind.Code57, new SeparatedNumberConverter(ResourceStrings.ResourceText106)));
            converters.Add((CodeKind.Code66, new LatitudeConverter()));
            converters.Add((CodeKind.Code67, new LongitudeConverter()));
            converters.Add((CodeKind.Code90, modeNames));
            converters.Add((CodeKind.Code83, intToString));
            converters.Add((CodeKind.Code91, scaledInt));
            converters.Add((CodeKind.Code58, statusFlags));
            converters.Add((CodeKind.Code84, percent30));
            converters.Add((CodeKind.Code85, percent33));
            converters.Add((CodeKind.Code86, percent1626));
            converters.Add((CodeKind.Code87, percent2574));
            converters.Add((CodeKind.Code88, resistanceTemperature));
            converters.Add((CodeKind.Code89, thermistorTemperature));
            return converters;
        }

        /// <summary>
        /// Builds one LookupConverter for each descriptor kind, using the descriptor's entries as
        /// its choices.
        /// </summary>
        private static IEnumerable<(CodeKind, IProcessor)> GetLookupConverters(ParameterRegistry parameters, ConverterRegistry registry)
        {
            var converters = new List<(CodeKind, IProcessor)>();
            foreach (KeyValuePair<CodeKind, HandleCollection> descriptor in DescriptorTable.GetAllDescriptors())
            {
                // Entries whose tag has a key are excluded. The rest become tuples of tag value,
                // first text and the two styles, and Distinct removes duplicates by comparing the
                // tuple components. The query is deferred, so it runs each time LookupConverter
                // enumerates it.
                IEnumerable<(object, string, CellReference, CellReference)> choices = descriptor.Value
                    .Where(entry => !entry.GetTag().HasKey())
                    .Select<ChoiceEntry, (object, string, CellReference, CellReference)>(entry => (entry.GetTag().GetValue(), entry.FirstText(), entry.GetNormalStyle(), entry.GetSelectedStyle()))
                    .Distinct();
                converters.Add((descriptor.Key, new LookupConverter(choices, parameters, registry)));
            }
            return converters;
        }

        private static DocumentController CreateDocumentController(RegisterBank registerBank, StartupPrompt prompt, MessageBoxService messageBox)
        {
            // Column kinds 7 through 13 are given display texts through a keyed lookup, and the
            // controller also receives the register bank, prompt and message box.
            var controller = new DocumentController(new KeyedTextLookup<ColumnKind>(new (ColumnKind, string)[]
            {
                (ColumnKind.Column7, ResourceStrings.ResourceText024),
                (ColumnKind.Column8, ResourceStrings.ResourceText025),
                (ColumnKind.Column9, ResourceStrings.ResourceText026),
                (ColumnKind.Column10, ResourceStrings.ResourceText027),
                (ColumnKind.Column11, ResourceStrings.ResourceText028),
                (ColumnKind.Column12, ResourceStrings.ResourceText029),
                (ColumnKind.Column13, ResourceStrings.ResourceText030)
            }), registerBank, prompt, messageBox);
            // The slot is loaded from the export options' copies value before the document is
            // reset, and the controller is returned only after both calls.
            controller.LoadSlot(AppData.GetExportOptions().GetCopies());
            controller.ResetDocument();
            return controller;
        }

        private static ParameterRegistry GetParameterRegistry(RegisterBank registerBank)
        {
            // The parameter registry is the register bank's primary register itself, not a
            // separate object, so changes made through either reference are shared.
            return registerBank.GetPrimaryRegister();
        }
    }
}
