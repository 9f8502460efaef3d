/*
 * Keeps a list of view items in step with the current print job and job position, updating each
 * item by its caption. The constructor subscribes Refresh to the bus refresh message, and Dispose
 * ends that subscription. Callers register items with AddItem and may attach a print job with
 * SetProgress. Each refresh sets status text, check marks and enabled flags on the matching items.
 * Submit clears the items, posts a message to the sink set by SetResultSink, and then publishes
 * the refresh message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.Contracts;
using App.Core;
using App.Printing;
using App.Stages;
using App.Storage;
using Bindings;
using Dialogs2;
using Utilities;

namespace Resources
{
	internal sealed class StatusSynchronizer : IDisposable
	{
		public CommandRegistry ViewContext()
		{
			return this.viewContext;
		}

		/// <summary>
		/// The subscription made here keeps Refresh running on each refresh message until Dispose
		/// is called.
		/// </summary>
		public StatusSynchronizer(CommandRegistry e, JobStateAdapter jobState)
		{
			this.viewContext = e;
			this.jobState = jobState;
			this.subscriptions = new IDisposable[]
			{
				MessageBusHolder.Bus().Subscribe(Messages2.RefreshMessage(), new Action(this.Refresh))
			};
		}

		public void SetResultSink(IMessageSink sink)
		{
			this.resultSink = sink;
		}

		public void AddItem(IViewState item)
		{
			this.items.Add(item);
		}

		/// <summary>
		/// The job may stay null; Refresh then tolerates it through null-conditional calls.
		/// </summary>
		public void SetProgress(IPrintJob job)
		{
			this.printJob = job;
		}

		private void Refresh()
		{
			string text = MessageResources.MessageText17;
			// The page shown is one-based: start page 0 displays as "1". With no job the sum is
			// null, and its ToString gives empty text.
			int? pageNumber = this.printJob?.GetStartPage() + 1;
			this.SetItemStatus(text, pageNumber.ToString() ?? "");
			// The position is formatted with the invariant culture, so position 5 shows as the
			// prefix followed by "5" in every locale.
			this.SetItemStatus(MessageResources.MessageText18, Messages2.fqi() + this.jobState.GetPosition().ToString(CultureInfo.InvariantCulture));
			// Each of these five items is checked when AppData.GetStartPage() equals that item's
			// preset value from ZoomTable.
			this.SetItemChecked(MessageResources.MessageText33, AppData.GetStartPage() == ZoomTable.Presets[Stage.Percent60]);
			this.SetItemChecked(MessageResources.MessageText34, AppData.GetStartPage() == ZoomTable.Presets[Stage.Percent80]);
			this.SetItemChecked(MessageResources.MessageText35, AppData.GetStartPage() == ZoomTable.Presets[Stage.Percent100]);
			this.SetItemChecked(MessageResources.MessageText36, AppData.GetStartPage() == ZoomTable.Presets[Stage.Percent120]);
			this.SetItemChecked(MessageResources.MessageText37, AppData.GetStartPage() == ZoomTable.Presets[Stage.Percent150]);
			// With no print job, null == value is false, so every range item is unchecked.
			this.SetItemChecked(MessageResources.MessageText24, this.printJob?.GetZoomMode() == PrintRange.Auto);
			this.SetItemChecked(MessageResources.MessageText25, this.printJob?.GetZoomMode() == PrintRange.Zoom500);
			this.SetItemChecked(MessageResources.MessageText26, this.printJob?.GetZoomMode() == PrintRange.Zoom250);
			this.SetItemChecked(MessageResources.MessageText27, this.printJob?.GetZoomMode() == PrintRange.Zoom150);
			this.SetItemChecked(MessageResources.MessageText28, this.printJob?.GetZoomMode() == PrintRange.Zoom100);
			this.SetItemChecked(MessageResources.MessageText29, this.printJob?.GetZoomMode() == PrintRange.Zoom75);
			this.SetItemChecked(MessageResources.MessageText30, this.printJob?.GetZoomMode() == PrintRange.Custom);
			this.SetItemChecked(MessageResources.MessageText31, this.printJob?.GetZoomMode() == PrintRange.Zoom25);
			this.SetItemChecked(MessageResources.MessageText32, this.printJob?.GetZoomMode() == PrintRange.Reverse);
			// The flag is true unless the start page is 0. With no print job, null != 0 is also
			// true, so these items are enabled.
			this.SetItemEnabled(MessageResources.MessageText15, this.printJob?.GetStartPage() != 0);
			this.SetItemEnabled(MessageResources.MessageText16, this.printJob?.GetStartPage() != 0);
			// The last page index is the position minus 1: position 5 means page 4. With no print
			// job, the items are enabled.
			this.SetItemEnabled(MessageResources.MessageText19, this.printJob?.GetStartPage() != this.jobState.GetPosition() - 1);
			this.SetItemEnabled(MessageResources.MessageText20, this.printJob?.GetStartPage() != this.jobState.GetPosition() - 1);
		}

		/// <summary>
		/// SetResultSink must be called first, because Post is called on the stored sink. The items
		/// are cleared before the refresh is published, so this instance's Refresh finds nothing to
		/// update unless items are added again.
		/// </summary>
		public void Submit(string message)
		{
			this.ClearItems();
			this.resultSink.Post(message);
			MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
		}

		private void ClearItems()
		{
			this.items.Clear();
		}

		/// <summary>
		/// Only the first item whose caption matches is changed. A caption with no matching item is
		/// ignored without error.
		/// </summary>
		private void SetItemChecked(string caption, bool value)
		{
			StatusSynchronizer.ItemNameMatcher matcher = new StatusSynchronizer.ItemNameMatcher();
			matcher.ExpectedName = caption;
			IViewState item = this.items.FirstOrDefault(new Func<IViewState, bool>(matcher.MatchesName));
			if (item != null)
			{
				item.SetChecked(value);
			}
		}

		/// <summary>
		/// This lookup matches by caption, the same way as SetItemChecked, so the first matching
		/// item gets the enabled flag.
		/// </summary>
		private void SetItemEnabled(string caption, bool value)
		{
			StatusSynchronizer.ItemFlagMatcher matcher = new StatusSynchronizer.ItemFlagMatcher();
			matcher.ExpectedFlag = caption;
			IViewState item = this.items.FirstOrDefault(new Func<IViewState, bool>(matcher.MatchesFlag));
			if (item != null)
			{
				item.SetEnabled(value);
			}
		}

		/// <summary>
		/// This also matches on caption, so the first matching item receives the text.
		/// </summary>
		private void SetItemStatus(string caption, string value)
		{
			StatusSynchronizer.ItemKeyMatcher matcher = new StatusSynchronizer.ItemKeyMatcher();
			matcher.ExpectedKey = caption;
			IViewState item = this.items.FirstOrDefault(new Func<IViewState, bool>(matcher.MatchesKey));
			if (item != null)
			{
				item.SetStatus(value);
			}
		}

		/// <summary>
		/// Disposing the subscriptions stops later refresh messages from reaching Refresh.
		/// </summary>
		public void Dispose()
		{
			SequenceExtensions.DisposeAll(this.subscriptions);
		}

		private IMessageSink resultSink;

		private IPrintJob printJob;

		/// <summary>
		/// The list order decides which item wins when two items share a caption.
		/// </summary>
		private readonly List<IViewState> items = new List<IViewState>();

		private readonly IEnumerable<IDisposable> subscriptions;

		private readonly JobStateAdapter jobState;

		private readonly CommandRegistry viewContext;

		/// <summary>
		/// Holds the caption for the lookup delegate, so FirstOrDefault can compare each item
		/// against it.
		/// </summary>
		private sealed class ItemNameMatcher
		{
			internal bool MatchesName(IViewState item)
			{
				return item.Caption() == this.ExpectedName;
			}

			public string ExpectedName;
		}

		private sealed class ItemFlagMatcher
		{
			internal bool MatchesFlag(IViewState item)
			{
				return item.Caption() == this.ExpectedFlag;
			}

			public string ExpectedFlag;
		}

		private sealed class ItemKeyMatcher
		{
			internal bool MatchesKey(IViewState item)
			{
				return item.Caption() == this.ExpectedKey;
			}

			public string ExpectedKey;
		}
	}
}
