/*
 * Stores an int as one value under its own fixed key and unboxes it unchanged on reading, so the
 * stored value must be an int.
 */
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	internal class IntSerializer : IRecordConverter<int>
	{
		private static readonly string valueKey = Messages2.fki();

		public SettingsBag Serialize(int value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, IntSerializer.valueKey, value);
			return regSection;
		}

		public int Deserialize(SettingsBag value)
		{
			return (int)value?.Get(null, IntSerializer.valueKey);
		}
	}
}
