/*
 * Builds the tree view from a control layout and keeps a parallel IEditor tree for the
 * PageStateSynchronizer presenter. Construction attaches handlers and prepares images: state
 * icons, overlay icons, every state-plus-overlay composite, and the mode-to-suffix map that
 * TreeNodeAdapter uses to switch node images. LoadTree runs when a new presenter is set. It turns
 * the flat, depth-tagged entry list into both trees, hands the editor tree to the presenter and
 * then runs a command. Selecting a node sends its key to the presenter, and expanding or
 * collapsing publishes a refresh message.
 */
using Editors;
using Tree;
using App.Model;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using App.Storage;
using Properties;
using App.Reports;
using App.Core;
using GridExtensions;
using Bindings;
using System.Collections.Generic;

namespace App.Views
{
    partial class TreeViewControl : UserControl
    {
        /// <remarks> 映射资源的类型定义 </remarks>
        Dictionary<EditMode, string> modeImageKeys = null!;

        private void AttachEvents()
        {
            treeView.AfterSelect += OnAfterSelect;
            treeView.AfterCollapse += OnExpandChanged;
            treeView.AfterExpand += OnExpandChanged;
        }
        private void InitializeImages()
        {
            LoadStateImages();
            LoadOverlayImages();
            // Must follow both loads because it reads every key in both lists; composites go into
            // stateImages under the base key followed by the overlay key, which is the key
            // ApplyModeImage builds.
            ComposeImages(stateImages, overlayImages);
            BuildModeImageKeys();
        }

        /// <summary> 列表资源匹配 </summary>
        private void LoadStateImages()
        {
            // 目标状态
            ImageListExtensions.AddIconWithKey(stateImages.Images, Messages2.fte(), Resources2.ResourceIcon19());
            ImageListExtensions.AddIconWithKey(stateImages.Images, Messages2.ftf(), Resources2.ResourceIcon16());
            ImageListExtensions.AddIconWithKey(stateImages.Images, Messages2.ftg(), Resources2.ResourceIcon17());
            ImageListExtensions.AddIconWithKey(stateImages.Images, Messages2.fth(), Resources2.ResourceIcon18());
            ImageListExtensions.AddIconWithKey(stateImages.Images, Messages2.fti(), Resources2.ResourceIcon15());
        }

        private void LoadOverlayImages()
        {
            // The order of these two calls fixes Keys[0] and Keys[1] as read in
            // BuildModeImageKeys.
            ImageListExtensions.AddIconWithKey(overlayImages.Images, Messages2.ftc(), Resources2.ResourceIcon20());
            ImageListExtensions.AddIconWithKey(overlayImages.Images, Messages2.ftd(), Resources2.ResourceIcon01());
        }

        /// <summary> 目标匹配项 </summary>
        private void BuildModeImageKeys()
        {
            // Index 0 and 1 follow the order in LoadOverlayImages. Insert maps to null, so
            // concatenation adds no suffix.
            modeImageKeys = new Dictionary<EditMode, string>
            {
                [EditMode.Insert] = null!,
                [EditMode.Overwrite] = overlayImages.Images.Keys[0],
                [EditMode.Select] = overlayImages.Images.Keys[1],
            };
        }

        /// <summary> 图像合成 </summary>
        static void ComposeImages(ImageList baseList, ImageList? overlayList)
        {
            // Without overlays no composites are made, and base images stay as loaded.
            if (overlayList == null) return;
            foreach (var baseKey in baseList.Images.Keys)
                foreach (var overlayKey in overlayList.Images.Keys)
                {
                    Bitmap composed = null!;
                    try
                    {
                        // Draws onto a new bitmap copied from the base image, so the stored base
                        // image stays without an overlay.
                        composed = new Bitmap(baseList.Images[baseKey]);
                        using (Graphics graphics = Graphics.FromImage(composed))
                        {
                            graphics.DrawImageUnscaled(overlayList.Images[overlayKey], 0, 0);
                            // With base key "A" and overlay key "X", the composite is stored as
                            // "AX".
                            baseList.Images.Add(baseKey + overlayKey, composed);
                        }
                    }
                    finally { composed?.Dispose(); }
                }
        }

