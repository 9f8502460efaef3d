/*
 * Holds int-to-int pairs in a private dictionary that can only be added to and enumerated; Add
 * throws on a key already present, as Dictionary.Add does.
 */
using System.Collections;
using System.Collections.Generic;

namespace App.Contracts
{
	internal class IntMap : IEnumerable<KeyValuePair<int, int>>, IEnumerable
	{
		public void Add(int key, int value)
		{
			this.values.Add(key, value);
		}

		public IEnumerator<KeyValuePair<int, int>> GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<int, int>>)this.values).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<int, int>>)this.values).GetEnumerator();
		}

		private readonly Dictionary<int, int> values = new Dictionary<int, int>();
	}
}
