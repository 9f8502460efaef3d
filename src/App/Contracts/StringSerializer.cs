/*
 * Stores one string under a fixed key and casts it back on reading; a stored null comes back as
 * null.
 */
using Bindings;

namespace App.Contracts
{
	internal class StringSerializer : IRecordConverter<string>
	{
		private static readonly string valueKey = Messages2.fjz();

		public SettingsBag Serialize(string value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, StringSerializer.valueKey, value);
			return regSection;
		}

		public string Deserialize(SettingsBag value)
		{
			return (string)value?.Get(null, StringSerializer.valueKey);
		}
	}
}
