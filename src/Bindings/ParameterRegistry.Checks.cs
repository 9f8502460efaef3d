/*
 * Gathers the small checks, clamps and pass-through accessors that ParameterRegistry evaluates
 * against shared settings: readiness and state tests, counter and policy getters and setters, slot
 * lookups, per-limit comparisons and group validity rules. Apart from fixed members such as
 * ColumnIndexes and the thresholds, the values come from SettingAccessors, PrimaryController or
 * Source at the time of each call, so nothing here is cached. The combined checks build one
 * boolean per CheckKind from CheckItemByKind and let ApplyCheck put a caller-supplied flag at one
 * kind's position. AllChecksPass then keeps only the positions whose kind CheckByKind reports as
 * taking part, and requires each kept value to be true. Slot checks map a raw index through
 * HashSlot, built on the ColumnIndexes table, before comparing it with fixed bounds. FormatPart
 * and FormatPair turn integer codes into text split by separators from Messages2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using App.Configuration;
using App.Core;
using App.Reports.Translation;

namespace Bindings;

internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
{
	/// <summary>
	/// Drops the last decimal digit of e, then splits the rest at five digits. For e = 1234567,
	/// value is 123456; its quotient by 100000 is 1 and its remainder is 23456, so the text is 1,
	/// PartSeparator, 23456. The remainder is left-padded with zeros, so e = 7 yields 0, separator,
	/// 00000. Integer division truncates toward zero, so a negative e carries a minus sign into
	/// both parts, and PadLeft never shortens a longer string.
	/// </summary>
	internal static string FormatPart(int e)
	{
		int digits = 5;
		int value = e / 10;
		// Math.Pow gives 100000.0 for five digits, which converts to int exactly. Changing digits
		// changes both the divisor and the pad width together.
		int divisor = (int)Math.Pow(10.0, digits);
		return $"{value / divisor}{Messages2.PartSeparator()}{(value % divisor).ToString().PadLeft(digits, '0')}";
	}

	/// <summary>
	/// Puts PairPrefix before the first FormatPart result and PairSeparator between the two. Each
	/// argument gets the same drop-one-digit, five-digit split.
	/// </summary>
	internal static string FormatPair(int e, int @as)
	{
		return $"{Messages2.PairPrefix()}{FormatPart(e)}{Messages2.PairSeparator()}{FormatPart(@as)}";
	}

	/// <summary>
	/// Each IsNotReady helper negates one SettingAccessors readiness query. D and F repeat A's
	/// query and E and G repeat B's, so they always agree with those.
	/// </summary>
	private bool IsNotReadyA()
	{
		return !SettingAccessors.IsReadyA();
	}

	private bool IsNotReadyB()
	{
		return !SettingAccessors.IsReadyB();
	}

	private bool IsNotReadyC()
	{
		return !SettingAccessors.IsReadyC();
	}

	/// <summary>
	/// Each state test compares its own accessor's value with the single ActiveState constant, and
	/// any other value reads as false.
	/// </summary>
	private bool IsStateA()
	{
		return SettingAccessors.GetStateA() == Constants2.ColumnSet.ActiveState;
	}

	private bool IsStateB()
	{
		return SettingAccessors.GetStateB() == Constants2.ColumnSet.ActiveState;
	}

	private bool IsStateC()
	{
		return SettingAccessors.GetStateC() == Constants2.ColumnSet.ActiveState;
	}

	/// <summary>
	/// Every counter getter and setter calls Counters() again instead of holding a reference, so
	/// each access sees whatever Counters() returns at that moment.
	/// </summary>
	private int GetCounterA()
	{
		return SettingAccessors.Counters().CounterA;
	}

	private void SetCounterA(int e)
	{
		SettingAccessors.Counters().CounterA = e;
	}

	/// <summary>
	/// Reads CounterTotal, not CounterB, and uses &gt;=, so reaching CounterLimit exactly already
	/// counts as reached.
	/// </summary>
	private bool IsCounterBReached()
	{
		return SettingAccessors.Counters().CounterTotal >= Constants2.ColumnSet.CounterLimit;
	}

	private int GetCounterB()
	{
		return SettingAccessors.Counters().CounterB;
	}

	private void SetCounterB(int e)
	{
		SettingAccessors.Counters().CounterB = e;
	}

	private int GetCounterC()
	{
		return SettingAccessors.Counters().CounterC;
	}

	private void SetCounterC(int e)
	{
		SettingAccessors.Counters().CounterC = e;
	}

	private int GetCounterD()
	{
		return SettingAccessors.Counters().CounterD;
	}

	private void SetCounterD(int e)
	{
		SettingAccessors.Counters().CounterD = e;
	}

	private bool GetFlagA()
	{
		return SettingAccessors.Counters().FlagA;
	}

	private void SetFlagA(bool e)
	{
		SettingAccessors.Counters().FlagA = e;
	}

	/// <summary>
	/// Passes e to Clamp with the same LowThreshold and MaxSigned pair that GetMinText hands to
	/// BuildBar, so a stored index and its bar share one range. The lettered pairs below repeat
	/// this pattern with their own GetMinIndex variants.
	/// </summary>
	private int ClampToMinIndex(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinText()
	{
		return BuildBar(PrimaryController.GetMinIndex(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexB(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextB()
	{
		return BuildBar(PrimaryController.GetMinIndexB(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexC(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextC()
	{
		return BuildBar(PrimaryController.GetMinIndexC(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexD(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextD()
	{
		return BuildBar(PrimaryController.GetMinIndexD(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexE(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextE()
	{
		return BuildBar(PrimaryController.GetMinIndexE(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexF(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextF()
	{
		return BuildBar(PrimaryController.GetMinIndexF(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexG(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextG()
	{
		return BuildBar(PrimaryController.GetMinIndexG(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexH(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextH()
	{
		return BuildBar(PrimaryController.GetMinIndexH(), LowThreshold, MaxSigned);
	}

	private int ClampToMinIndexI(int e)
	{
		return e.Clamp(LowThreshold, MaxSigned);
	}

	private string GetMinTextI()
	{
		return BuildBar(PrimaryController.GetMinIndexI(), LowThreshold, MaxSigned);
	}

	/// <summary>
	/// The secondary pairs use HighThreshold and MaxUnsigned, on both the clamp and the bar,
	/// instead of the LowThreshold range that the index pairs use.
	/// </summary>
	private int ClampToSecondaryMin(int e)
	{
		return e.Clamp(HighThreshold, MaxUnsigned);
	}

	private string GetSecondaryMinText()
	{
		return BuildBar(PrimaryController.GetSecondaryMin(), HighThreshold, MaxUnsigned);
	}

	private int ClampToSecondaryMinB(int e)
	{
		return e.Clamp(HighThreshold, MaxUnsigned);
	}

	private string GetSecondaryMinTextB()
	{
		return BuildBar(PrimaryController.GetSecondaryMinB(), HighThreshold, MaxUnsigned);
	}

	/// <summary>
	/// Says whether a kind takes part in the combined check. Always is true without consulting
	/// settings, and Main, Secondary and Extra map to readiness A, B and C. Any other value,
	/// including a list position past the defined kinds, throws ArgumentOutOfRangeException.
	/// </summary>
	private bool CheckByKind(Constants2.CheckKind e)
	{
		switch (e)
		{
		case Constants2.CheckKind.Main:
			return SettingAccessors.IsReadyA();
		case Constants2.CheckKind.Always:
			return true;
		case Constants2.CheckKind.Secondary:
			return SettingAccessors.IsReadyB();
		case Constants2.CheckKind.Extra:
			return SettingAccessors.IsReadyC();
		default:
			throw new ArgumentOutOfRangeException(Messages2.KindArgumentName());
		}
	}

	/// <summary>
	/// Covers only Main, Always and Secondary; Extra falls to the default branch and throws, which
	/// is why GetAllCheckResults leaves Extra out before calling here. Always reads an item setting
	/// here rather than returning true as it does in CheckByKind.
	/// </summary>
	private bool CheckItemByKind(Constants2.CheckKind e)
	{
		switch (e)
		{
		case Constants2.CheckKind.Main:
			return SettingAccessors.IsItemReadyA();
		case Constants2.CheckKind.Always:
			return SettingAccessors.IsItemReadyB();
		case Constants2.CheckKind.Secondary:
			return SettingAccessors.IsItemReadyC();
		default:
			throw new ArgumentOutOfRangeException(Messages2.KindArgumentName());
		}
	}

	private IEnumerable<bool> GetAllCheckResults()
	{
		// Builds a lazy sequence holding one item result per CheckKind except Extra, in the order
		// Enum.GetValues returns them, which is sorted by underlying value. Nothing is evaluated
		// until AllChecksPass enumerates the sequence, so any exception from CheckItemByKind
		// surfaces there.
		return from kind in Enum.GetValues(typeof(Constants2.CheckKind)).Cast<Constants2.CheckKind>()
			where kind != Constants2.CheckKind.Extra
			select kind into kind
			select CheckKindResult(kind);
	}

	private bool CheckKindResult(Constants2.CheckKind e)
	{
		return CheckItemByKind(e);
	}

	internal static IEnumerable<bool> ApplyCheck(IEnumerable<bool> e, Constants2.CheckKind @as, bool by)
	{
		return e.Select((bool value, int index) => (index != (int)@as) ? value : by);
	}

	/// <summary>
	/// Keeps the elements whose position, cast to CheckKind, CheckByKind reports as taking part,
	/// then requires every kept element to be true. If none are kept, the result is true. Always is
	/// kept whenever it is present, so a false at its position makes the whole result false.
	/// </summary>
	private bool AllChecksPass(IEnumerable<bool> e)
	{
		return e.Where((bool value, int index) => CheckByKind((Constants2.CheckKind)index)).All((bool value) => value);
	}

	/// <summary>
	/// The result comes from CheckByKind on the position cast to a kind. It throws for positions
	/// that CheckByKind does not define.
	/// </summary>
	private bool CheckIndexResult(bool e, int @as)
	{
		return CheckByKind((Constants2.CheckKind)@as);
	}

	/// <summary>
	/// True whenever GetPendingValue returns a value. The combined checks below all return false
	/// while a value is pending.
	/// </summary>
	private bool HasValueSet()
	{
		return SettingAccessors.GetPendingValue().HasValue;
	}

	/// <summary>
	/// Exactly four kinds count as special, and every other ColumnKind falls to false.
	/// </summary>
	internal static bool IsSpecialItemKind(Constants2.ColumnKind e)
	{
		return e switch
		{
			Constants2.ColumnKind.SpecialA => true, 
			Constants2.ColumnKind.SpecialB => true, 
			Constants2.ColumnKind.SpecialC => true, 
			Constants2.ColumnKind.SpecialD => true, 
			_ => false, 
		};
	}

	private bool CheckAllWithFlag(bool e)
	{
		// Puts e at the Always position before filtering, so with positions aligned as ApplyCheck
		// requires, a false e makes the result false. Otherwise the result is true only if every
		// other participating kind's item check is true. HasValueSet runs first, so nothing is
		// enumerated while a value is pending.
		return !HasValueSet() && AllChecksPass(ApplyCheck(GetAllCheckResults(), Constants2.CheckKind.Always, e));
	}

	private bool CheckAllWithFlagIfReady(bool e)
	{
		// Adds a readiness-A gate before any enumeration and puts e at the Main position. Main
		// takes part exactly when readiness A holds, so e is always among the values checked here.
		return !HasValueSet() && SettingAccessors.IsReadyA() && AllChecksPass(ApplyCheck(GetAllCheckResults(), Constants2.CheckKind.Main, e));
	}

	private bool IsNotReadyD()
	{
		return !SettingAccessors.IsReadyA();
	}

	private bool CheckAllWithFlagIfStateB(bool e)
	{
		// Follows the same pattern for Secondary. Readiness B must hold, which also keeps the
		// Secondary position in the filter, and e replaces that position's item result.
		return !HasValueSet() && SettingAccessors.IsReadyB() && AllChecksPass(ApplyCheck(GetAllCheckResults(), Constants2.CheckKind.Secondary, e));
	}

	private bool IsNotReadyE()
	{
		return !SettingAccessors.IsReadyB();
	}

	private bool IsSpecialItem()
	{
		// Applies IsSpecialItemKind to the controller's current mode, which is read on each call.
		return IsSpecialItemKind(PrimaryController.GetMode());
	}

	/// <summary>
	/// True when at least one of the pairs (A, B), (C, D) or (E, F) has both settings present. The
	/// pairs are tested in that order with short-circuiting, so later pairs are not queried once an
	/// earlier pair passes. For example, A present, B absent, C and D absent, and E and F present
	/// gives true through the last branch. The other three groups follow the same shape with their
	/// own accessors.
	/// </summary>
	private bool IsGroupOneValid()
	{
		if (!SettingAccessors.HasGroupOneA() || !SettingAccessors.HasGroupOneB())
		{
			if (SettingAccessors.HasGroupOneC() && SettingAccessors.HasGroupOneD())
			{
				return true;
			}
			if (SettingAccessors.HasGroupOneE())
			{
				return SettingAccessors.HasGroupOneF();
			}
			return false;
		}
		return true;
	}

	private bool IsGroupTwoValid()
	{
		if (!SettingAccessors.HasGroupTwoA() || !SettingAccessors.HasGroupTwoB())
		{
			if (SettingAccessors.HasGroupTwoC() && SettingAccessors.HasGroupTwoD())
			{
				return true;
			}
			if (SettingAccessors.HasGroupTwoE())
			{
				return SettingAccessors.HasGroupTwoF();
			}
			return false;
		}
		return true;
	}

	private bool IsGroupThreeValid()
	{
		if (!SettingAccessors.HasGroupThreeA() || !SettingAccessors.HasGroupThreeB())
		{
			if (SettingAccessors.HasGroupThreeC() && SettingAccessors.HasGroupThreeD())
			{
				return true;
			}
			if (SettingAccessors.HasGroupThreeE())
			{
				return SettingAccessors.HasGroupThreeF();
			}
			return false;
		}
		return true;
	}

	private bool IsGroupFourValid()
	{
		if (!SettingAccessors.HasGroupFourA() || !SettingAccessors.HasGroupFourB())
		{
			if (SettingAccessors.HasGroupFourC() && SettingAccessors.HasGroupFourD())
			{
				return true;
			}
			if (SettingAccessors.HasGroupFourE())
			{
				return SettingAccessors.HasGroupFourF();
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// The Invalid forms are the plain negation, so a group is invalid only when none of its three
	/// pairs is complete.
	/// </summary>
	private bool IsGroupOneInvalid()
	{
		return !IsGroupOneValid();
	}

	private bool IsGroupTwoInvalid()
	{
		return !IsGroupTwoValid();
	}

	private bool IsGroupThreeInvalid()
	{
		return !IsGroupThreeValid();
	}

	private bool IsGroupFourInvalid()
	{
		return !IsGroupFourValid();
	}

	/// <summary>
	/// Maps e through ColumnIndexes: the remainder picks a table entry and the quotient is added to
	/// it. With a table of length 4, e = 10 reads ColumnIndexes[2] and adds 2. The table must not
	/// be empty, since a remainder by zero throws DivideByZeroException.
	/// </summary>
	private uint HashSlot(uint e)
	{
		return (uint)(ColumnIndexes[e % ColumnIndexes.Length] + e / ColumnIndexes.Length);
	}

	/// <summary>
	/// True only when the mapped slot is exactly 16.
	/// </summary>
	private bool IsSlotSixteen(uint e)
	{
		return new uint[1] { 16u }.Contains(HashSlot(e));
	}

	/// <summary>
	/// A slot is allowed when it is neither out of range, which also covers reserved slots, nor
	/// blocked by settings. The blocked query runs only for slots that pass the range test.
	/// </summary>
	private bool IsSlotAllowed(uint e)
	{
		if (IsSlotOutOfRange(e))
		{
			return false;
		}
		return !SettingAccessors.IsSlotBlocked(e);
	}

	/// <summary>
	/// Mapped slots of 1001 or more count as out of range. Below that, a slot counts only if
	/// settings mark e as both used and locked, the same test IsSlotReserved applies. The used and
	/// locked queries take the raw index e itself, not the mapped slot.
	/// </summary>
	private bool IsSlotOutOfRange(uint e)
	{
		uint slot = HashSlot(e);
		if (slot < 1001 && slot < 2001)
		{
			if (SettingAccessors.IsSlotUsed(e))
			{
				return SettingAccessors.IsSlotLocked(e);
			}
			return false;
		}
		return true;
	}

	private bool IsSlotReserved(uint e)
	{
		if (SettingAccessors.IsSlotUsed(e))
		{
			return SettingAccessors.IsSlotLocked(e);
		}
		return false;
	}

	/// <summary>
	/// Checks the entry one table length below e, since offset is zero and (offset + 1) *
	/// ColumnIndexes.Length equals the length. With a length of 4, e = 10 looks at index 6. Callers
	/// need e to be at least ColumnIndexes.Length, because the subtraction is unsigned and a
	/// smaller e does not give the index one row earlier.
	/// </summary>
	private bool IsSlotReservedOffset(uint e)
	{
		int offset = 0;
		if (SettingAccessors.IsSlotUsed(e - (uint)((offset + 1) * ColumnIndexes.Length)))
		{
			return SettingAccessors.IsSlotLocked(e - (uint)((offset + 1) * ColumnIndexes.Length));
		}
		return false;
	}

	/// <summary>
	/// The lettered slot helpers forward unchanged to their base methods, so they always return the
	/// same results.
	/// </summary>
	private bool IsSlotSixteenB(uint e)
	{
		return IsSlotSixteen(e);
	}

	private bool IsSlotSixteenC(uint e)
	{
		return IsSlotSixteen(e);
	}

	private bool IsSlotAllowedB(uint e)
	{
		return IsSlotAllowed(e);
	}

	private bool IsSlotReservedB(uint e)
	{
		return IsSlotReserved(e);
	}

	private bool IsSlotOutOfRangeB(uint e)
	{
		return IsSlotOutOfRange(e);
	}

	private bool IsSlotReservedOffsetB(uint e)
	{
		return IsSlotReservedOffset(e);
	}

	private bool IsMatchingSlot(int? e, uint @as)
	{
		// Uses GetColumnValue as the lookup that ContainsNullableValue applies to @as.
		return ContainsNullableValue(e, @as, new Func<uint, int?>(SettingAccessors.GetColumnValue));
	}

	private bool IsMatchingSlotOrLinked(int? e, uint @as)
	{
		// Null input returns false before any lookup. Otherwise a match through
		// ContainsNullableValue with GetLinkedValue gives true, and only on a miss does the result
		// fall back to IsNineDigitNumber.
		if (!e.HasValue)
		{
			return false;
		}
		if (!ContainsNullableValue(e, @as, new Func<uint, int?>(SettingAccessors.GetLinkedValue)))
		{
			return IsNineDigitNumber(e);
		}
		return true;
	}

	private bool IsEmptySlotName(string e, uint @as)
	{
		// The result depends only on @as. It is true when that slot has a linked value but a null
		// or empty name, and false when no linked value exists, whatever the name.
		if (SettingAccessors.GetLinkedValue(@as).HasValue)
		{
			return string.IsNullOrEmpty(SettingAccessors.GetSlotName(@as));
		}
		return false;
	}

	private bool IsNotReadyF()
	{
		return !SettingAccessors.IsReadyA();
	}

	private bool IsNotReadyG()
	{
		return !SettingAccessors.IsReadyB();
	}

	/// <summary>
	/// Each IsAboveLimit test uses a strict comparison against its own upper limit, read on every
	/// call, so a value equal to the limit is not above it.
	/// </summary>
	private bool IsAboveLimit01(int e)
	{
		return e > SettingAccessors.GetUpperLimit01();
	}

	private bool IsAboveLimit02(int e)
	{
		return e > SettingAccessors.GetUpperLimit02();
	}

	private bool IsAboveLimit03(int e)
	{
		return e > SettingAccessors.GetUpperLimit03();
	}

	private bool IsAboveLimit04(int e)
	{
		return e > SettingAccessors.GetUpperLimit04();
	}

	private bool IsAboveLimit05(int e)
	{
		return e > SettingAccessors.GetUpperLimit05();
	}

	private bool IsAboveLimit06(int e)
	{
		return e > SettingAccessors.GetUpperLimit06();
	}

	private bool IsAboveLimit07(int e)
	{
		return e > SettingAccessors.GetUpperLimit07();
	}

	private bool IsAboveLimit08(int e)
	{
		return e > SettingAccessors.GetUpperLimit08();
	}

	private bool IsAboveLimit09(int e)
	{
		return e > SettingAccessors.GetUpperLimit09();
	}

	private bool IsAboveLimit10(int e)
	{
		return e > SettingAccessors.GetUpperLimit10();
	}

	private bool IsAboveLimit11(int e)
	{
		return e > SettingAccessors.GetUpperLimit11();
	}

	private bool IsAboveLimit12(int e)
	{
		return e > SettingAccessors.GetUpperLimit12();
	}

	private bool IsAboveLimit13(int e)
	{
		return e > SettingAccessors.GetUpperLimit13();
	}

	private bool IsAboveLimit14(int e)
	{
		return e > SettingAccessors.GetUpperLimit14();
	}

	private bool IsAboveLimit15(int e)
	{
		return e > SettingAccessors.GetUpperLimit15();
	}

	private bool IsAboveLimit16(int e)
	{
		return e > SettingAccessors.GetUpperLimit16();
	}

	private bool IsAboveLimit17(int e)
	{
		return e > SettingAccessors.GetUpperLimit17();
	}

	private bool IsAboveLimit18(int e)
	{
		return e > SettingAccessors.GetUpperLimit18();
	}

	private bool IsAboveLimit19(int e)
	{
		return e > SettingAccessors.GetUpperLimit19();
	}

	private bool IsAboveLimit20(int e)
	{
		return e > SettingAccessors.GetUpperLimit20();
	}

	private bool IsAboveLimit21(int e)
	{
		return e > SettingAccessors.GetUpperLimit21();
	}

	private bool IsAboveLimit22(int e)
	{
		return e > SettingAccessors.GetUpperLimit22();
	}

	private bool IsAboveLimit23(int e)
	{
		return e > SettingAccessors.GetUpperLimit23();
	}

	private bool IsAboveLimit24(int e)
	{
		return e > SettingAccessors.GetUpperLimit24();
	}

	private bool IsAboveLimit25(int e)
	{
		return e > SettingAccessors.GetUpperLimit25();
	}

	private bool IsAboveLimit26(int e)
	{
		return e > SettingAccessors.GetUpperLimit26();
	}

	private bool IsAboveLimit27(int e)
	{
		return e > SettingAccessors.GetUpperLimit27();
	}

	private bool IsAboveLimit28(int e)
	{
		return e > SettingAccessors.GetUpperLimit28();
	}

	private bool IsAboveLimit29(int e)
	{
		return e > SettingAccessors.GetUpperLimit29();
	}

	private bool IsAboveLimit30(int e)
	{
		return e > SettingAccessors.GetUpperLimit30();
	}

	private bool IsAboveLimit31(int e)
	{
		return e > SettingAccessors.GetUpperLimit31();
	}

	private bool IsAboveLimit32(int e)
	{
		return e > SettingAccessors.GetUpperLimit32();
	}

	private bool IsAboveLimit33(int e)
	{
		return e > SettingAccessors.GetUpperLimit33();
	}

	private bool IsAboveLimit34(int e)
	{
		return e > SettingAccessors.GetUpperLimit34();
	}

	private bool IsAboveLimit35(int e)
	{
		return e > SettingAccessors.GetUpperLimit35();
	}

	private bool IsAboveLimit36(int e)
	{
		return e > SettingAccessors.GetUpperLimit36();
	}

	private bool IsAboveLimit37(int e)
	{
		return e > SettingAccessors.GetUpperLimit37();
	}

	private bool IsAboveLimit38(int e)
	{
		return e > SettingAccessors.GetUpperLimit38();
	}

	private bool IsAboveLimit39(int e)
	{
		return e > SettingAccessors.GetUpperLimit39();
	}

	private bool IsAboveLimit40(int e)
	{
		return e > SettingAccessors.GetUpperLimit40();
	}

	private bool IsAboveLimit41(int e)
	{
		return e > SettingAccessors.GetUpperLimit41();
	}

	private bool IsAboveLimit42(int e)
	{
		return e > SettingAccessors.GetUpperLimit42();
	}

	private bool IsAboveLimit43(int e)
	{
		return e > SettingAccessors.GetUpperLimit43();
	}

	private bool IsAboveLimit44(int e)
	{
		return e > SettingAccessors.GetUpperLimit44();
	}

	private bool IsAboveLimit45(int e)
	{
		return e > SettingAccessors.GetUpperLimit45();
	}

	private bool IsAboveLimit46(int e)
	{
		return e > SettingAccessors.GetUpperLimit46();
	}

	private bool IsAboveLimit47(int e)
	{
		return e > SettingAccessors.GetUpperLimit47();
	}

	private bool IsAboveLimit48(int e)
	{
		return e > SettingAccessors.GetUpperLimit48();
	}

	private bool IsAboveLimit49(int e)
	{
		return e > SettingAccessors.GetUpperLimit49();
	}

	private bool IsAboveLimit50(int e)
	{
		return e > SettingAccessors.GetUpperLimit50();
	}

	private bool IsAboveLimit51(int e)
	{
		return e > SettingAccessors.GetUpperLimit51();
	}

	private bool IsAboveLimit52(int e)
	{
		return e > SettingAccessors.GetUpperLimit52();
	}

	private bool IsAboveLimit53(int e)
	{
		return e > SettingAccessors.GetUpperLimit53();
	}

	private bool IsAboveLimit54(int e)
	{
		return e > SettingAccessors.GetUpperLimit54();
	}

	private bool IsAboveLimit55(int e)
	{
		return e > SettingAccessors.GetUpperLimit55();
	}

	private bool IsAboveLimit56(int e)
	{
		return e > SettingAccessors.GetUpperLimit56();
	}

	private bool IsAboveLimit57(int e)
	{
		return e > SettingAccessors.GetUpperLimit57();
	}

	/// <summary>
	/// The IsBelowLimit tests mirror those above with a strict less-than against the matching lower
	/// limits, so a value equal to its lower limit is not below it. A value lies inside its range
	/// when neither test returns true.
	/// </summary>
	private bool IsBelowLimit01(int e)
	{
		return e < SettingAccessors.GetLowerLimit01();
	}

	private bool IsBelowLimit02(int e)
	{
		return e < SettingAccessors.GetLowerLimit02();
	}

	private bool IsBelowLimit03(int e)
	{
		return e < SettingAccessors.GetLowerLimit03();
	}

	private bool IsBelowLimit04(int e)
	{
		return e < SettingAccessors.GetLowerLimit04();
	}

	private bool IsBelowLimit05(int e)
	{
		return e < SettingAccessors.GetLowerLimit05();
	}

	private bool IsBelowLimit06(int e)
	{
		return e < SettingAccessors.GetLowerLimit06();
	}

	private bool IsBelowLimit07(int e)
	{
		return e < SettingAccessors.GetLowerLimit07();
	}

	private bool IsBelowLimit08(int e)
	{
		return e < SettingAccessors.GetLowerLimit08();
	}

	private bool IsBelowLimit09(int e)
	{
		return e < SettingAccessors.GetLowerLimit09();
	}

	private bool IsBelowLimit10(int e)
	{
		return e < SettingAccessors.GetLowerLimit10();
	}

	private bool IsBelowLimit11(int e)
	{
		return e < SettingAccessors.GetLowerLimit11();
	}

	private bool IsBelowLimit12(int e)
	{
		return e < SettingAccessors.GetLowerLimit12();
	}

	private bool IsBelowLimit13(int e)
	{
		return e < SettingAccessors.GetLowerLimit13();
	}

	private bool IsBelowLimit14(int e)
	{
		return e < SettingAccessors.GetLowerLimit14();
	}

	private bool IsBelowLimit15(int e)
	{
		return e < SettingAccessors.GetLowerLimit15();
	}

	private bool IsBelowLimit16(int e)
	{
		return e < SettingAccessors.GetLowerLimit16();
	}

	private bool IsBelowLimit17(int e)
	{
		return e < SettingAccessors.GetLowerLimit17();
	}

	private bool IsBelowLimit18(int e)
	{
		return e < SettingAccessors.GetLowerLimit18();
	}

	private bool IsBelowLimit19(int e)
	{
		return e < SettingAccessors.GetLowerLimit19();
	}

	private bool IsBelowLimit20(int e)
	{
		return e < SettingAccessors.GetLowerLimit20();
	}

	private bool IsBelowLimit21(int e)
	{
		return e < SettingAccessors.GetLowerLimit21();
	}

	private bool IsBelowLimit22(int e)
	{
		return e < SettingAccessors.GetLowerLimit22();
	}

	private bool IsBelowLimit23(int e)
	{
		return e < SettingAccessors.GetLowerLimit23();
	}

	private bool IsBelowLimit24(int e)
	{
		return e < SettingAccessors.GetLowerLimit24();
	}

	private bool IsBelowLimit25(int e)
	{
		return e < SettingAccessors.GetLowerLimit25();
	}

	private bool IsBelowLimit26(int e)
	{
		return e < SettingAccessors.GetLowerLimit26();
	}

	private bool IsBelowLimit27(int e)
	{
		return e < SettingAccessors.GetLowerLimit27();
	}

	private bool IsBelowLimit28(int e)
	{
		return e < SettingAccessors.GetLowerLimit28();
	}

	private bool IsBelowLimit29(int e)
	{
		return e < SettingAccessors.GetLowerLimit29();
	}

	private bool IsBelowLimit30(int e)
	{
		return e < SettingAccessors.GetLowerLimit30();
	}

	private bool IsBelowLimit31(int e)
	{
		return e < SettingAccessors.GetLowerLimit31();
	}

	private bool IsBelowLimit32(int e)
	{
		return e < SettingAccessors.GetLowerLimit32();
	}

	private bool IsBelowLimit33(int e)
	{
		return e < SettingAccessors.GetLowerLimit33();
	}

	private bool IsBelowLimit34(int e)
	{
		return e < SettingAccessors.GetLowerLimit34();
	}

	private bool IsBelowLimit35(int e)
	{
		return e < SettingAccessors.GetLowerLimit35();
	}

	private bool IsBelowLimit36(int e)
	{
		return e < SettingAccessors.GetLowerLimit36();
	}

	private bool IsBelowLimit37(int e)
	{
		return e < SettingAccessors.GetLowerLimit37();
	}

	private bool IsBelowLimit38(int e)
	{
		return e < SettingAccessors.GetLowerLimit38();
	}

	private bool IsBelowLimit39(int e)
	{
		return e < SettingAccessors.GetLowerLimit39();
	}

	private bool IsBelowLimit40(int e)
	{
		return e < SettingAccessors.GetLowerLimit40();
	}

	private bool IsBelowLimit41(int e)
	{
		return e < SettingAccessors.GetLowerLimit41();
	}

	private bool IsBelowLimit42(int e)
	{
		return e < SettingAccessors.GetLowerLimit42();
	}

	private bool IsBelowLimit43(int e)
	{
		return e < SettingAccessors.GetLowerLimit43();
	}

	private bool IsBelowLimit44(int e)
	{
		return e < SettingAccessors.GetLowerLimit44();
	}

	private bool IsBelowLimit45(int e)
	{
		return e < SettingAccessors.GetLowerLimit45();
	}

	private bool IsBelowLimit46(int e)
	{
		return e < SettingAccessors.GetLowerLimit46();
	}

	private bool IsBelowLimit47(int e)
	{
		return e < SettingAccessors.GetLowerLimit47();
	}

	private bool IsBelowLimit48(int e)
	{
		return e < SettingAccessors.GetLowerLimit48();
	}

	private bool IsBelowLimit49(int e)
	{
		return e < SettingAccessors.GetLowerLimit49();
	}

	private bool IsBelowLimit50(int e)
	{
		return e < SettingAccessors.GetLowerLimit50();
	}

	private bool IsBelowLimit51(int e)
	{
		return e < SettingAccessors.GetLowerLimit51();
	}

	private bool IsBelowLimit52(int e)
	{
		return e < SettingAccessors.GetLowerLimit52();
	}

	private bool IsBelowLimit53(int e)
	{
		return e < SettingAccessors.GetLowerLimit53();
	}

	private bool IsBelowLimit54(int e)
	{
		return e < SettingAccessors.GetLowerLimit54();
	}

	private bool IsBelowLimit55(int e)
	{
		return e < SettingAccessors.GetLowerLimit55();
	}

	private bool IsBelowLimit56(int e)
	{
		return e < SettingAccessors.GetLowerLimit56();
	}

	private bool IsBelowLimit57(int e)
	{
		return e < SettingAccessors.GetLowerLimit57();
	}

	/// <summary>
	/// Same as IsMatchingSlot, but looks values up through GetSlotValueB.
	/// </summary>
	private bool IsMatchingSlotB(int? e, uint @as)
	{
		return ContainsNullableValue(e, @as, new Func<uint, int?>(SettingAccessors.GetSlotValueB));
	}

	/// <summary>
	/// Mirrors IsMatchingSlotOrLinked, with GetLinkedSlotB as the lookup and IsEightDigitNumber as
	/// the fallback on a miss; null still returns false at once.
	/// </summary>
	private bool IsMatchingSlotOrLinkedB(int? e, uint @as)
	{
		if (!e.HasValue)
		{
			return false;
		}
		if (!ContainsNullableValue(e, @as, new Func<uint, int?>(SettingAccessors.GetLinkedSlotB)))
		{
			return IsEightDigitNumber(e);
		}
		return true;
	}

	/// <summary>
	/// Like IsEmptySlotName, but both the linked-value check and the name come from the B
	/// accessors.
	/// </summary>
	private bool IsEmptySlotNameB(string e, uint @as)
	{
		if (SettingAccessors.GetLinkedSlotB(@as).HasValue)
		{
			return string.IsNullOrEmpty(SettingAccessors.GetSlotNameB(@as));
		}
		return false;
	}

	/// <summary>
	/// The policy accessors call Policy() on every get and set rather than holding a reference, and
	/// each setter writes its field directly with no range check. Any bounding has to happen before
	/// the call.
	/// </summary>
	private int GetSettingA()
	{
		return SettingAccessors.Policy().SettingA;
	}

	private void SetSettingA(int e)
	{
		SettingAccessors.Policy().SettingA = e;
	}

	private int GetSettingB()
	{
		return SettingAccessors.Policy().SettingB;
	}

	private void SetSettingB(int e)
	{
		SettingAccessors.Policy().SettingB = e;
	}

	private int GetSettingC()
	{
		return SettingAccessors.Policy().SettingC;
	}

	private void SetSettingC(int e)
	{
		SettingAccessors.Policy().SettingC = e;
	}

	private int GetSettingD()
	{
		return SettingAccessors.Policy().SettingD;
	}

	private void SetSettingD(int e)
	{
		SettingAccessors.Policy().SettingD = e;
	}

	private int GetSettingE()
	{
		return SettingAccessors.Policy().SettingE;
	}

	private void SetSettingE(int e)
	{
		SettingAccessors.Policy().SettingE = e;
	}

	private int GetSettingF()
	{
		return SettingAccessors.Policy().SettingF;
	}

	private void SetSettingF(int e)
	{
		SettingAccessors.Policy().SettingF = e;
	}

	private int GetSettingG()
	{
		return SettingAccessors.Policy().SettingG;
	}

	private void SetSettingG(int e)
	{
		SettingAccessors.Policy().SettingG = e;
	}

	private int GetSettingH()
	{
		return SettingAccessors.Policy().SettingH;
	}

	private void SetSettingH(int e)
	{
		SettingAccessors.Policy().SettingH = e;
	}

	private int GetSettingI()
	{
		return SettingAccessors.Policy().SettingI;
	}

	private void SetSettingI(int e)
	{
		SettingAccessors.Policy().SettingI = e;
	}

	private int GetSettingJ()
	{
		return SettingAccessors.Policy().SettingJ;
	}

	private void SetSettingJ(int e)
	{
		SettingAccessors.Policy().SettingJ = e;
	}

	private int GetSettingK()
	{
		return SettingAccessors.Policy().SettingK;
	}

	private void SetSettingK(int e)
	{
		SettingAccessors.Policy().SettingK = e;
	}

	private int GetSettingL()
	{
		return SettingAccessors.Policy().SettingL;
	}

	private void SetSettingL(int e)
	{
		SettingAccessors.Policy().SettingL = e;
	}

	private int GetSettingM()
	{
		return SettingAccessors.Policy().SettingM;
	}

	private void SetSettingM(int e)
	{
		SettingAccessors.Policy().SettingM = e;
	}

	private int GetSettingN()
	{
		return SettingAccessors.Policy().SettingN;
	}

	private void SetSettingN(int e)
	{
		SettingAccessors.Policy().SettingN = e;
	}

	private int GetSettingO()
	{
		return SettingAccessors.Policy().SettingO;
	}

	private void SetSettingO(int e)
	{
		SettingAccessors.Policy().SettingO = e;
	}

	private int GetSettingP()
	{
		return SettingAccessors.Policy().SettingP;
	}

	private void SetSettingP(int e)
	{
		SettingAccessors.Policy().SettingP = e;
	}

	/// <summary>
	/// All three host checks negate the same StartupFlag query, so they always agree.
	/// </summary>
	private bool IsHostNotReadyA()
	{
		return !Source.StartupFlag().IsEnabled();
	}

	private bool IsHostNotReadyB()
	{
		return !Source.StartupFlag().IsEnabled();
	}

	private bool IsHostNotReadyC(uint e)
	{
		return !Source.StartupFlag().IsEnabled();
	}

	/// <summary>
	/// Bounds e to LimitLower..LimitUpper, testing the upper bound first. Values equal to a bound,
	/// and all values between the bounds, come back unchanged.
	/// </summary>
	internal static int ClampToLimitMin(int e)
	{
		if (e > Constants2.ColumnSet.LimitUpper)
		{
			return Constants2.ColumnSet.LimitUpper;
		}
		if (e < Constants2.ColumnSet.LimitLower)
		{
			return Constants2.ColumnSet.LimitLower;
		}
		return e;
	}

	/// <summary>
	/// Uses the same clamp shape against RangeLower..RangeUpper, a separate pair of constants from
	/// the Limit bounds used above.
	/// </summary>
	internal static int ClampToLimitMax(int e)
	{
		if (e > Constants2.ColumnSet.RangeUpper)
		{
			return Constants2.ColumnSet.RangeUpper;
		}
		if (e < Constants2.ColumnSet.RangeLower)
		{
			return Constants2.ColumnSet.RangeLower;
		}
		return e;
	}
}
