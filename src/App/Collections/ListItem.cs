/*
 * One grid row: a ParentItem tag, a last-item flag that turns on the icon in its final cell, and
 * the cell entries, copied to an array at construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace App.Collections
{
	internal sealed class ListItem
	{
		private readonly ParentItem tag;
		private readonly bool isLast;
		private readonly ChildEntry[] cells;

		public ListItem(ParentItem data, bool isup, IEnumerable<ChildEntry> items)
		{
			tag = data;
			isLast = isup;
			// Copying the entries means later changes to the source sequence do not change the
			// row.
			cells = items.ToArray();
		}
		
		public ParentItem GetTag()
		{
			return tag;
		}

		public bool IsLast()
		{
			return isLast;
		}

		public ChildEntry[] GetCells()
		{
			return cells;
		}
	}
}
