/*
 * Drives the main window: it builds five sub-presenters that share one CommandRegistry, maps each
 * StatusCode to a handler, and reacts to three message-bus topics. A command runs its handler,
 * which changes the document, AppData, the rule dictionary or the data store. Handlers then
 * publish bus keys that other components act on, ending with RefreshMessage so UpdateTitle
 * rewrites the layout's caption and visibility. The layout is supplied after construction through
 * BindTrayIcon. Device reads and writes run asynchronously and hand a Progress object to the bus
 * under ProgressFormKey. Dispose releases the sub-presenters, the subscriptions and the registry.
 */
using App.Config;
using App.Configuration;
using App.Contracts;
using App.Converters;
using App.Core;
using App.Reports;
using App.Reports.Grouping;
using App.Stages;
using App.Storage;
using Bindings;
using CUNCA;
using Dialogs2;
using Editors;
using OFF9GZ;
using Printing;
using Resources;
using Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Shell
{
	internal sealed class MainPresenter : IDisposable
	{
		/// <summary>
		/// These six getters return fields assigned once during construction. The constructor and
		/// Dispose go through them rather than reading the fields directly.
		/// </summary>
		public Presenter GetRibbon()
		{
			return this.ribbon;
		}

		public PageStateSynchronizer GetStatusBar()
		{
			return this.statusBar;
		}

		public ToolbarStateUpdater GetSessionPanel()
		{
			return this.sessionPanel;
		}

		public StatusSynchronizer GetShortcuts()
		{
			return this.shortcuts;
		}

		public PageTextUpdater GetRecentList()
		{
			return this.recentList;
		}

		public CommandRegistry GetCommands()
		{
			return this.commands;
		}

		/// <summary>
		/// The commands field initializer runs before this body, so GetCommands() is already
		/// non-null when it is handed to the sub-presenters. UpdateTitle is subscribed to RefreshMessage, and
		/// that is why most handlers publish RefreshMessage after changing state.
		/// </summary>
		public MainPresenter(ParameterRegistry parameterRegistry, DocumentController documentController, DataStore dataStore, ConverterRegistry converterRegistry, RuleDictionary ruleDictionary, StartupPrompt startupPrompt, BatchOperationRunner batchRunner, JobStateAdapter jobStateAdapter)
		{
			this.parameterRegistry = parameterRegistry;
			this.documentController = documentController;
			this.startupPrompt = startupPrompt;
			this.ruleDictionary = ruleDictionary;
			// The ribbon built below is given this.dataStore, so this assignment has to stay ahead
			// of it or the ribbon would receive null.
			this.dataStore = dataStore;
			this.batchRunner = batchRunner;
			// The zoom is passed as a delegate, so the ribbon reads AppData's current value on
			// each call and sees changes made later by ApplyZoom.
			this.ribbon = new Presenter(parameterRegistry, ruleDictionary, converterRegistry, this.dataStore, () => AppData.GetZoom());
			// The status bar, session panel and shortcuts all receive the same registry instance
			// that RegisterCommands fills below.
			this.statusBar = new PageStateSynchronizer(parameterRegistry, documentController, ruleDictionary, converterRegistry, this.GetCommands());
			this.sessionPanel = new ToolbarStateUpdater(documentController, ruleDictionary, startupPrompt, this.GetCommands());
			this.shortcuts = new StatusSynchronizer(this.GetCommands(), jobStateAdapter);
			this.recentList = new PageTextUpdater(jobStateAdapter, parameterRegistry, converterRegistry);
			// Commands are registered before the Changed handler is attached, so the Code28 call
			// made by OnDocumentChanged always finds its handler.
			this.RegisterCommands();
			documentController.AddChanged(new EventHandler(this.OnDocumentChanged));
			// The subscription tokens are kept so Dispose can detach all three handlers.
			this.subscriptions = new IDisposable[]
			{
				MessageBusHolder.Bus().Subscribe(Messages2.ClosingKey(), new Action<object>(this.OnClosing)),
				MessageBusHolder.Bus().Subscribe(Messages2.RefreshMessage(), new Action(this.UpdateTitle)),
				MessageBusHolder.Bus().Subscribe(Messages2.OldTableValue(), new Action<object>(this.OnCellValueMessage))
			};
		}

		/// <summary>
		/// Must run before any RefreshMessage message, close, or Code10 command, because UpdateTitle,
		/// OnClosing and OnExit dereference layout. It restores the bounds and limit that
		/// OnClosing stores.
		/// </summary>
		public void BindTrayIcon(ILayout layout)
		{
			this.layout = layout;
			this.layout.SetBounds(AppData.GetWindowBounds());
			this.layout.SetSpacing(AppData.GetLimit());
		}

		/// <summary>
		/// Each StatusCode gets one handler. Codes that take an argument use
		/// ActionHandler&lt;T&gt;: Code28 takes a page string, Code38 a cell and value tuple, and
		/// Code48 a cell. Code4 to Code7 open recent entries 0 to 3. Code20 to Code26 switch to
		/// slots in the order 13, 7, 8, 9, 10, 11, 12, so Code20 selects slot 13 and Code21 selects
		/// slot 7.
		/// </summary>
		private void RegisterCommands()
		{
			this.GetCommands().Register(StatusCode.Code0, new ParameterlessHandler(new Action(this.OnNew)));
			this.GetCommands().Register(StatusCode.Code1, new ParameterlessHandler(new Action(this.OnOpen)));
			this.GetCommands().Register(StatusCode.Code2, new ParameterlessHandler(new Action(this.OnSave)));
			this.GetCommands().Register(StatusCode.Code3, new ParameterlessHandler(new Action(this.OnSaveAs)));
			this.GetCommands().Register(StatusCode.Code8, new ParameterlessHandler(new Action(this.OnRunBatchDefault)));
			this.GetCommands().Register(StatusCode.Code9, new ParameterlessHandler(new Action(this.OnRunBatchActive)));
			this.GetCommands().Register(StatusCode.Code4, new ParameterlessHandler(new Action(this.OnOpenRecent0)));
			this.GetCommands().Register(StatusCode.Code5, new ParameterlessHandler(new Action(this.OnOpenRecent1)));
			this.GetCommands().Register(StatusCode.Code6, new ParameterlessHandler(new Action(this.OnOpenRecent2)));
			this.GetCommands().Register(StatusCode.Code7, new ParameterlessHandler(new Action(this.OnOpenRecent3)));
			this.GetCommands().Register(StatusCode.Code10, new ParameterlessHandler(new Action(this.OnExit)));
			this.GetCommands().Register(StatusCode.Code11, new ParameterlessHandler(delegate()
			{
				// Toggling and then publishing RefreshMessage makes UpdateTitle apply the new visibility to
				// the layout.
				AppData.SetEnabled(!AppData.IsEnabled());
				MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
			}));
			// Code12, Code18 and Code29 only publish a bus key. The presenter does no other work
			// for them.
			this.GetCommands().Register(StatusCode.Code12, new ParameterlessHandler(delegate()
			{
				MessageBusHolder.Bus().Publish(Messages2.OptionsKey(), null);
			}));
			this.GetCommands().Register(StatusCode.Code13, new ParameterlessHandler(new Action(this.OnToggleStartupPrompt)));
			this.GetCommands().Register(StatusCode.Code14, new ParameterlessHandler(new Action(this.SyncAll)));
			this.GetCommands().Register(StatusCode.Code15, new ParameterlessHandler(new Action(this.CheckAndReport)));
			this.GetCommands().Register(StatusCode.Code16, new ParameterlessHandler(new Action(this.RefreshData)));
			this.GetCommands().Register(StatusCode.Code17, new ParameterlessHandler(new Action(this.ConfirmAndSave)));
			this.GetCommands().Register(StatusCode.Code20, new ParameterlessHandler(new Action(this.OnSlot13)));
			this.GetCommands().Register(StatusCode.Code21, new ParameterlessHandler(new Action(this.OnSlot7)));
			this.GetCommands().Register(StatusCode.Code22, new ParameterlessHandler(new Action(this.OnSlot8)));
			this.GetCommands().Register(StatusCode.Code23, new ParameterlessHandler(new Action(this.OnSlot9)));
			this.GetCommands().Register(StatusCode.Code24, new ParameterlessHandler(new Action(this.OnSlot10)));
			this.GetCommands().Register(StatusCode.Code25, new ParameterlessHandler(new Action(this.OnSlot11)));
			this.GetCommands().Register(StatusCode.Code26, new ParameterlessHandler(new Action(this.OnSlot12)));
			this.GetCommands().Register(StatusCode.Code18, new ParameterlessHandler(delegate()
			{
				MessageBusHolder.Bus().Publish(Messages2.MainFormKey(), null);
			}));
			this.GetCommands().Register(StatusCode.Code27, new ParameterlessHandler(delegate()
			{
				MessageBusHolder.Bus().Publish(Messages2.ConnectionFormKey(), null);
				MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
			}));
			this.GetCommands().Register(StatusCode.Code92, new ParameterlessHandler(new Action(this.OnExportAllTables)));
			// OnDocumentChanged also executes this command, passing SettingNames.SettingValue01 as
			// the page.
			this.GetCommands().Register(StatusCode.Code28, new ActionHandler<string>(new Action<string>(this.OnChangePage)));
			this.GetCommands().Register(StatusCode.Code29, new ParameterlessHandler(delegate()
			{
				MessageBusHolder.Bus().Publish(Messages2.ShowHelpKey(), null);
			}));
			this.GetCommands().Register(StatusCode.Code31, new ParameterlessHandler(new Action(this.OnZoom1)));
			this.GetCommands().Register(StatusCode.Code32, new ParameterlessHandler(new Action(this.OnZoom2)));
			this.GetCommands().Register(StatusCode.Code33, new ParameterlessHandler(new Action(this.OnZoom3)));
			this.GetCommands().Register(StatusCode.Code34, new ParameterlessHandler(new Action(this.OnZoom4)));
			this.GetCommands().Register(StatusCode.Code35, new ParameterlessHandler(new Action(this.OnZoom5)));
			this.GetCommands().Register(StatusCode.Code38, new ActionHandler<ValueTuple<CellReference, object>>(new Action<ValueTuple<CellReference, object>>(this.OnSetCellValue)));
			this.GetCommands().Register(StatusCode.Code48, new ActionHandler<CellReference>(new Action<CellReference>(delegate(CellReference cell)
			{
			})));
		}

		/// <summary>
		/// The caption is built from the document's file name, then the Messages2.fqf() text, then
		/// ResourceText004. Visibility follows the same AppData flag that Code11 toggles.
		/// </summary>
		private void UpdateTitle()
		{
			this.layout.SetName(this.documentController.GetFileName() + Messages2.fqf() + ResourceStrings.ResourceText004);
			this.layout.SetVisible(AppData.IsEnabled());
		}

		/// <summary>
		/// A null cell is ignored without notice. When EvaluateFlag fails, StatusHiddenTopic is published and the
		/// value is left as it was.
		/// </summary>
		private void SetCellValue(CellReference cell, object value)
		{
			if (cell == null)
			{
				return;
			}
			if (!CellReference.EvaluateFlag(cell, this.parameterRegistry))
			{
				MessageBusHolder.Bus().Publish(Messages2.StatusHiddenTopic(), null);
				return;
			}
			// EntriesFor returns the entries for the cell's key, and the column index picks one by
			// position; a ColumnIndex of 2 selects the third entry. RefreshMessage is published
			// only on this successful path.
			this.parameterRegistry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].ExecuteWithArgument(value);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		/// <summary>
		/// PromptFlag takes the command-line flag's value after the switch, as after each reset in
		/// DocumentController, so a new slot asks again unless the command line said not to. If slot
		/// equals GetExportOptions().GetCopies(), nothing happens and no confirmation is raised.
		/// </summary>
		private void SwitchToSlot(int slot)
		{
			// The flag is read before the early return and the switch, so the value restored
			// afterwards is the one in force when the command started.
			bool cpf = this.startupPrompt.CommandLineFlag().IsEnabled();
			// If GetCopies() returns 9 and Code23 (slot 9) runs, the method returns here with no
			// prompt and no RefreshMessage.
			if (slot == AppData.GetExportOptions().GetCopies())
			{
				return;
			}
			CancelEventArgs cancelEventArgs = new CancelEventArgs();
			// Cancel is read right after publishing, so a handler has to set it before Publish
			// returns or the switch goes ahead.
			MessageBusHolder.Bus().Publish(Messages2.ConfirmDiscardKey(), new ValueTuple<string, CancelEventArgs>(ResourceStrings.ResourceText082, cancelEventArgs));
			if (cancelEventArgs.Cancel)
			{
				return;
			}
			this.documentController.SwitchSlot(slot, true);
			this.startupPrompt.PromptFlag().SetEnabled(cpf);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		/// <summary>
		/// No-op when the percent is unchanged, so Clear only runs on a real change. The OnZoom
		/// handlers still publish RefreshMessage either way.
		/// </summary>
		private void ApplyZoom(Stage stage)
		{
			int num = ZoomTable.GetZoomPercent(stage, false);
			if (AppData.GetZoom() == num)
			{
				return;
			}
			AppData.SetZoom(num);
			// Session state is cleared only after the new percent has been stored.
			AppData.GetSessionState().Clear();
		}

		/// <summary>
		/// The active-only branch is a lazy query, so it reads the rules when RunBatch enumerates
		/// it and may yield nothing. Otherwise exactly one key, DefaultKey, is returned.
		/// </summary>
		private static IEnumerable<string> GetTargetKeys(RuleDictionary rules, bool activeOnly)
		{
			if (activeOnly)
			{
				return from z in rules
				where z.Value.IsActive
				select z.Key;
			}
			return new string[]
			{
				rules.DefaultKey
			};
		}

		/// <summary>
		/// The sub-presenters are released first, then the three bus subscriptions, and the shared
		/// registry last, after every component it was handed to has been disposed.
		/// </summary>
		public void Dispose()
		{
			this.GetRibbon()?.Dispose();
			this.GetStatusBar()?.Dispose();
			this.GetSessionPanel()?.Dispose();
			this.GetShortcuts()?.Dispose();
			this.GetRecentList()?.Dispose();
			SequenceExtensions.DisposeAll<IDisposable>(this.subscriptions);
			this.GetCommands().Dispose();
		}

		private void OnDocumentChanged(object sender, EventArgs e)
		{
			// Each document change runs the page command with a fixed setting value, so
			// OnChangePage resets the rule dictionary's default key and the ribbon page.
			this.GetCommands().Execute(StatusCode.Code28, SettingNames.SettingValue01);
		}

		private void OnClosing(object e)
		{
			// A payload that is not a CancelEventArgs is ignored, and the close goes ahead without
			// saving window state.
			CancelEventArgs cancelEventArgs = e as CancelEventArgs;
			if (cancelEventArgs == null)
			{
				return;
			}
			// Only a Cancel answer stops the close. Any other result falls through and stores the
			// layout state.
			if (this.documentController.ConfirmDiscard(false) == DialogResult.Cancel)
			{
				cancelEventArgs.Cancel = true;
				return;
			}
			// Bounds, spacing and ribbon selections are saved only when the close is allowed, and
			// BindTrayIcon reads the bounds and spacing back.
			AppData.SetWindowBounds(this.layout.Bounds());
			AppData.SetLimit(this.layout.Spacing());
			this.GetRibbon().SaveSelections();
		}

		private void OnCellValueMessage(object e)
		{
			// This is a direct unboxing cast. A payload of another type throws
			// InvalidCastException, and a null payload throws NullReferenceException.
			ValueTuple<CellReference, object> valueTuple = (ValueTuple<CellReference, object>)e;
			CellReference item = valueTuple.Item1;
			object item2 = valueTuple.Item2;
			this.SetCellValue(item, item2);
		}

		/// <summary>
		/// Unlike the open and save handlers, this one does not publish EndEditKey before changing
		/// the document.
		/// </summary>
		private void OnNew()
		{
			this.documentController.NewDocument();
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnOpen()
		{
			// EndEditKey is published before the document operation and RefreshMessage after it,
			// the same pattern as the save and recent-file handlers.
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			this.documentController.OpenDocument();
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnSave()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			// A document that already has a path is saved to that path. Otherwise the Save As flow
			// runs.
			if (this.documentController.HasFilePath())
			{
				this.documentController.SaveFile(this.documentController.GetFilePath());
			}
			else
			{
				this.documentController.SaveAs();
			}
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnSaveAs()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			this.documentController.SaveAs();
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnRunBatchDefault()
		{
			// Only the rule dictionary's DefaultKey is run, and OnChangePage sets that key.
			this.batchRunner.RunBatch(MainPresenter.GetTargetKeys(this.ruleDictionary, false));
		}

		private void OnRunBatchActive()
		{
			// The keys of every active rule are run. The query is evaluated inside RunBatch and
			// may be empty.
			this.batchRunner.RunBatch(MainPresenter.GetTargetKeys(this.ruleDictionary, true));
		}

		private void OnOpenRecent0()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			// The four recent-file handlers differ only in the index passed to GetItem.
			this.documentController.OpenFile(AppData.GetRecentFiles().GetItem(0));
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnOpenRecent1()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			this.documentController.OpenFile(AppData.GetRecentFiles().GetItem(1));
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnOpenRecent2()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			this.documentController.OpenFile(AppData.GetRecentFiles().GetItem(2));
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnOpenRecent3()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			this.documentController.OpenFile(AppData.GetRecentFiles().GetItem(3));
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnExit()
		{
			this.layout.Close();
		}

		private void OnToggleStartupPrompt()
		{
			// This toggles the prompt's own active state, not the PromptFlag that SwitchToSlot and
			// ConfirmAndSave use.
			this.startupPrompt.SetActive(!this.startupPrompt.IsActive());
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		/// <summary>
		/// Because this is async void, the registry call returns at the first await. An exception
		/// from the device read surfaces on the synchronization context, not to the caller.
		/// </summary>
		private async void SyncAll()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			if (this.dataStore.CheckBeforeRead())
			{
				Progress<ProgressInfo> progress = new Progress<ProgressInfo>();
				// The job starts before ProgressFormKey is published, so reports can fire before any
				// subscriber has attached to this Progress.
				Task task = this.ReportProgressAsync(progress);
				MessageBusHolder.Bus().Publish(Messages2.ProgressFormKey(), new ValueTuple<string, Progress<ProgressInfo>>(ResourceStrings.ResourceText051, progress));
				await task;
			}
			// RefreshMessage is published whether or not CheckBeforeRead allowed the read.
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private async Task ReportProgressAsync(IProgress<ProgressInfo> progress)
		{
			await this.dataStore.ReadFromDeviceAsync(progress);
			// A default ProgressInfo is reported after the read completes, as this method's last
			// report. Progress<T> posts each report to the context captured when it was created.
			progress.Report(new ProgressInfo());
		}

		private async void CheckAndReport()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			// An empty rule dictionary gives false, and that value is passed to CheckBeforeWrite.
			bool hasMatchingRows = this.ruleDictionary.Any((KeyValuePair<string, ConditionalRule> z) => z.Value.HasMatchingRow);
			if (this.dataStore.CheckBeforeWrite(hasMatchingRows))
			{
				Progress<ProgressInfo> progress = new Progress<ProgressInfo>();
				Task task = this.ReportAsync(progress);
				MessageBusHolder.Bus().Publish(Messages2.ProgressFormKey(), new ValueTuple<string, Progress<ProgressInfo>>(ResourceStrings.ResourceText052, progress));
				await task;
			}
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private async Task ReportAsync(IProgress<ProgressInfo> progress)
		{
			await this.dataStore.WriteToDeviceAsync(progress);
			// This mirrors ReportProgressAsync for the write direction, with the same final empty
			// report.
			progress.Report(new ProgressInfo());
		}

		/// <summary>
		/// ObjectFormKey is published only when CompareWithDeviceAsync() completes with true.
		/// </summary>
		private async void RefreshData()
		{
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			// Unlike the other device handlers, no RefreshMessage follows this comparison.
			if (await this.dataStore.CompareWithDeviceAsync())
			{
				MessageBusHolder.Bus().Publish(Messages2.ObjectFormKey(), null);
			}
		}

		/// <summary>
		/// The confirmation is skipped when PromptFlag().IsEnabled() is already true. PromptFlag is set
		/// only when the store call ran and returned true; if CheckBeforeRead() is false the flag stays false.
		/// </summary>
		private async void ConfirmAndSave()
		{
			if (!this.startupPrompt.PromptFlag().IsEnabled())
			{
				CancelEventArgs cancelEventArgs = new CancelEventArgs();
				MessageBusHolder.Bus().Publish(Messages2.ConfirmDiscardKey(), new ValueTuple<string, CancelEventArgs>(ResourceStrings.ResourceText081, cancelEventArgs));
				if (cancelEventArgs.Cancel)
				{
					return;
				}
			}
			MessageBusHolder.Bus().Publish(Messages2.EndEditKey(), null);
			bool flag = false;
			if (this.dataStore.CheckBeforeRead())
			{
				Progress<ProgressInfo> progress = new Progress<ProgressInfo>();
				// The read's bool result comes back through this task and decides whether
				// PromptFlag is set.
				Task<bool> task = this.TrackProgressAsync(progress);
				MessageBusHolder.Bus().Publish(Messages2.ProgressFormKey(), new ValueTuple<string, Progress<ProgressInfo>>(ResourceStrings.ResourceText051, progress));
				flag = await task;
			}
			if (flag)
			{
				this.startupPrompt.PromptFlag().SetEnabled(true);
			}
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		/// <summary>
		/// This is the same as ReportProgressAsync, except that it passes the read's result on to
		/// ConfirmAndSave.
		/// </summary>
		private async Task<bool> TrackProgressAsync(IProgress<ProgressInfo> progress)
		{
			bool result = await this.dataStore.ReadFromDeviceAsync(progress);
			progress.Report(new ProgressInfo());
			return result;
		}

		/// <summary>
		/// The slot handlers only pass a fixed number to SwitchToSlot, which does the comparison,
		/// the confirmation and the switch.
		/// </summary>
		private void OnSlot13()
		{
			this.SwitchToSlot(13);
		}

		private void OnSlot7()
		{
			this.SwitchToSlot(7);
		}

		private void OnSlot8()
		{
			this.SwitchToSlot(8);
		}

		private void OnSlot9()
		{
			this.SwitchToSlot(9);
		}

		private void OnSlot10()
		{
			this.SwitchToSlot(10);
		}

		private void OnSlot11()
		{
			this.SwitchToSlot(11);
		}

		private void OnSlot12()
		{
			this.SwitchToSlot(12);
		}

		private void OnExportAllTables()
		{
			this.parameterRegistry.ExportAllTables();
		}

		private void OnChangePage(string page)
		{
			// StatusClearedTopic goes out before the key and page change, and RefreshMessage after
			// it, so the title is rebuilt from the new state.
			MessageBusHolder.Bus().Publish(Messages2.StatusClearedTopic(), null);
			this.ruleDictionary.SetDefaultKey(page);
			this.GetRibbon().ChangePage(page);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnZoom1()
		{
			// Code31 to Code35 map to Percent60, Percent80, Percent100, Percent120 and Percent150
			// in that order.
			this.ApplyZoom(Stage.Percent60);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnZoom2()
		{
			this.ApplyZoom(Stage.Percent80);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnZoom3()
		{
			this.ApplyZoom(Stage.Percent100);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnZoom4()
		{
			this.ApplyZoom(Stage.Percent120);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void OnZoom5()
		{
			this.ApplyZoom(Stage.Percent150);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		/// <summary>
		/// The Code38 command and the OldTableValue bus message both end in SetCellValue, so both
		/// get the same null and flag checks.
		/// </summary>
		private void OnSetCellValue(ValueTuple<CellReference, object> e)
		{
			this.SetCellValue(e.Item1, e.Item2);
		}

		private readonly ParameterRegistry parameterRegistry;

		private readonly DocumentController documentController;

		/// <summary>
		/// The layout is not readonly. It is null until BindTrayIcon assigns it.
		/// </summary>
		private ILayout layout;

		private readonly StartupPrompt startupPrompt;

		private readonly RuleDictionary ruleDictionary;

		/// <summary>
		/// This holds the three bus subscription tokens, and Dispose disposes each of them.
		/// </summary>
		private readonly IEnumerable<IDisposable> subscriptions;

		private readonly BatchOperationRunner batchRunner;

		private readonly DataStore dataStore;

		private readonly Presenter ribbon;

		private readonly PageStateSynchronizer statusBar;

		private readonly ToolbarStateUpdater sessionPanel;

		private readonly StatusSynchronizer shortcuts;

		private readonly PageTextUpdater recentList;

		private readonly CommandRegistry commands = new CommandRegistry();
	}
}
