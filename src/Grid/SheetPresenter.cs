/*
 * Drives a WinForms grid panel from a named report layout. Load looks up the sheet, styles the
 * caption from its legend, and rebuilds the table from its rule set: rows, columns, frozen bounds,
 * cell styles and per-cell bindings. During the rebuild, two maps are filled, both keyed by the
 * cell's (column, row) point: command sinks resolved through the presenter's event bus, and plain
 * event handlers. Grid events (begin edit, value change, key down) look up the affected point and
 * a ChoiceKind in those maps and run what they find. The presenter receives the row groups, the
 * page-view services and the selection source, and its Updated event refreshes the caption.
 */
namespace Grid
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using App.Collections;
    using App.Configuration;
    using App.Converters;
    using App.Grid;
    using App.Groups;
    using App.Options;
    using App.Reports;
    using App.Reports.Grouping;
    using App.StateAdapters;
    using App.Storage;

    using Bindings;

    using App.Core;

    using Dialogs2;

    using Editing;

    using GridExtensions;

    /// <summary>
    /// The only state kept beyond the grid itself is the last applied rule set and the two
    /// point-keyed maps, which ResetTable empties on every rebuild.
    /// </summary>
    internal sealed class SheetPresenter
    {
        /// <summary>
        /// Point size of the bold caption font built in ApplyLegend.
        /// </summary>
        private const float HeaderFontSize = 12f;

        /// <summary>
        /// Multiplied by the caption font height to get the panel's row height; for example, a 20
        /// px caption font gives a row height of 24.
        /// </summary>
        private const float RowHeightRatio = 1.2f;

        private readonly GridSummaryPanel m_DataGridView;

        private readonly Presenter m_Presenter;

        private readonly CellListBuilder m_CellBuilder;

        private readonly RowFactory m_RowFactory;

        private readonly ColumnFactory m_ColumnFactory;

        /// <summary>
        /// Null until a sheet with rules has been applied; SetFontSize uses it to rebuild the whole
        /// table with the new font.
        /// </summary>
        private RuleSet m_Rules;

        /// <summary>
        /// The point's X is the cell's position within its row and Y is the running row index
        /// across all groups in BuildTable. Only cells with validators get an entry, and a later
        /// entry for the same point replaces the earlier one.
        /// </summary>
        private readonly Dictionary<Point, IDictionary<ChoiceKind, IEnumerable<IPayloadSink>>> m_CommandBindings = new Dictionary<Point, IDictionary<ChoiceKind, IEnumerable<IPayloadSink>>>();

        /// <summary>
        /// Filled the same way as m_CommandBindings, but only for cells that declare event
        /// handlers.
        /// </summary>
        private readonly Dictionary<Point, IDictionary<ChoiceKind, IEnumerable<EventHandler>>> m_EventHandlers = new Dictionary<Point, IDictionary<ChoiceKind, IEnumerable<EventHandler>>>();

        public SheetPresenter(GridSummaryPanel view, Presenter presenter, ConverterRegistry converters)
        {
            this.m_DataGridView = view;

            this.m_Presenter = presenter;
            this.m_Presenter.AttachView(new ColumnSizing(this));
            this.m_Presenter.Updated += this.OnUpdated;

            this.m_CellBuilder = new CellListBuilder(converters);

            this.m_RowFactory = new RowFactory();

            this.m_ColumnFactory = new ColumnFactory();

            this.m_DataGridView.Grid.CellBeginEdit += this.OnCellBeginEdit;
            this.m_DataGridView.Grid.CellEndEdit += this.OnCellEndEdit;
            // CellValueChanged is not wired here; ApplyRules attaches it only after a table has
            // been built, so adding rows does not fire the Convert bindings.
            this.m_DataGridView.Grid.AddUserInteracted(this.OnUserInteracted);
            this.m_DataGridView.Grid.MouseMove += this.OnMouseMove;
            this.m_DataGridView.Grid.CellMouseDown += this.OnCellMouseDown;
            this.m_DataGridView.Grid.KeyDown += this.OnKeyDown;
        }

        #region DataGridView event handling

        /// <summary>
        /// Cancels the edit and publishes the status-hidden topic when the current cell is not
        /// editable or is read-only. Otherwise it runs the Option7 handlers and then the Option7
        /// sinks for the current cell. The sender is assumed to be a NavigatingGrid.
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var grid = sender as NavigatingGrid;

            if (!grid.GetCurrentGridCell().GetIsEditable() || grid.GetCurrentGridCell().GetIsReadOnly())
            {
                e.Cancel = true;
                MessageBusHolder.Bus().Publish(Messages2.StatusHiddenTopic(), null);
                return;
            }

            // Handlers and sinks both run here, and the sinks' result is discarded; OnKeyDown, by
            // contrast, runs sinks only when no handler ran.
            this.InvokeHandlers(sender, e, grid.CurrentCellAddress, ChoiceKind.Option7);
            _ = this.ExecuteActions(grid.CurrentCellAddress, ChoiceKind.Option7, grid.GetCurrentGridCell().GetValueSource());
        }

        /// <summary>
        /// Any user interaction on the grid clears the status shown through the message bus.
        /// </summary>
        private void OnUserInteracted(object sender, System.EventArgs e)
        {
            MessageBusHolder.Bus().Publish(Messages2.StatusClearedTopic(), null);
        }

        /// <summary>
        /// Returns true only when the point lies over a data cell, that cell's column has no
        /// explicit Resizable setting (ResizableSet flag absent), and the cell's row is frozen.
        /// Points over headers or empty space return false.
        /// </summary>
        private static bool CanResizeColumnAt(NavigatingGrid grid, Point p)
        {
            var hit = grid.HitTest(p.X, p.Y);

            if (hit.Type != System.Windows.Forms.DataGridViewHitTestType.Cell)
            {
                return false;
            }

            if (grid.Columns[hit.ColumnIndex].State.HasFlag(DataGridViewElementStates.ResizableSet))
            {
                return false;
            }

            if (!grid.Rows[hit.RowIndex].Frozen)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Re-evaluated on every mouse move, so column-edge dragging is enabled only while the
        /// pointer is over a qualifying cell. The test uses the panel's grid, but the flag is set
        /// on the sender.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as DataGridView;

            if (CanResizeColumnAt(this.m_DataGridView.Grid, e.Location))
            {
                view.AllowUserToResizeColumns = true;
            }
            else
            {
                view.AllowUserToResizeColumns = false;
            }
        }

        /// <summary>
        /// セル編集後
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">データ</param>
        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Publishes the edited cell's value reference together with its Value, as a tuple, on
            // the OldTableValue topic.
            var cell = (sender as NavigatingGrid).GetGridCell(e.ColumnIndex, e.RowIndex);

            NotifyOldValue(cell.GetValueSource(), cell.Value);
        }

        /// <summary>
        /// セル値変更
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">データ</param>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The point is built as (column, row) to match the keys that BuildTable stores in both
            // maps.
            var cell = (sender as NavigatingGrid).GetGridCell(e.ColumnIndex, e.RowIndex);
            var point = new System.Drawing.Point(e.ColumnIndex, e.RowIndex);

            // Both the Convert handlers and the Convert sinks run on every value change while this
            // handler is attached.
            this.InvokeHandlers(sender, e, point, ChoiceKind.Convert);

            _ = this.ExecuteActions(point, ChoiceKind.Convert, cell.GetValueSource());
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only an editable current cell is considered. The key is reduced to a ChoiceKind; if
            // any handler ran, the sinks are skipped and the key is marked handled, and otherwise
            // the key is marked handled only if a sink ran.
            var cell = (sender as NavigatingGrid).GetCurrentGridCell();

            if (cell is null)
            {
                return;
            }

            if (!cell.GetIsEditable())
            {
                return;
            }

            var point = new System.Drawing.Point(cell.ColumnIndex, cell.RowIndex);
            // KeyData includes modifier bits, so Shift+Enter does not match Keys.Enter and maps to
            // ChoiceKind.None.
            var key = ToKey(e.KeyData);

            var source = cell.GetValueSource();
            if (this.InvokeHandlers(sender, e, point, key))
            {
                e.Handled = true;
                return;
            }

            if (this.ExecuteActions(point, key, source))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Publishes the cell's value reference and the given value as a single tuple payload.
        /// </summary>
        private static void NotifyOldValue(CellReference value, object oldValue)
        {
            MessageBusHolder.Bus().Publish(Messages2.OldTableValue(), (value, oldValue));
        }

        /// <summary>
        /// Returns true only when at least one sink is registered for the point and kind; each sink
        /// receives the cell's value source. ToArray fixes the sequence once before the loop, so
        /// Get is not called again while the sinks execute.
        /// </summary>
        private bool ExecuteActions(System.Drawing.Point p, ChoiceKind k, object source)
        {
            if (!this.m_CommandBindings.TryGetValue(p, out var bindings))
            {
                return false;
            }

            if (!bindings.TryGetValue(k, out var executees))
            {
                return false;
            }

            if (!executees.Any())
            {
                return false;
            }

            foreach (var e in executees.ToArray())
            {
                e.Execute(source);
            }

            return true;
        }

        /// <summary>
        /// Follows the same lookup as ExecuteActions and returns true only when at least one
        /// handler was registered and called; the original sender and event args are passed
        /// through.
        /// </summary>
        private bool InvokeHandlers(object sender, System.EventArgs e, System.Drawing.Point p, ChoiceKind k)
        {
            if (!this.m_EventHandlers.TryGetValue(p, out var bindings))
            {
                return false;
            }

            if (!bindings.TryGetValue(k, out var handlers))
            {
                return false;
            }

            if (!handlers.Any())
            {
                return false;
            }

            foreach (var h in handlers)
            {
                h(sender, e);
            }

            return true;
        }

        /// <summary>
        /// マウス ボタンをクリックしたときに発生します。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">イベント データを格納している <see cref="System.Windows.Forms.MouseEventArgs"/>。</param>
        private void OnCellMouseDown(object sender, MouseEventArgs e)
        {
            // A mouse press outside edit mode clears the current cell. The call is skipped while a
            // cell is being edited, or when the sender is not a NavigatingGrid.
            if (!(sender is NavigatingGrid grid) || grid.IsCurrentCellInEditMode)
            {
                return;
            }

            grid.SetCurrentGridCell(null);
        }

        #endregion DataGridView event handling

        /// <summary>
        /// Settled cells are the visible DecoratedTextCells that are set to edit on double click.
        /// </summary>
        private static IEnumerable<DecoratedTextCell> GetSettledCells(NavigatingGrid v)
        {
            return CellExtensions.AllCells<DecoratedTextCell>(v).Where(p => p.Visible).Where(p => p.GetEditOnDoubleClick());
        }

        #region Public methods of the widget

        public DataGridViewColumnCollection GetColumns()
        {
            return this.m_DataGridView.Grid.Columns;
        }

        /// <summary>
        /// A null or empty name leaves everything unchanged. Redraw stays suspended for the whole
        /// rebuild. If the sheet does not exist, LoadSheet changes nothing, but TabStop and the
        /// presenter's navigation still run.
        /// </summary>
        public void Load(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            ControlRedrawExtensions.SuspendRedraw(this.m_DataGridView);

            this.LoadSheet(filename);
            // The panel takes keyboard focus by tab only when at least one settled cell exists.
            this.m_DataGridView.TabStop = HasSettledCells(this.m_DataGridView.Grid);

            this.m_Presenter.NavigateToEntry(filename);
            this.m_Presenter.PlaceCursor(filename);

            ControlRedrawExtensions.ResumeRedraw(this.m_DataGridView);
        }

        /// <summary>
        /// Returns early when the size is unchanged. Otherwise it commits any pending edit,
        /// replaces the grid font, keeping the family but not the style, and rebuilds the table
        /// from the stored rules so the new cells are created under the new font.
        /// </summary>
        public void SetFontSize(float value)
        {
            if (this.m_DataGridView.Grid.Font.Size == value)
            {
                return;
            }

            this.m_DataGridView.Grid.EndEdit();
            ControlRedrawExtensions.SuspendRedraw(this.m_DataGridView.Grid);
            var font = this.m_DataGridView.Grid.Font;

            this.m_DataGridView.Grid.Font = new System.Drawing.Font(font.FontFamily, value);
            // Mono's DefaultCellStyle keeps the font the grid was built with; .NET's follows the
            // grid's font, and the rebuilt cells take theirs from it.
            if (Type.GetType("Mono.Runtime") != null)
                this.m_DataGridView.Grid.DefaultCellStyle.Font = this.m_DataGridView.Grid.Font;

            if (this.m_Rules != null)
            {
                this.ApplyRules(this.m_Rules);
            }

            ControlRedrawExtensions.ResumeRedraw(this.m_DataGridView.Grid);
        }

        public float GetFontSize()
        {
            return this.m_DataGridView.Grid.Font.Size;
        }

        private static bool HasSettledCells(NavigatingGrid e) =>
            GetSettledCells(e).Any();

        /// <summary>
        /// Compares the whole key value, modifiers included. Any key other than the five listed
        /// maps to None.
        /// </summary>
        internal static ChoiceKind ToKey(Keys code)
        {
            switch (code)
            {
                case System.Windows.Forms.Keys.Enter:
                    return ChoiceKind.Enter;
                case System.Windows.Forms.Keys.Space:
                    return ChoiceKind.Space;
                case System.Windows.Forms.Keys.Back:
                    return ChoiceKind.BackSpace;
                case System.Windows.Forms.Keys.Right:
                    return ChoiceKind.Right;
                case System.Windows.Forms.Keys.Left:
                    return ChoiceKind.Left;
            }
            return ChoiceKind.None;
        }

        #endregion Public methods of the widget

        /// <summary>
        /// A name with no sheet leaves the current table, legend and rules untouched.
        /// </summary>
        private void LoadSheet(string v)
        {
            if (!ReportLayouts.HasSheet(v))
            {
                return;
            }

            var rule =
                ReportLayouts.GetSheet(v);

            // The panel is expanded only when the sheet has a legend.
            this.m_DataGridView.Expanded = rule.HasLegend();

            this.ApplyLegend(rule.GetLegend());

            this.ApplyRules(rule.GetRules());
        }

        /// <summary>
        /// Change header style.
        /// </summary>
        /// <param name="legend">header style</param>
        private void ApplyLegend(SeriesLegend legend)
        {
            if (legend != null)
            {
                this.m_DataGridView.CaptionBackColor = legend.GetSecondColor();

                this.m_DataGridView.CaptionFont =
                    new System.Drawing.Font(
                            this.m_DataGridView.Parent.Font.FontFamily,
                            HeaderFontSize,
                            System.Drawing.FontStyle.Bold);

                // The row height is derived from the newly assigned caption font, so it must
                // follow that assignment.
                this.m_DataGridView.RowHeight = this.m_DataGridView.CaptionFont.Height * RowHeightRatio;
            }

            this.m_Presenter.AttachStyle(legend);
        }

        /// <summary>
        /// Order matters here: reset, build, auto-size, remember the rules, announce TableLoaded,
        /// then attach the value-change and binding-refresh handlers. Because ResetTable detaches
        /// these first, repeated calls keep one subscription to CellValueChanged.
        /// </summary>
        private void ApplyRules(RuleSet rules)
        {
            this.ResetTable();
            this.BuildTable(rules);
            this.m_DataGridView.Grid.AutoSizeAll();
            this.m_Rules = rules;
            MessageBusHolder.Bus().Publish(Messages2.TableLoaded(), null);
            this.m_DataGridView.Grid.CellValueChanged += this.OnCellValueChanged;
            this.m_Presenter.Binding.AddRefreshingHandler(this.OnBindingSuspending);
            this.m_Presenter.Binding.AddRefreshedHandler(this.OnBindingResuming);
        }

        private void ResetTable()
        {
            this.ClearTable();
            this.m_CommandBindings.Clear();
            this.m_EventHandlers.Clear();

            this.m_DataGridView.Grid.CellValueChanged -= this.OnCellValueChanged;
            this.m_Presenter.Binding.RemoveRefreshingHandler(this.OnBindingSuspending);
            this.m_Presenter.Binding.RemoveRefreshedHandler(this.OnBindingResuming);
            this.m_Presenter.Binding.ClearNodes();
        }

        /// <summary>
        /// While the binding refreshes, value changes are not routed to the Convert bindings;
        /// OnBindingResuming reattaches the handler afterwards.
        /// </summary>
        private void OnBindingSuspending(object sender, System.EventArgs e)
        {
            this.m_DataGridView.Grid.CellValueChanged -= this.OnCellValueChanged;
        }

        private void OnBindingResuming(object sender, System.EventArgs e)
        {
            this.m_DataGridView.Grid.CellValueChanged += this.OnCellValueChanged;
        }

        /// <summary>
        /// Rows are numbered consecutively across all groups, and that number is also the Y of the
        /// binding-map keys. The page view is replaced before the context menu is built, because
        /// the menu takes its commands from PageView. Each row also becomes a RowNode in its
        /// section's RowGroup, and the groups go to the presenter's binding.
        /// </summary>
        private void BuildTable(RuleSet rules)
        {
            var rows = new List<DataGridViewRow>();
            var groups = new List<RowGroup>();

            var currentCell = new GridCurrentCellAccessor(this.m_DataGridView.Grid);
            var finder = new ItemFinder(groups);
            var copier = new CellClipboardCopier(this.m_DataGridView.Grid);
            var messageBox = new MessageBoxService(this.m_DataGridView.ParentForm);

            var columnCount = rules.GetMaxCount();

            this.m_Presenter.ReplacePageView(currentCell, finder, copier, messageBox);

            var menuBuilder = new ContextMenuBuilder(
                this.m_DataGridView.Grid,
                this.m_Presenter.PageView.Commands);

            var contextMenu = menuBuilder.Build(rules.GetComparison());

            this.m_DataGridView.Grid.SetSelectionLocked(rules.GetApplyToAll());

            this.m_DataGridView.Grid.MultiSelect = rules.GetIsRelative();

            var rowIndex = 0;
            foreach (var section in rules.GetGroups())
            {
                var nodes = new List<RowNode>();
                RowGroup group;
                foreach (var sequence in section)
                {
                    // Every row is built against the rule set's maximum cell count.
                    var cells = this.m_CellBuilder.BuildCells(sequence.Cells, columnCount, this.m_DataGridView.Grid.DefaultCellStyle, contextMenu, this.m_Presenter.EventBus);
                    var row = this.m_RowFactory.CreateRow(cells);
                    rows.Add(row);
                    var node = new RowNode(row, sequence.Context);
                    var adapters = from h in cells select new GridCellAdapter(h);
                    node.AddCells(adapters);
                    nodes.Add(node);

                    LegacyCommandBindingDictionary(rowIndex, sequence.Cells).ToList().ForEach(p => this.m_CommandBindings[p.Key] = p.Value);
                    LookAndFeelCommandDictionary(rowIndex, sequence.Cells).ToList().ForEach(p => this.m_EventHandlers[p.Key] = p.Value);

                    rowIndex++;
                }

                group = new RowGroup(section.Context);
                group.AddChildren(nodes);
                groups.Add(group);
            }

            this.AddRows(rows.ToArray());

            if (rules.GetLowerBound() != null)
            {
                // The lower bound is used as the index of the column to freeze, and the upper
                // bound as the index of the row to freeze.
                this.m_DataGridView.Grid.Columns[(int)rules.GetLowerBound()].Frozen = true;
            }

            if (rules.GetUpperBound() != null)
            {
                this.m_DataGridView.Grid.Rows[(int)rules.GetUpperBound()].Frozen = true;
            }

            if (rules.GetStopIfTrue())
            {
                foreach (
                    System.Windows.Forms.DataGridViewColumn c
                    in this.m_DataGridView.Grid.Columns.OfType<System.Windows.Forms.DataGridViewColumn>().Where(
                        x => !x.Frozen))
                {
                    // Setting NotSet clears the explicit Resizable state, so these unfrozen
                    // columns pass the ResizableSet check in CanResizeColumnAt.
                    c.Resizable = DataGridViewTriState.NotSet;
                }
            }

            // Styles are applied after AddRows, once the cells belong to the grid.
            ApplyCellStyles(rules, rows);

            this.m_Presenter.Binding.AddNodes(groups);
            this.m_Presenter.AttachSelectionSource(currentCell, finder);

            if (contextMenu != null)
            {
                var items = from item in contextMenu.Items.Cast<ToolStripItem>() select new ItemStateAdapter(item);
                this.m_Presenter.PageView.SetSinks(items.ToArray());
            }
        }

        /// <summary>
        /// The index inside each row becomes the column. For example, on row 3, a second cell with
        /// validators yields Point(1, 3); cells without validators are skipped.
        /// </summary>
        private IEnumerable<KeyValuePair<Point, IDictionary<ChoiceKind, IEnumerable<IPayloadSink>>>> LegacyCommandBindingDictionary(int c, IEnumerable<TextStyle> a)
        {
            var row = c;
            return a.Select((TextStyle item, int index) => (new System.Drawing.Point(index, row), item)).Where(p => p.item.GetValidators().Any()).
                Select(p => new KeyValuePair<Point, IDictionary<ChoiceKind, IEnumerable<IPayloadSink>>>(p.Item1, LegacyDictionary(p.item)));
        }

        /// <summary>
        /// ToCommands is deferred, so Get runs each time ExecuteActions enumerates a
        /// stored sequence, including in Any() and ToArray().
        /// </summary>
        private IDictionary<ChoiceKind, IEnumerable<IPayloadSink>> LegacyDictionary(TextStyle cell)
        {
            return cell.GetValidators().Select(e => (e.Key, ToCommands(e.Value))).ToDictionary(p => p.Key, p => p.Item2);
        }

        private IEnumerable<IPayloadSink> ToCommands(IReadOnlyList<StatusCode> value)
        {
            return value.Select(v => this.ToCommand(v));
        }

        private IPayloadSink ToCommand(StatusCode v)
        {
            return this.m_Presenter.EventBus.Get(v);
        }

        /// <summary>
        /// Builds the handler dictionary eagerly from the cell's event handlers, keeping only cells
        /// that declare at least one.
        /// </summary>
        private IEnumerable<KeyValuePair<Point, IDictionary<ChoiceKind, IEnumerable<EventHandler>>>> LookAndFeelCommandDictionary(int c, IEnumerable<TextStyle> a)
        {
            var row = c;

            return a.Select((TextStyle item, int index) => (new System.Drawing.Point(index, row), item)).Where(p => p.item.GetEventHandlers().Any()).
                Select(p => new KeyValuePair<Point, IDictionary<ChoiceKind, IEnumerable<EventHandler>>>(
                    p.Item1, p.item.GetEventHandlers().ToDictionary(h => h.Key, h => h.Value.AsEnumerable())));
        }

        /// <summary>
        /// A null or empty array adds neither columns nor rows. Otherwise the column count equals
        /// the widest row; for example, rows with 3 and 5 cells give 5 columns.
        /// </summary>
        private void AddRows(System.Windows.Forms.DataGridViewRow[] rows)
        {
            if (rows is null)
            {
                return;
            }

            if (rows.Length == 0)
            {
                return;
            }

            var maxCells = rows.Max(n => n.Cells.Count);
            var columns = this.m_ColumnFactory.CreateColumns(maxCells);
            var collection = this.m_DataGridView.Grid.Columns;
            var columnArray = columns.ToArray();

            collection.AddRange(columnArray);
            this.m_DataGridView.Grid.Rows.AddRange(rows);
        }

        /// <summary>
        /// Walks the groups in the same order as BuildTable, so the running row and cell indexes
        /// line up with the created rows.
        /// </summary>
        private static void ApplyCellStyles(RuleSet rules, System.Collections.Generic.IEnumerable<DataGridViewRow> rows)
        {
            var rowIndex = 0;

            foreach (var section in rules.GetGroups())
            {
                foreach (var sequence in section)
                {
                    var cellIndex = 0;
                    foreach (var cell in sequence.Cells)
                    {
                        ApplyCellStyle(rows.ElementAt(rowIndex).Cells[cellIndex] as DecoratedTextCell, cell);
                        cellIndex++;
                    }

                    rowIndex++;
                }
            }
        }

        /// <summary>
        /// Leaves the cell untouched when no style resolves for its layout. Otherwise it overrides
        /// only a fore colour that has a value and an alignment other than NotSet.
        /// </summary>
        private static void ApplyCellStyle(DecoratedTextCell c, TextStyle data)
        {
            var s = CellStyleResolver.GetStyle(data.GetLayout());

            if (s is null)
            {
                return;
            }

            if (s.GetForeColor().HasValue)
            {
                c.Style.ForeColor = s.GetForeColor().Value;
            }

            if (!s.GetAlignment().Equals(System.Windows.Forms.DataGridViewContentAlignment.NotSet))
            {
                c.Style.Alignment = s.GetAlignment();
            }
        }

        /// <summary>
        /// Rows are cleared before columns.
        /// </summary>
        private void ClearTable()
        {
            this.m_DataGridView.Grid.Rows.Clear();
            this.m_DataGridView.Grid.Columns.Clear();
            // Mono keeps its first scrolled column index when the columns are cleared, and the next
            // table then fails at an index past its columns; .NET has no such field.
            typeof(DataGridView).GetField("first_col_index", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(this.m_DataGridView.Grid, 0);
        }

        /// <summary>
        /// Copies the presenter's label text and colour into the caption.
        /// </summary>
        private void OnUpdated(object sender, System.EventArgs e)
        {
            this.m_DataGridView.CaptionText = this.m_Presenter.LabelText;
            this.m_DataGridView.CaptionForeColor = this.m_Presenter.LabelColor;
        }
    }
}
