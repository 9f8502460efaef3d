using System;
using System.Reflection;
using System.Windows.Forms;
using App.Converters;
using App.Core;
using App.Printing2;
using App.Reports;
using App.Reports.Grouping;
using App.Shell;
using Bindings;
using Constants2;
using CUNCA;
using Dialogs2;
using Launcher;
using OFF9GZ;

namespace Tests
{
    /// <summary>
    /// The parts MainForm joins, built as it builds them, for the tests that need them.
    /// </summary>
    internal sealed class MainFormParts
    {
        public readonly MessageBoxService MessageBox;
        public readonly StartupPrompt Prompt;
        public readonly RegisterBank Bank;
        public readonly DocumentController Documents;
        public readonly ParameterRegistry Registry;
        public readonly ConverterRegistry Converters;
        public readonly RuleDictionary Rules;

        /// <param name="prepare">Runs on the registry before the converters and rules are built.</param>
        public MainFormParts(MessageBoxService messageBox, Action<ParameterRegistry> prepare = null)
        {
            MessageBox = messageBox;
            Prompt = new StartupPrompt(messageBox);
            Bank = new RegisterBank(Prompt);
            Documents = new DocumentController(new KeyedTextLookup<ColumnKind>(new (ColumnKind, string)[0]), Bank, Prompt, messageBox);
            Registry = Bank.GetPrimaryRegister();
            prepare?.Invoke(Registry);
            Converters = Call<ConverterRegistry>("CreateConverterRegistry", Registry);
            Rules = Call<RuleDictionary>("CreateRuleDictionary", ReportLayouts.GetAllSheets(), Registry, Converters);
        }

        /// <summary>
        /// One of MainForm's private static factories.
        /// </summary>
        public static T Call<T>(string name, params object[] arguments)
        {
            return (T)typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
        }

        public DataStore NewDataStore()
        {
            return new DataStore(Bank, Documents, Prompt, MessageBox);
        }

        /// <summary>
        /// The model with its printing chain, owned by the given form.
        /// </summary>
        public MainPresenter NewModel(Form owner)
        {
            var printer = new DocumentPrinter();
            var jobState = new JobStateAdapter(printer);
            var batch = new BatchOperationRunner(new PrintPreviewPresenter(owner, jobState, new PrintDialogFactory(), Registry, Converters), MessageBox, printer, Documents, Registry, Converters);
            return new MainPresenter(Registry, Documents, NewDataStore(), Converters, Rules, Prompt, batch, jobState);
        }
    }
}
