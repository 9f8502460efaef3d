/*
 * Holds the fixed description of one tree row: a key, a nesting depth, display text, an image key
 * and an optional CellReference. EntryList keeps such rows in the order given. The hierarchy is
 * carried by the depth values rather than by nesting, so BuildTree in TreeViewControl depends on
 * that order to rebuild parent and child links.
 */
using App.Reports.Grouping;
using System.Collections.Generic;

namespace App.Model
{
    /// <summary> 常规展示栏目的信息 </summary>
    sealed class TreeEntry
    {
        readonly string key;
        readonly uint depth;
        readonly string text;
        readonly CellReference owner;
        readonly string imageKey;

        /// <summary> 名标识 </summary>
        public string GetKey() => key;
        /// <summary> 层级数 </summary>
        public uint GetDepth() => depth;
        /// <summary> 描述内容 </summary>
        public string GetText() => text;
        /// <summary> 附带值 </summary>
        public CellReference GetOwner() => owner;

        // <summary> 和name相对应的图像名称 </summary>
        public string GetImageKey() => imageKey;

        /// <summary>
        /// owner defaults to null, so entries without a related cell can leave it out; no argument
        /// is checked.
        /// </summary>
        public TreeEntry(string key, uint depth, string text, string imageKey, CellReference owner = null)
        {
            this.key = key;
            this.depth = depth;
            this.text = text;
            this.imageKey = imageKey;
            this.owner = owner;
        }
    }

    /// <summary> 条目组合 </summary>
    sealed class EntryList : IEnumerable<TreeEntry>
    {
        readonly List<TreeEntry> entries = new List<TreeEntry>();

        /// <summary> 展示内容 </summary>
        public IReadOnlyList<TreeEntry> GetEntries() => entries;

        /// <summary>
        /// Copies the given items once; this class never changes the list afterwards, and
        /// GetEntries returns that same list as a read-only view.
        /// </summary>
        public EntryList(params TreeEntry[] items) => entries.AddRange(items);

        public IEnumerator<TreeEntry> GetEnumerator() => GetEntries().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEntries().GetEnumerator();
    }
}
