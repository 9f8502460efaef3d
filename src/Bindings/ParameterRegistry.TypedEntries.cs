/*
 * Registers the readable and writable fields of ParameterRegistry by handing each FieldId a getter
 * and setter delegate pair. Some fields are per-slot: AddIndexedEntries takes accessors keyed by a
 * uint index and a ColumnSet column. The other fields hold a single value and go through AddEntry.
 * Every optional position is filled with an explicitly typed null or a delegate, so the argument
 * types alone pick the generic overload. The only state shared across calls is the static
 * DelegateCache.FormatLabelFunc, which is built once and then reused.
 */
using App.Configuration;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Bindings
{
    internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
    {
        /// <summary>
        /// Binds SlotValueB as a per-slot nullable int. Its getter and setter on SettingAccessors
        /// receive the slot index as a uint. The only optional delegate it supplies is
        /// IsMatchingSlotB, in the position typed Func&lt;int?, uint, bool&gt;, so that callback
        /// sees both a value and a slot index.
        /// </summary>
        private void RegisterNullableIntEntry()
        {
            // Each typed null marks an optional position this entry leaves unused. Changing a cast
            // or dropping one shifts every later argument and can bind a different
            // AddIndexedEntries overload or fail to compile.
            this.AddIndexedEntries<int?>(FieldId.SlotValueB, Constants2.ColumnSet.SlotColumn, new Func<uint, int?>(SettingAccessors.GetSlotValueB), new Action<uint, int?>(SettingAccessors.SetSlotValueB), (Func<uint, int?>)null, (Func<int?, bool>)null, (Func<int?, int?>)null, new Func<int?, uint, bool>(IsMatchingSlotB), (Func<uint, bool>)null, (Func<uint, bool>)null, (Func<uint, bool>)null, (Func<int?, int?>)null, (Func<int?, int?>)null, (Func<uint, string>)null);
        }

        /// <summary>
        /// Registers two per-slot entries, a nullable int and a string, under LinkedSlotColumn.
        /// Each entry supplies its own matcher in the value-and-index position.
        /// </summary>
        private void RegisterNullableAndStringEntries()
        {
            // Matches the shape of the SlotValueB entry, with IsMatchingSlotOrLinkedB in the
            // position where that entry passes IsMatchingSlotB.
            this.AddIndexedEntries<int?>(FieldId.LinkedSlotB, Constants2.ColumnSet.LinkedSlotColumn, new Func<uint, int?>(SettingAccessors.GetLinkedSlotB), new Action<uint, int?>(SettingAccessors.SetLinkedSlotB), (Func<uint, int?>)null, (Func<int?, bool>)null, (Func<int?, int?>)null, new Func<int?, uint, bool>(IsMatchingSlotOrLinkedB), (Func<uint, bool>)null, (Func<uint, bool>)null, (Func<uint, bool>)null, (Func<int?, int?>)null, (Func<int?, int?>)null, (Func<uint, string>)null);
            // FormatLabelFunc is created only when the static cache field is still null. Later
            // calls reuse the stored delegate through the ?? check, so running this registration
            // again allocates no new delegate. This entry is the only one here that fills the
            // Func<T, T> position after the validator slot. It uses it to pass a string-to-string
            // formatter.
            this.AddIndexedEntries<string>(FieldId.SlotNameB, Constants2.ColumnSet.LinkedSlotColumn, new Func<uint, string>(SettingAccessors.GetSlotNameB), new Action<uint, string>(SettingAccessors.SetSlotNameB), (Func<uint, string>)null, (Func<string, bool>)null, ParameterRegistry.DelegateCache.FormatLabelFunc ?? (ParameterRegistry.DelegateCache.FormatLabelFunc = new Func<string, string>(ParameterRegistry.DelegateCache.DelegateTargets.FormatLabel)), new Func<string, uint, bool>(IsEmptySlotNameB), (Func<uint, bool>)null, (Func<uint, bool>)null, (Func<uint, bool>)null, (Func<string, string>)null, (Func<string, string>)null, (Func<uint, string>)null);
        }

        /// <summary>
        /// Registers sixteen scalar int settings, SettingA through SettingP, each with its own
        /// getter and setter. Every one passes AlwaysTrue in the first Func&lt;bool&gt; position
        /// and null in every other optional position. A new setting needs only a new FieldId and
        /// accessor pair in the same argument order.
        /// </summary>
        private void RegisterIntEntries()
        {
            // The explicit typed nulls keep overload resolution on the delegate form of
            // AddEntry. Line 48 shows a form that takes plain values in those positions.
            this.AddEntry<int>(FieldId.SettingA, new Func<int>(GetSettingA), new Action<int>(SetSettingA), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            // These fifteen calls repeat the SettingA line and differ only in FieldId and accessor
            // pair. Since positions are told apart by their cast types, a misplaced null can still
            // compile against the wrong parameter.
            this.AddEntry<int>(FieldId.SettingB, new Func<int>(GetSettingB), new Action<int>(SetSettingB), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingC, new Func<int>(GetSettingC), new Action<int>(SetSettingC), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingD, new Func<int>(GetSettingD), new Action<int>(SetSettingD), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingE, new Func<int>(GetSettingE), new Action<int>(SetSettingE), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingF, new Func<int>(GetSettingF), new Action<int>(SetSettingF), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingG, new Func<int>(GetSettingG), new Action<int>(SetSettingG), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingH, new Func<int>(GetSettingH), new Action<int>(SetSettingH), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingI, new Func<int>(GetSettingI), new Action<int>(SetSettingI), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingJ, new Func<int>(GetSettingJ), new Action<int>(SetSettingJ), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingK, new Func<int>(GetSettingK), new Action<int>(SetSettingK), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingL, new Func<int>(GetSettingL), new Action<int>(SetSettingL), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingM, new Func<int>(GetSettingM), new Action<int>(SetSettingM), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingN, new Func<int>(GetSettingN), new Action<int>(SetSettingN), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            this.AddEntry<int>(FieldId.SettingO, new Func<int>(GetSettingO), new Action<int>(SetSettingO), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
            // SettingP is the last int entry in this method. A FieldId registered twice here would
            // reach AddEntry twice, and how that is handled depends on AddEntry.
            this.AddEntry<int>(FieldId.SettingP, new Func<int>(GetSettingP), new Action<int>(SetSettingP), (Func<int>)null, (Func<int, bool>)null, (Func<int, int>)null, (Func<int, bool>)null, new Func<bool>(AlwaysTrue), (Func<bool>)null, (Func<bool>)null, (Func<int, int>)null, (Func<int, int>)null, (Func<string>)null);
        }

        /// <summary>
        /// Registers the scalar flag fields, each through accessors on SettingAccessors.
        /// </summary>
        private void RegisterBoolAndIntEntries()
        {
            // Unlike the int settings, FlagEnabled passes null in the first Func<bool> position
            // rather than AlwaysTrue. Its getter and setter are therefore the only delegates this
            // entry supplies.
            this.AddEntry<bool>(FieldId.FlagEnabled, new Func<bool>(SettingAccessors.GetFlagEnabled), new Action<bool>(SettingAccessors.SetFlagEnabled), (Func<bool>)null, (Func<bool, bool>)null, (Func<bool, bool>)null, (Func<bool, bool>)null, (Func<bool>)null, (Func<bool>)null, (Func<bool>)null, (Func<bool, bool>)null, (Func<bool, bool>)null, (Func<string>)null);
            // This call passes MinLevel, MaxLevel and 1 where the other entries pass delegates, so
            // it binds to a different AddEntry overload. The level stays bounded by the
            // ColumnSet constants rather than by a validation delegate.
            this.AddEntry<int>(FieldId.FlagLevel, new Func<int>(SettingAccessors.GetFlagLevel), new Action<int>(SettingAccessors.SetFlagLevel), Constants2.ColumnSet.MinLevel, Constants2.ColumnSet.MaxLevel, 1, (Func<int>)null, (Func<int, bool>)null, (Func<int, bool>)null, (Func<bool>)null, (Func<bool>)null, (Func<bool>)null, (Func<string>)null);
        }
    }
}
