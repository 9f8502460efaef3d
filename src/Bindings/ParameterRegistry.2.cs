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
        /// Registers the whole-number settings. Each passes NameWidth and SecondsPerHour as its
        /// range bounds, with a step of 1.
        /// </summary>
        private void RegisterIntSettings()
        {

            AddEntry<int>(App.Configuration.FieldId.sOWltsOWlt, SettingAccessors.GetSummaryValue01,
                SettingAccessors.kEmhpZ,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.JftTaJftTa, SettingAccessors.GetSummaryValue02,
                SettingAccessors.SetSummaryValue02,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.Fv2zQFv2zQ, SettingAccessors.GetSummaryValue03,
                SettingAccessors.C5eb7Z,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.NswfENswfE, SettingAccessors.XeC9G,
                SettingAccessors.SetSummaryValue04,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.K3W4boK3W4bo, SettingAccessors.er1i4Z,
                SettingAccessors.SetSummaryValue05,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.vT9uWvT9uW, SettingAccessors.twFmX,
                SettingAccessors.SetSummaryValue06,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.DXhyaDXhya, SettingAccessors.hz4hqZ,
                SettingAccessors.SetSummaryValue07,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.qdxOkqdxOk, SettingAccessors.s3RtNZ,
                SettingAccessors.W8Hx7,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.CptWuCptWu, SettingAccessors.KfhDm,
                SettingAccessors.SetSummaryValue09,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.yVGaMyVGaM, SettingAccessors.MpdmgZ,
                SettingAccessors.RxzdwZ,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.jsxopjsxop, SettingAccessors.GetSummaryValue11,
                SettingAccessors.SetSummaryValue11,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.i6il6i6il6, SettingAccessors.GetSummaryValue12,
                SettingAccessors.nMpWUZ,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.aq9Lsaq9Ls, SettingAccessors.GetSummaryValue13,
                SettingAccessors.SetSummaryValue13,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.BFfiTZBFfiTZ, SettingAccessors.GetSummaryValue14,
                SettingAccessors.SetSummaryValue14,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.Y0RLkY0RLk, SettingAccessors.GetSummaryValue15,
                SettingAccessors.SetSummaryValue15,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.x4H3vx4H3v, SettingAccessors.GetSummaryValue16,
                SettingAccessors.oOzuO,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.sJFyh, SettingAccessors.GetSummaryValue17,
                SettingAccessors.SetSummaryValue17,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.XRXRDXRXRD, SettingAccessors.Jq9MJZ,
                SettingAccessors.ZJztSZ,
                NameWidth, SecondsPerHour, 1);
        }
        /// <summary>
        /// Registers enum, flag and integer settings. Only the integer ones pass range arguments,
        /// which are taken from ColumnSet.
        /// </summary>
        private void RegisterMixedSettings()
        {
            AddEntry<Constants2.OptionValueA>(
                App.Configuration.FieldId.gz2HFgz2HF, SettingAccessors.GetField97,
                SettingAccessors.GAi7lZ);
            AddEntry<Constants2.OptionValueB>(
                App.Configuration.FieldId.BokAHBokAH, SettingAccessors.WbuQKZ,
                SettingAccessors.SetField98);
            AddEntry<bool>(App.Configuration.FieldId.GTtWvGTtWv, SettingAccessors.GetField99,
                SettingAccessors.SetField99);
            AddEntry<bool>(App.Configuration.FieldId.lZaTtlZaTt, SettingAccessors.GetField100,
                SettingAccessors.HecpG);
            AddEntry<bool>(App.Configuration.FieldId.ZpVoCZpVoC, SettingAccessors.GetField101,
                SettingAccessors.SetField101);
            AddEntry<bool>(App.Configuration.FieldId.IHK6RIHK6R, SettingAccessors.GetField102,
                SettingAccessors.SetField102);
            AddEntry<bool>(App.Configuration.FieldId.ExtraFlag, SettingAccessors.vJHNSZ,
                SettingAccessors.SetExtraFlag);
            AddEntry<int>(App.Configuration.FieldId.I8RwJI8RwJ, SettingAccessors.gV9yp,
                SettingAccessors.SetField104,
                Constants2.ColumnSet.
                    Field104Minimum,
                Constants2.ColumnSet.
                    Field104Maximum, 1);
            AddEntry<int>(App.Configuration.FieldId.RHkRbRHkRb, SettingAccessors.sJFyh,
                SettingAccessors.vXfEmZ,
                Constants2.ColumnSet.
                    ghf9iZghf9iZ,
                Constants2.ColumnSet.
                    sK1yqZsK1yqZ, 1);
            AddEntry<bool>(App.Configuration.FieldId.N7UTGZN7UTGZ, SettingAccessors.GetField106,
                SettingAccessors.mafmH);
            AddEntry<int>(App.Configuration.FieldId.xj5RNxj5RN, SettingAccessors.cGedk,
                SettingAccessors.SetField107,
                Constants2.ColumnSet.
                    Field107Minimum,
                Constants2.ColumnSet.
                    ObPmWObPmW, 1);
            AddEntry<Constants2.OptionValueC>(
                App.Configuration.FieldId.IBKmgIBKmg,
                SettingAccessors.GetField108,
                SettingAccessors.rVF2l);
            AddEntry<bool>(App.Configuration.FieldId.bGeQEZbGeQEZ, SettingAccessors.GetField109,
                SettingAccessors.vdTfEZ);
            AddEntry<int>(App.Configuration.FieldId.Ce4XACe4XA, SettingAccessors.FU5JGZ,
                SettingAccessors.ISD3OZ,
                Constants2.ColumnSet.
                     Field110Minimum,
                Constants2.ColumnSet.
                     Field110Maximum, 1);
            AddEntry<bool>(App.Configuration.FieldId.tmJKZZtmJKZZ, SettingAccessors.GetField111,
                SettingAccessors.SetField111);
            AddEntry<int>(App.Configuration.FieldId.ohQ6pohQ6p, SettingAccessors.GetField112,
                SettingAccessors.SetField112,
                Constants2.ColumnSet.
                    Field112Minimum,
                Constants2.ColumnSet.
                    Field112Maximum, 1);
            AddEntry<bool>(App.Configuration.FieldId.h66Iwh66Iw, SettingAccessors.AnMmu,
                SettingAccessors.SetField113);
            AddEntry<int>(App.Configuration.FieldId.wGktUwGktU, SettingAccessors.GetField114,
                SettingAccessors.jbmXBZ,
                Constants2.ColumnSet.
                     Field114Minimum,
                Constants2.ColumnSet.
                     Field114Maximum, 1);
        }
        /// <summary>
        /// Registers settings that need a nullable value, a check delegate or a readiness delegate.
        /// </summary>
        private void RegisterNullableSettings()
        {

            AddEntry<long?>(App.Configuration.FieldId.N4O836N4O836, SettingAccessors.GetDetailsKey,
                SettingAccessors.SetDetailsKey);
            // The three nulls leave the range arguments unset, so the check delegate lands in its
            // own parameter position.
            AddEntry<bool>(App.Configuration.FieldId.rYdhrYdh, SettingAccessors.IJAMe,
                SettingAccessors.mTMXmZ,
                null, null, null, CheckAllWithFlag);
            // TDbge is passed two slots after the check delegate, with null in between, so the
            // position order must be kept.
            AddEntry<bool>(App.Configuration.FieldId.v6DbWv6DbW, SettingAccessors.GetDetailsValue2,
                SettingAccessors.SetDetailsValue2,
                null, null, null, CheckAllWithFlagIfReady, null, IsNotReadyD);
            AddEntry<bool>(App.Configuration.FieldId.giZ90giZ90, SettingAccessors.gmxZ1Z,
                SettingAccessors.SetDetailsValue3,
                null, null, null, CheckAllWithFlagIfStateB,
                null, IsNotReadyE);
            AddEntry<bool>(App.Configuration.FieldId.SpecialItem, IsSpecialItem,
                DelegateCache.DelegateTargets.BjgsCZ);
        }
        /// <summary>
        /// Keys at or above this threshold use the extended label set rather than the KeyCodes
        /// table.
        /// </summary>
        private bool IsExtendedKey(uint key)
        {
            return key >= Constants2.ColumnSet.
                    dqnzGdqnzG;
        }
        private bool IsBlankLabel(uint key)
        {
            // IsExtendedKey is tested first because the uint subtraction would wrap to a huge
            // value for smaller keys.
            return IsExtendedKey(key) &&
                string.IsNullOrWhiteSpace(SettingAccessors.GetCustomName(
                    key - Constants2.
                        ColumnSet.dqnzGdqnzG));
        }

        /// <summary>
        /// Maps a flat index onto ModeValues, adding one for every full pass through the table.
        /// With 3 entries, index 7 gives ModeValues[1] + 2. ModeValues must not be empty, or the %
        /// and / throw DivideByZeroException.
        /// </summary>
        private uint MapIndex(uint index)
        {
            return (uint)(ModeValues[index % ModeValues.Length] +
                index / ModeValues.Length);
        }

        /// <summary>
        /// Either blocked flag always refuses the key. Below the extended threshold, export must be
        /// enabled and the change requested. An extended key with a blank label is accepted even
        /// without those.
        /// </summary>
        private bool CanApply(uint key, bool blockedA, bool blockedB, bool requested)
        {
            // Export options are read on every call, even when a blocked flag already decides the
            // result.
            var exportEnabled = App.Contracts.AppData.GetExportOptions().GetCollate();
            // && binds tighter than ||, so the extended branch means "blank label, or (export
            // enabled and requested)".
            return !blockedA && !blockedB &&
                (key < Constants2.ColumnSet.
                    dqnzGdqnzG ?
                    exportEnabled && requested :
                    IsBlankLabel(key) || exportEnabled && requested);
        }
        /// <summary>
        /// Builds the display label for a key. Keys past the KeyCodes range go to extendedLabel;
        /// the rest are split into a table position and a repeat count.
        /// </summary>
        private static string FormatKeyLabel(uint key,
            Func<uint, string> extendedLabel, Func<int> mode)
        {
            string[] suffixes = { Messages2.fjg(), Messages2.µ(), Messages2.fjh() };
            // Cast<int> unboxes each enum value, so KeyCodes must have int as its underlying type
            // or an InvalidCastException is thrown.
            var keyValues = Enum.GetValues(typeof(Constants2.
                KeyCodes))
                .Cast<int>()
            .ToArray();
            long limit = keyValues.Length * Constants2.ColumnSet.
                KeysPerCode;
            // The key is widened to long so the comparison with the int-based limit stays
            // unsigned-correct.
            return (long)key >= limit ? extendedLabel(key - Constants2.
                        ColumnSet.dqnzGdqnzG) :
                mode() == Constants2.ColumnSet.ApvbTApvbT ?
                string.Format(CultureInfo.InvariantCulture, Messages2.fji(),
                    key / keyValues.Length, suffixes[key % keyValues.Length]) :
                string.Format(CultureInfo.InvariantCulture, Messages2.fjj(),
                    keyValues[key % keyValues.Length] + key / keyValues.Length);
        }
        /// <summary>
        /// Registers the session state flags and the session colour, all bound to DelegateCache
        /// targets.
        /// </summary>
        private void RegisterColorSettings()
        {
            AddEntry<bool>(App.Configuration.FieldId.LlMLpLlMLp, DelegateCache.DelegateTargets.IsSessionIdle,
                DelegateCache.DelegateTargets.BDxFI);
            AddEntry<bool>(App.Configuration.FieldId.iCmhSZiCmhSZ, DelegateCache.DelegateTargets.IsSessionBusy,
                DelegateCache.DelegateTargets.ext);
            AddEntry<System.Drawing.Color>(App.Configuration.FieldId.SessionStateColor, DelegateCache.DelegateTargets.SessionStateColor,
                DelegateCache.DelegateTargets.exu);
        }
    }
}
