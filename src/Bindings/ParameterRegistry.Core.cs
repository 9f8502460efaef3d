/*
 * Holds a table of setting bindings keyed by FieldId, fills it once from the constructor, and
 * exposes the controllers behind them. Every binding reads and writes through PrimaryController,
 * and the table is built by a fixed sequence of registration calls that all go through AddEntry or
 * AddIndexedEntries. Most remaining members forward calls to PrimaryController or
 * SecondaryController. The slot helpers keep a cursor in PrimaryController's state: Level picks a
 * slot group and SubLevel picks which value is read, so they depend on that state.
 */
namespace Bindings;

using App.Configuration;
using App.Core;
using Constants2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IDisposable
{
    public ParameterRegistry(StartupPrompt source)
    {
        // Same sum as the static LimitSum; FindNextFreeSlot and FindPreviousFreeSlot use it as the
        // slot count for every group except Extended.
        IdWidth = (int)(ColumnSet.BaseOffset + ColumnSet.ExtraCount);
        SecondsPerHour = 3600;
        // Both masks scale the number of ChannelType names, so adding an enum member changes them.
        MaskLow = (uint)Enum.GetNames(typeof(ChannelType)).Length * (ColumnSet.PerTypeCount - 31u);
        MaskHigh = (uint)Enum.GetNames(typeof(ChannelType)).Length * ColumnSet.PerTypeCount;
        EndOffset = 125;
        FloorValue = 1;
        RightPadding = 7;
        BottomPadding = 600;
        ByteMax = 255;
        ByteLimit = 255;
        ChannelMax = 255;
        LowerBound343 = 800;
        SectionCount = 1500;
        LineLimit = 40;
        CharLimit = 1500;
        BurstCount = 10;
        ItemStride = 10;
        ScaleFactor = 2550;
        PollCount = 10;
        SensorMax = 255;
        AlarmMax = 255;
        FourthFlag = 255;
        FanMax = 255;
        MinOffset = -840;
        EighthMarker = 840;
        ColumnIndexes = Enum.GetValues(typeof(ChannelType)).Cast<int>().ToArray();
        ModeValues = Enum.GetValues(typeof(KeyCodes)).Cast<int>().ToArray();
        LowThreshold = -128;
        MaxSigned = 127;
        MaxUnsigned = 255;
        // Entries and both controllers must exist before InitializeState runs, because every
        // registration method adds to Entries and builds bindings over PrimaryController.
        Entries = new Dictionary<FieldId, IReadOnlyList<ISessionState>>();
        PrimaryController = new RegisterSource();
        // SettingAccessors is built over the PrimaryController instance created on the line above,
        // so both work on the same device object.
        SettingAccessors = new SettingAccessors(PrimaryController);
        SecondaryController = new DeviceInfo();
        Source = source;
        // Runs last so the fields set above are in place when the registration methods read them.
        InitializeState();
    }

    private void InitializeState()
    {
        // Each call adds its ids to Entries with Dictionary.Add, which throws ArgumentException on
        // a key already present, so a FieldId may be registered by only one of these calls.
        RegisterAll2();
        RegisterHandlers();
        RegisterDeviceEntries();
        RegisterStatusProperties();
        RegisterNullableAndStringEntries();
        RegisterNullableAndTextProperties();
        RegisterMixedSettings();
        RegisterNullableIntEntry();
        RegisterNullableProperties();
        RegisterBoolAndIntEntries();
        RegisterIndexedRules();
        RegisterRules();
        RegisterParameters();
        RegisterLimitRules();
        RegisterIndexedProperties();
        RegisterIntSettings();
        RegisterNullableSettings();
        RegisterColorSettings();
        // The three BuildPropertyBindings calls share one argument shape for the secondary,
        // primary and tertiary groups. Only the secondary call takes its enabled check from a
        // static delegate cache, creating and storing the delegate the first time so later
        // instances reuse it.
        BuildPropertyBindings(FieldId.SecondaryEnabled, ParameterRegistry.DelegateCache.ReadyCheck ?? (ParameterRegistry.DelegateCache.ReadyCheck = new Func<bool>(ParameterRegistry.DelegateCache.DelegateTargets.IsReady)), FieldId.SecondaryHeader, FieldId.SecondaryTitle, App.Reports.ResourceStrings.ResourceText100, App.Reports.ResourceStrings.ResourceText101, FieldId.SecondaryLength, PrimaryController.GetSecondaryLength, FieldId.SecondarySlots, FieldId.SecondarySlotUsed, PrimaryController.IsSecondarySlotUsed, PrimaryController.SetSecondarySlotUsed, FieldId.SecondaryMid, PrimaryController.GetSecondaryMid, PrimaryController.SetSecondaryMid, FieldId.SecondaryHigh, PrimaryController.GetSecondaryHigh, PrimaryController.SetSecondaryHigh, FieldId.SecondaryFlag1, PrimaryController.GetSecondaryFlag1, PrimaryController.SetSecondaryFlag1, FieldId.SecondaryFlag2, PrimaryController.GetSecondaryFlag2, PrimaryController.SetSecondaryFlag2, FieldId.SecondaryFlag3, PrimaryController.GetSecondaryFlag3, PrimaryController.SetSecondaryFlag3, FieldId.SecondaryFlag4, PrimaryController.GetSecondaryFlag4, PrimaryController.SetSecondaryFlag4, FieldId.SecondaryName, PrimaryController.GetSecondaryName, PrimaryController.SetSecondaryName);
        BuildPropertyBindings(FieldId.PrimaryEnabled, PrimaryController.IsPrimaryEnabled, FieldId.PrimaryHeader, FieldId.PrimaryTitle, App.Reports.ResourceStrings.ResourceText102, App.Reports.ResourceStrings.ResourceText103, FieldId.PrimaryLength, PrimaryController.GetPrimaryLength, FieldId.PrimarySlots, FieldId.PrimarySlotUsed, PrimaryController.IsPrimarySlotUsed, PrimaryController.SetPrimarySlotUsed, FieldId.PrimaryMid, PrimaryController.GetPrimaryMid, PrimaryController.SetPrimaryMid, FieldId.PrimaryHigh, PrimaryController.GetPrimaryHigh, PrimaryController.SetPrimaryHigh, FieldId.PrimaryFlag1, PrimaryController.GetPrimaryFlag1, PrimaryController.SetPrimaryFlag1, FieldId.PrimaryFlag2, PrimaryController.GetPrimaryFlag2, PrimaryController.SetPrimaryFlag2, FieldId.PrimaryFlag3, PrimaryController.GetPrimaryFlag3, PrimaryController.SetPrimaryFlag3, FieldId.PrimaryFlag4, PrimaryController.GetPrimaryFlag4, PrimaryController.SetPrimaryFlag4, FieldId.PrimaryName, PrimaryController.GetPrimaryName, PrimaryController.SetPrimaryName);
        BuildPropertyBindings(FieldId.TertiaryEnabled, PrimaryController.IsTertiaryEnabled, FieldId.TertiaryHeader, FieldId.TertiaryTitle, App.Reports.ResourceStrings.ResourceText104, App.Reports.ResourceStrings.ResourceText105, FieldId.TertiaryLength, PrimaryController.GetTertiaryLength, FieldId.TertiarySlots, FieldId.TertiarySlotUsed, PrimaryController.IsTertiarySlotUsed, PrimaryController.SetTertiarySlotUsed, FieldId.TertiaryMid, PrimaryController.GetTertiaryMid, PrimaryController.SetTertiaryMid, FieldId.TertiaryHigh, PrimaryController.GetTertiaryHigh, PrimaryController.SetTertiaryHigh, FieldId.TertiaryFlag1, PrimaryController.GetTertiaryFlag1, PrimaryController.SetTertiaryFlag1, FieldId.TertiaryFlag2, PrimaryController.GetTertiaryFlag2, PrimaryController.SetTertiaryFlag2, FieldId.TertiaryFlag3, PrimaryController.GetTertiaryFlag3, PrimaryController.SetTertiaryFlag3, FieldId.TertiaryFlag4, PrimaryController.GetTertiaryFlag4, PrimaryController.SetTertiaryFlag4, FieldId.TertiaryName, PrimaryController.GetTertiaryName, PrimaryController.SetTertiaryName);
        // These registrations run after the three grouped calls; keep the order when adding ids so
        // a duplicate key fails at the same point.
        RegisterFileRules();
        RegisterTextColumns();
        RegisterCoreRules();
        RegisterEntries();
        RegisterAll();
        RegisterNumericColumns();
        RegisterTextRules();
        RegisterIntEntries();
        RegisterFlagRules();
        RegisterLookupRule();
    }

    /// <summary>
    /// Each method from here to GetSetting forwards to PrimaryController with its arguments
    /// unchanged.
    /// </summary>
    public void ResetDevice()
    {
        PrimaryController.Reset();
    }

    public void SetLevel(ParameterRegistry other, CheckValueUpdate channel, bool enabled, int kind)
    {
        // Applies the level from the other registry's PrimaryController to this one. The int kind
        // is cast straight to ColumnKind, and an enum cast accepts any int, so values outside the
        // enum are passed on as is.
        PrimaryController.ApplyLevel(other.PrimaryController, channel, enabled, (ColumnKind)kind);
    }

    public void SendCommand(CheckValueUpdate channel, bool force)
    {
        PrimaryController.SendCommand(channel, force);
    }

    public byte[] ReadBytes(int count)
    {
        return PrimaryController.ReadBytes(count);
    }

    public void WriteBytes(byte[] data, int offset)
    {
        PrimaryController.WriteBytes(data, offset);
    }

    public string ReadText()
    {
        return PrimaryController.ReadText();
    }

    public ColumnKind GetMode()
    {
        return PrimaryController.GetMode();
    }

    public int GetCurrentReading()
    {
        return PrimaryController.GetCurrentReading();
    }

    public int GetSetting()
    {
        return PrimaryController.GetSetting();
    }

    /// <summary>
    /// Each method from here to GetLabelText forwards to SecondaryController.
    /// </summary>
    public bool VerifyBytes(byte[] data, int offset)
    {
        return SecondaryController.VerifyBytes(data, offset);
    }

    public int GetCounter()
    {
        return SecondaryController.GetCounter();
    }

    public string GetVersionText()
    {
        return SecondaryController.GetVersionText();
    }

    public int GetTimeStamp()
    {
        return SecondaryController.GetTimeStamp();
    }

    public string GetSerialText()
    {
        return SecondaryController.GetSerialText();
    }

    public bool IsReady()
    {
        return SecondaryController.IsReady();
    }

    public int GetIndex()
    {
        return SecondaryController.GetIndex();
    }

    public int GetMaximum()
    {
        return SecondaryController.GetMaximum();
    }

    public string GetDisplayName()
    {
        return SecondaryController.GetDisplayName();
    }

    public string GetLabelText()
    {
        return SecondaryController.GetLabelText();
    }

    public IEnumerator<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>> GetEnumerator()
    {
        // Enumerates the registered ids with their binding lists in the Dictionary's own order,
        // which code should not treat as registration order.
        return Entries.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return Entries.GetEnumerator();
    }

    /// <summary>
    /// IsLoaded works as the disposed flag: the first call releases both controllers when disposing
    /// is true and sets the flag, and every later call does nothing. With disposing false only the
    /// flag is set.
    /// </summary>
    protected virtual void ReleaseResources(bool disposing)
    {
        if (!IsLoaded)
        {
            if (disposing)
            {
                PrimaryController.Dispose();
                SecondaryController.Dispose();
            }
            IsLoaded = true;
        }
    }

    public void Dispose()
    {
        ReleaseResources(true);
    }

    private void AddEntry<T>(FieldId id, Func<T> getter, Action<T> setter, Func<T> defaultValue = null, Func<T, bool> validate = null, Func<T, T> normalize = null, Func<T, bool> isAllowed = null, Func<bool> isEnabled = null, Func<bool> isVisible = null, Func<bool> isLocked = null, Func<T, T> adjustUp = null, Func<T, T> adjustDown = null, Func<string> describe = null)
    {
        // A single binding is still stored in a list, so every value in Entries has the same shape
        // and single-value ids hold a list of one.
        List<ISessionState> bindings = new List<ISessionState>();
        bindings.Add(DelegateBinding<T>.Create(PrimaryController, getter, setter, defaultValue, validate, normalize, isAllowed, isEnabled, isVisible, isLocked, adjustUp, adjustDown, describe));
        Entries.Add(id, bindings);
    }

    private void AddEntry<T>(FieldId id, Func<T> getter, Action<T> setter, T minimum, T maximum, T step, Func<T> defaultValue = null, Func<T, bool> validate = null, Func<T, bool> isAllowed = null, Func<bool> isEnabled = null, Func<bool> isVisible = null, Func<bool> isLocked = null, Func<string> describe = null) where T : struct, IComparable<T>
    {
        // The RangeClamp object stays alive through the delegates passed below. Clamp becomes the
        // normalizer, and ClampInclusive and ClampExclusive become the up and down adjusters.
        RangeClamp<T> range = new RangeClamp<T>();
        range.Minimum = minimum;
        range.Maximum = maximum;
        range.Step = step;
        this.AddEntry<T>(id, getter, setter, defaultValue, validate, range.Clamp, isAllowed, isEnabled, isVisible, isLocked, range.ClampInclusive, range.ClampExclusive, describe);
    }

    private void AddIndexedEntries<T>(FieldId id, uint count, Func<uint, T> getter, Action<uint, T> setter, Func<uint, T> defaultValue = null, Func<T, bool> validate = null, Func<T, T> normalize = null, Func<T, uint, bool> validateAt = null, Func<uint, bool> hasAccess = null, Func<uint, bool> isEnabled = null, Func<uint, bool> isLocked = null, Func<T, T> adjustUp = null, Func<T, T> adjustDown = null, Func<uint, string> describe = null)
    {
        // The builder holds every callback and the owner, and Build turns one index into one
        // binding.
        ProviderBuilder<T> builder = new ProviderBuilder<T>();
        builder.Owner = this;
        builder.ReadValue = getter;
        builder.WriteValue = setter;
        builder.ReadOptionalValue = defaultValue;
        builder.IsValid = validate;
        builder.Normalize = normalize;
        builder.IsValidFor = validateAt;
        builder.HasAccess = hasAccess;
        builder.IsEnabled = isEnabled;
        builder.DescribeValue = describe;
        builder.IsLocked = isLocked;
        builder.Transform = adjustUp;
        builder.Postprocess = adjustDown;
        // One binding per index from 0 to count - 1. The uint count is cast to int, so a count
        // above int.MaxValue turns negative and Enumerable.Range throws
        // ArgumentOutOfRangeException. A count of zero registers an empty list.
        IEnumerable<ISessionState> bindings = Enumerable.Select<int, ISessionState>(Enumerable.Range(0, (int)count), builder.Build);
        // ToList runs Build for every index now, so all indexed bindings exist once registration
        // returns, not when they are first read.
        Entries.Add(id, Enumerable.ToList<ISessionState>(bindings));
    }

    private void AddIndexedEntries<T>(FieldId id, uint count, Func<uint, T> getter, Action<uint, T> setter, T minimum, T maximum, T tolerance, Func<uint, T> defaultValue = null, Func<T, bool> validate = null, Func<T, uint, bool> validateAt = null, Func<uint, bool> isVisible = null, Func<uint, bool> hasAccess = null, Func<uint, bool> isEnabled = null, Func<uint, bool> isLocked = null, Func<uint, string> describe = null) where T : struct, IComparable<T>
    {
        // Same pattern as the ranged AddEntry, but with a BoundedClamp whose Tolerance goes to its
        // bounded adjusters.
        BoundedClamp<T> range = new BoundedClamp<T>();
        range.Minimum = minimum;
        range.Maximum = maximum;
        range.Tolerance = tolerance;
        this.AddIndexedEntries<T>(id, count, getter, setter, defaultValue, validate, range.Clamp, validateAt, hasAccess, isEnabled, isLocked, range.ClampInclusiveBounded, range.ClampExclusiveBounded, describe);
    }

    /// <summary>
    /// Steps a value by one step up or down, working in decimal so any IConvertible numeric type
    /// can be used. A result past a bound goes to that bound, or with wrap to the opposite bound.
    /// Example with min 0, max 255, step 10: 250 up gives 260, which becomes 255, or 0 with wrap; 5
    /// down gives -5, which becomes 0, or 255 with wrap.
    /// </summary>
    private static TValue ClampWithStep<TValue>(TValue value, TValue minimum, TValue maximum, TValue step, bool increase, bool wrap) where TValue : struct
    {
        decimal current = (decimal)Convert.ChangeType(value, typeof(decimal), CultureInfo.InvariantCulture);
        decimal lower = (decimal)Convert.ChangeType(minimum, typeof(decimal), CultureInfo.InvariantCulture);
        decimal upper = (decimal)Convert.ChangeType(maximum, typeof(decimal), CultureInfo.InvariantCulture);
        decimal delta = (decimal)Convert.ChangeType(step, typeof(decimal), CultureInfo.InvariantCulture);
        decimal result = increase ? current + delta : current - delta;
        if (result > upper)
        {
            result = wrap ? lower : upper;
        }
        // Runs after the upper check; a wrapped value equals a bound, so this check cannot undo
        // it.
        if (result < lower)
        {
            result = wrap ? upper : lower;
        }
        // The result always lies between the bounds, so converting back to TValue cannot overflow.
        // A TValue that does not implement IConvertible fails in Convert.ChangeType with
        // InvalidCastException.
        return (TValue)Convert.ChangeType(result, typeof(TValue), CultureInfo.InvariantCulture);
    }

    static ParameterRegistry()
    {
        BaseCount = 10u;
        StatusCode = 1041;
        ValueFormat = Messages2.ValueFormat();
        UnitSuffix = Messages2.UnitSuffix();
        // Same sum the constructor stores in IdWidth, kept here as a static value.
        LimitSum = ColumnSet.BaseOffset + ColumnSet.ExtraCount;
    }

    private static readonly uint BaseCount;
    private static readonly int StatusCode;
    private static readonly string ValueFormat;
    private static readonly string UnitSuffix;
    private static readonly uint LimitSum;

    /// <summary>
    /// Turns a slot number into display text. Values below KeyCodes count times KeysPerCode are
    /// shown as a key code plus a row: with 12 codes, 25 gives codes[1] + 2, because 25 % 12 = 1
    /// and 25 / 12 = 2. Larger values use the extended format with BaseOffset subtracted.
    /// </summary>
    internal static string FormatValue(uint value)
    {
        int[] codes = Enumerable.ToArray<int>(Enumerable.Cast<int>(Enum.GetValues(typeof(KeyCodes))));
        long limit = codes.Length * ColumnSet.KeysPerCode;
        if (value >= limit)
        {
            return string.Format(Messages2.ExtendedValueFormat(), value - ColumnSet.BaseOffset);
        }
        else
        {
            return FormattableString.Invariant(FormattableStringFactory.Create(Messages2.KeyValueFormat(), new object[] { codes[value % codes.Length] + value / codes.Length }));
        }
    }

    /// <summary>
    /// Steps up by one but stops at MaxSigned, 127. The assignment changes only the local
    /// parameter, and the returned value is what counts.
    /// </summary>
    private int IncrementBounded(int value)
    {
        if (value < MaxSigned)
        {
            return value = value + 1;
        }
        return MaxSigned;
    }

    /// <summary>
    /// Steps down by one but stops at LowThreshold, -128.
    /// </summary>
    private int DecrementBounded(int value)
    {
        if (value > LowThreshold)
        {
            return value = value - 1;
        }
        return LowThreshold;
    }

    /// <summary>
    /// Steps up by one but stops at MaxUnsigned, 255.
    /// </summary>
    private int IncrementUnsigned(int value)
    {
        if (value < MaxUnsigned)
        {
            return value = value + 1;
        }
        return MaxUnsigned;
    }

    /// <summary>
    /// Steps down by one but stops at HighThreshold.
    /// </summary>
    private int DecrementFloor(int value)
    {
        if (value > HighThreshold)
        {
            return value = value - 1;
        }
        return HighThreshold;
    }

    /// <summary>
    /// Draws a 20-cell text bar whose filled part is proportional to value within minimum..maximum,
    /// using integer division: value 64 in 0..255 gives 20 * 64 / 255 = 5 filled cells. Equal
    /// minimum and maximum divide by zero. A value outside the range gives a negative repeat count,
    /// which Enumerable.Repeat rejects with ArgumentOutOfRangeException.
    /// </summary>
    internal static string BuildBar(int value, int minimum, int maximum)
    {
        int width = 20;
        int filled = width * (value - minimum) / (maximum - minimum);
        return new StringBuilder(Messages2.BarStart()).Append(string.Concat(Enumerable.Repeat<string>(Messages2.BarFilled(), filled))).Append(string.Concat(Enumerable.Repeat<string>(Messages2.BarEmpty(), width - filled))).Append(Messages2.BarEnd()).ToString();
    }

    /// <summary>
    /// The Level and SubLevel predicates read the controller state anew on each call, so they
    /// always reflect the latest state.
    /// </summary>
    private bool IsLevelOne()
    {
        return PrimaryController.GetState().Level == 1;
    }

    private bool IsLevelZero()
    {
        return PrimaryController.GetState().Level == 0;
    }

    private bool IsLevelTwo()
    {
        return PrimaryController.GetState().Level == 2;
    }

    private bool IsLevelThree()
    {
        return PrimaryController.GetState().Level == 3;
    }

    private bool IsSubZero()
    {
        return PrimaryController.GetState().SubLevel == 0;
    }

    private bool IsSubOne()
    {
        return PrimaryController.GetState().SubLevel == 1;
    }

    private bool IsSubTwo()
    {
        return PrimaryController.GetState().SubLevel == 2;
    }

    /// <summary>
    /// Returns the low value stored for a group. Secondary and any unlisted group fall to the
    /// default branch.
    /// </summary>
    private int GetLowValue(SlotGroup group)
    {
        switch (group)
        {
            case SlotGroup.Primary:
                return PrimaryController.GetState().PrimaryValue;
            case SlotGroup.Tertiary:
                return PrimaryController.GetState().TertiaryValue;
            case SlotGroup.Extended:
                return PrimaryController.GetState().ExtendedValue;
            default:
                return PrimaryController.GetState().SecondaryValue;
        }
    }

    /// <summary>
    /// Only three groups have a mid value; Extended and any other group fall through to the
    /// secondary mid.
    /// </summary>
    private int GetMidValue(SlotGroup group)
    {
        switch (group)
        {
            case SlotGroup.Primary:
                return PrimaryController.GetPrimaryMid();
            case SlotGroup.Tertiary:
                return PrimaryController.GetTertiaryMid();
            default:
                return PrimaryController.GetSecondaryMid();
        }
    }

    /// <summary>
    /// Uses the same fallback as GetMidValue: Extended reads the secondary high value.
    /// </summary>
    private int GetHighValue(SlotGroup group)
    {
        switch (group)
        {
            case SlotGroup.Primary:
                return PrimaryController.GetPrimaryHigh();
            case SlotGroup.Tertiary:
                return PrimaryController.GetTertiaryHigh();
            default:
                return PrimaryController.GetSecondaryHigh();
        }
    }

    /// <summary>
    /// The default branch covers Extended and any group not listed.
    /// </summary>
    private bool IsSlotOccupied(uint slot, SlotGroup group)
    {
        switch (group)
        {
            case SlotGroup.Secondary:
                return PrimaryController.IsSecondarySlotUsed(slot);
            case SlotGroup.Primary:
                return PrimaryController.IsPrimarySlotUsed(slot);
            case SlotGroup.Tertiary:
                return PrimaryController.IsTertiarySlotUsed(slot);
            default:
                return PrimaryController.IsExtendedSlotUsed(slot);
        }
    }

    /// <summary>
    /// Scans forward from the slot after start. Taking the index modulo size wraps once around the
    /// group and revisits start itself. Example with size 8 and start 6: slots 7, 0 to 7 are
    /// checked in that order. Returns start when every slot is occupied.
    /// </summary>
    private int FindNextFreeSlot(int start, SlotGroup group)
    {
        int slot = 0;
        for (int size = group == SlotGroup.Extended ? (int)ColumnSet.ExtendedCount : IdWidth, index = start + 1; index < size * 2; index++)
        {
            slot = index % size;
            if (!IsSlotOccupied((uint)slot, group))
            {
                return slot;
            }
        }
        return start;
    }

    private int FindPreviousFreeSlot(int start, SlotGroup group)
    {
        // The group size is used only by the second pass, which wraps to the top of the group.
        int size = group == SlotGroup.Extended ? (int)ColumnSet.ExtendedCount : IdWidth;
        // First pass: slots below start, nearest first.
        for (int index = start - 1; index >= 0; index--)
        {
            if (!IsSlotOccupied((uint)index, group))
            {
                return index;
            }
        }
        // Second pass: from the last slot of the group down, which also rechecks start and the
        // slots below it; start is returned if all are occupied.
        for (int index = size - 1; index >= 0; index--)
        {
            if (!IsSlotOccupied((uint)index, group))
            {
                return index;
            }
        }
        return start;
    }

    private int GetCurrentLevel()
    {
        return PrimaryController.GetState().Level;
    }

    /// <summary>
    /// Changing level also resets SubLevel to 0, so the next read starts from the new group's low
    /// value.
    /// </summary>
    private void SetCurrentLevel(int level)
    {
        PrimaryController.GetState().Level = level;
        PrimaryController.GetState().SubLevel = 0;
    }

    /// <summary>
    /// Level is cast to SlotGroup here, so level numbers and SlotGroup values have to line up.
    /// SubLevel 0, 1 and 2 pick the low, mid and high value, and any other SubLevel returns
    /// ExtendedValue whatever the level.
    /// </summary>
    private int ReadCurrentValue()
    {
        if (IsSubZero())
        {
            return GetLowValue((SlotGroup)PrimaryController.GetState().Level);
        }
        else if (IsSubOne())
        {
            return GetMidValue((SlotGroup)PrimaryController.GetState().Level);
        }
        else if (IsSubTwo())
        {
            return GetHighValue((SlotGroup)PrimaryController.GetState().Level);
        }
        else
        {
            return PrimaryController.GetState().ExtendedValue;
        }
    }

    /// <summary>
    /// Writes only the low value of the current level and ignores SubLevel. A level outside 0 to 3
    /// stores nothing, but SubLevel is still reset to 0.
    /// </summary>
    private void StoreCurrentValue(int value)
    {
        if (IsLevelOne())
        {
            PrimaryController.GetState().SecondaryValue = value;
        }
        if (IsLevelZero())
        {
            PrimaryController.GetState().PrimaryValue = value;
        }
        if (IsLevelTwo())
        {
            PrimaryController.GetState().TertiaryValue = value;
        }
        if (IsLevelThree())
        {
            PrimaryController.GetState().ExtendedValue = value;
        }
        PrimaryController.GetState().SubLevel = 0;
    }

    /// <summary>
    /// The current Level chooses the slot group, under the same level-to-group cast as
    /// ReadCurrentValue.
    /// </summary>
    private int FindNextCandidate(int start)
    {
        return FindNextFreeSlot(start, (SlotGroup)PrimaryController.GetState().Level);
    }

    private int FindPreviousCandidate(int start)
    {
        return FindPreviousFreeSlot(start, (SlotGroup)PrimaryController.GetState().Level);
    }

    /// <summary>
    /// Only for the secondary, primary and tertiary levels, and only when that level's value is at
    /// least BaseOffset. The value minus BaseOffset indexes the pair, so BaseOffset + 3 reads pair
    /// 3. Every other case returns an empty string.
    /// </summary>
    private string BuildErrorMessage()
    {
        int level = PrimaryController.GetState().Level;
        if (level == ColumnSet.SecondaryLevel && PrimaryController.GetState().SecondaryValue >= (long)(ulong)ColumnSet.BaseOffset)
        {
            return FormatPair(PrimaryController.GetPairFirst((uint)PrimaryController.GetState().SecondaryValue - ColumnSet.BaseOffset), PrimaryController.GetPairSecond((uint)PrimaryController.GetState().SecondaryValue - ColumnSet.BaseOffset));
        }
        if (level == ColumnSet.PrimaryLevel && PrimaryController.GetState().PrimaryValue >= (long)(ulong)ColumnSet.BaseOffset)
        {
            return FormatPair(PrimaryController.GetPairFirst((uint)PrimaryController.GetState().PrimaryValue - ColumnSet.BaseOffset), PrimaryController.GetPairSecond((uint)PrimaryController.GetState().PrimaryValue - ColumnSet.BaseOffset));
        }
        if (level == ColumnSet.TertiaryLevel && PrimaryController.GetState().TertiaryValue >= (long)(ulong)ColumnSet.BaseOffset)
        {
            return FormatPair(PrimaryController.GetPairFirst((uint)PrimaryController.GetState().TertiaryValue - ColumnSet.BaseOffset), PrimaryController.GetPairSecond((uint)PrimaryController.GetState().TertiaryValue - ColumnSet.BaseOffset));
        }
        return "";
    }
}
