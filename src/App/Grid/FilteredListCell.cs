/*
 * Grid cell whose editor is a popup list built from a HandleCollection. On edit start it copies
 * its formatted text and value into the editor. It then fills the popup with one row per
 * collection entry, skipping entries whose selected style key is in itemList, and takes each row's
 * text from FormatChildText. A value picked in the list is stored unchanged through
 * ParseFormattedValue. Entries carrying a key are treated as actions by the editing control,
 * looked up in this cell's CommandRegistry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using App.Converters;
using App.Collections;
using EditingControls;
using App.Storage;

namespace App.Grid
{
    internal sealed class FilteredListCell : DecoratedTextCell
    {
        private IProcessor itemFilter;

        private HandleCollection items;

        /// <summary>
        /// Read by ListEditingControl when an entry with a key is picked, to find the action to
        /// run.
        /// </summary>
        private CommandRegistry actionProvider;

        public override Type EditType
        {
            get
            {
                return typeof(ListEditingControl);
            }
        }

        public IProcessor GetItemFilter()
        {
            return itemFilter;
        }

        public void SetItemFilter(IProcessor value)
        {
            itemFilter = value;
        }

        public HandleCollection GetItems()
        {
            return items;
        }

        public void SetItems(HandleCollection value)
        {
            items = value;
        }

        public CommandRegistry GetActionProvider()
        {
            return actionProvider;
        }

        public void SetActionProvider(CommandRegistry value)
        {
            actionProvider = value;
        }

        /// <summary>
        /// Both lookup methods read the items collection, so SetItems must have been called before
        /// either runs.
        /// </summary>
        public override FieldId[] GetLookupItems()
        {
            return GetItems().ToHandles();
        }

        public override object[] GetExtraObjects()
        {
            return GetItems().ToStates();
        }

        /// <summary>
        /// The grid builds new row cells by cloning the column template, so these assignments are
        /// how each such cell gets the template's items, filter and action provider.
        /// </summary>
        public override object Clone()
        {
            FilteredListCell clone = base.Clone() as FilteredListCell;
            clone.SetItems(GetItems());
            clone.SetItemFilter(GetItemFilter());
            clone.SetActionProvider(GetActionProvider());
            return clone;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ListEditingControl editor = GetOwnerGrid().EditingControl as ListEditingControl;
            if (editor != null)
            {
                editor.Text = (base.FormattedValue as string);
                editor.SetValue(base.Value);
                // The popup is rebuilt on every edit start, so changes to the items collection
                // since the previous edit show up.
                FillList(editor, GetItems());
            }
        }

        /// <summary>
        /// Uses child.GetText() when it is set. Otherwise, unless parent.HasKey() holds, the cell
        /// formatter's output for parent.GetValue() is used. When both fail, the result is null.
        /// </summary>
        private string FormatChildText(ChildItem child, ParentItem parent)
        {
            if (child.GetText() == null && !parent.HasKey())
            {
                return GetFormatter().Process(parent.GetValue()) as string;
            }
            return child.GetText();
        }

        private void FillList(ListEditingControl editor, HandleCollection collection)
        {
            // The grid reuses one editing control per edit type, so clearing first keeps rows from
            // an earlier cell out of this list.
            editor.GetPopupContent().Clear();
            // An entry is left out only when GetSelectedStyle() is set and its Key is in itemList.
            // The ListItem flag is true when the parent has no key and its GetValue() is in
            // objectItems.
            IEnumerable<ListItem> items = from entry in collection
                where entry.GetSelectedStyle() == null || !itemList.Contains(entry.GetSelectedStyle().Key)
                let parent = entry.GetTag()
                select new ListItem(parent, !parent.HasKey() && objectItems.Contains(parent.GetValue()), from child in entry.BuildCells()
                    select new ChildEntry(FormatChildText(child, parent), child.GetForeColor(), child.GetBackColor()));
            editor.GetPopupContent().AddRange(items);
        }

        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            if (e == null)
            {
                return false;
            }
            // KeyCode ignores modifiers, so Shift+Return also enters edit mode. Every other key,
            // digits and letters included, leaves the cell in display mode.
            if (e.KeyCode != Keys.Return)
            {
                return false;
            }
            return base.KeyEntersEditMode(e);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // The editing control's formatted value is its selected value object, so that object
            // becomes the cell value with no conversion.
            return formattedValue;
        }

        protected override IEnumerable<string> GetDisplayLines()
        {
            IEnumerable<string> first = base.GetDisplayLines();
            // Adds the first cell text of each item to the base lines; First() throws
            // InvalidOperationException for an item whose BuildCells() is empty. Unlike FillList,
            // no entry is filtered out here.
            IEnumerable<string> second = from entry in GetItems()
                select FormatChildText(entry.BuildCells().First(), entry.GetTag());
            return first.Concat(second);
        }
    }
}
