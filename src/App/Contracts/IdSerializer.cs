/*
 * Stores an int as one value under a fixed key and returns it unchanged on reading, with no limits
 * applied.
 */
using Bindings;

namespace App.Contracts
{
	internal class IdSerializer : IRecordConverter<int>
	{
		private static readonly string valueKey = Messages2.fjy();

		public SettingsBag Serialize(int value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, IdSerializer.valueKey, value);
			return regSection;
		}

		public int Deserialize(SettingsBag value)
		{
			return (int)value?.Get(null, IdSerializer.valueKey);
		}
	}
}
