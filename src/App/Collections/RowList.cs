/*
 * A list of ListItem rows that passes every IList member straight to a private List, so it keeps
 * insertion order, allows duplicates and null entries, and is never read-only. GridPanel builds
 * its rows in enumeration order and counts them through Count, so the order here is the order on
 * screen.
 */
using System.Collections;
using System.Collections.Generic;

namespace App.Collections
{
	internal sealed class RowList : IList<ListItem>
	{
		private readonly List<ListItem> items = new List<ListItem>();

		/// <summary>
		/// Appends in the given order, after any existing rows.
		/// </summary>
		public void AddRange(IEnumerable<ListItem> e)
		{
			items.AddRange(e);
		}

		public ListItem this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Add(ListItem item)
		{
			items.Add(item);
		}

		public void Clear()
		{
			items.Clear();
		}

		public bool Contains(ListItem item)
		{
			return items.Contains(item);
		}

		public void CopyTo(ListItem[] array, int arrayIndex)
		{
			items.CopyTo(array, arrayIndex);
		}

		public int Count => items.Count;

		public bool IsReadOnly => ((ICollection<ListItem>)items).IsReadOnly;

		public IEnumerator<ListItem> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public int IndexOf(ListItem item)
		{
			return items.IndexOf(item);
		}

		public void Insert(int index, ListItem item)
		{
			items.Insert(index, item);
		}

		public bool Remove(ListItem item)
		{
			return items.Remove(item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
