/*
 * Builds a MenuStrip from a flat, ordered list of menu entries whose Index gives their nesting
 * depth, registering each created item with a ToolbarStateUpdater. The menu is built only when
 * SetMenuModel receives a different model. The old model is then disposed and the strip cleared.
 * LoadMenu takes the list registered under the toolbar label, creates items through a factory
 * built on the model's commands, and publishes a refresh message. The current model is disposed
 * with the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Config;
using App.Core;
using App.ItemAdapters;
using App.Menus;
using App.Reports;
using Bindings;

namespace MenuBars
{
    internal class MenuBarControl : UserControl
    {
        public MenuBarControl()
        {
            this.InitializeComponent();
            this.Disposed += new EventHandler(this.OnDisposed);
        }

        protected void LoadMenu()
        {
            MenuItemList main = MenuCatalog.MenuItemsByName[ToolbarLabels.ToolbarLabel];
            this.BuildMenu(main);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Entries are processed in order and recorded only after being placed, so a child's parent
        /// must appear earlier in the list. For A(0), B(1), C(2), D(1): A goes on the strip, B and
        /// D go under A, and C goes under B, because D's parent search finds the last depth-0 entry
        /// seen.
        /// </summary>
        private void BuildMenu(MenuItemList tempMain)
        {
            MenuItemFactory bigDrive = new MenuItemFactory(this.GetMenuModel().Commands);
            List<ToolStripItem> menuItems = new List<ToolStripItem>();
            List<MenuItemInfo> tempSubMenus = new List<MenuItemInfo>();
            foreach (MenuItemInfo subM in tempMain)
            {
                ToolStripItem tsItem = bigDrive.Create(subM);
                this.GetParentItems(subM, menuItems, tempSubMenus).Add(tsItem);
                MenuItemAdapter adapter = new MenuItemAdapter(tsItem);
                this.GetMenuModel().RegisterItem(adapter);
                menuItems.Add(tsItem);
                tempSubMenus.Add(subM);
            }
        }

        /// <summary>
        /// Depth 0 goes to the strip's top level. Otherwise the parent's name is matched against
        /// the Name of the items already created. If nothing matches, or the match isn't a
        /// ToolStripMenuItem, the result is null and there is no collection to add the child to.
        /// </summary>
        private ToolStripItemCollection GetParentItems(MenuItemInfo sub, IEnumerable<ToolStripItem> menus, IEnumerable<MenuItemInfo> subs)
        {
            bool flag = sub.Index == 0U;
            ToolStripItemCollection result;
            if (flag)
            {
                result = this.menuStrip.Items;
            }
            else
            {
                string parentName = FindParentName(sub, subs);
                ToolStripItem toolStripItem = menus.FirstOrDefault(e => e.Name == parentName);
                ToolStripMenuItem toolStripMenuItem = toolStripItem as ToolStripMenuItem;
                result = ((toolStripMenuItem != null) ? toolStripMenuItem.DropDownItems : null);
            }

            return result;
        }

        private static string FindParentName(MenuItemInfo tempSub, IEnumerable<MenuItemInfo> pervSubs)
        {
            bool flag = tempSub.Index != 0U;
            string result;
            if (flag)
            {
                // Index is unsigned, but the nonzero check above keeps Index - 1U from wrapping
                // around to a huge value.
                result = pervSubs.LastOrDefault(e => e.Index == tempSub.Index - 1U)?.Name;
            }
            else
            {
                result = null;
            }

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            base.SuspendLayout();
            this.menuStrip.Dock = DockStyle.Fill;
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = Messages2.gwz();
            this.menuStrip.Size = new Size(150, 150);
            this.menuStrip.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.menuStrip);
            base.Name = Messages2.gxa();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void OnDisposed(object sender, EventArgs e)
        {
            this.menuModel?.Dispose();
        }

        public ToolbarStateUpdater GetMenuModel()
        {
            return this.menuModel;
        }

        public void SetMenuModel(ToolbarStateUpdater value)
        {
            // Assigning the same instance again does nothing, so the menu is neither rebuilt nor
            // duplicated.
            bool flag = !ReferenceEquals(this.menuModel, value);
            if (flag)
            {
                ToolbarStateUpdater oldModel = this.menuModel;
                if (oldModel != null)
                {
                    oldModel.Dispose();
                    // Items are cleared only when an old model existed; the first assignment
                    // starts from the strip as InitializeComponent left it.
                    this.menuStrip.Items.Clear();
                }

                this.menuModel = value;
                // LoadMenu reads Commands from the new model, so this step needs a non-null value.
                this.LoadMenu();
            }
        }

        private ToolbarStateUpdater menuModel;

        private IContainer components;

        private MenuStrip menuStrip;
    }
}
