/*
 * Builds a tool strip from preset command lists and routes its clicks and text entries to a
 * presenter. ShowCategory clears the strip, looks the category up in PresetRegistry, and turns
 * each CommandInfo into a ToolStripItem through a factory chosen by its Kind. Split and drop-down
 * buttons recurse to fill their drop-downs from a second category. Every created item, nested ones
 * included, is also wrapped in a ToolStripItemAdapter and handed to the presenter. Clicks and
 * committed text read the command code back from the item's Tag and run it through the presenter's
 * view context, so a Presenter must be set before ShowCategory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Commands;
using App.Reports;
using App.Storage;
using Bindings;
using GridExtensions;
using Properties;
using Resources;
namespace App.Adapters
{
    internal class ToolbarControl : UserControl
    {
        /// <summary>
        /// Current presenter, owned by this control: it is disposed when replaced or when the
        /// control is disposed.
        /// </summary>
        private StatusSynchronizer presenter;
        public StatusSynchronizer Presenter
        {
            get
            {
                return presenter;
            }
            // Assigning the same instance does nothing. A new one disposes the old presenter
            // first, then receives a result sink wrapping this control.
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
        /// <summary>
        /// Maps each DisplayLayout to the method that builds its ToolStripItem. CreateItem looks up
        /// by CommandInfo.Kind, so a Kind with no entry makes the lookup throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<DisplayLayout, Func<CommandInfo, ToolStripItem>> itemFactories;
        private Dictionary<DisplayLayout, Func<CommandInfo, ToolStripItem>> ItemFactories
        {
            get
            {
                return itemFactories;
            }
        }
        private IContainer components;
        private ToolStrip toolStrip;
        private ImageList imageList;
        /// <summary>
        /// InitializeComponent must run first because it creates toolStrip and imageList, which
        /// SetupImages then fills and connects.
        /// </summary>
        public ToolbarControl()
        {
            InitializeComponent();
            SetupImages();
            Disposed += new EventHandler(OnDisposed);
            itemFactories = new Dictionary<DisplayLayout, Func<CommandInfo, ToolStripItem>>
            {
                { DisplayLayout.Default, CreateButton },
                { DisplayLayout.Compact, CreateSeparator },
                { DisplayLayout.Inline, CreateTextBox },
                { DisplayLayout.Plain, CreateLabel },
                { DisplayLayout.Split, CreateSplitButton },
                { DisplayLayout.Loose, CreateDropDownButton },
                { DisplayLayout.Expanded, CreateMenuItem }
            };
        }
        /// <summary>
        /// Attaching the image list to the strip lets items resolve their ImageKey strings against
        /// the keys registered in LoadImages.
        /// </summary>
        private void SetupImages()
        {
            LoadImages();
            toolStrip.ImageList = imageList;
        }
        /// <summary>
        /// Registers thirteen icons, each under its own key from Messages2. A CommandInfo.ImageKey
        /// must match one of these keys for its item to show an image.
        /// </summary>
        private void LoadImages()
        {
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey01(), Resources2.ResourceIcon06());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey02(), Resources2.ResourceIcon08());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey03(), Resources2.ResourceIcon11());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey04(), Resources2.ResourceIcon10());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey05(), Resources2.ResourceIcon13());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey06(), Resources2.ResourceIcon03());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey07(), Resources2.ResourceIcon02());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey08(), Resources2.ResourceIcon04());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey09(), Resources2.ResourceIcon12());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey10(), Resources2.ResourceIcon09());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey11(), Resources2.ResourceIcon07());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey12(), Resources2.ResourceIcon05());
            ImageListExtensions.AddIconWithKey(imageList.Images, Messages2.ToolbarImageKey13(), Resources2.ResourceIcon14());
        }
        /// <summary>
        /// Gives the presenter a StatusAdapter over this control so results can flow back. It runs
        /// right after a new presenter is stored.
        /// </summary>
        protected void NotifyPresenterChanged()
        {
            Presenter.SetResultSink(new StatusAdapter(this));
        }
        /// <summary>
        /// Replaces the strip's contents: existing items are removed before the category's commands
        /// are added in list order.
        /// </summary>
        public void ShowCategory(string category)
        {
            toolStrip.Items.Clear();
            AddItems(toolStrip.Items, category);
        }
        /// <summary>
        /// Shared by the top-level strip and by split and drop-down buttons, which pass their own
        /// DropDownItems collection.
        /// </summary>
        private void AddItems(ToolStripItemCollection items, string category)
        {
            foreach (CommandInfo info in PresetRegistry.Presets()[category])
            {
                AddItem(items, info);
            }
        }
        /// <summary>
        /// The item is added to the collection before the presenter sees it, so the presenter only
        /// receives items already placed in the strip or drop-down.
        /// </summary>
        private void AddItem(ToolStripItemCollection items, CommandInfo info)
        {
            ToolStripItem item = CreateItem(info);
            items.Add(item);
            Presenter.AddItem(new ToolStripItemAdapter(item));
        }
        /// <summary>
        /// After the factory builds the item, the command's Name and Id are copied onto it. Id is
        /// boxed into Tag; a null Id leaves Tag null, so Item_Click and TextBox_Commit ignore that
        /// item.
        /// </summary>
        private ToolStripItem CreateItem(CommandInfo info)
        {
            ToolStripItem item = ItemFactories[info.Kind].Invoke(info);
            item.Name = info.Name;
            item.Tag = Tag = info.Id;
            return item;
        }
        /// <summary>
        /// If any configuration step throws, the finally block disposes the partly built button. On
        /// success the local is set to null, so ownership passes to the caller undisposed. The
        /// other factories follow the same pattern.
        /// </summary>
        private ToolStripButton CreateButton(CommandInfo info)
        {
            ToolStripButton result = null;
            ToolStripButton button = null;
            try
            {
                button = new ToolStripButton();
                button.Text = info.Text;
                button.ImageKey = info.ImageKey;
                // A null or empty ImageKey shows the command text; otherwise only the image is
                // shown.
                if (string.IsNullOrEmpty(info.ImageKey))
                {
                    button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
                else
                {
                    button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
                button.Click += new EventHandler(Item_Click);
                result = button;
                button = null;
            }
            finally
            {
                button?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Separators carry no text or image, so the CommandInfo is ignored apart from the Name and
        /// Tag that CreateItem sets.
        /// </summary>
        private ToolStripSeparator CreateSeparator(CommandInfo info)
        {
            return new ToolStripSeparator();
        }
        private ToolStripTextBox CreateTextBox(CommandInfo info)
        {
            ToolStripTextBox result = null;
            ToolStripTextBox textBox = null;
            try
            {
                textBox = new ToolStripTextBox();
                // Fixes the width at 35 pixels while keeping the default height.
                textBox.Size = new Size(35, textBox.Height);
                // The typed value is committed both on focus loss and on Return, each time through
                // TextBox_Commit.
                textBox.LostFocus += new EventHandler(TextBox_Commit);
                textBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
                result = textBox;
                textBox = null;
            }
            finally
            {
                textBox?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// KeyData includes modifiers, so only a bare Return matches; Shift+Return or Ctrl+Return
        /// do not commit.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                TextBox_Commit(sender, e);
            }
        }
        private ToolStripLabel CreateLabel(CommandInfo info)
        {
            ToolStripLabel result = null;
            ToolStripLabel label = null;
            try
            {
                label = new ToolStripLabel();
                label.Text = info.Text;
                result = label;
                label = null;
            }
            finally
            {
                label?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Works like CreateButton, but only the main part's ButtonClick runs the command. The
        /// arrow opens a drop-down filled from the category named by GetDropDownCategory.
        /// </summary>
        private ToolStripSplitButton CreateSplitButton(CommandInfo info)
        {
            ToolStripSplitButton result = null;
            ToolStripSplitButton button = null;
            try
            {
                button = new ToolStripSplitButton();
                button.Text = info.Text;
                button.ImageKey = info.ImageKey;
                if (string.IsNullOrEmpty(info.ImageKey))
                {
                    button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
                else
                {
                    button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
                // Nested items go through AddItems, so they too are created by kind, tagged and
                // registered with the presenter.
                string category = GetDropDownCategory(info.Name);
                if (!string.IsNullOrEmpty(category))
                {
                    AddItems(button.DropDownItems, category);
                }
                button.ButtonClick += new EventHandler(Item_Click);
                result = button;
                button = null;
            }
            finally
            {
                button?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// No click handler is attached, so this button only opens its drop-down and runs no
        /// command itself.
        /// </summary>
        private ToolStripDropDownButton CreateDropDownButton(CommandInfo info)
        {
            ToolStripDropDownButton result = null;
            ToolStripDropDownButton button = null;
            try
            {
                button = new ToolStripDropDownButton();
                button.Text = info.Text;
                button.ImageKey = info.ImageKey;
                if (string.IsNullOrEmpty(info.ImageKey))
                {
                    button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
                else
                {
                    button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
                string category = GetDropDownCategory(info.Name);
                if (!string.IsNullOrEmpty(category))
                {
                    AddItems(button.DropDownItems, category);
                }
                result = button;
                button = null;
            }
            finally
            {
                button?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Maps two specific command names to the category that fills their drop-down. Any other
        /// name returns null, and the button gets no sub-items.
        /// </summary>
        private static string GetDropDownCategory(string name)
        {
            if ((name == MessageResources.MessageText13))
            {
                return LabelResources.EmptyText;
            }
            if ((name == MessageResources.MessageText22))
            {
                return LabelResources.FooterText;
            }
            return null;
        }
        private ToolStripMenuItem CreateMenuItem(CommandInfo info)
        {
            ToolStripMenuItem result = null;
            ToolStripMenuItem menuItem = null;
            try
            {
                menuItem = new ToolStripMenuItem();
                menuItem.Text = info.Text;
                menuItem.ImageKey = info.ImageKey;
                if (string.IsNullOrEmpty(info.ImageKey))
                {
                    menuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
                else
                {
                    menuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
                menuItem.Click += new EventHandler(Item_Click);
                result = menuItem;
                menuItem = null;
            }
            finally
            {
                menuItem?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Tag is unboxed as a nullable StatusCode. When it holds a value, the command runs with a
        /// null argument; otherwise the click does nothing.
        /// </summary>
        private void Item_Click(object sender, EventArgs e)
        {
            StatusCode? code = (sender as ToolStripItem).Tag as StatusCode?;
            if (code.HasValue)
            {
                Presenter.ViewContext().Execute(code.Value, null);
            }
        }
        /// <summary>
        /// Runs the text box's command with its current text as the argument. Senders that are not
        /// text boxes, or have no code in Tag, are ignored.
        /// </summary>
        private void TextBox_Commit(object sender, EventArgs e)
        {
            ToolStripTextBox textBox = sender as ToolStripTextBox;
            if (textBox != null)
            {
                StatusCode? code = textBox.Tag as StatusCode?;
                if (code.HasValue)
                {
                    Presenter.ViewContext().Execute(code.Value, textBox.Text);
                }
            }
        }
        /// <summary>
        /// components owns imageList, so disposing it releases the images. The tool strip is a
        /// child control and is disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// imageList is created inside components so that Dispose releases it. Layout is suspended
        /// while the strip is set to fill the control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolStrip = new ToolStrip();
            imageList = new ImageList(components);
            SuspendLayout();
            toolStrip.Dock = DockStyle.Fill;
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = Messages2.ToolStripName();
            toolStrip.Size = new Size(150, 150);
            toolStrip.TabIndex = 0;
            toolStrip.TabStop = true;
            toolStrip.Text = Messages2.ToolStripName();
            imageList.ColorDepth = ColorDepth.Depth8Bit;
            imageList.ImageSize = new Size(16, 16);
            imageList.TransparentColor = Color.Transparent;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(toolStrip);
            Name = Messages2.ToolbarControlName();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Disposes the presenter still held when the control goes away. A presenter replaced
        /// earlier was already disposed by the setter.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            presenter?.Dispose();
        }
    }
}
