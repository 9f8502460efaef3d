/*
 * Stores an int as one value under a fixed key; reading unboxes it and passes it through Clamp
 * with the limits 25 and 1000 before returning it.
 */
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	internal class BoundedIntSerializer : IRecordConverter<int>
	{
		private static readonly string valueKey = Messages2.fkg();

		public SettingsBag Serialize(int value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, BoundedIntSerializer.valueKey, value);
			return regSection;
		}

		public int Deserialize(SettingsBag value)
		{
			int value2 = (int)value?.Get(null, BoundedIntSerializer.valueKey);
			return ComparableExtensions.Clamp<int>(value2, 25, 1000);
		}
	}
}
