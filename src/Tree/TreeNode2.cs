/*
 * A generic tree in which each TreeNode2 holds a value, a parent link, its own child collection
 * and a reference to the collection that contains it. When a node is added or inserted,
 * TreeNodeCollection2 points the node's parent at the collection's owner and its owner list at the
 * collection. The sibling, index and depth queries read those links. The descendant, ancestor and
 * sibling walks are lazy recursive iterators built on the same links.
 */
namespace Tree
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Basic tree structure.
    /// </summary>
    internal class TreeNode2<T>
    {
        private readonly T nodeValue;

        /// <summary>
        /// Null for a root, and also null for nodes added to a collection that was created without
        /// an owner.
        /// </summary>
        private TreeNode2<T> parent;

        public T GetValue() => nodeValue;

        public TreeNode2<T> GetParent() => parent;

        public void SetParent(TreeNode2<T> node) => parent = node;

        #region NodeChildren
        private readonly TreeNodeCollection2<T> children;
        /// <summary>
        /// ElementAtOrDefault returns null when the index steps past either end; for example, index
        /// 0 minus 1 gives -1, which is how the sibling walks stop.
        /// </summary>
        public TreeNode2<T> GetPreviousSibling() => GetOwnerList().ElementAtOrDefault(GetIndex() - 1);

        public TreeNode2<T> GetNextSibling() => GetOwnerList().ElementAtOrDefault(GetIndex() + 1);

        public TreeNodeCollection2<T> GetChildren() => children; // Children

        private TreeNodeCollection2<T> ownerList;

        public TreeNodeCollection2<T> GetOwnerList() => ownerList; // Siblings

        public void SetOwnerList(TreeNodeCollection2<T> list) => ownerList = list;

        /// <summary>
        /// Finds this node by reference in its owner list, so the owner list must be set and must
        /// contain this node, or Select or First throws; every sibling query depends on this.
        /// </summary>
        public int GetIndex() => GetOwnerList().Select((node, index) => new { Node = node, Index = index }).First(pair => ReferenceEquals(pair.Node, this)).Index;

        /// <summary>
        /// Counts parent links up to the root: a root gives 0, its child 1 and a grandchild 2.
        /// </summary>
        public int GetDepth() => !IsRoot() ? GetParent().GetDepth() + 1 :  0;
        public bool IsRoot() => GetParent() == null;
        public bool HasNoChildren() => GetChildren().Count() == 0;

        #endregion NodeChildren

        public TreeNode2(T value = default) {
            nodeValue = value;
            children = new TreeNodeCollection2<T>(this);
        }


        /// <summary>
        /// Depth-first pre-order: each child is yielded before its own descendants, and all of them
        /// come before the next child.
        /// </summary>
        public IEnumerable<TreeNode2<T>> GetDescendants() {
            foreach (var child in GetChildren())
            {
                yield return child;
                foreach (var descendant in child.GetDescendants())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Yields the nearest ancestor first: the parent, then the grandparent, and so on up to the
        /// root.
        /// </summary>
        public IEnumerable<TreeNode2<T>> GetAncestors() {
            if (IsRoot() != true)
            {
                yield return GetParent();
                foreach (TreeNode2<T> ancestor in GetParent().GetAncestors())
                {
                    yield return ancestor;
                }
            }
        }

        public IEnumerable<TreeNode2<T>> GetPreviousSiblings() {
            if (GetPreviousSibling() != null)
            {
                yield return GetPreviousSibling();
                foreach (TreeNode2<T> sibling in GetPreviousSibling().GetPreviousSiblings())
                {
                    yield return sibling;
                }
            }
        }

        public IEnumerable<TreeNode2<T>> GetNextSiblings() {
            if (GetNextSibling() != null)
            {
                yield return GetNextSibling();
                foreach (TreeNode2<T> sibling in GetNextSibling().GetNextSiblings())
                {
                    yield return sibling;
                }
            }

        }
    }

    /// <summary>
    /// Node collection container.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class TreeNodeCollection2<T> : IEnumerable<TreeNode2<T>>
    {
        private readonly List<TreeNode2<T>> nodes = new List<TreeNode2<T>>();

        private List<TreeNode2<T>> GetNodes() => nodes;

        private TreeNode2<T> GetOwner() => owner;
        private TreeNode2<T> owner;
        private void SetOwner(TreeNode2<T> node) => owner = node;

        public TreeNode2<T> GetItem(int index) => GetNodes()[index];

        public TreeNodeCollection2(TreeNode2<T> owner = null) {
            SetOwner(owner);
        }


        public void AddNode(TreeNode2<T> node) {
            node.SetParent(GetOwner());
            node.SetOwnerList(this);
            GetNodes().Add(node);
        }

        public void AddRange2(IEnumerable<TreeNode2<T>> range) {
            // Materialises the range once, so that the loop setting links and the AddRange call
            // see the same nodes even when the source is lazy.
            range = range.ToList();
            foreach (var node in range)
            {
                node.SetParent(GetOwner());
                node.SetOwnerList(this);
            }

            GetNodes().AddRange(range);
        }


        public void InsertNode(int index, TreeNode2<T> node) {
            node.SetParent(GetOwner());
            node.SetOwnerList(this);
            GetNodes().Insert(index, node);
        }


        /// <summary>
        /// List.Remove matches by Equals, which this class leaves as reference equality, so it
        /// removes the first entry that is the same node as the one at that index.
        /// </summary>
        public void RemoveAt(int index) {
            var node = GetNodes()[index];
            GetNodes().Remove(node);
        }


        public void ClearNodes() => GetNodes().Clear();

        public IEnumerator<TreeNode2<T>> GetEnumerator() => GetNodes().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetNodes().GetEnumerator();
    }
}
