/*
 * Connects a parameter registry to a grid view and its commands. The constructor checks its
 * dependencies, registers command handlers on its own `CommandRegistry` keyed by `StatusCode`, and
 * subscribes `Refresh` to the shared bus's refresh message. Most handlers change the registry
 * entry behind a `CellReference` and then publish a refresh. The 20 delayed handlers read that
 * entry and send a one-byte or ASCII payload through `DataStore`. Page switching stores each
 * page's selections in session state and its cursor in `_pageStates`. `AttachView` must run before
 * anything that triggers `Refresh`, because `UpdateScale` uses `_view`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Utilities;
using OFF9GZ;
using App.Core;
using App.Reports.Grouping;
using Editing;
using App.Contracts;
using App.Options;
using Dialogs2;
using App.Converters;
using App.Reports;
using App.Collections;
using App.Storage;
using Bindings;

namespace App.Configuration
{
    internal sealed class Presenter : IDisposable
    {
        /// <summary>
        /// Multiplied by the scale percent in `UpdateScale`. For example, 150 percent gives 12.75 ×
        /// 150 / 100 = 19.125.
        /// </summary>
        private const float BaseFontSize = 12.75f;
        /// <summary>
        /// Half a second, passed as the `TimeSpan` to every `DelayedHandler` registered in
        /// `RegisterCommands`.
        /// </summary>
        private const double CommandDelaySeconds = 0.5d;
        private readonly ParameterRegistry _registry;
        private IDataSet _view;
        /// <summary>
        /// Set only by `AttachSelectionSource`. `ChangePage` tolerates null here, but `PlaceCursor`
        /// dereferences it directly.
        /// </summary>
        private GridCurrentCellAccessor _cellAccessor;
        private ItemFinder _itemFinder;
        /// <summary>
        /// Stays null until the first `ChangePage`. That is why `StoreCursor` skips a null page
        /// name.
        /// </summary>
        private string _currentPage;
        /// <summary>
        /// Indexed by page name and holds the saved cursor location for each page.
        /// </summary>
        private readonly RuleDictionary _pageStates;
        private readonly ConverterRegistry _converters;
        private readonly DataStore _dataStore;
        /// <summary>
        /// Called on every `Refresh`, so a change in the percent takes effect at the next refresh.
        /// </summary>
        private readonly Func<int> _getScalePercent;
        /// <summary>
        /// Holds the single refresh subscription made in the constructor. Disposing it in `Dispose`
        /// stops `Refresh` from reacting to the bus.
        /// </summary>
        private readonly IEnumerable<IDisposable> _subscriptions;
        /// <summary>
        /// Stays null until `AttachStyle`, and until then `UpdateLabel` leaves the label properties
        /// unchanged.
        /// </summary>
        private SeriesLegend _legend;

        /// <summary>
        /// Set by `UpdateLabel` from the legend, either its name or a value evaluated from its left
        /// marker.
        /// </summary>
        public string LabelText { get; private set; }

        public Color LabelColor { get; private set; }

        public NodeStateUpdater Binding { get; }

        /// <summary>
        /// Replaced by `ReplacePageView`, which disposes the previous controller first.
        /// </summary>
        public GridEditController PageView { get; private set; }

        public CommandRegistry EventBus { get; } = new CommandRegistry();

        /// <summary>
        /// Raised last in `Refresh`, after the label and scale are updated, so handlers read
        /// current values.
        /// </summary>
        public event EventHandler Updated;

        /// <summary>
        /// Four arguments throw on null, each with a message from `Messages2`; `dataStore` is
        /// stored without a check. Commands are registered before the bus subscription is made.
        /// </summary>
        public Presenter(ParameterRegistry registry, RuleDictionary pageStates, ConverterRegistry converters, DataStore dataStore, Func<int> getScalePercent)
        {
            _registry = registry ?? throw new ArgumentNullException(Messages2.RegistryArgument());
            _pageStates = pageStates ?? throw new ArgumentNullException(Messages2.PageStatesArgument());
            _converters = converters ?? throw new ArgumentNullException(Messages2.ConvertersArgument());
            _getScalePercent = getScalePercent ?? throw new ArgumentNullException(Messages2.ScaleArgument());
            _dataStore = dataStore;
            Binding = new NodeStateUpdater(registry, converters);
            RegisterCommands();
            // Every refresh publish, including those made by this class's own handlers, runs
            // `Refresh` and so raises `Updated`.
            _subscriptions = new IDisposable[] { MessageBusHolder.Bus().Subscribe(Messages2.RefreshMessage(), new Action(Refresh)) };
        }

        /// <summary>
        /// The first 9 registrations are immediate handlers that edit registry values. The 20 from
        /// `Code72` to `Code91` are `DelayedHandler`s that send device payloads, each built with
        /// the half-second delay.
        /// </summary>
        private void RegisterCommands()
        {
            EventBus.Register(StatusCode.Code41, new ActionHandler<CellReference>(new Action<CellReference>(OnNextChoice)));
            EventBus.Register(StatusCode.Code42, new ActionHandler<CellReference>(new Action<CellReference>(OnPreviousChoice)));
            EventBus.Register(StatusCode.Code39, new ActionHandler<CellReference>(new Action<CellReference>(OnReset)));
            EventBus.Register(StatusCode.Code40, new ActionHandler<CellReference>(new Action<CellReference>(OnRestore)));
            EventBus.Register(StatusCode.Code43, new ActionHandler<CellReference>(new Action<CellReference>(ToggleSlotFlag)));
            EventBus.Register(StatusCode.Code44, new ActionHandler<CellReference>(new Action<CellReference>(SelectPrimarySlot)));
            EventBus.Register(StatusCode.Code45, new ActionHandler<CellReference>(new Action<CellReference>(SelectSecondarySlot)));
            EventBus.Register(StatusCode.Code46, new ActionHandler<CellReference>(new Action<CellReference>(ToggleDisplayMode)));
            EventBus.Register(StatusCode.Code47, new ActionHandler<CellReference>(new Action<CellReference>(OnRefresh)));
            EventBus.Register(StatusCode.Code72, new DelayedHandler<CellReference>(new Action<CellReference>(SendCycleMode), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code73, new DelayedHandler<CellReference>(new Action<CellReference>(SendIndex), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code74, new DelayedHandler<CellReference>(new Action<CellReference>(SendFlagA), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code75, new DelayedHandler<CellReference>(new Action<CellReference>(SendFlagB), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code76, new DelayedHandler<CellReference>(new Action<CellReference>(SendFlagC), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code77, new DelayedHandler<CellReference>(new Action<CellReference>(SendFlagD), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code78, new DelayedHandler<CellReference>(new Action<CellReference>(SendToggleFlag), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code79, new DelayedHandler<CellReference>(new Action<CellReference>(SendCode), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code80, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeB), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code81, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeC), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code82, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeD), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code83, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeE), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code84, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeF), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code85, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeG), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code86, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeH), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code87, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeI), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code88, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeJ), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code89, new DelayedHandler<CellReference>(new Action<CellReference>(RequestPrimary), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code90, new DelayedHandler<CellReference>(new Action<CellReference>(SendCodeK), TimeSpan.FromSeconds(CommandDelaySeconds)));
            EventBus.Register(StatusCode.Code91, new DelayedHandler<CellReference>(new Action<CellReference>(RequestSecondary), TimeSpan.FromSeconds(CommandDelaySeconds)));
        }

        private static void ToggleDisplayMode(CellReference cell)
        {
            // Flips the shared export option, then announces the change on three topics in a fixed
            // order: suspend redraw, refresh, resume redraw.
            bool alternate = AppData.GetExportOptions().GetCollate();
            AppData.GetExportOptions().SetCollate(!alternate);
            MessageBusHolder.Bus().Publish(Messages2.SuspendRedrawKey(), null);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
            MessageBusHolder.Bus().Publish(Messages2.ResumeRedrawKey(), null);
        }

        private static void OnRefresh(CellReference cell)
        {
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Moves the cell's value to the next or previous allowed choice. It returns silently on a
        /// null cell, a missing `Format` or an unknown descriptor.
        /// </summary>
        private void StepChoice(CellReference cell, bool forward)
        {
            if (cell == null)
            {
                return;
            }

            // A false flag is treated as read-only: the value is left alone and StatusHiddenTopic
            // is published instead.
            if (!CellReference.EvaluateFlag(cell, _registry))
            {
                MessageBusHolder.Bus().Publish(Messages2.StatusHiddenTopic(), null);
                return;
            }

            if (!cell.Format.HasValue)
            {
                return;
            }

            HandleCollection choices = DescriptorTable.FindDescriptor(cell.Format.Value);
            if (choices == null)
            {
                return;
            }

            // This is a deferred LINQ query, so `IsSlotSet` is evaluated again each time
            // `GetAdjacentChoice` calls `Contains` on it.
            IEnumerable<FieldId> excludedSlots = choices.ToHandles().Where(IsSlotSet);
            // Reads and writes the same entry: the value from `GetInnerValue` is the starting
            // point, and the chosen neighbour is written back with `ExecuteWithArgument`.
            object next = GetAdjacentChoice(_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue(), choices, excludedSlots, forward);
            _registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].ExecuteWithArgument(next);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Finds the choice after or before `current` in `available`, wrapping around at the ends.
        /// A choice is dropped when its selected style key is an excluded slot; choices with no
        /// style are always kept.
        /// </summary>
        private static object GetAdjacentChoice(object current, HandleCollection choices, IEnumerable<FieldId> excludedSlots, bool forward)
        {
            IEnumerable<ChoiceEntry> available = choices.Where(entry => entry.GetSelectedStyle() == null || !excludedSlots.Contains(entry.GetSelectedStyle().Key));
            // Index of the first choice whose tag value equals `current`. `FirstOrDefault` gives 0
            // when no choice matches, so stepping then starts from the first choice.
            int currentIndex = available.Select((entry, index) => (Entry: entry, Index: index)).Where(pair => pair.Entry.GetTag().GetValue().Equals(current)).Select(pair => pair.Index).FirstOrDefault();
            // Forward with tags [A,B,C,D] and current C (index 2): entries at index 2 or above
            // sort first, ascending, giving C,D,A,B. Backward: index 2 or below sort first,
            // descending, giving C,B,A,D. In both cases the current choice leads the order.
            IEnumerable<ChoiceEntry> ordered = forward
                ? available.Select((entry, index) => (Entry: entry, Index: index)).OrderByDescending(pair => pair.Index >= currentIndex).ThenBy(pair => pair.Index).Select(pair => pair.Entry)
                : available.Select((entry, index) => (Entry: entry, Index: index)).OrderByDescending(pair => pair.Index <= currentIndex).ThenByDescending(pair => pair.Index).Select(pair => pair.Entry);
            // `Skip(1)` drops the current choice, so the next one in the rotated order wins: D
            // going forward, B going back, and D going back from A. With one or no available
            // choice, `current` is returned.
            return ordered.Skip(1).FirstOrDefault()?.GetTag()?.GetValue() ?? current;
        }

        /// <summary>
        /// Same guards as `StepChoice`, minus the `Format` check. It then runs `ExecuteCheckedAlt`
        /// on the cell's entry and refreshes.
        /// </summary>
        private void ResetCell(CellReference cell)
        {
            if (cell == null)
            {
                return;
            }

            if (!CellReference.EvaluateFlag(cell, _registry))
            {
                MessageBusHolder.Bus().Publish(Messages2.StatusHiddenTopic(), null);
                return;
            }

            _registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].ExecuteCheckedAlt();
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Mirrors `ResetCell` but calls `ExecuteChecked` on the entry.
        /// </summary>
        private void RestoreCell(CellReference cell)
        {
            if (cell == null)
            {
                return;
            }

            if (!CellReference.EvaluateFlag(cell, _registry))
            {
                MessageBusHolder.Bus().Publish(Messages2.StatusHiddenTopic(), null);
                return;
            }

            _registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].ExecuteChecked();
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Must be called before `ChangePage`, `SaveSelections`, `NavigateToEntry` or any refresh,
        /// since each uses `_view` without a null check.
        /// </summary>
        public void AttachView(IDataSet view)
        {
            _view = view;
        }

        /// <summary>
        /// Refreshes at once, so `AttachView` has to come first or `UpdateScale` has no view.
        /// </summary>
        public void AttachStyle(SeriesLegend legend)
        {
            _legend = legend;
            Refresh();
        }

        public void AttachSelectionSource(GridCurrentCellAccessor cellAccessor, ItemFinder itemFinder)
        {
            _cellAccessor = cellAccessor;
            _itemFinder = itemFinder;
        }

        /// <summary>
        /// The new controller gets a fresh `ItemRangeSync` over the same registry. This does not
        /// change `_cellAccessor` or `_itemFinder`, which only `AttachSelectionSource` sets.
        /// </summary>
        public void ReplacePageView(GridCurrentCellAccessor cellAccessor, ItemFinder itemFinder, CellClipboardCopier copier, MessageBoxService messageBoxService)
        {
            PageView?.Dispose();
            PageView = new GridEditController(_registry, new ItemRangeSync(_registry), cellAccessor, itemFinder, copier, messageBoxService);
        }

        /// <summary>
        /// Label first, then scale, then the event, so subscribers to `Updated` see both changes.
        /// </summary>
        private void Refresh()
        {
            UpdateLabel();
            UpdateScale();
            Updated?.Invoke(this, new EventArgs());
        }

        private void UpdateLabel()
        {
            if (_legend == null)
            {
                return;
            }

            // A null marker falls back to the legend's own name or first color; otherwise the
            // marker is evaluated against the registry with the converters.
            LabelText = (_legend.GetLeftMarker() == null) ? _legend.GetName() : CellReference.EvaluateText(_legend.GetLeftMarker(), _registry, _converters);
            LabelColor = (_legend.GetRightMarker() == null) ? _legend.GetFirstColor() : CellReference.Evaluate<Color>(_legend.GetRightMarker(), _registry, _converters);
        }

        /// <summary>
        /// The order matters: `SaveSelections` and `StoreCursor` key on `_currentPage`, which still
        /// names the old page until the last line. Assigning it earlier would file the old page's
        /// state under the new name. A null cell accessor stores a null cursor.
        /// </summary>
        public void ChangePage(string page)
        {
            SaveSelections();
            StoreCursor(_pageStates, _currentPage, _cellAccessor?.GetCurrentCellAddress());
            _view.Load(page);
            _currentPage = page;
        }

        /// <summary>
        /// A null page happens on the first switch, when no page has been shown yet; nothing is
        /// stored then.
        /// </summary>
        private static void StoreCursor(RuleDictionary pageStates, string page, Point? cursor)
        {
            if (page == null)
            {
                return;
            }

            pageStates[page].SetLocation(cursor);
        }

        private void UpdateScale()
        {
            int percent = _getScalePercent();
            // The product is a float. For example, 80 percent gives 12.75 × 80 / 100 = 10.2.
            _view.SetScale(BaseFontSize * percent / 100f);
        }

        /// <summary>
        /// Disposes the binding, the bus subscription and the command registry.
        /// </summary>
        public void Dispose()
        {
            Binding?.Dispose();
            SequenceExtensions.DisposeAll(_subscriptions);
            EventBus.Dispose();
        }

        /// <summary>
        /// Restores selections saved earlier by `SaveSelections` for that page. If session state
        /// has no section for the page, the view is left as it is.
        /// </summary>
        public void NavigateToEntry(string page)
        {
            if (AppData.GetSessionState().TryGetSection(page, out IntMap selections))
            {
                _view.SetPairs(selections);
            }
        }

        /// <summary>
        /// Reads the location saved by `StoreCursor` and moves to the nearest item `_itemFinder`
        /// returns for it. If none is found, a null address is set. Requires
        /// `AttachSelectionSource` and an existing entry for the page in `_pageStates`.
        /// </summary>
        public void PlaceCursor(string page)
        {
            Point? cursor = _pageStates[page].Location;
            _cellAccessor.SetCurrentCellAddress(_itemFinder.FindNearest(cursor)?.Position());
        }

        /// <summary>
        /// An empty pair set writes nothing, so a page's earlier saved selections survive a switch
        /// made with nothing selected. Otherwise the pairs are copied into a new `IntMap` that
        /// replaces the stored one.
        /// </summary>
        public void SaveSelections()
        {
            IEnumerable<KeyValuePair<int, int>> pairs = _view.Pairs();
            if (pairs.Count() != 0)
            {
                IntMap selections = new IntMap();
                foreach (KeyValuePair<int, int> pair in pairs)
                {
                    selections.Add(pair.Key, pair.Value);
                }

                AppData.GetSessionState()[_currentPage] = selections;
            }
        }

        private void OnNextChoice(CellReference cell)
        {
            StepChoice(cell, true);
        }

        private void OnPreviousChoice(CellReference cell)
        {
            StepChoice(cell, false);
        }

        private void OnReset(CellReference cell)
        {
            ResetCell(cell);
        }

        private void OnRestore(CellReference cell)
        {
            RestoreCell(cell);
        }

        /// <summary>
        /// Does nothing while the collate export option is on; that option is the flag
        /// `ToggleDisplayMode` flips. Keys other than `SecondGroup` and `ThirdGroup` fall back to
        /// the first group's flags.
        /// </summary>
        private void ToggleSlotFlag(CellReference cell)
        {
            if (AppData.GetExportOptions().GetCollate())
            {
                return;
            }

            FieldId flagSlot;
            switch (cell.Key)
            {
                case FieldId.SecondGroup:
                    flagSlot = FieldId.SecondGroupFlags;
                    break;
                case FieldId.ThirdGroup:
                    flagSlot = FieldId.ThirdGroupFlags;
                    break;
                default:
                    flagSlot = FieldId.FirstGroupFlags;
                    break;
            }

            // The stored value is cast straight to `bool` and written back negated, in the column
            // the cell points at.
            bool flag = (bool)_registry.EntriesFor(flagSlot)[(int)cell.ColumnIndex].GetInnerValue();
            _registry.EntriesFor(flagSlot)[(int)cell.ColumnIndex].ExecuteWithArgument(!flag);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Writes the cell's column index into entry 0 of the group's primary slot and clears that
        /// column's flag. Unlike `ToggleSlotFlag`, it ignores the collate option.
        /// </summary>
        private void SelectPrimarySlot(CellReference cell)
        {
            FieldId targetSlot;
            FieldId flagSlot;
            switch (cell.Key)
            {
                case FieldId.SecondGroup:
                    targetSlot = FieldId.SecondGroupPrimary;
                    flagSlot = FieldId.SecondGroupFlags;
                    break;
                case FieldId.ThirdGroup:
                    targetSlot = FieldId.ThirdGroupPrimary;
                    flagSlot = FieldId.ThirdGroupFlags;
                    break;
                default:
                    targetSlot = FieldId.FirstGroupPrimary;
                    flagSlot = FieldId.FirstGroupFlags;
                    break;
            }

            _registry.EntriesFor(targetSlot)[0].ExecuteWithArgument((int)cell.ColumnIndex);
            _registry.EntriesFor(flagSlot)[(int)cell.ColumnIndex].ExecuteWithArgument(false);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Same mapping and steps as `SelectPrimarySlot`, but it writes to the group's secondary
        /// slot.
        /// </summary>
        private void SelectSecondarySlot(CellReference cell)
        {
            FieldId targetSlot;
            FieldId flagSlot;
            switch (cell.Key)
            {
                case FieldId.SecondGroup:
                    targetSlot = FieldId.SecondGroupSecondary;
                    flagSlot = FieldId.SecondGroupFlags;
                    break;
                case FieldId.ThirdGroup:
                    targetSlot = FieldId.ThirdGroupSecondary;
                    flagSlot = FieldId.ThirdGroupFlags;
                    break;
                default:
                    targetSlot = FieldId.FirstGroupSecondary;
                    flagSlot = FieldId.FirstGroupFlags;
                    break;
            }

            _registry.EntriesFor(targetSlot)[0].ExecuteWithArgument((int)cell.ColumnIndex);
            _registry.EntriesFor(flagSlot)[(int)cell.ColumnIndex].ExecuteWithArgument(false);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// The mode is sent as one byte on channel 8, with 3 mapped to 4. So a stored 3 is sent as
        /// 4, and 2 or 5 go out unchanged. As `async void`, the registry gets no task back to
        /// await.
        /// </summary>
        private async void SendCycleMode(CellReference cell)
        {
            short mode = Convert.ToInt16(_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue());
            if (mode == 3)
            {
                mode++;
            }

            byte[] payload = new byte[1]
            {
                Convert.ToByte(mode)
            };
            await _dataStore.SendAsync(8, payload);
        }

        /// <summary>
        /// Indexes at or above `SpecialBase` are sent as a single byte offset from that base on
        /// channel 10. All others go as ASCII text, formatted with `IndexFormat`, on channel 9. The
        /// `DisplayFormat` entry selects between the two text branches.
        /// </summary>
        private async void SendIndex(CellReference cell)
        {
            int index = (int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            if (index >= Constants2.ColumnSet.SpecialBase)
            {
                index -= (int)Constants2.ColumnSet.SpecialBase;
                byte[] payload = new byte[1] { (byte)index };
                await _dataStore.SendAsync(10, payload);
            }
            else if ((Constants2.IndexMode)_registry.EntriesFor(FieldId.DisplayFormat)[0].GetInnerValue() != Constants2.IndexMode.Plain)
            {
                int code = index / Constants2.ColumnSet.GroupSize * Constants2.ColumnSet.GroupSize + index % Constants2.ColumnSet.GroupSize;
                byte[] payload2 = Encoding.ASCII.GetBytes(code.ToString(Messages2.IndexFormat()));
                await _dataStore.SendAsciiAsync(9, payload2);
            }
            else
            {
                byte[] payload3 = Encoding.ASCII.GetBytes(index.ToString(Messages2.IndexFormat()));
                await _dataStore.SendAsciiAsync(9, payload3);
            }
        }

        private async void SendFlagA(CellReference cell)
        {
            // The value goes through `Int16` before `Byte`. `Convert.ToByte` throws
            // `OverflowException` for anything outside 0 to 255.
            byte value = Convert.ToByte(Convert.ToInt16(_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue()));
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(11, payload);
        }

        private async void SendFlagB(CellReference cell)
        {
            byte value = Convert.ToByte(Convert.ToInt16(_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue()));
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(7, payload);
        }

        private async void SendFlagC(CellReference cell)
        {
            // Converted directly to a byte and sent on channel 17. The same 0 to 255 range limit
            // applies.
            byte value = Convert.ToByte(_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue());
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(17, payload);
        }

        private async void SendFlagD(CellReference cell)
        {
            byte value = Convert.ToByte(_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue());
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(6, payload);
        }

        private async void SendToggleFlag(CellReference cell)
        {
            // A true flag is sent as byte 1 and false as byte 0, on channel 5.
            byte value = Convert.ToByte(Convert.ToInt16((bool)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue() ? 1 : 0));
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(5, payload);
        }

        /// <summary>
        /// The entry must hold a boxed `int`. Casting it to a byte keeps only the low eight bits in
        /// an unchecked context, so 300 would go out as 44. The following `SendCode` variants
        /// differ only in the channel number.
        /// </summary>
        private async void SendCode(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(65, payload);
        }

        private async void SendCodeB(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(66, payload);
        }

        private async void SendCodeC(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(67, payload);
        }

        private async void SendCodeD(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(69, payload);
        }

        private async void SendCodeE(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(96, payload);
        }

        private async void SendCodeF(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(97, payload);
        }

        private async void SendCodeG(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(98, payload);
        }

        private async void SendCodeH(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(99, payload);
        }

        private async void SendCodeI(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(76, payload);
        }

        private async void SendCodeJ(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(71, payload);
        }

        private async void RequestPrimary(CellReference cell)
        {
            // The refresh is published only after `RequestAsync` completes, so `Refresh` runs
            // after the request finishes. The cell argument is not read.
            await _dataStore.RequestAsync(FieldId.PrimaryRequest, 87);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private async void SendCodeK(CellReference cell)
        {
            byte value = (byte)(int)_registry.EntriesFor(cell.Key)[(int)cell.ColumnIndex].GetInnerValue();
            byte[] payload = new byte[1] { value };
            await _dataStore.SendAsync(72, payload);
        }

        private async void RequestSecondary(CellReference cell)
        {
            // Same pattern as `RequestPrimary`, with the secondary request field and 88.
            await _dataStore.RequestAsync(FieldId.SecondaryRequest, 88);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Evaluates the slot as a bool through a `CellReference` that carries only the key.
        /// `StepChoice` uses it to skip choices whose style key is a set slot.
        /// </summary>
        private bool IsSlotSet(FieldId slot)
        {
            return CellReference.Evaluate<bool>(new CellReference(slot, null, null), _registry, _converters);
        }
    }
}