        /// <summary>
        /// Called from SetPresenter right after the new presenter is stored, so GetPresenter is not
        /// null here.
        /// </summary>
        protected void LoadTree()
        {
            EntryList entries = ControlCatalog.GetControlLayout(ViewerKeys.ViewerKey);
            BuildTree(entries);
            // Runs only after BuildTree has given the new editor tree to the presenter.
            GetPresenter().Commands.Execute(StatusCode.智能释放时, null);
        }
        /// <summary> 修改树视图的数据列表 </summary>
        void BuildTree(EntryList entries)
        {
            // 添加资源记录到目标树
            TreeNode2<IEditor> root = new TreeNode2<IEditor>(null);
            // Two trees are built in lockstep from the same entries: TreeNode nodes for the view
            // and IEditor adapters for the presenter. Each cursor tracks the node that received
            // the last entry's parent link.
            var current = root;
            TreeNode2<TreeNode?> currentNode = new TreeNode2<TreeNode?>(null);
            foreach (var entry in entries)
            {
                TreeNode2<TreeNode?> nodeItem = new TreeNode2<TreeNode?>(CreateNode(entry));
                // For example, with the cursor at depth d and entries at depths d, d and d+1, the
                // first two are added under the cursor. The third is added under the second, which
                // then becomes the cursor.
                currentNode = AttachAtDepth(currentNode, nodeItem, entry.GetDepth());

                // The adapter gets the same TreeNode2 wrapper just attached to the view tree, so
                // its parent and sibling links match what SetNodeVisible walks.
                TreeNode2<IEditor> editorItem = new TreeNode2<IEditor>(new TreeNodeAdapter(entry.GetOwner(), treeView, nodeItem, modeImageKeys));
                current = AttachAtDepth(current, editorItem, entry.GetDepth());
            }

            GetPresenter().SetPageTree(root);
        }

        /// <summary>
        /// The key is stored both as Name and as Tag; OnAfterSelect reads it back from Tag.
        /// </summary>
        static TreeNode CreateNode(TreeEntry entry) => new TreeNode
        {
            Name = entry.GetKey(),
            Text = entry.GetText(),
            ImageKey = entry.GetImageKey(),
            SelectedImageKey = entry.GetImageKey(),
            Tag = entry.GetKey(),
        };

        /// <summary> 树层级关系整理 </summary>
        static TreeNode2<T> AttachAtDepth<T>(TreeNode2<T> current, TreeNode2<T> item, uint depth)
        {
            TreeNode2<T>? parent = null;
            // At equal depth the item becomes a child of current, and current stays the cursor.
            if (depth == current.GetDepth())
                current.GetChildren().AddNode(item);
            else if (depth < current.GetDepth())
            {
                // At a smaller depth the item is added under the ancestor with exactly that depth,
                // and that ancestor becomes the new cursor.
                parent = current.GetAncestors().FirstOrDefault(ancestor => ancestor.GetDepth() == depth)!;
                parent.GetChildren().AddNode(item);
            }
            else
            { // 创建新层
                // At a greater depth the item is added one level down, under current's most recent
                // child, whatever the size of the depth gap.
                var last = current.GetChildren().Last();
                last.GetChildren().AddNode(item);
                parent = last;
            }
            return parent ?? current;
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs args)
        {
            // Reads the entry key that CreateNode placed in the selected node's Tag and passes it
            // as the command argument.
            string key = (sender as TreeView)!.SelectedNode.Tag as string;
            GetPresenter()
                .Commands
                .Execute(StatusCode.图像管理菜单, key);
        }

        /// <summary>
        /// Expanding and collapsing both publish the same refresh message with a null payload.
        /// </summary>
        private void OnExpandChanged(object sender, TreeViewEventArgs args) => MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);

    }
}
