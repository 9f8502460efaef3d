/*
 * Holds the data records and ToolStrip wrappers used to build toolbars, status bars and menus.
 * CommandInfo and StatusItemInfo describe items. StatusBarControl turns a category of
 * StatusItemInfo into status labels and wraps each in a StatusItemAdapter for its PageTextUpdater;
 * it also reacts to three message-bus topics by switching two named labels. MenuItemFactory builds
 * menu items from MenuItemInfo and runs their commands through a CommandRegistry on click. The
 * remaining adapters expose a single ToolStripItem through small interfaces, so presenters can
 * read and change it without handling WinForms types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Config;
using App.Core;
using App.Reports;
using App.Reports.Grouping;
using App.StatusModels;
using App.Storage;
using Bindings;
using Editing;
using Printing;
using Utilities;
namespace App.Commands
{
    /// <summary>
    /// Keeps commands in insertion order and allows duplicates. Implementing IEnumerable with these
    /// Add overloads lets preset lists be written as collection initializers whose brace entries
    /// hold five values.
    /// </summary>
    internal class CommandCollection : IEnumerable<CommandInfo>
    {
        private readonly List<CommandInfo> items = new List<CommandInfo>();
        public void Add(CommandInfo info)
        {
            items.Add(info);
        }
        public void Add(string name, DisplayLayout kind, string text, string imageKey, StatusCode? id)
        {
            Add(new CommandInfo(name, kind, text, imageKey, id));
        }
        public IEnumerator<CommandInfo> GetEnumerator()
        {
            return ((IEnumerable<CommandInfo>)items).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<CommandInfo>)items).GetEnumerator();
        }
    }
    /// <summary>
    /// Immutable description of one toolbar command. Kind selects the factory in ToolbarControl,
    /// ImageKey selects an icon, and Id becomes the item's Tag; a null Id means the item runs no
    /// command.
    /// </summary>
    internal class CommandInfo
    {
        private readonly string name;
        public string Name
        {
            get
            {
                return name;
            }
        }
        private readonly DisplayLayout kind;
        public DisplayLayout Kind
        {
            get
            {
                return kind;
            }
        }
        private readonly string text;
        public string Text
        {
            get
            {
                return text;
            }
        }
        private readonly string imageKey;
        public string ImageKey
        {
            get
            {
                return imageKey;
            }
        }
        private readonly StatusCode? id;
        public StatusCode? Id
        {
            get
            {
                return id;
            }
        }
        public CommandInfo(string name, DisplayLayout kind, string text, string imageKey, StatusCode? id)
        {
            this.name = name;
            this.kind = kind;
            this.text = text;
            this.imageKey = imageKey;
            this.id = id;
        }
    }
}
namespace App.StatusBars
{
    /// <summary>
    /// Lets the presenter request a category of labels through IScreenNotifier without holding the
    /// control itself.
    /// </summary>
    internal class ViewAdapter : IScreenNotifier
    {
        private readonly StatusBarControl statusBar;
        private StatusBarControl StatusBar
        {
            get
            {
                return statusBar;
            }
        }
        public ViewAdapter(StatusBarControl statusBar)
        {
            this.statusBar = statusBar;
        }
        public void Notify(string category)
        {
            StatusBar.ShowCategory(category);
        }
    }
    /// <summary>
    /// Presents one status label as an IScreen. Title and Status read its Name and Text, while
    /// Origin and Extent return the two CellReferences supplied when the label was created.
    /// </summary>
    internal class StatusItemAdapter : IScreen
    {
        private readonly ToolStripItem item;
        public string Title()
        {
            return item.Name;
        }
        private readonly CellReference origin;
        public CellReference Origin()
        {
            return origin;
        }
        private readonly CellReference target;
        public CellReference Extent()
        {
            return target;
        }
        public string Status()
        {
            return item.Text;
        }
        /// <summary>
        /// Writes only when the text differs, so repeated updates with the same value leave the
        /// label untouched.
        /// </summary>
        public void SetStatus(string text)
        {
            if (item.Text != text)
            {
                item.Text = text;
            }
        }
        public StatusItemAdapter(ToolStripItem item, CellReference origin, CellReference target)
        {
            this.item = item;
            this.origin = origin;
            this.target = target;
        }
        /// <summary>
        /// The enabled state here is the label's Visible flag.
        /// </summary>
        public bool IsEnabled()
        {
            return item.Visible;
        }
        public void SetEnabled(bool value)
        {
            if (item.Available != value)
            {
                item.Visible = value;
            }
        }
    }
    /// <summary>
    /// Status strip whose labels come from ColumnTemplates by category. Its presenter is replaced
    /// and disposed the same way as in ToolbarControl.
    /// </summary>
    internal class StatusBarControl : UserControl
    {
        /// <summary>
        /// Bus subscriptions taken in the constructor. They are released together in OnDisposed, so
        /// the handlers stop running once the control is gone.
        /// </summary>
        private readonly IDisposable[] subscriptions;
        private PageTextUpdater presenter;
        public PageTextUpdater Presenter
        {
            get
            {
                return presenter;
            }
            set
            {
                if (presenter != value)
                {
                    presenter?.Dispose();
                    presenter = value;
                    NotifyPresenterChanged();
                }
            }
        }
        private IContainer components;
        private StatusStrip statusStrip;
        /// <summary>
        /// Subscriptions start at construction, so the three handlers may run before any category
        /// has been shown. That is why each handler first checks that its labels exist.
        /// </summary>
        public StatusBarControl()
        {
            InitializeComponent();
            Disposed += new EventHandler(OnDisposed);
            subscriptions = new[]
            {
                MessageBusHolder.Bus().Subscribe(Messages2.StatusShownTopic(), OnStatusShown),
                MessageBusHolder.Bus().Subscribe(Messages2.StatusHiddenTopic(), OnStatusHidden),
                MessageBusHolder.Bus().Subscribe(Messages2.StatusClearedTopic(), OnStatusCleared)
            };
        }
        /// <summary>
        /// Hands the new presenter a ViewAdapter so it can call back into ShowCategory.
        /// </summary>
        protected void NotifyPresenterChanged()
        {
            Presenter.SetSearcher(new ViewAdapter(this));
        }
        /// <summary>
        /// Existing labels are kept; the category's labels are appended after them in list order.
        /// </summary>
        public void ShowCategory(string category)
        {
            StatusItemList items = ColumnTemplates.ColumnSets[category];
            AddItems(items);
        }
        private void AddItems(StatusItemList items)
        {
            foreach (StatusItemInfo info in items)
            {
                AddItem(info);
            }
        }
        /// <summary>
        /// The label's ShowCondition and HideCondition travel with it to the presenter, where they
        /// become the adapter's Origin and Extent.
        /// </summary>
        private void AddItem(StatusItemInfo info)
        {
            ToolStripItem item = CreateLabel(info);
            statusStrip.Items.Add(item);
            Presenter.AddLabel(new StatusItemAdapter(item, info.ShowCondition, info.HideCondition));
        }
        /// <summary>
        /// Uses the same create-then-release pattern as the toolbar factories: a throw during setup
        /// disposes the half-built label.
        /// </summary>
        private static ToolStripItem CreateLabel(StatusItemInfo info)
        {
            ToolStripStatusLabel result = null;
            ToolStripStatusLabel label = null;
            try
            {
                label = new ToolStripStatusLabel();
                label.Name = info.Name;
                label.Text = info.Text;
                // With IsRightAligned set, the text sits middle-left and the label springs to take
                // the spare width; otherwise the text is centred.
                label.TextAlign = info.IsRightAligned ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                // A null color leaves the strip's default color in place.
                if (info.ForeColor.HasValue)
                {
                    label.ForeColor = info.ForeColor.Value;
                }
                if (info.BackColor.HasValue)
                {
                    label.BackColor = info.BackColor.Value;
                }
                label.Spring = info.IsRightAligned;
                // Labels without the flag are placed at the right end of the strip; flagged ones
                // go at the left.
                label.Alignment = info.IsRightAligned ? ToolStripItemAlignment.Left : ToolStripItemAlignment.Right;
                result = label;
                label = null;
            }
            finally
            {
                label?.Dispose();
            }
            return result;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            statusStrip = new StatusStrip();
            SuspendLayout();
            statusStrip.Dock = DockStyle.Fill;
            statusStrip.Location = new Point(0, 0);
            statusStrip.Name = Messages2.StatusStripName();
            statusStrip.Size = new Size(150, 22);
            statusStrip.TabIndex = 0;
            statusStrip.Text = Messages2.StatusStripName();
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(statusStrip);
            Name = Messages2.StatusBarControlName();
            Size = new Size(150, 22);
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Releases both the presenter and every bus subscription.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            presenter?.Dispose();
            SequenceExtensions.DisposeAll(subscriptions);
        }
        /// <summary>
        /// Swaps the pair: LabelKeyTwo is hidden and LabelKeyOne is shown with the message as its
        /// text. A message that is not a string sets the text to null. Either label may be missing,
        /// and then its step is skipped.
        /// </summary>
        private void OnStatusShown(object message)
        {
            if (statusStrip.Items.ContainsKey(PageLabelKeys.LabelKeyTwo))
            {
                statusStrip.Items[PageLabelKeys.LabelKeyTwo].Visible = false;
            }
            if (statusStrip.Items.ContainsKey(PageLabelKeys.LabelKeyOne))
            {
                statusStrip.Items[PageLabelKeys.LabelKeyOne].Visible = true;
                statusStrip.Items[PageLabelKeys.LabelKeyOne].Text = message as string;
            }
        }
        /// <summary>
        /// Reverse of OnStatusShown: LabelKeyOne is emptied and hidden, and LabelKeyTwo is shown
        /// again.
        /// </summary>
        private void OnStatusHidden(object message)
        {
            if (statusStrip.Items.ContainsKey(PageLabelKeys.LabelKeyOne))
            {
                statusStrip.Items[PageLabelKeys.LabelKeyOne].Text = string.Empty;
                statusStrip.Items[PageLabelKeys.LabelKeyOne].Visible = false;
            }
            if (statusStrip.Items.ContainsKey(PageLabelKeys.LabelKeyTwo))
            {
                statusStrip.Items[PageLabelKeys.LabelKeyTwo].Visible = true;
            }
        }
        /// <summary>
        /// Leaves LabelKeyOne visible but empty and hides LabelKeyTwo. This differs from
        /// OnStatusHidden, which shows LabelKeyTwo.
        /// </summary>
        private void OnStatusCleared(object message)
        {
            if (statusStrip.Items.ContainsKey(PageLabelKeys.LabelKeyOne))
            {
                statusStrip.Items[PageLabelKeys.LabelKeyOne].Text = string.Empty;
                statusStrip.Items[PageLabelKeys.LabelKeyOne].Visible = true;
            }
            if (statusStrip.Items.ContainsKey(PageLabelKeys.LabelKeyTwo))
            {
                statusStrip.Items[PageLabelKeys.LabelKeyTwo].Visible = false;
            }
        }
    }
}
namespace App.StatusModels
{
    /// <summary>
    /// Immutable description of one status label; only Name is required.
    /// </summary>
    internal class StatusItemInfo
    {
        private readonly string name;
        public string Name
        {
            get
            {
                return name;
            }
        }
        private readonly string text;
        public string Text
        {
            get
            {
                return text;
            }
        }
        private readonly CellReference showCondition;
        public CellReference ShowCondition
        {
            get
            {
                return showCondition;
            }
        }
        private readonly CellReference hideCondition;
        public CellReference HideCondition
        {
            get
            {
                return hideCondition;
            }
        }
        private readonly Color? foreColor;
        public Color? ForeColor
        {
            get
            {
                return foreColor;
            }
        }
        private readonly Color? backColor;
        public Color? BackColor
        {
            get
            {
                return backColor;
            }
        }
        private readonly bool isRightAligned;
        public bool IsRightAligned
        {
            get
            {
                return isRightAligned;
            }
        }
        /// <summary>
        /// Defaults: the text is a single space, both colors are null, the label is not
        /// right-aligned, and both conditions are null.
        /// </summary>
        public StatusItemInfo(string name, string text = " ", Color? foreColor = null, Color? backColor = null, bool isRightAligned = false, CellReference showCondition = null, CellReference hideCondition = null)
        {
            this.name = name;
            this.text = text;
            this.foreColor = foreColor;
            this.backColor = backColor;
            this.isRightAligned = isRightAligned;
            this.showCondition = showCondition;
            this.hideCondition = hideCondition;
        }
    }
}
namespace App.ItemAdapters
{
    /// <summary>
    /// Exposes any ToolStripItem as an IConfigEntry. Checked applies only to ToolStripMenuItem; for
    /// other items it reads false and assignments are ignored.
    /// </summary>
    internal sealed class MenuItemAdapter : IConfigEntry
    {
        private readonly ToolStripItem item;
        public string Name
        {
            get
            {
                return item.Name;
            }
        }
        public bool Checked
        {
            get
            {
                return item is ToolStripMenuItem menuItem && menuItem.Checked;
            }
            set
            {
                if (item is ToolStripMenuItem menuItem)
                {
                    menuItem.Checked = value;
                }
            }
        }
        public bool Enabled
        {
            get
            {
                return item.Enabled;
            }
            set
            {
                item.Enabled = value;
            }
        }
        public string Text
        {
            get
            {
                return item.Text;
            }
            set
            {
                item.Text = value;
            }
        }
        public bool Visible
        {
            get
            {
                return item.Visible;
            }
            set
            {
                item.Visible = value;
            }
        }
        /// <summary>
        /// Has the same effect as assigning Text.
        /// </summary>
        public void SetText(string value)
        {
            Text = value;
        }
        public MenuItemAdapter(ToolStripItem item)
        {
            this.item = item;
        }
    }
}
namespace App.Menus
{
    /// <summary>
    /// Builds menu items from MenuItemInfo and runs their commands through the registry given at
    /// construction.
    /// </summary>
    internal class MenuItemFactory
    {
        private readonly CommandRegistry registry;
        public MenuItemFactory(CommandRegistry registry)
        {
            this.registry = registry;
        }
        /// <summary>
        /// IsSeparator takes precedence over every other field: a separator entry ignores its text,
        /// command and shortcut.
        /// </summary>
        public ToolStripItem Create(MenuItemInfo info)
        {
            if (info.IsSeparator)
            {
                return CreateSeparator();
            }
            return CreateMenuItem(info);
        }
        private ToolStripItem CreateMenuItem(MenuItemInfo info)
        {
            ToolStripMenuItem result = null;
            ToolStripMenuItem menuItem = null;
            try
            {
                menuItem = new ToolStripMenuItem();
                menuItem.Name = info.Name;
                // A nullable StatusCode that has a value boxes as a plain StatusCode, which is
                // what the pattern test in MenuItem_Click matches. A null CommandId leaves Tag
                // null, and the item then runs nothing.
                menuItem.Tag = info.CommandId;
                menuItem.Text = info.Text;
                menuItem.ShortcutKeys = info.ShortcutKeys;
                menuItem.Click += new EventHandler(MenuItem_Click);
                result = menuItem;
                menuItem = null;
            }
            finally
            {
                menuItem?.Dispose();
            }
            return result;
        }
        private static ToolStripItem CreateSeparator()
        {
            ToolStripSeparator result = null;
            ToolStripSeparator separator = null;
            try
            {
                separator = new ToolStripSeparator();
                separator.Enabled = false;
                result = separator;
                separator = null;
            }
            finally
            {
                separator?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Runs the tagged command with a null argument. Items whose Tag holds no StatusCode are
        /// ignored.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem menuItem && (menuItem.Tag is StatusCode code))
            {
                registry.Execute(code, null);
            }
        }
    }
    /// <summary>
    /// Immutable description of one menu entry. Index is stored for callers and is not read by
    /// MenuItemFactory.
    /// </summary>
    internal sealed class MenuItemInfo
    {
        private readonly string name;
        public string Name
        {
            get
            {
                return name;
            }
        }
        private readonly uint index;
        public uint Index
        {
            get
            {
                return index;
            }
        }
        private readonly bool isSeparator;
        public bool IsSeparator
        {
            get
            {
                return isSeparator;
            }
        }
        private readonly string text;
        public string Text
        {
            get
            {
                return text;
            }
        }
        private readonly StatusCode? commandId;
        public StatusCode? CommandId
        {
            get
            {
                return commandId;
            }
        }
        private readonly Keys shortcutKeys;
        public Keys ShortcutKeys
        {
            get
            {
                return shortcutKeys;
            }
        }
        /// <summary>
        /// Only name, index, separator flag and text are required. commandId defaults to null and
        /// shortcutKeys to Keys.None, meaning no shortcut.
        /// </summary>
        public MenuItemInfo(string name, uint index, bool isSeparator, string text, StatusCode? commandId = null, Keys shortcutKeys = Keys.None)
        {
            this.name = name;
            this.index = index;
            this.isSeparator = isSeparator;
            this.text = text;
            this.commandId = commandId;
            this.shortcutKeys = shortcutKeys;
        }
    }
    /// <summary>
    /// Copies the given entries once into its own list and enumerates them in that order. Items
    /// exposes the same list as a read-only view.
    /// </summary>
    internal sealed class MenuItemList : IEnumerable<MenuItemInfo>
    {
        private readonly List<MenuItemInfo> items = new List<MenuItemInfo>();
        public IReadOnlyList<MenuItemInfo> Items
        {
            get
            {
                return items;
            }
        }
        public MenuItemList(params MenuItemInfo[] entries)
        {
            items.AddRange(entries);
        }
        public IEnumerator<MenuItemInfo> GetEnumerator()
        {
            return Items.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
namespace App.StateAdapters
{
    /// <summary>
    /// Exposes a ToolStripItem as an IPanelState, where active means Enabled and Title is the
    /// item's Name.
    /// </summary>
    internal sealed class ItemStateAdapter : IPanelState
    {
        private readonly ToolStripItem item;
        public ItemStateAdapter(ToolStripItem item)
        {
            this.item = item;
        }
        public string Title()
        {
            return item.Name;
        }
        public bool IsActive()
        {
            return item.Enabled;
        }
        public void SetActive(bool value)
        {
            item.Enabled = value;
        }
    }
}
namespace App.Groups
{
    /// <summary>
    /// Stores the params array itself rather than a copy, so an array passed directly stays shared
    /// with the caller.
    /// </summary>
    internal class CommandGroup
    {
        private readonly IEnumerable<MenuItemDefinition> items;
        public IEnumerable<MenuItemDefinition> Items
        {
            get
            {
                return items;
            }
        }
        public CommandGroup(params MenuItemDefinition[] entries)
        {
            items = entries;
        }
    }
}
