using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Editors;
using Bindings;

namespace App.Views
{
    /// <summary> 分级显示资源列表内容 </summary>
    partial class TreeViewControl : UserControl
    {
        PageStateSynchronizer? presenter;
        IContainer components = null!;
        TreeView treeView = null!;
        ImageList stateImages = null!;
        ImageList overlayImages = null!;

        public PageStateSynchronizer GetPresenter()
        {
            return presenter!;
        }

        public void SetPresenter(PageStateSynchronizer value)
        {
            if (!ReferenceEquals(presenter, value))
            {
                presenter?.Dispose();
                presenter = value;
                LoadTree();
            }
        }

        public TreeViewControl()
        {
            InitializeComponent();
            AttachEvents();
            InitializeImages();
            this.Disposed += OnDisposed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            treeView = new TreeView();
            stateImages = new ImageList(components);
            overlayImages = new ImageList(components);
            this.SuspendLayout();
            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            treeView.ImageIndex = 0;
            treeView.ImageList = stateImages;
            treeView.Location = new Point(0, 0);
            treeView.Name = Messages2.fta();
            treeView.SelectedImageIndex = 0;
            treeView.Size = new Size(150, 150);
            treeView.TabIndex = 0;
            stateImages.ColorDepth = ColorDepth.Depth8Bit;
            stateImages.ImageSize = new Size(16, 16);
            stateImages.TransparentColor = Color.Transparent;
            overlayImages.ColorDepth = ColorDepth.Depth8Bit;
            overlayImages.ImageSize = new Size(16, 16);
            overlayImages.TransparentColor = Color.Transparent;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(treeView);
            this.DoubleBuffered = true;
            this.Name = Messages2.ftb();
            this.ResumeLayout(false);
        }

        private void OnDisposed(object sender, EventArgs args)
        {
            presenter?.Dispose();
        }
    }
}
