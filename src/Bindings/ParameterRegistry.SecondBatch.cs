/*
 * Fills the registry with its second set of bindings: RegisterAll2 makes one AddEntry call per
 * FieldId, each with thirteen positional arguments that start with the id, a getter and a setter
 * of the generic type. Int entries put three numbers right after the setter. Bool, string and enum
 * entries leave those slots null, except one string entry that puts a delegate there. Later slots
 * attach predicates or description callbacks to individual fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Configuration;

namespace Bindings
{
	internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Calls run top to bottom with no branching, so entries are added in exactly the written
		/// order.
		/// </summary>
		private void RegisterAll2()
		{
			// Text01 holds DelegateCache.TransformSixteen in the sixth slot, where int entries
			// place their third number.
			this.AddEntry<string>(FieldId.Text01, SettingAccessors.GetText01, SettingAccessors.SetText01, null, null, DelegateCache.TransformSixteen, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag02, SettingAccessors.GetFlag02, SettingAccessors.SetFlag02, null, null, null, null, null, null, null, null, null, null);
			// Int entries take three numbers after the setter, here 120, 255 and 1, with the first
			// below the second. They put their predicate in the eleventh slot, not the ninth slot
			// used by bool, string and enum entries.
			this.AddEntry<int>(FieldId.Value03, SettingAccessors.GetValue03, SettingAccessors.SetValue03, 120, 255, 1, null, null, null, null, IsNotPaused, null, null);
			// When both accessors come from DelegateCache, AlwaysTrue goes in the eighth slot. The
			// same shape repeats for Flag13, Flag17, Flag21 and Flag25, and each is followed by
			// three SettingAccessors flags.
			this.AddEntry<bool>(FieldId.Flag04, DelegateCache.GetToggle1, DelegateCache.SetToggle2, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag05, SettingAccessors.GetFlag05, SettingAccessors.SetFlag05, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag06, SettingAccessors.GetFlag06, SettingAccessors.SetFlag06, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag07, SettingAccessors.GetFlag07, SettingAccessors.SetFlag07, null, null, null, null, null, null, null, null, null, null);
			// Flag12 is added before Flag11. Both read through local getters instead of
			// SettingAccessors and write through DelegateCache setters.
			this.AddEntry<bool>(FieldId.Flag12, IsSpecialCurrent, DelegateCache.SetToggle3, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag11, IsOrdinaryCurrent, DelegateCache.SetToggle4, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<string>(FieldId.Text08, SettingAccessors.GetText08, SettingAccessors.SetText08, null, null, null, null, null, null, null, null, null, null);
			// Text09 and Text10 carry predicates in the ninth slot, as the flag entries below do.
			this.AddEntry<string>(FieldId.Text09, SettingAccessors.GetText09, SettingAccessors.SetText09, null, null, null, null, null, IsNotReady2, null, null, null, null);
			this.AddEntry<string>(FieldId.Text10, SettingAccessors.GetText10, SettingAccessors.SetText10, null, null, null, null, null, IsNotBusy, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag13, DelegateCache.GetToggle2, DelegateCache.SetToggle5, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag14, SettingAccessors.GetFlag14, SettingAccessors.SetFlag14, null, null, null, null, null, null, null, null, null, null);
			// In the Flag13, Flag17 and Flag21 groups, the third and fourth flags get paired
			// IsNotReady and IsNotBusy predicates, while the second flag gets none.
			this.AddEntry<bool>(FieldId.Flag15, SettingAccessors.GetFlag15, SettingAccessors.SetFlag15, null, null, null, null, null, IsNotReadyAlt, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag16, SettingAccessors.GetFlag16, SettingAccessors.SetFlag16, null, null, null, null, null, IsNotBusyAlt, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag17, DelegateCache.GetToggle3, DelegateCache.SetToggle6, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag18, SettingAccessors.GetFlag18, SettingAccessors.SetFlag18, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag19, SettingAccessors.GetFlag19, SettingAccessors.SetFlag19, null, null, null, null, null, IsNotReadyThird, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag20, SettingAccessors.GetFlag20, SettingAccessors.SetFlag20, null, null, null, null, null, IsNotBusyThird, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag21, DelegateCache.GetToggle4, DelegateCache.SetToggle7, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag22, SettingAccessors.GetFlag22, SettingAccessors.SetFlag22, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag23, SettingAccessors.GetFlag23, SettingAccessors.SetFlag23, null, null, null, null, null, IsNotReadyFourth, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag24, SettingAccessors.GetFlag24, SettingAccessors.SetFlag24, null, null, null, null, null, IsNotBusyFourth, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag25, DelegateCache.GetToggle5, DelegateCache.SetToggle8, null, null, null, null, AlwaysTrue, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag26, SettingAccessors.GetFlag26, SettingAccessors.SetFlag26, null, null, null, null, null, null, null, null, null, null);
			// The Flag25 group keeps the same slot but uses IsNotMarked and CanAdvance.
			this.AddEntry<bool>(FieldId.Flag27, SettingAccessors.GetFlag27, SettingAccessors.SetFlag27, null, null, null, null, null, IsNotMarked, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag28, SettingAccessors.GetFlag28, SettingAccessors.SetFlag28, null, null, null, null, null, CanAdvance, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag29, SettingAccessors.GetFlag29, SettingAccessors.SetFlag29, null, null, null, null, null, null, null, null, null, null);
			// Value30 follows Value03's shape, with 50, 200 and 1 and a predicate in the eleventh
			// slot.
			this.AddEntry<int>(FieldId.Value30, SettingAccessors.GetValue30, SettingAccessors.SetValue30, 50, 200, 1, null, null, null, null, IsNotOpenAlt, null, null);
			this.AddEntry<bool>(FieldId.Flag31, SettingAccessors.GetFlag31, SettingAccessors.SetFlag31, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag32, SettingAccessors.GetFlag32, SettingAccessors.SetFlag32, null, null, null, null, null, IsNotClosedAlt, null, null, null, null);
			this.AddEntry<bool>(FieldId.Flag33, SettingAccessors.GetFlag33, SettingAccessors.SetFlag33, null, null, null, null, null, IsFreeOfBlocks, null, null, null, null);
			// Value34 uses a coarser third number: the gap 25500 − 5000 = 20500 is exactly 205
			// steps of 100. It has no predicate or description delegate.
			this.AddEntry<int>(FieldId.Value34, SettingAccessors.GetValue34, SettingAccessors.SetValue34, 5000, 25500, 100, null, null, null, null, null, null, null);
			// Value35 starts at 0 and puts DescribeDefaultState in the thirteenth slot, which the
			// mode-linked int entries below also use.
			this.AddEntry<int>(FieldId.Value35, SettingAccessors.GetValue35, SettingAccessors.SetValue35, 0, 255, 1, null, null, null, null, null, null, DescribeDefaultState);
			// Three matching triples follow, for primary, secondary and tertiary. Each has an enum
			// mode with a ninth-slot predicate, an int with a thirteenth-slot description, and a
			// flag with an Alt predicate in the ninth slot.
			this.AddEntry<Constants2.DisplayMode>(FieldId.Mode36, SettingAccessors.GetMode36, SettingAccessors.SetMode36, null, null, null, null, null, IsPrimaryMode, null, null, null, null);
			// The bounds come from Constants2.ColumnSet, so all three triple ints share them and
			// change together.
			this.AddEntry<int>(FieldId.Value37, SettingAccessors.GetValue37, SettingAccessors.SetValue37, Constants2.ColumnSet.Minimum, Constants2.ColumnSet.Maximum, 1, null, null, null, null, null, null, DescribePrimaryMode);
			this.AddEntry<bool>(FieldId.Flag38, SettingAccessors.GetFlag38, SettingAccessors.SetFlag38, null, null, null, null, null, IsPrimaryModeAlt, null, null, null, null);
			this.AddEntry<Constants2.DisplayMode>(FieldId.Mode39, SettingAccessors.GetMode39, SettingAccessors.SetMode39, null, null, null, null, null, IsSecondaryMode, null, null, null, null);
			this.AddEntry<int>(FieldId.Value40, SettingAccessors.GetValue40, SettingAccessors.SetValue40, Constants2.ColumnSet.Minimum, Constants2.ColumnSet.Maximum, 1, null, null, null, null, null, null, DescribeSecondaryMode);
			this.AddEntry<bool>(FieldId.Flag41, SettingAccessors.GetFlag41, SettingAccessors.SetFlag41, null, null, null, null, null, IsSecondaryModeAlt, null, null, null, null);
			this.AddEntry<Constants2.DisplayMode>(FieldId.Mode42, SettingAccessors.GetMode42, SettingAccessors.SetMode42, null, null, null, null, null, IsTertiaryMode, null, null, null, null);
			this.AddEntry<int>(FieldId.Value43, SettingAccessors.GetValue43, SettingAccessors.SetValue43, Constants2.ColumnSet.Minimum, Constants2.ColumnSet.Maximum, 1, null, null, null, null, null, null, DescribeTertiaryMode);
			// Flag44 closes the tertiary triple and the batch.
			this.AddEntry<bool>(FieldId.Flag44, SettingAccessors.GetFlag44, SettingAccessors.SetFlag44, null, null, null, null, null, IsTertiaryModeAlt, null, null, null, null);
		}
	}

}
