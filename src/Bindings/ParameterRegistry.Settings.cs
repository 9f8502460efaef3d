/*
 * Registers the class's settings by passing each App.Configuration.FieldId to AddEntry with a
 * typed getter/setter pair. Some calls also pass numeric arguments, check delegates or readiness
 * delegates. The remaining private helpers work on uint keys, which split at ColumnSet.BaseOffset
 * into base keys and extended keys. They test whether a key is extended or has a blank custom
 * name, remap an index through the ModeValues table, decide whether a key can be applied from the
 * export collate option, and build a display label for a key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
namespace Bindings
{
    internal partial class ParameterRegistry
        : IEnumerable<KeyValuePair<App.Configuration.FieldId, IReadOnlyList<ISessionState>>>,
            IEnumerable, IDisposable
    {
        /// <summary>
        /// Registers eighteen int entries, SummaryValue01 through SummaryValue18. Every call passes
        /// the same trailing arguments (NameWidth, SecondsPerHour, 1), so only the field id and its
        /// accessor pair differ from one call to the next.
        /// </summary>
        private void RegisterIntSettings()
        {

            AddEntry<int>(App.Configuration.FieldId.SummaryValue01, SettingAccessors.GetSummaryValue01,
                SettingAccessors.SetSummaryValue01,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue02, SettingAccessors.GetSummaryValue02,
                SettingAccessors.SetSummaryValue02,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue03, SettingAccessors.GetSummaryValue03,
                SettingAccessors.SetSummaryValue03,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue04, SettingAccessors.GetSummaryValue04,
                SettingAccessors.SetSummaryValue04,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue05, SettingAccessors.GetSummaryValue05,
                SettingAccessors.SetSummaryValue05,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue06, SettingAccessors.GetSummaryValue06,
                SettingAccessors.SetSummaryValue06,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue07, SettingAccessors.GetSummaryValue07,
                SettingAccessors.SetSummaryValue07,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue08, SettingAccessors.GetSummaryValue08,
                SettingAccessors.SetSummaryValue08,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue09, SettingAccessors.GetSummaryValue09,
                SettingAccessors.SetSummaryValue09,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue10, SettingAccessors.GetSummaryValue10,
                SettingAccessors.SetSummaryValue10,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue11, SettingAccessors.GetSummaryValue11,
                SettingAccessors.SetSummaryValue11,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue12, SettingAccessors.GetSummaryValue12,
                SettingAccessors.SetSummaryValue12,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue13, SettingAccessors.GetSummaryValue13,
                SettingAccessors.SetSummaryValue13,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue14, SettingAccessors.GetSummaryValue14,
                SettingAccessors.SetSummaryValue14,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue15, SettingAccessors.GetSummaryValue15,
                SettingAccessors.SetSummaryValue15,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue16, SettingAccessors.GetSummaryValue16,
                SettingAccessors.SetSummaryValue16,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue17, SettingAccessors.GetSummaryValue17,
                SettingAccessors.SetSummaryValue17,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.SummaryValue18, SettingAccessors.GetSummaryValue18,
                SettingAccessors.SetSummaryValue18,
                NameWidth, SecondsPerHour, 1);
        }
        /// <summary>
        /// Mixes three enum-typed entries (OptionValueA, OptionValueB, OptionValueC), nine bool
        /// entries that pass only a getter and setter, and six int entries. Each int entry passes
        /// its own ColumnSet Minimum and Maximum constants, in that order, followed by 1.
        /// </summary>
        private void RegisterMixedSettings()
        {
            AddEntry<Constants2.OptionValueA>(
                App.Configuration.FieldId.Field97, SettingAccessors.GetField97,
                SettingAccessors.SetField97);
            AddEntry<Constants2.OptionValueB>(
                App.Configuration.FieldId.Field98, SettingAccessors.GetField98,
                SettingAccessors.SetField98);
            AddEntry<bool>(App.Configuration.FieldId.Field99, SettingAccessors.GetField99,
                SettingAccessors.SetField99);
            AddEntry<bool>(App.Configuration.FieldId.Field100, SettingAccessors.GetField100,
                SettingAccessors.SetField100);
            AddEntry<bool>(App.Configuration.FieldId.Field101, SettingAccessors.GetField101,
                SettingAccessors.SetField101);
            AddEntry<bool>(App.Configuration.FieldId.Field102, SettingAccessors.GetField102,
                SettingAccessors.SetField102);
            AddEntry<bool>(App.Configuration.FieldId.ExtraFlag, SettingAccessors.GetExtraFlag,
                SettingAccessors.SetExtraFlag);
            // Same argument layout as the int summary entries, but with per-field constants in
            // place of the shared NameWidth and SecondsPerHour pair.
            AddEntry<int>(App.Configuration.FieldId.Field104, SettingAccessors.GetField104,
                SettingAccessors.SetField104,
                Constants2.ColumnSet.
                    Field104Minimum,
                Constants2.ColumnSet.
                    Field104Maximum, 1);
            AddEntry<int>(App.Configuration.FieldId.Field105, SettingAccessors.GetField105,
                SettingAccessors.SetField105,
                Constants2.ColumnSet.
                    Field105Minimum,
                Constants2.ColumnSet.
                    Field105Maximum, 1);
            AddEntry<bool>(App.Configuration.FieldId.Field106, SettingAccessors.GetField106,
                SettingAccessors.SetField106);
            AddEntry<int>(App.Configuration.FieldId.Field107, SettingAccessors.GetField107,
                SettingAccessors.SetField107,
                Constants2.ColumnSet.
                    Field107Minimum,
                Constants2.ColumnSet.
                    Field107Maximum, 1);
            AddEntry<Constants2.OptionValueC>(
                App.Configuration.FieldId.Field108,
                SettingAccessors.GetField108,
                SettingAccessors.SetField108);
            AddEntry<bool>(App.Configuration.FieldId.Field109, SettingAccessors.GetField109,
                SettingAccessors.SetField109);
            AddEntry<int>(App.Configuration.FieldId.Field110, SettingAccessors.GetField110,
                SettingAccessors.SetField110,
                Constants2.ColumnSet.
                     Field110Minimum,
                Constants2.ColumnSet.
                     Field110Maximum, 1);
            AddEntry<bool>(App.Configuration.FieldId.Field111, SettingAccessors.GetField111,
                SettingAccessors.SetField111);
            AddEntry<int>(App.Configuration.FieldId.Field112, SettingAccessors.GetField112,
                SettingAccessors.SetField112,
                Constants2.ColumnSet.
                    Field112Minimum,
                Constants2.ColumnSet.
                    Field112Maximum, 1);
            AddEntry<bool>(App.Configuration.FieldId.Field113, SettingAccessors.GetField113,
                SettingAccessors.SetField113);
            AddEntry<int>(App.Configuration.FieldId.Field114, SettingAccessors.GetField114,
                SettingAccessors.SetField114,
                Constants2.ColumnSet.
                     Field114Minimum,
                Constants2.ColumnSet.
                     Field114Maximum, 1);
        }
        private void RegisterNullableSettings()
        {

            // Uses a nullable long, so the stored value can be absent; no numeric or check
            // arguments follow the accessors.
            AddEntry<long?>(App.Configuration.FieldId.DetailsKey, SettingAccessors.GetDetailsKey,
                SettingAccessors.SetDetailsKey);
            // Fills the three numeric slots that int entries use with null, so CheckAllWithFlag
            // lands in the fourth trailing position.
            AddEntry<bool>(App.Configuration.FieldId.DetailsValue1, SettingAccessors.GetDetailsValue1,
                SettingAccessors.SetDetailsValue1,
                null, null, null, CheckAllWithFlag);
            // IsNotReadyD is passed two slots after the check delegate, with null in between, so the
            // position order must be kept.
            AddEntry<bool>(App.Configuration.FieldId.DetailsValue2, SettingAccessors.GetDetailsValue2,
                SettingAccessors.SetDetailsValue2,
                null, null, null, CheckAllWithFlagIfReady, null, IsNotReadyD);
            // Follows the DetailsValue2 layout exactly, with CheckAllWithFlagIfStateB as the check
            // and IsNotReadyE in the later slot.
            AddEntry<bool>(App.Configuration.FieldId.DetailsValue3, SettingAccessors.GetDetailsValue3,
                SettingAccessors.SetDetailsValue3,
                null, null, null, CheckAllWithFlagIfStateB,
                null, IsNotReadyE);
            // The getter is this class's IsSpecialItem method, while the setter comes from
            // DelegateCache.DelegateTargets.
            AddEntry<bool>(App.Configuration.FieldId.SpecialItem, IsSpecialItem,
                DelegateCache.DelegateTargets.SetSpecialItem);
        }
        /// <summary>
        /// Any key at or above BaseOffset counts as extended; all lower keys are base keys.
        /// </summary>
        private bool IsExtendedKey(uint key)
        {
            return key >= Constants2.ColumnSet.
                    BaseOffset;
        }
        private bool IsBlankLabel(uint key)
        {
            // The && short-circuit matters: the subtraction only runs for extended keys, so a base
            // key never wraps the unsigned value around before the lookup. The label counts as
            // blank when the custom name at key - BaseOffset is null, empty or whitespace.
            return IsExtendedKey(key) &&
                string.IsNullOrWhiteSpace(SettingAccessors.GetCustomName(
                    key - Constants2.
                        ColumnSet.BaseOffset));
        }

        /// <summary>
        /// Uses the remainder to pick a ModeValues entry and adds the quotient as an offset. With
        /// ModeValues = {10, 20, 30}, index 7 gives 7 % 3 = 1 and 7 / 3 = 2, so the result is 20 +
        /// 2 = 22. An empty ModeValues table throws on the remainder.
        /// </summary>
        private uint MapIndex(uint index)
        {
            return (uint)(ModeValues[index % ModeValues.Length] +
                index / ModeValues.Length);
        }

        private bool CanApply(uint key, bool blockedA, bool blockedB, bool requested)
        {
            // Reads the collate option fresh on every call, so a change to the export options
            // affects the next check.
            var exportEnabled = App.Contracts.AppData.GetExportOptions().GetCollate();
            // Either block flag set always gives false. A base key also needs both collate enabled
            // and requested. An extended key passes those two tests too, or it passes on its own
            // when its custom name is blank, even with collate off.
            return !blockedA && !blockedB &&
                (key < Constants2.ColumnSet.
                    BaseOffset ?
                    exportEnabled && requested :
                    IsBlankLabel(key) || exportEnabled && requested);
        }
        /// <summary>
        /// Keys at or above the limit (KeyCodes value count times KeysPerCode) are passed to
        /// extendedLabel after subtracting BaseOffset. Lower keys are formatted in one of two
        /// styles, chosen by comparing mode() with SuffixMode.
        /// </summary>
        private static string FormatKeyLabel(uint key,
            Func<uint, string> extendedLabel, Func<int> mode)
        {
            // Three suffix strings, indexed by the key's remainder when SuffixMode is active.
            string[] suffixes = { Messages2.fjg(), Messages2.µ(), Messages2.fjh() };
            // Enum.GetValues returns the KeyCodes values as an array ordered by value, so the
            // remainder indexes that sorted list.
            var keyValues = Enum.GetValues(typeof(Constants2.
                KeyCodes))
                .Cast<int>()
            .ToArray();
            long limit = keyValues.Length * Constants2.ColumnSet.
                KeysPerCode;
            // Take three key codes and key 7: 7 / 3 = 2 and 7 % 3 = 1. In suffix mode the label is
            // built from 2 and suffixes[1]; otherwise it is built from keyValues[1] + 2. Both
            // branches format with the invariant culture so the digits do not change with the
            // user's locale.
            return (long)key >= limit ? extendedLabel(key - Constants2.
                        ColumnSet.BaseOffset) :
                mode() == Constants2.ColumnSet.SuffixMode ?
                string.Format(CultureInfo.InvariantCulture, Messages2.fji(),
                    key / keyValues.Length, suffixes[key % keyValues.Length]) :
                string.Format(CultureInfo.InvariantCulture, Messages2.fjj(),
                    keyValues[key % keyValues.Length] + key / keyValues.Length);
        }
        /// <summary>
        /// Registers two bool entries and one System.Drawing.Color entry, passing only accessor
        /// pairs, all of them taken from DelegateCache.DelegateTargets.
        /// </summary>
        private void RegisterColorSettings()
        {
            AddEntry<bool>(App.Configuration.FieldId.SessionIdle, DelegateCache.DelegateTargets.IsSessionIdle,
                DelegateCache.DelegateTargets.SetSessionIdle);
            AddEntry<bool>(App.Configuration.FieldId.SessionBusy, DelegateCache.DelegateTargets.IsSessionBusy,
                DelegateCache.DelegateTargets.SetSessionBusy);
            AddEntry<System.Drawing.Color>(App.Configuration.FieldId.SessionStateColor, DelegateCache.DelegateTargets.SessionStateColor,
                DelegateCache.DelegateTargets.SetSessionStateColor);
        }
    }
}
