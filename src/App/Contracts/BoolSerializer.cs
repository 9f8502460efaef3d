/*
 * Stores a bool in a settings bag as one integer value, 1 or 0, under a fixed key.
 */
using System;
using System.Globalization;
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	
	internal class BoolSerializer : IRecordConverter<bool>
	{
		private static readonly string valueKey = Messages2.fkj();

		public SettingsBag Serialize(bool value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, BoolSerializer.valueKey, Convert.ToInt32(value));
			return regSection;
		}

		public bool Deserialize(SettingsBag value)
		{
			// Reading goes through Convert.ToBoolean, so any nonzero stored number gives true and
			// 0 gives false.
			return Convert.ToBoolean(value?.Get(null, BoolSerializer.valueKey), CultureInfo.InvariantCulture);
		}
	}
}
