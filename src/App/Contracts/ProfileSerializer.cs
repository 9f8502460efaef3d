/*
 * Writes a ProfileEntry's name, path and label as three string values under fixed keys, and
 * rebuilds the entry from them on reading.
 */
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	internal class ProfileSerializer : IRecordConverter<ProfileEntry>
	{
		private static readonly string nameKey = Messages2.fkd();
		private static readonly string pathKey = Messages2.fke();
		private static readonly string labelKey = Messages2.fkf();

		public SettingsBag Serialize(ProfileEntry value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, ProfileSerializer.nameKey, value?.Name);
			regSection.Set(null, ProfileSerializer.pathKey, value?.Path);
			regSection.Set(null, ProfileSerializer.labelKey, value?.Label);
			return regSection;
		}

		public ProfileEntry Deserialize(SettingsBag value)
		{
			// Get throws StorageException when any of the three keys is absent, so a bag missing
			// one field fails rather than yielding a partial entry.
			string name = (string)value?.Get(null, ProfileSerializer.nameKey);
			string path = (string)value?.Get(null, ProfileSerializer.pathKey);
			string label = (string)value?.Get(null, ProfileSerializer.labelKey);
			return new ProfileEntry(name, path, label);
		}
	}
}
