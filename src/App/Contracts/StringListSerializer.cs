using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.Core;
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
			foreach (OrderedPair<int, string> item in value?.Select((string v, int i) => new OrderedPair<int, string>(i, v)))
			{
				// Each item's value name is the format filled with its zero-based position, for
				// example 0, 1, 2 for three items.
				string key = string.Format(CultureInfo.InvariantCulture, itemKeyFormat, new object[]
				{
					item.First().ToString(CultureInfo.InvariantCulture)
				});
				regSection.Set(null, key, item.Second());
			}
			return regSection;
		}

		public RecentFiles Deserialize(SettingsBag value)
		{
			RecentFiles value2 = new RecentFiles(10);
			// Values are taken in the order of their names, which is the order they were written
			// in (Mono's registry enumerates them unordered). A non-string value makes the Cast throw.
			IEnumerable<string> values = value?.OrderBy((KeyValuePair<RegistryItemKey, object> g) => g.Key.Name, System.StringComparer.Ordinal).Select((KeyValuePair<RegistryItemKey, object> g) => g.Value).Cast<string>();
			value2.LoadItems(values);
			return value2;
		}
	}
}
