/*
 * Wraps an array of KeyValueEntry; GetKeys and GetValues each build a fresh array in the same
 * order, so index i of one matches index i of the other.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using App.Configuration;

namespace App.Core
{
	internal sealed class EntryPairs : IEnumerable<KeyValueEntry>, IEnumerable
	{
		private readonly IEnumerable<KeyValueEntry> entries;

		public EntryPairs(KeyValueEntry[] list)
		{
			// The array is kept by reference, so later changes to it show in every call.
			this.entries = list;
		}

		public FieldId[] GetKeys()
		{
			return Enumerable.ToArray<FieldId>(Enumerable.Select<KeyValueEntry, FieldId>(this.entries, (KeyValueEntry x) => x.Key));
		}

		public object[] GetValues()
		{
			return Enumerable.ToArray<object>(Enumerable.Select<KeyValueEntry, object>(this.entries, (KeyValueEntry x) => x.Value));
		}

		public IEnumerator<KeyValueEntry> GetEnumerator()
		{
			return this.entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.entries.GetEnumerator();
		}
	}
}
