/*
 * Turns menu item definitions into live WinForms items and context menus. ContextMenuBuilder looks
 * up the command group for a rank, then MenuItemsBuilder calls MenuItemFactory once per
 * definition. The factory instantiates the item type and wires its click to a command from the
 * shared registry. Each stage disposes what it built if a later step throws, and hands the
 * finished objects to its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Collections;
using App.Core;
using App.Reports;
using App.Storage;
using Bindings;
using Utilities;

namespace App.Groups
{
    sealed class MenuItemFactory
    {
        readonly CommandRegistry Commands;

        public MenuItemFactory(CommandRegistry Commands)
        {
            this.Commands = Commands;
        }

        /// <summary>Instantiates the item.</summary>
        public ToolStripItem CreateItem(MenuItemDefinition Item)
        {
            ToolStripItem Menu = null;
            ToolStripItem NavItem = null;

            try
            {
                // The cast does not yield null for definitions made through Create, because the
                // MenuItemDefinition constructor rejects types not assignable to ToolStripItem.
                NavItem = Activator.CreateInstance(Item.GetItemType()) as ToolStripItem;
                NavItem.Name = Item.GetItemName();

                NavItem.Text = Item.GetText();

                if (Item.GetCommand() != null)
                {
                    // The command code is resolved once, at build time, but the parameter is read
                    // inside the handler on each click.
                    var Sink = Commands.Get(Item.GetCommand().Code);

                    NavItem.Click += (sender, e) =>
                    {
                        var Payload = Item.GetCommand().Parameter;
                        Sink.Execute(Payload);
                    };
                }

                {
                    // Only ToolStripMenuItem carries shortcut keys; other item types skip this
                    // step.
                    if(NavItem is ToolStripMenuItem ToolMenu)
                    ToolMenu.ShortcutKeys = Item.GetShortcutKeys();
                }

                // Moving the item to Menu and clearing NavItem leaves nothing for finally to
                // dispose on success; if an earlier step throws, the half-built item is disposed.
                Menu = NavItem;
                NavItem = null;

                return Menu;
            }
            finally
            {
                NavItem?.Dispose();
            }
        }
    }

    class MenuItemDefinition
    {
        readonly string ItemName;
        readonly Type ElementType;
        readonly string DisplayText;
        readonly Keys Hotkeys;
        readonly IStatusSource Command;

        public string GetItemName()
        {
            return ItemName;
        }

        public Type GetItemType()
        {
            return ElementType;
        }

        public string GetText()
        {
            return DisplayText;
        }

        public Keys GetShortcutKeys()
        {
            return Hotkeys;
        }

        public IStatusSource GetCommand()
        {
            return Command;
        }

        /// <summary>
        /// The constructor is private, so instances come from Create; for example,
        /// Create&lt;string&gt;() throws ArgumentException here rather than failing later in
        /// CreateItem.
        /// </summary>
        private MenuItemDefinition(Type ElementType, string ItemName = null, string DisplayText = null, Keys Hotkeys = Keys.None, IStatusSource Command = null)
        {
            if (!typeof(ToolStripItem).IsAssignableFrom(ElementType))
                throw new ArgumentException(Messages2.InvalidMenuItemType(), Messages2.ItemTypeParameter());

            this.ItemName = ItemName;
            this.ElementType = ElementType;
            this.DisplayText = DisplayText;
            this.Hotkeys = Hotkeys;
            this.Command = Command;
        }

        public static MenuItemDefinition Create<ItemType>(string ItemName = null, string DisplayText = null, Keys Hotkeys = Keys.None, IStatusSource Command = null)
        {
            return new MenuItemDefinition(typeof(ItemType), ItemName, DisplayText, Hotkeys, Command);
        }
    }

    sealed class ContextMenuBuilder
    {
        readonly MenuSetCatalog Catalog;
        readonly MenuItemsBuilder ItemBuilder;

        public ContextMenuBuilder(NavigatingGrid grid, CommandRegistry Commands)
        {
            this.Catalog = new MenuSetCatalog(grid);
            this.ItemBuilder = new MenuItemsBuilder(Commands);
        }

        public ContextMenuStrip Build(Rank context)
        {
            // A rank with no group in the catalog yields null, not an empty menu.
            if (!Catalog.TryGetValue(context, out CommandGroup Groups))
                return null;

            ContextMenuStrip Menu = null, Strip = null;

            try
            {
                var Items = ItemBuilder.CreateItems(Groups.Items);
                Strip = new ContextMenuStrip();
                Strip.Items.AddRange(Items.ToArray());

                // VisibleChanged fires when the menu opens and again when it closes, so a refresh
                // is published both times.
                Strip.VisibleChanged += (sender, e) => MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);

                // This is the same hand-off as in CreateItem: on success the caller owns the strip
                // and must dispose it.
                Menu = Strip;
                Strip = null;

                return Menu;
            }
            finally 
            {
                Strip?.Dispose();
            }
        }
    }

    sealed class MenuItemsBuilder
    {
        readonly MenuItemFactory Instance = null;
        public MenuItemsBuilder(CommandRegistry Commands)
        {
            Instance = new MenuItemFactory(Commands);
        }

        public IEnumerable<ToolStripItem> CreateItems(IEnumerable<MenuItemDefinition> Group)
        {
            ToolStripItem[] Items = null;
            var Results = new System.Collections.Generic.List<ToolStripItem>();

            try
            {
                foreach (var item in Group)
                {
                    var Who = Instance.CreateItem(item);
                    Results.Add(Who);
                }

                // If any CreateItem call throws, the items already built are disposed by
                // DisposeAll; on success Results is nulled so the returned items stay alive.
                Items = Results.ToArray();
                Results = null;

                return Items;
            }
            finally { if (Results != null) SequenceExtensions.DisposeAll(Results); }
        }
    }

}
