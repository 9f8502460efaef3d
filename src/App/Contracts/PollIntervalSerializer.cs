/*
 * Stores an int under its own fixed key; reading unboxes it and passes it through Clamp with the
 * limits 25 and 1000, the same limits BoundedIntSerializer uses.
 */
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	internal class PollIntervalSerializer : IRecordConverter<int>
	{
		private static readonly string valueKey = Messages2.fka();

		public SettingsBag Serialize(int value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, PollIntervalSerializer.valueKey, value);
			return regSection;
		}

		public int Deserialize(SettingsBag value)
		{
			int value2 = (int)value?.Get(null, PollIntervalSerializer.valueKey);
			return ComparableExtensions.Clamp<int>(value2, 25, 1000);
		}
	}
}
