/*
 * Owns a CommandRegistry that maps status codes to handlers, which edit item ranges through
 * ItemRangeSync, move the current grid cell, copy a cell, or publish bus messages. The constructor
 * registers those handlers and subscribes UpdateCommandStates to the bus refresh message, where it
 * switches named panel sinks on or off from the current cell's position. Most range handlers
 * finish by publishing a status text and then a RefreshMessage, so the sink states, and any other
 * refresh subscriber, follow each edit. SetSinks has to be called before sink states can change.
 */
namespace Editing {
    internal sealed class GridEditController : System.IDisposable {
        private readonly Bindings.ParameterRegistry parameters;
        private readonly App.Core.ItemRangeSync rangeSync;
        /// <summary>
        /// Null until SetSinks is called; until then every sink update is dropped.
        /// </summary>
        private System.Collections.Generic.IEnumerable<IPanelState> sinks;
        private readonly System.Collections.Generic.IEnumerable<System.IDisposable> subscriptions;
        private Dialogs2.GridCurrentCellAccessor cellAccessor;
        private Dialogs2.ItemFinder itemFinder;
        private readonly Dialogs2.CellClipboardCopier clipboardCopier;
        private readonly Dialogs2.MessageBoxService messageBoxService;
        /// <summary>
        /// Filled once by RegisterCommands in the constructor and disposed together with the
        /// subscription.
        /// </summary>
        private readonly App.Storage.CommandRegistry commands = new App.Storage.CommandRegistry();
        public App.Storage.CommandRegistry Commands {
            get { return commands; }
        }
        public GridEditController(Bindings.ParameterRegistry parameters, App.Core.ItemRangeSync rangeSync, Dialogs2.GridCurrentCellAccessor cellAccessor, Dialogs2.ItemFinder itemFinder, Dialogs2.CellClipboardCopier clipboardCopier, Dialogs2.MessageBoxService messageBoxService) {
            this.parameters = parameters;
            this.rangeSync = rangeSync;
            this.cellAccessor = cellAccessor;
            this.itemFinder = itemFinder;
            this.clipboardCopier = clipboardCopier;
            this.messageBoxService = messageBoxService;
            RegisterCommands();
            // Every RefreshMessage, including those this class publishes after its own edits,
            // re-runs UpdateCommandStates.
            subscriptions = new System.IDisposable[]{App.Core.MessageBusHolder.Bus().Subscribe(Bindings.Messages2.RefreshMessage(), new System.Action(UpdateCommandStates))};
        }
        /// <summary>
        /// Each handler's type argument fixes the payload callers must pass for that code:
        /// ItemRange for most range commands, an (ItemRange, CellReference) tuple for Code51 and
        /// Code52, bool for Code36 and CellReference for Code30. A payload of another type fails
        /// the cast in ActionHandler.
        /// </summary>
        private void RegisterCommands() {
            Commands.Register(App.Storage.StatusCode.Code49, new App.Storage.ActionHandler<App.Core.ItemRange>(OnLoadRange));
            Commands.Register(App.Storage.StatusCode.Code50, new App.Storage.ActionHandler<App.Core.ItemRange>(OnInsertRange));
            Commands.Register(App.Storage.StatusCode.Code51, new App.Storage.ActionHandler<System.ValueTuple<App.Core.ItemRange, App.Reports.Grouping.CellReference>>(OnShiftUp));
            Commands.Register(App.Storage.StatusCode.Code52, new App.Storage.ActionHandler<System.ValueTuple<App.Core.ItemRange, App.Reports.Grouping.CellReference>>(OnShiftDown));
            Commands.Register(App.Storage.StatusCode.Code53, new App.Storage.ActionHandler<App.Core.ItemRange>(OnWriteRange));
            Commands.Register(App.Storage.StatusCode.Code54, new App.Storage.ActionHandler<App.Core.ItemRange>(OnMoveRangeDown));
            Commands.Register(App.Storage.StatusCode.Code55, new App.Storage.ActionHandler<App.Core.ItemRange>(OnMoveRangeUp));
            Commands.Register(App.Storage.StatusCode.Code36, new App.Storage.ActionHandler<bool>(NotifyEnabledChanged));
            // Code37 accepts any parameter, which ParameterlessHandler ignores.
            Commands.Register(App.Storage.StatusCode.Code37, new App.Storage.ParameterlessHandler(OnCopyCell));
            Commands.Register(App.Storage.StatusCode.Code30, new App.Storage.ActionHandler<App.Reports.Grouping.CellReference>(NotifySelectedValueChanged));
        }
        /// <summary>
        /// Replaces the whole set; later state updates search only these sinks.
        /// </summary>
        public void SetSinks(IPanelState[] sinks) {
            this.sinks = sinks;
        }
        /// <summary>
        /// Nothing changes when there is no current cell or the cell has no reference, so the sinks
        /// keep their previous states.
        /// </summary>
        private void UpdateCommandStates() {
            System.Nullable<System.Drawing.Point> address = cellAccessor.GetCurrentCellAddress();
            if (!address.HasValue) {
                return;
            }
            App.Configuration.IGridCell cell = itemFinder.FindAtPoint(address.Value);
            if (cell == null || cell.Reference() == null) {
                return;
            }
            // lastIndex is the highest column index for the key; with four entries it is 3.
            int lastIndex = parameters.EntriesFor(cell.Reference().Key).Count - 1;
            App.Configuration.FieldId[] linkedKeys = GetLinkedKeys(cell.Reference().Key, cell.Reference().ColumnIndex);
            // Paste stays enabled only while every key linked at this column is in every loaded
            // group.
            SetSinkActive(App.Reports.CommandKeys.PasteRange, rangeSync.IsInEveryGroup(linkedKeys));
            // ExtendSelection is off at the first column and ResetRange off at the last; with four
            // entries, column 0 turns off the first and column 3 the second. The uint and int
            // operands compare as long, so an empty entry list (lastIndex -1) never matches and
            // leaves ResetRange on.
            SetSinkActive(App.Reports.CommandKeys.ExtendSelection, cell.Reference().ColumnIndex != 0u);
            SetSinkActive(App.Reports.CommandKeys.ResetRange, cell.Reference().ColumnIndex != lastIndex);
        }
        private void SetSinkActive(string title, bool active) {
            if (sinks == null) {
                return;
            }
            // Only the first sink with a matching title is changed; a title with no sink is
            // ignored.
            IPanelState sink = System.Linq.Enumerable.FirstOrDefault<IPanelState>(sinks, candidate => candidate.Title() == title);
            if (sink != null) {
                sink.SetActive(active);
            }
        }
        private App.Configuration.FieldId[] GetLinkedKeys(App.Configuration.FieldId key, uint index) {
            // Collects the keys of the cells found for this key and column that have a reference,
            // dropping the others; ToArray runs the search once.
            return System.Linq.Enumerable.ToArray<App.Configuration.FieldId>(System.Linq.Enumerable.Select<App.Configuration.IGridCell, App.Configuration.FieldId>(System.Linq.Enumerable.Where<App.Configuration.IGridCell>(itemFinder.FindAllByOwnerAndId(key, index), cell => cell.Reference() != null), cell => cell.Reference().Key));
        }
        public void Dispose() {
            Utilities.SequenceExtensions.DisposeAll<System.IDisposable>(subscriptions);
            // The subscription is released first, then the registry disposes its handlers.
            Commands.Dispose();
        }
        private void OnLoadRange(App.Core.ItemRange range) {
            // The RefreshMessage published afterwards also reaches every other subscriber to it,
            // such as NodeStateUpdater.
            rangeSync.LoadGroups(range);
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.StatusShownTopic(), App.Reports.ResourceStrings.ResourceText092);
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.RefreshMessage(), null);
        }
        private void OnInsertRange(App.Core.ItemRange range) {
            // Because && stops at the first false, the prompt appears only when some index in the
            // range is unavailable; any answer but OK, including Cancel, aborts before inserting
            // or publishing.
            if (!rangeSync.AllIndicesAvailable(range) && System.Windows.Forms.DialogResult.OK != messageBoxService.Show(new Dialogs2.MessageBoxRequest(App.Reports.ResourceStrings.ResourceText088, App.Reports.ResourceStrings.ResourceText004, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1))) {
                return;
            }
            rangeSync.InsertItems(range.Start(), range.Items());
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.StatusShownTopic(), App.Reports.ResourceStrings.ResourceText093);
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.RefreshMessage(), null);
        }
        private void OnShiftUp(System.ValueTuple<App.Core.ItemRange, App.Reports.Grouping.CellReference> selection) {
            App.Core.ItemRange range = selection.Item1;
            App.Reports.Grouping.CellReference reference = selection.Item2;
            // The target is a one-position range just before the selection: for a range spanning 5
            // to 7 it is 4 to 4, and SwapRanges exchanges it with the selection.
            App.Core.ItemRange target = new App.Core.ItemRange(range.Items(), range.Start() - 1, range.Start() - 1);
            rangeSync.SwapRanges(target, range);
            // The current cell follows to the previous column; if no cell is found there, the
            // current cell stays put.
            App.Configuration.IGridCell cell = itemFinder.FindByOwnerAndId(reference.Key, reference.ColumnIndex - 1u);
            if (cell != null) {
                cellAccessor.SetCurrentCellAddress(cell.Position());
            }
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.RefreshMessage(), null);
        }
        private void OnShiftDown(System.ValueTuple<App.Core.ItemRange, App.Reports.Grouping.CellReference> selection) {
            App.Core.ItemRange range = selection.Item1;
            App.Reports.Grouping.CellReference reference = selection.Item2;
            // Mirror of the upward shift: for a range spanning 5 to 7 the target is 8 to 8, and
            // the current cell moves to the next column.
            App.Core.ItemRange target = new App.Core.ItemRange(range.Items(), range.End() + 1, range.End() + 1);
            rangeSync.SwapRanges(target, range);
            App.Configuration.IGridCell cell = itemFinder.FindByOwnerAndId(reference.Key, reference.ColumnIndex + 1u);
            if (cell != null) {
                cellAccessor.SetCurrentCellAddress(cell.Position());
            }
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.RefreshMessage(), null);
        }
        private void OnWriteRange(App.Core.ItemRange range) {
            if (!rangeSync.AllIndicesAvailable(range) && System.Windows.Forms.DialogResult.OK != messageBoxService.Show(new Dialogs2.MessageBoxRequest(App.Reports.ResourceStrings.ResourceText089, App.Reports.ResourceStrings.ResourceText004, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1))) {
                return;
            }
            rangeSync.WriteRange(range);
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.StatusShownTopic(), App.Reports.ResourceStrings.ResourceText094);
            // The current cell is selected again after the write and before the refresh is
            // published.
            cellAccessor.SelectCurrentCell();
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.RefreshMessage(), null);
        }
        private void OnMoveRangeDown(App.Core.ItemRange range) {
            // Same confirm-or-abort rule as inserting, with its own message text.
            if (!rangeSync.AllIndicesAvailable(range) && System.Windows.Forms.DialogResult.OK != messageBoxService.Show(new Dialogs2.MessageBoxRequest(App.Reports.ResourceStrings.ResourceText090, App.Reports.ResourceStrings.ResourceText004, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1))) {
                return;
            }
            rangeSync.MoveRangeDown(range);
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.StatusShownTopic(), App.Reports.ResourceStrings.ResourceText095);
            cellAccessor.SelectCurrentCell();
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.RefreshMessage(), null);
        }
        private void OnMoveRangeUp(App.Core.ItemRange range) {
            // The availability check uses the destination, not the selection: with MinLastIndex 9
            // and a range Length of 3, the target spans 7 to 9. MoveRangeUp itself still receives
            // the original range.
            int lastIndex = rangeSync.MinLastIndex(range.Items());
            App.Core.ItemRange target = new App.Core.ItemRange(range.Items(), lastIndex - (range.Length() - 1), lastIndex);
            if (!rangeSync.AllIndicesAvailable(target) && System.Windows.Forms.DialogResult.OK != messageBoxService.Show(new Dialogs2.MessageBoxRequest(App.Reports.ResourceStrings.ResourceText091, App.Reports.ResourceStrings.ResourceText004, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1))) {
                return;
            }
            rangeSync.MoveRangeUp(range);
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.StatusShownTopic(), App.Reports.ResourceStrings.ResourceText096);
            cellAccessor.SelectCurrentCell();
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.RefreshMessage(), null);
        }
        private void OnCopyCell() {
            clipboardCopier.CopyCell();
        }
        private static void NotifyEnabledChanged(bool enabled) {
            // The flag is not used; only a BeginEditKey message with no payload is published.
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.BeginEditKey(), null);
        }
        private static void NotifySelectedValueChanged(App.Reports.Grouping.CellReference reference) {
            // A null reference publishes a null key instead of throwing.
            App.Core.MessageBusHolder.Bus().Publish(Bindings.Messages2.ShowTopicKey(), reference?.Key);
        }
    }
}
