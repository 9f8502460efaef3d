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

            AddEntry<int>(App.Configuration.FieldId.sOWltsOWlt, SettingAccessors.__n162877b202ed1d0a82668d92,
                SettingAccessors.kEmhpZ,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.JftTaJftTa, SettingAccessors.__n218e8458eddf71cc2aeee1fe,
                SettingAccessors.__n21c5b63d1b0620bd85c17124,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.Fv2zQFv2zQ, SettingAccessors.__ne0f6639923502ed955e65442,
                SettingAccessors.C5eb7Z,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.NswfENswfE, SettingAccessors.XeC9G,
                SettingAccessors.__na433e2b3e647547c513f94e9,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.K3W4boK3W4bo, SettingAccessors.er1i4Z,
                SettingAccessors.__n4b9d2ce7823b2f7dc3dfabe5,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.vT9uWvT9uW, SettingAccessors.twFmX,
                SettingAccessors.__n47c8239912c5895303585075,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.DXhyaDXhya, SettingAccessors.hz4hqZ,
                SettingAccessors.__n3b6dc0f12cd7b744e2998d2b,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.qdxOkqdxOk, SettingAccessors.s3RtNZ,
                SettingAccessors.W8Hx7,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.CptWuCptWu, SettingAccessors.KfhDm,
                SettingAccessors.__n0a379f2026782d3f71e2cb21,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.yVGaMyVGaM, SettingAccessors.MpdmgZ,
                SettingAccessors.RxzdwZ,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.jsxopjsxop, SettingAccessors.__n9d552b0c7eca10db0b400d98,
                SettingAccessors.__n33afd6ef55d1070c3843a9f6,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.i6il6i6il6, SettingAccessors.__n5c1c96f76407f81a35160784,
                SettingAccessors.nMpWUZ,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.aq9Lsaq9Ls, SettingAccessors.__nee51ada8f8e4e6a9e8f7ae65,
                SettingAccessors.__n292ae71b9de1f2f66aaa41e0,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.BFfiTZBFfiTZ, SettingAccessors.__nb33200f17c377f7808de7578,
                SettingAccessors.__ne9ec72c8cf23a138653696d9,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.Y0RLkY0RLk, SettingAccessors.__n34cc2340f747037004944c67,
                SettingAccessors.__n34f90da29a854f7e19064ffa,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.x4H3vx4H3v, SettingAccessors.__n155e52f56745413f33519455,
                SettingAccessors.oOzuO,
                NameWidth, SecondsPerHour, 1);
            AddEntry<int>(App.Configuration.FieldId.sJFyh, SettingAccessors.__na793fc752e2e0e8ce0eafa4a,
                SettingAccessors.__n230a24e80d88e956b21ed280,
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
                App.Configuration.FieldId.gz2HFgz2HF, SettingAccessors.__n1e7cac71a95880feda130f3e,
                SettingAccessors.GAi7lZ);
            AddEntry<Constants2.OptionValueB>(
                App.Configuration.FieldId.BokAHBokAH, SettingAccessors.WbuQKZ,
                SettingAccessors.__n66c761950a4947a0d252d06b);
            AddEntry<bool>(App.Configuration.FieldId.GTtWvGTtWv, SettingAccessors.__nf275ef7e9ff35776a659f384,
                SettingAccessors.__n01f7d163812c9e4f7e2e25b2);
            AddEntry<bool>(App.Configuration.FieldId.lZaTtlZaTt, SettingAccessors.__naccacba0226703d18baeb12f,
                SettingAccessors.HecpG);
            AddEntry<bool>(App.Configuration.FieldId.ZpVoCZpVoC, SettingAccessors.__nc941fea106e282f64e9e6aa1,
                SettingAccessors.__n2596a6cb51ee387a3b2a0525);
            AddEntry<bool>(App.Configuration.FieldId.IHK6RIHK6R, SettingAccessors.__n578787ba711da0dcec01e520,
                SettingAccessors.__n448a73f9f8e3dd01da1b5665);
            AddEntry<bool>(App.Configuration.FieldId.ExtraFlag, SettingAccessors.vJHNSZ,
                SettingAccessors.__nd43f19b652a8ba0b5fc6a314);
            AddEntry<int>(App.Configuration.FieldId.I8RwJI8RwJ, SettingAccessors.gV9yp,
                SettingAccessors.__nd9da9b089c093c7aeac87060,
                Constants2.ColumnSet.
                    __n6e4963749ad352f902c1af9f,
                Constants2.ColumnSet.
                    __nf8b56ead8b28898852838636, 1);
            AddEntry<int>(App.Configuration.FieldId.RHkRbRHkRb, SettingAccessors.sJFyh,
                SettingAccessors.vXfEmZ,
                Constants2.ColumnSet.
                    ghf9iZghf9iZ,
                Constants2.ColumnSet.
                    sK1yqZsK1yqZ, 1);
            AddEntry<bool>(App.Configuration.FieldId.N7UTGZN7UTGZ, SettingAccessors.__n4d42510df21a7c0872a8be2c,
                SettingAccessors.mafmH);
            AddEntry<int>(App.Configuration.FieldId.xj5RNxj5RN, SettingAccessors.cGedk,
                SettingAccessors.__n8581a73c0d5207d00fd44424,
                Constants2.ColumnSet.
                    __n3b35d9bf9105fad993c9043d,
                Constants2.ColumnSet.
                    ObPmWObPmW, 1);
            AddEntry<Constants2.OptionValueC>(
                App.Configuration.FieldId.IBKmgIBKmg,
                SettingAccessors.__n38909ba3f0917a2dd9bba6c8,
                SettingAccessors.rVF2l);
            AddEntry<bool>(App.Configuration.FieldId.bGeQEZbGeQEZ, SettingAccessors.__necd156f126885c3230295246,
                SettingAccessors.vdTfEZ);
            AddEntry<int>(App.Configuration.FieldId.Ce4XACe4XA, SettingAccessors.FU5JGZ,
                SettingAccessors.ISD3OZ,
                Constants2.ColumnSet.
                     __n2014cf58e991b1c80bd2e6a2,
                Constants2.ColumnSet.
                     __ne6c99ec494a73815842f07e5, 1);
            AddEntry<bool>(App.Configuration.FieldId.tmJKZZtmJKZZ, SettingAccessors.__nd76ce3ee6dae3b2ac048fb83,
                SettingAccessors.__ndb9d58bec947b7dacd489d6b);
            AddEntry<int>(App.Configuration.FieldId.ohQ6pohQ6p, SettingAccessors.__n55f447dc33fde22ba5c2f06f,
                SettingAccessors.__n98dad704f1dd39d9c325a6bd,
                Constants2.ColumnSet.
                    __n4fd27d8093306c42920599dc,
                Constants2.ColumnSet.
                    __ndb6c404e3df55f6563ca9e1e, 1);
            AddEntry<bool>(App.Configuration.FieldId.h66Iwh66Iw, SettingAccessors.AnMmu,
                SettingAccessors.__ncf8e79f5889086cc08b5a429);
            AddEntry<int>(App.Configuration.FieldId.wGktUwGktU, SettingAccessors.__n0d9d1c081ddd72dbde71e485,
                SettingAccessors.jbmXBZ,
                Constants2.ColumnSet.
                     __n9ecc9edef511c6e49411e99c,
                Constants2.ColumnSet.
                     __nc27c07d906e22e137e8b186a, 1);
        }
        /// <summary>
        /// Registers settings that need a nullable value, a check delegate or a readiness delegate.
        /// </summary>
        private void RegisterNullableSettings()
        {

            AddEntry<long?>(App.Configuration.FieldId.N4O836N4O836, SettingAccessors.__n3598f4b802295d55a846b4be,
                SettingAccessors.__n2114e78e0b08c09e57890877);
            // The three nulls leave the range arguments unset, so the check delegate lands in its
            // own parameter position.
            AddEntry<bool>(App.Configuration.FieldId.rYdhrYdh, SettingAccessors.IJAMe,
                SettingAccessors.mTMXmZ,
                null, null, null, CheckAllWithFlag);
            // TDbge is passed two slots after the check delegate, with null in between, so the
            // position order must be kept.
            AddEntry<bool>(App.Configuration.FieldId.v6DbWv6DbW, SettingAccessors.__n886545e31af12a7982df8190,
                SettingAccessors.__n76693bc946e70f47859dd4b5,
                null, null, null, CheckAllWithFlagIfReady, null, IsNotReadyD);
            AddEntry<bool>(App.Configuration.FieldId.giZ90giZ90, SettingAccessors.gmxZ1Z,
                SettingAccessors.__n7cf1c715725bcf24234ad413,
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
                __n126a47c935d443a1bdbf3e2d;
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
