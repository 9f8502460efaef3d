/*
 * Converts a LevelSetting to two settings-bag values under fixed keys, the level as is and the
 * enabled flag as 1 or 0, and rebuilds it on reading.
 */
using System;
using System.Globalization;
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	
	internal class LevelSerializer : IRecordConverter<LevelSetting>
	{
		private static readonly string levelKey = Messages2.fkb();
		private static readonly string enabledKey = Messages2.fkc();

		public SettingsBag Serialize(LevelSetting value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, LevelSerializer.levelKey, value?.Level);
			regSection.Set(null, LevelSerializer.enabledKey, Convert.ToInt32(value?.Enabled, CultureInfo.InvariantCulture));
			return regSection;
		}

		public LevelSetting Deserialize(SettingsBag value)
		{
			// The stored level passes through Clamp with the limits 1 and 256 before it reaches
			// the constructor.
			int num = ComparableExtensions.Clamp<int>((int)value?.Get(null, LevelSerializer.levelKey), 1, 256);
			bool enabled = Convert.ToBoolean(value?.Get(null, LevelSerializer.enabledKey), CultureInfo.InvariantCulture);
			return new LevelSetting(num, enabled);
		}
	}
}
