/*
 * Pushes computed state into a tree of selection hosts, their column sources and grid cells,
 * whenever a refresh message arrives on the shared message bus or new hosts are added. Refresh
 * raises Refreshing, walks every registered host top-down, then raises Refreshed, so listeners can
 * bracket a batch of updates. Visibility, enabled state and per-cell values come from
 * CellReference evaluations or from the parameter-registry entry that a cell's reference points
 * at.
 */
namespace App.Configuration {
    internal sealed class NodeStateUpdater : System.IDisposable {
        private readonly Bindings.ParameterRegistry parameters;
        private readonly App.Converters.ConverterRegistry converters;
        /// <summary>
        /// Holds the single bus subscription taken in the constructor; Dispose releases it so
        /// refresh messages stop reaching this instance.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<System.IDisposable> subscriptions;
        /// <summary>
        /// The list may hold the same host twice, and such a host is then updated twice per
        /// refresh.
        /// </summary>
        private readonly System.Collections.Generic.List<ISelectionHost> hosts = new System.Collections.Generic.List<ISelectionHost>();
        private event System.EventHandler Refreshing;
        private event System.EventHandler Refreshed;
        /// <summary>
        /// Handlers attach through these methods rather than a public event; Refreshing and
        /// Refreshed fire even when no hosts are registered.
        /// </summary>
        public void AddRefreshingHandler(System.EventHandler handler) {
            Refreshing += handler;
        }
        public void RemoveRefreshingHandler(System.EventHandler handler) {
            Refreshing -= handler;
        }
        public void AddRefreshedHandler(System.EventHandler handler) {
            Refreshed += handler;
        }
        public void RemoveRefreshedHandler(System.EventHandler handler) {
            Refreshed -= handler;
        }
        public NodeStateUpdater(Bindings.ParameterRegistry parameters, App.Converters.ConverterRegistry converters) {
            this.parameters = parameters;
            this.converters = converters;
            subscriptions = new System.IDisposable[]{App.Core.MessageBusHolder.Bus().Subscribe(Bindings.Messages2.RefreshMessage(), new System.Action(Refresh))};
        }
        /// <summary>
        /// Refreshes right away so the new hosts are not stale until the next bus message; hosts
        /// added earlier are re-evaluated too.
        /// </summary>
        public void AddNodes(System.Collections.Generic.IEnumerable<ISelectionHost> nodes) {
            hosts.AddRange(nodes);
            Refresh();
        }
        /// <summary>
        /// Raises no events and does not refresh; the removed hosts keep whatever state they were
        /// last given.
        /// </summary>
        public void ClearNodes() {
            hosts.Clear();
        }
        private void Refresh() {
            Refreshing?.Invoke(this, System.EventArgs.Empty);
            foreach (ISelectionHost host in hosts) {
                UpdateHost(host);
            }
            Refreshed?.Invoke(this, System.EventArgs.Empty);
        }
        private void UpdateHost(ISelectionHost host) {
            if (host.Context != null) {
                // A context that evaluates true hides the host; a host without a context keeps its
                // current visibility.
                host.Visible = !App.Reports.Grouping.CellReference.Evaluate<bool>(host.Context, parameters, converters);
            }
            // Children are walked even when the host is hidden, so their cells are still updated.
            foreach (IColumnSource source in host.Children) {
                UpdateColumnSource(source, host);
            }
        }
        private void UpdateColumnSource(IColumnSource source, ISelectionHost host) {
            // Enabled is recomputed only under a visible host; under a hidden host the source
            // keeps its previous enabled state, while its cells below are still refreshed.
            if (source.Handle() != null && host.Visible) {
                source.SetEnabled(!App.Reports.Grouping.CellReference.Evaluate<bool>(source.Handle(), parameters, converters));
            }
            foreach (IGridCell cell in source.Columns()) {
                UpdateCell(cell);
            }
        }
        private void UpdateCell(IGridCell cell) {
            // A cell without a reference is skipped entirely and keeps all its previous values.
            if (cell.Reference() == null) {
                return;
            }
            FieldId key = cell.Reference().Key;
            // ColumnIndex selects the entry within the list for the key; for example, ColumnIndex
            // 2 reads the third entry of EntriesFor(key).
            uint index = cell.Reference().ColumnIndex;
            cell.SetSelected(parameters.EntriesFor(key)[(int)index].CheckPrimaryFlag());
            cell.SetEditing(parameters.EntriesFor(key)[(int)index].CheckTertiaryFlag());
            // Frozen is evaluated from the reference itself rather than read from the entry.
            cell.SetFrozen(App.Reports.Grouping.CellReference.EvaluateFlag(cell.Reference(), parameters));
            cell.SetErrorText(parameters.EntriesFor(key)[(int)index].GetLabel());
            cell.SetDirty(parameters.EntriesFor(key)[(int)index].CheckStatus());
            cell.SetValue(parameters.EntriesFor(key)[(int)index].GetInnerValue());
            // Where is deferred, so the filter runs again each time the items are enumerated.
            System.Collections.Generic.IEnumerable<object> options = System.Linq.Enumerable.Where<object>(cell.GetValues(), option => parameters.EntriesFor(key)[(int)index].TestInner(option));
            cell.SetItems(options);
            // Each linked key is wrapped in a CellReference with no column index and no code kind
            // and is kept only when that evaluates true; this predicate, too, reads the parameters
            // only when the cell enumerates the sequence.
            System.Collections.Generic.IEnumerable<FieldId> linkedKeys = System.Linq.Enumerable.Where<FieldId>(cell.GetCellSegments(), linkedKey => App.Reports.Grouping.CellReference.Evaluate<bool>(new App.Reports.Grouping.CellReference(linkedKey, default(System.Nullable<uint>), default(System.Nullable<App.Converters.CodeKind>)), parameters, converters));
            cell.SetSegments(linkedKeys);
        }
        public void Dispose() {
            // Only the bus subscription is released; hosts and event handlers stay attached.
            Utilities.SequenceExtensions.DisposeAll<System.IDisposable>(subscriptions);
        }
    }
}
