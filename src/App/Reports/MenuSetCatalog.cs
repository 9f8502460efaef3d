/*
 * Builds the grid's context menus. MenuItemCatalog creates one MenuItemDefinition per command key,
 * pairing a label, a shortcut and a CommandBinding that carries a StatusCode and, for most items,
 * a delegate over the grid that is evaluated when invoked rather than at construction.
 * MenuSetCatalog arranges those definitions into a CommandGroup per Rank, reusing the same
 * instance across groups and the single Separator several times within one group. Both classes
 * expose their dictionaries read-only.
 */
using App.Collections;
using App.Core;
using App.Grid;
using App.Grid2;
using App.Groups;
using App.Reports.Grouping;
using App.Storage;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static App.Reports.CommandKeys;
using static Bindings.Messages2;
using ShortcutKeys = System.Windows.Forms.Keys;

namespace App.Reports {
    internal sealed class MenuItemCatalog :
        IReadOnlyDictionary<string, MenuItemDefinition>,
        IEnumerable {
        private readonly Dictionary<string, MenuItemDefinition> menuItems = new Dictionary<string, MenuItemDefinition>();

        /// <summary>
        /// The lambdas capture sectorPlot, so the catalog stays tied to that grid for as long as it
        /// lives.
        /// </summary>
        public MenuItemCatalog(NavigatingGrid sectorPlot) {
            menuItems[SelectRow] = MenuItemDefinition.Create<ToolStripMenuItem>(SelectRow, gwc(), ShortcutKeys.None,
                new CommandBinding<bool>(StatusCode.Code36));
            menuItems[InspectItem] = MenuItemDefinition.Create<ToolStripMenuItem>(InspectItem, fpi(), ShortcutKeys.None,
                new CommandBinding<CellReference>(StatusCode.Code30, () => sectorPlot.GetCurrentGridCell().GetValueSource()));

            // CopyText and CopyRange share the label gwd() and Ctrl+C; MenuSetCatalog puts
            // CopyText in Rank3's group and CopyRange in Rank4's.
            menuItems[CopyText] =
                MenuItemDefinition.Create<ToolStripMenuItem>(CopyText, gwd(), ShortcutKeys.Control | ShortcutKeys.C,
                    new CommandBinding<object>(StatusCode.Code37));

            menuItems[CopyRange] = MenuItemDefinition.Create<ToolStripMenuItem>(CopyRange, gwd(), ShortcutKeys.Control | ShortcutKeys.C,
                new CommandBinding<ItemRange>(StatusCode.Code49, () =>
                    this.GetSelectedRange(sectorPlot)));

            menuItems[PasteRange] = MenuItemDefinition.Create<ToolStripMenuItem>(PasteRange, gwe(), ShortcutKeys.Control | ShortcutKeys.V,
                new CommandBinding<ItemRange>(StatusCode.Code50, () =>
                    this.GetSelectedRange(sectorPlot)));

            // Keys flags combine by OR: RButton|MButton|Space is 2|4|32 = 38, the value of
            // Keys.Up, so this shortcut is Ctrl+Up; on the next item Back|Space is 8|32 = 40,
            // Keys.Down.
            menuItems[ExtendSelection] = MenuItemDefinition.Create<ToolStripMenuItem>(ExtendSelection, gwf(), ShortcutKeys.Control | ShortcutKeys.MButton | ShortcutKeys.RButton | ShortcutKeys.Space,
                new CommandBinding<(ItemRange, CellReference)>(StatusCode.Code51, () =>
                    (this.GetSelectedRange(sectorPlot), sectorPlot.GetCurrentGridCell().GetValueSource())));
            menuItems[ResetRange] = MenuItemDefinition.Create<ToolStripMenuItem>(ResetRange, gwg(), ShortcutKeys.Control | ShortcutKeys.Back | ShortcutKeys.Space,
                new CommandBinding<(ItemRange, CellReference)>(StatusCode.Code52, () =>
                    (this.GetSelectedRange(sectorPlot), sectorPlot.GetCurrentGridCell().GetValueSource())));

            menuItems[ToggleFilter] = MenuItemDefinition.Create<ToolStripMenuItem>(ToggleFilter, gwh(), ShortcutKeys.None,
                new CommandBinding<ItemRange>(StatusCode.Code53, () =>
                    this.GetSelectedRange(sectorPlot)));
            // DeleteItem reuses ToggleFilter's label and Code53 but adds the Delete shortcut;
            // DeleteItem sits in Rank5's group while ToggleFilter and RemoveRow sit in Rank4's.
            menuItems[DeleteItem] = MenuItemDefinition.Create<ToolStripMenuItem>(DeleteItem, gwh(), ShortcutKeys.Delete,
                new CommandBinding<ItemRange>(StatusCode.Code53, () =>
                    this.GetSelectedRange(sectorPlot)));
            menuItems[RemoveRow] = MenuItemDefinition.Create<ToolStripMenuItem>(RemoveRow, gwi(), ShortcutKeys.Delete,
                new CommandBinding<ItemRange>(StatusCode.Code54, () =>
                    this.GetSelectedRange(sectorPlot)));
            menuItems[InsertRow] = MenuItemDefinition.Create<ToolStripMenuItem>(InsertRow, gwj(), ShortcutKeys.Insert,
                new CommandBinding<ItemRange>(StatusCode.Code55, () =>
                    this.GetSelectedRange(sectorPlot)));

            // A separator has no label or binding, and this one definition fills every separator
            // slot.
            menuItems[Separator] = MenuItemDefinition.Create<ToolStripSeparator>(Separator, null, ShortcutKeys.None, null);
        }

        /// <summary>
        /// Takes every row with at least one selected cell, then all cells of those rows (selected
        /// or not) that have a value source, and groups their Keys by column index in ascending
        /// order. Example: sources in columns 2, 3 and 5 give min 2, max 5 and the group of column
        /// 2's keys. Every cell must be a DecoratedTextCell or Cast throws, and with no such source
        /// First throws InvalidOperationException.
        /// </summary>
        private ItemRange GetSelectedRange(NavigatingGrid sectorPlot) {
            var outcome = sectorPlot.Rows.Cast<DataGridViewRow>()
                .Select(row =>
                    row.Cells.Cast<DecoratedTextCell>())
                .Where(cells =>
                    cells.Any(cell => cell.Selected))
                .SelectMany(cells =>
                    cells.Where(cell => cell.GetValueSource() != null)
                        .Select(cell => cell.GetValueSource()))
                .GroupBy(d => d.ColumnIndex, d => d.Key)
                .OrderBy(g => g.Key);

            // The query is deferred, so each of the three First/Last calls runs it again over the
            // whole grid.
            var roundMin = (int)outcome.Select(g => g.Key).First();
            var roundMax = (int)outcome.Select(g => g.Key).Last();

            return new ItemRange(outcome.First(), roundMin, roundMax);
        }
        /// <summary>
        /// A missing key throws KeyNotFoundException, as with Dictionary.
        /// </summary>
        public MenuItemDefinition this[string key] => this.menuItems[key];
        public IEnumerable<string> Keys => this.menuItems.Keys;
        public IEnumerable<MenuItemDefinition> Values => this.menuItems.Values;
        public int Count => this.menuItems.Count;
        public bool ContainsKey(string key) => this.menuItems.ContainsKey(key);
        public IEnumerator<KeyValuePair<string, MenuItemDefinition>> GetEnumerator() => this.menuItems.GetEnumerator();
        public bool TryGetValue(string key, out MenuItemDefinition value) => this.menuItems.TryGetValue(key, out value);
        IEnumerator IEnumerable.GetEnumerator() => this.menuItems.GetEnumerator();
    }

