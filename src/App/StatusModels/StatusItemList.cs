/*
 * Read-only ordered list of status label descriptions, filled once from its params arguments.
 * Enumeration yields them in the order given, which is the order StatusBarControl uses when
 * appending a category's labels.
 */
using System.Collections;
using System.Collections.Generic;
namespace App.StatusModels
{
    internal class StatusItemList : IEnumerable<StatusItemInfo>
    {
        public IReadOnlyList<StatusItemInfo> Items
        {
            get
            {
                return items;
            }
        }
        private readonly List<StatusItemInfo> items = new List<StatusItemInfo>();
        public StatusItemList(params StatusItemInfo[] entries)
        {
            items.AddRange(entries);
        }
        public IEnumerator<StatusItemInfo> GetEnumerator()
        {
            return Items.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
