/*
 * Converts ExportOptions to and from two settings-bag values under fixed keys: the copies count as
 * stored, and the collate flag as the integer 1 or 0, which Deserialize turns back into a bool
 * before calling the two-argument constructor.
 */
using System;
using System.Globalization;
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	
	internal class IndexedFlagSerializer : IRecordConverter<ExportOptions>
	{
		private static readonly string copiesKey = Messages2.fkk();
		private static readonly string collateKey = Messages2.fkl();

		public SettingsBag Serialize(ExportOptions value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, IndexedFlagSerializer.copiesKey, value?.GetCopies());
			regSection.Set(null, IndexedFlagSerializer.collateKey, Convert.ToInt32(value?.GetCollate(), CultureInfo.InvariantCulture));
			return regSection;
		}

		public ExportOptions Deserialize(SettingsBag value)
		{
			int copies = (int)value?.Get(null, IndexedFlagSerializer.copiesKey);
			bool collate = Convert.ToBoolean(value?.Get(null, IndexedFlagSerializer.collateKey), CultureInfo.InvariantCulture);
			return new ExportOptions(copies, collate);
		}
	}
}
