/*
 * Maps section names to IntMap tables; Add throws on a name already present while the set-only
 * indexer adds or replaces, and TryGetSection is the only keyed lookup.
 * SectionCollectionSerializer converts it to and from a settings bag.
 */
using System.Collections;
using System.Collections.Generic;

namespace App.Contracts
{
	internal class SectionCollection : IEnumerable<KeyValuePair<string, IntMap>>, IEnumerable
	{
		public IntMap this[string key]
		{
			set
			{
				// Assigning to an existing name replaces its table without error.
				this.sections[key] = value;
			}
		}

		public void Add(string key, IntMap value)
		{
			this.sections.Add(key, value);
		}

		public void Clear()
		{
			this.sections.Clear();
		}

		/// <summary>
		/// 根据传入的 key 从字典中获取其相应的 Value。
		/// </summary>
		public bool TryGetSection(string key, out IntMap value)
		{
			return this.sections.TryGetValue(key, out value);
		}

		public IEnumerator<KeyValuePair<string, IntMap>> GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<string, IntMap>>)this.sections).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<string, IntMap>>)this.sections).GetEnumerator();
		}

		private readonly Dictionary<string, IntMap> sections = new Dictionary<string, IntMap>();
	}
}
