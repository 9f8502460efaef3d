/*
 * Fills the registry by calling AddEntry once per FieldId, pairing each id with a getter and
 * setter delegate and a value type of Constants2.Command, int or bool. Every call passes thirteen
 * arguments: the id, the getter, the setter and ten more, most of them null. The entries differ in
 * only two places: the three slots right after the setter, and the fifth slot after it, which
 * holds either AlwaysTrue or null. The two Toggle entries take their delegates from static cache
 * fields on DelegateCache instead of SettingAccessors method groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Configuration;

namespace Bindings
{
	internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
	{
		private void RegisterParameters()
		{
			// The nine Selection entries differ only in field id and accessor pair. Each passes
			// AlwaysTrue in the fifth slot after the setter and null everywhere else, so a new
			// Selection field would follow the same pattern with its own accessors.
			AddEntry<Constants2.Command>(FieldId.Selection1, SettingAccessors.GetSelection1, SettingAccessors.SetSelection1, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection2, SettingAccessors.GetSelection2, SettingAccessors.SetSelection2, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection3, SettingAccessors.GetSelection3, SettingAccessors.SetSelection3, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection4, SettingAccessors.GetSelection4, SettingAccessors.SetSelection4, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection5, SettingAccessors.GetSelection5, SettingAccessors.SetSelection5, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection6, SettingAccessors.GetSelection6, SettingAccessors.SetSelection6, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection7, SettingAccessors.GetSelection7, SettingAccessors.SetSelection7, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection8, SettingAccessors.GetSelection8, SettingAccessors.SetSelection8, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<Constants2.Command>(FieldId.Selection9, SettingAccessors.GetSelection9, SettingAccessors.SetSelection9, null, null, null, null, AlwaysTrue, null, null, null, null, null);

			// The Level entries are the only ones here that fill the three slots after the setter,
			// with 0, 125 and 1. They also pass null where the Selection entries pass AlwaysTrue.
			// Changing one of these numbers on a single line affects only that Level field.
			AddEntry<int>(FieldId.Level1, SettingAccessors.GetLevel1, SettingAccessors.SetLevel1, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level2, SettingAccessors.GetLevel2, SettingAccessors.SetLevel2, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level3, SettingAccessors.GetLevel3, SettingAccessors.SetLevel3, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level4, SettingAccessors.GetLevel4, SettingAccessors.SetLevel4, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level5, SettingAccessors.GetLevel5, SettingAccessors.SetLevel5, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level6, SettingAccessors.GetLevel6, SettingAccessors.SetLevel6, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level7, SettingAccessors.GetLevel7, SettingAccessors.SetLevel7, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level8, SettingAccessors.GetLevel8, SettingAccessors.SetLevel8, 0, 125, 1, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Level9, SettingAccessors.GetLevel9, SettingAccessors.SetLevel9, 0, 125, 1, null, null, null, null, null, null, null);

			// The `??` returns the cached static delegate once it exists; on first use it builds
			// the delegate from DelegateTargets and stores it in the cache field. A second run of
			// RegisterParameters therefore passes the same delegate instances instead of new ones.
			AddEntry<bool>(FieldId.Toggle1,
				DelegateCache.ToggleAGetter ?? (DelegateCache.ToggleAGetter = new Func<bool>(DelegateCache.DelegateTargets.IsAlwaysTrueA)),
				DelegateCache.ToggleASetter ?? (DelegateCache.ToggleASetter = new Action<bool>(DelegateCache.DelegateTargets.SetToggleA)),
				null, null, null, null, AlwaysTrue, null, null, null, null, null);
			// Toggle2 has its own cache pair, the B fields, separate from Toggle1's A fields.
			// Pointing this entry at an A field would register Toggle1's accessors under Toggle2's
			// id.
			AddEntry<bool>(FieldId.Toggle2,
				DelegateCache.ToggleBGetter ?? (DelegateCache.ToggleBGetter = new Func<bool>(DelegateCache.DelegateTargets.IsAlwaysTrueB)),
				DelegateCache.ToggleBSetter ?? (DelegateCache.ToggleBSetter = new Action<bool>(DelegateCache.DelegateTargets.SetToggleB)),
				null, null, null, null, AlwaysTrue, null, null, null, null, null);

			// The Value entries are plain int fields with no numbers in the three slots after the
			// setter. Value1 and Value4 to Value7 pass AlwaysTrue in the fifth slot.
			AddEntry<int>(FieldId.Value1, SettingAccessors.GetValue1, SettingAccessors.SetValue1, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			// Value2 and Value3 pass null in the slot where their neighbours pass AlwaysTrue, so
			// they are registered exactly like a Level entry without its three numbers.
			AddEntry<int>(FieldId.Value2, SettingAccessors.GetValue2, SettingAccessors.SetValue2, null, null, null, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Value3, SettingAccessors.GetValue3, SettingAccessors.SetValue3, null, null, null, null, null, null, null, null, null, null);
			AddEntry<int>(FieldId.Value4, SettingAccessors.GetValue4, SettingAccessors.SetValue4, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<int>(FieldId.Value5, SettingAccessors.GetValue5, SettingAccessors.SetValue5, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<int>(FieldId.Value6, SettingAccessors.GetValue6, SettingAccessors.SetValue6, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<int>(FieldId.Value7, SettingAccessors.GetValue7, SettingAccessors.SetValue7, null, null, null, null, AlwaysTrue, null, null, null, null, null);

			// Flag1 to Flag9 are bool fields that pass AlwaysTrue in the fifth slot after the
			// setter, matching the Selection and Toggle entries.
			AddEntry<bool>(FieldId.Flag1, SettingAccessors.GetFlag1, SettingAccessors.SetFlag1, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag2, SettingAccessors.GetFlag2, SettingAccessors.SetFlag2, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag3, SettingAccessors.GetFlag3, SettingAccessors.SetFlag3, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag4, SettingAccessors.GetFlag4, SettingAccessors.SetFlag4, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag5, SettingAccessors.GetFlag5, SettingAccessors.SetFlag5, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag6, SettingAccessors.GetFlag6, SettingAccessors.SetFlag6, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag7, SettingAccessors.GetFlag7, SettingAccessors.SetFlag7, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag8, SettingAccessors.GetFlag8, SettingAccessors.SetFlag8, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag9, SettingAccessors.GetFlag9, SettingAccessors.SetFlag9, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			// From Flag10 to the end of the method, the bool entries pass null in every slot after
			// the setter.
			AddEntry<bool>(FieldId.Flag10, SettingAccessors.GetFlag10, SettingAccessors.SetFlag10, null, null, null, null, null, null, null, null, null, null);
			// Field165 and Field166 are bound to the Flag11 and Flag12 accessors. Reads and writes
			// through this registry for Field165 therefore go to GetFlag11 and SetFlag11, and for
			// Field166 to GetFlag12 and SetFlag12.
			AddEntry<bool>(FieldId.Field165, SettingAccessors.GetFlag11, SettingAccessors.SetFlag11, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>(FieldId.Field166, SettingAccessors.GetFlag12, SettingAccessors.SetFlag12, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
