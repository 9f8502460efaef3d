/*
 * Flattens a SectionCollection into a settings bag and back: each IntMap pair becomes one value
 * under the directory of its section name plus a fixed subkey, named by the int key as invariant
 * text. Reading groups entries by the first directory segment only and parses the names back to
 * ints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using App.Core;
using Bindings;

namespace App.Contracts
{
	
	internal class SectionCollectionSerializer : IRecordConverter<SectionCollection>
	{
		private static readonly string sectionSubKey = Messages2.fjw();

		public SettingsBag Serialize(SectionCollection value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(Messages2.fjx());
			}
			SettingsBag regSection = new SettingsBag();
			foreach (KeyValuePair<string, IntMap> keyValuePair in value)
			{
				string key = keyValuePair.Key;
				foreach (KeyValuePair<int, int> keyValuePair2 in keyValuePair.Value)
				{
					// For section "S" with the pair 3 to 7, the value 7 is stored as "3" under S's
					// subkey; an empty IntMap writes nothing, so that section is not restored on
					// reading.
					string rootKey = Path.Combine(key, SectionCollectionSerializer.sectionSubKey);
					regSection.Set(rootKey, keyValuePair2.Key.ToString(CultureInfo.InvariantCulture), keyValuePair2.Value);
				}
			}
			return regSection;
		}

		/// <summary>
		/// 逆调制转换。信息从 Reg 结构中读取时，应转换为 Config 结构后再读取。
		/// </summary>
		public SectionCollection Deserialize(SettingsBag value)
		{
			SectionCollection sections = new SectionCollection();
			foreach (IGrouping<string, OrderedPair<string, object>> group in value?.GroupBy((KeyValuePair<RegistryItemKey, object> g) => g.Key.Segments[0], (KeyValuePair<RegistryItemKey, object> g) => new OrderedPair<string, object>(g.Key.Name, g.Value)))
			{
				string key = group.Key;
				IntMap intMap = new IntMap();
				foreach (OrderedPair<string, object> entry in group)
				{
					int key2 = int.Parse(entry.First(), CultureInfo.InvariantCulture);
					int value2 = (int)entry.Second();
					intMap.Add(key2, value2);
				}
				sections.Add(key, intMap);
			}
			return sections;
		}
	}
}
