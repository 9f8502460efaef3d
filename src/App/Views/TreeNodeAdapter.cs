/*
 * Wraps one WinForms TreeNode, held inside a TreeNode2 tree, behind IEditor so the presenter can
 * drive it. Status maps to the node's Text, dirty to expansion, and enabled to whether the node
 * sits in its parent collection. Overwrite maps to selection, and mode maps to an image-key
 * suffix. Visibility and mode are cached in nullable fields, so their setters touch the control
 * only when the value really changes.
 */
using Tree;
using App.Reports.Grouping;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Views
{
    using Editors;

    sealed class TreeNodeAdapter : IEditor
    {
        readonly TreeNode2<TreeNode?> node;
        readonly TreeView treeView;
        /// <summary>
        /// Null until the first SetEnabled call, so IsEnabled reports false before it and that
        /// first call, true or false, always reaches SetNodeVisible.
        /// </summary>
        bool? visible;
        /// <summary>
        /// Null until the first SetMode call, so Mode reports the enum's default value before it
        /// and the first call always applies an image.
        /// </summary>
        EditMode? mode;
        readonly IReadOnlyDictionary<EditMode, string>? modeImageKeys;

        readonly CellReference cursor;

        /// <summary> 目标名称 </summary>
        public string Text() => node.GetValue().Name;
        /// <summary> 展示文本 </summary>
        public string Status() => node.GetValue().Text;
        public void SetStatus(string value)
        {
            if (node.GetValue().Text != value) node.GetValue().Text = value;
        }
        public CellReference Cursor() => cursor;
        /// <summary> 展开 </summary>
        public bool IsDirty() => node.GetValue().IsExpanded;
        public void SetDirty(bool value)
        {
            if (value) node.GetValue().Expand();
            else node.GetValue().Collapse();
        }
        /// <summary> 是否显示 </summary>
        public bool IsEnabled() => visible.GetValueOrDefault();
        public void SetEnabled(bool value)
        {
            if (visible != value)
            {
                visible = value;
                SetNodeVisible(treeView, node, value);
            }
        }
        /// <summary> 状态摘要 </summary>
        public EditMode Mode() => mode.GetValueOrDefault();
        public void SetMode(EditMode value)
        {
            if (mode != value)
            {
                mode = value;
                ApplyModeImage(node.GetValue(), value, modeImageKeys);
            }
        }
        /// <summary> 已选中 </summary>
        public bool IsOverwrite() => node.GetValue().IsSelected;
        public void SetOverwrite(bool value)
        {
            if (value) treeView.SelectedNode = node.GetValue();
            else treeView.SelectedNode = null;
        }

        public TreeNodeAdapter(CellReference cursor, TreeView treeView, TreeNode2<TreeNode?> node, IReadOnlyDictionary<EditMode, string> modeImageKeys)
        {
            this.cursor = cursor;
            this.treeView = treeView;
            this.node = node;
            this.modeImageKeys = modeImageKeys;
        }

        static void ApplyModeImage(TreeNode treeNode, EditMode newMode, IReadOnlyDictionary<EditMode, string>? imageKeys)
        {
            if (imageKeys == null) return;

            // Removes every non-empty suffix from the map wherever it occurs in the key, then
            // appends the new one; with suffixes "X" and "Y", key "AX" becomes "A" and then "AY".
            string baseKey = treeNode.ImageKey;
            foreach (var pair in imageKeys)
                if (!string.IsNullOrEmpty(pair.Value)) baseKey = baseKey.Replace(pair.Value, "");
            // A missing mode, or one mapped to null, leaves suffix null, and concatenation with
            // null adds nothing, so the plain base key is used.
            imageKeys.TryGetValue(newMode, out string suffix);
            treeNode.ImageKey = baseKey + suffix;
            // Keeps the selected image equal to the normal one, so selecting the node does not
            // change its icon.
            if (treeNode.SelectedImageKey != treeNode.ImageKey) treeNode.SelectedImageKey = treeNode.ImageKey;
        }

        static void SetNodeVisible(TreeView view, TreeNode2<TreeNode?> item, bool show)
        {
            // Uses the parent's child collection, or the TreeView's root collection when there is
            // no parent or the parent wraps null, as the placeholder root made in BuildTree does.
            TreeNodeCollection nodes = item.GetParent()?.GetValue()?.Nodes ?? view.Nodes;
            if (show)
            {
                // Inserts after the first earlier sibling, in GetPreviousSiblings order, that is
                // still in the collection; if that sibling has Index 2, the node goes in at 3, and
                // if none is shown it goes in at 0.
                int index = (item.GetPreviousSiblings().FirstOrDefault(sibling => nodes.Contains(sibling.GetValue())))?.GetValue().Index + 1 ?? 0;
                nodes.Insert(index, item.GetValue()!);
                return;
            }
            nodes.Remove(item.GetValue()!);
        }
    }
}
