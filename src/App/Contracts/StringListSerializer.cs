using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	/// <summary>
	/// 履历下拉列表参数 作为键值对写入到注册表。
	/// </summary>
	internal class StringListSerializer : IRecordConverter<RecentFiles>
	{
		private static readonly string itemKeyFormat = Messages2.fkh();

		public SettingsBag Serialize(RecentFiles value)
		{
			SettingsBag regSection = new SettingsBag();
			foreach (LabeledPair<int, string> item in value?.Select((string v, int i) => new LabeledPair<int, string>(i, v)))
			{
				// Each item's value name is the format filled with its zero-based position, for
				// example 0, 1, 2 for three items.
				string key = string.Format(CultureInfo.InvariantCulture, itemKeyFormat, new object[]
				{
					item.Left().ToString(CultureInfo.InvariantCulture)
				});
				regSection.Set(null, key, item.Right());
			}
			return regSection;
		}

		public RecentFiles Deserialize(SettingsBag value)
		{
			RecentFiles value2 = new RecentFiles(10);
			// Every value under the key is taken in the bag's enumeration order, not sorted by the
			// number in its name. A non-string value makes the Cast throw.
			IEnumerable<string> values = value?.Select((KeyValuePair<RegistryItemKey, object> g) => g.Value).Cast<string>();
			value2.LoadItems(values);
			return value2;
		}
	}
}