    internal sealed class MenuSetCatalog :
        IReadOnlyDictionary<Rank, CommandGroup>,
        IEnumerable {
        private readonly Dictionary<Rank, CommandGroup> menus = new Dictionary<Rank, CommandGroup>();

        /// <summary>
        /// Each group lists its definitions in display order; the items are built here, so each
        /// MenuSetCatalog has its own MenuItemCatalog bound to the same grid.
        /// </summary>
        public MenuSetCatalog(NavigatingGrid sectorPlot) {
            var items = new MenuItemCatalog(sectorPlot);

            menus[Rank.Rank1] = new CommandGroup(items[SelectRow], items[Separator], items[InspectItem]);
            menus[Rank.Rank2] = new CommandGroup(items[SelectRow]);
            menus[Rank.Rank4] = new CommandGroup(items[SelectRow], items[Separator],
                items[CopyRange], items[PasteRange], items[Separator],
                items[ExtendSelection], items[ResetRange], items[Separator],
                items[ToggleFilter], items[RemoveRow], items[InsertRow], items[Separator], items[InspectItem]);
            menus[Rank.Rank5] = new CommandGroup(items[SelectRow], items[Separator], items[DeleteItem], items[Separator], items[InspectItem]);
            menus[Rank.Rank3] = new CommandGroup(items[CopyText]);
        }

        /// <summary>
        /// Only Rank1 to Rank5 are filled; any other Rank throws KeyNotFoundException here, so
        /// TryGetValue suits a rank that may lack a menu.
        /// </summary>
        public CommandGroup this[Rank key] => this.menus[key];
        public IEnumerable<Rank> Keys => this.menus.Keys;
        public IEnumerable<CommandGroup> Values => this.menus.Values;
        public int Count => this.menus.Count;
        public bool ContainsKey(Rank key) => this.menus.ContainsKey(key);
        public IEnumerator<KeyValuePair<Rank, CommandGroup>> GetEnumerator() => this.menus.GetEnumerator();
        public bool TryGetValue(Rank key, out CommandGroup value) => this.menus.TryGetValue(key, out value);
        IEnumerator IEnumerable.GetEnumerator() => this.menus.GetEnumerator();
    }
}
