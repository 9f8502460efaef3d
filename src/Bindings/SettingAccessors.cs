using System;
using Constants2;

namespace Bindings
{
	/// <summary>
	/// The registers of one register image that the parameters read and write. Each has its own
	/// bytes, given out by RegisterSource.Allocate in the order of the fields below; a getter
	/// reads them and a setter writes them, with no check of its own (the bindings check).
	/// </summary>
	internal sealed class SettingAccessors
	{
		/// <summary>
		/// Static field initializers run in textual order. This count and SlotTextCount must
		/// therefore stay above the first Allocate that uses them; declared lower down, they would
		/// still be 0 when the SlotFlag blocks are reserved.
		/// </summary>
		private static readonly int SlotFlagCount = Enum.GetNames(typeof(ChannelType)).Length * (int)(ColumnSet.PerTypeCount - 31u);
		/// <summary>
		/// One text slot per channel type and column: with 4 names and a PerTypeCount of 40 that is
		/// 160 slots. The same count sizes SlotUsed, SlotLocked and SlotBlocked, so a slot index is
		/// valid in all four blocks. It is larger than SlotFlagCount, so a slot index is not always
		/// a valid SlotFlag index.
		/// </summary>
		private static readonly int SlotTextCount = Enum.GetNames(typeof(ChannelType)).Length * (int)ColumnSet.PerTypeCount;
		/// <summary>
		/// Sizes both FileMatch and Setting695, so file index i addresses entry i in each. Being a
		/// const, its place in the file does not matter, unlike the two counts above.
		/// </summary>
		private const int FileCount = 10;
		/// <summary>
		/// Sizes the five limit blocks below. The numbered GetLowerLimitNN and GetUpperLimitNN
		/// accessors cover exactly rows 0 to 56 and do not follow this constant if it changes.
		/// </summary>
		private const int LimitRowCount = 57;
		/// <summary>
		/// The number of flags per limit row, and so the row stride inside LimitFlags.
		/// </summary>
		private const int LimitFlagCount = 4;
		private const int NumericRowCount = 11;
		/// <summary>
		/// This is the row stride of the numeric table. Changing it resizes the block and moves
		/// every cell outside row 0.
		/// </summary>
		private const int NumericColumnCount = 17;
		/// <summary>
		/// Entries run 0 to 12, and each takes NumberWidth bytes in DeviceEntries.
		/// </summary>
		private const int DeviceEntryCount = 13;
		/// <summary>
		/// Flags run 0 to 3 and take one byte each, after the four bytes of the rule number.
		/// </summary>
		private const int RuleFlagCount = 4;

		/// <summary>
		/// Offsets depend on every allocation made before them. Inserting, removing, reordering or
		/// resizing a field here moves every field after it and changes the image layout. A field
		/// appended after NumericCellsOffset leaves all existing offsets where they are.
		/// </summary>
		private static readonly int SummaryValue01Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue02Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue03Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue04Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue05Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue06Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue07Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue08Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue09Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue10Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue11Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue12Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue13Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue14Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue15Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue16Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue17Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int SummaryValue18Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field97Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field98Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		/// <summary>
		/// Each flag takes one byte; each int or enum register takes NumberWidth bytes.
		/// </summary>
		private static readonly int Field99Offset = RegisterSource.Allocate(1);
		private static readonly int Field100Offset = RegisterSource.Allocate(1);
		private static readonly int Field101Offset = RegisterSource.Allocate(1);
		private static readonly int Field102Offset = RegisterSource.Allocate(1);
		private static readonly int ExtraFlagOffset = RegisterSource.Allocate(1);
		private static readonly int Field104Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field105Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field106Offset = RegisterSource.Allocate(1);
		private static readonly int Field107Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field108Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field109Offset = RegisterSource.Allocate(1);
		private static readonly int Field110Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field111Offset = RegisterSource.Allocate(1);
		private static readonly int Field112Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field113Offset = RegisterSource.Allocate(1);
		private static readonly int Field114Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		/// <summary>
		/// Eight bytes back the nullable long read and written by GetDetailsKey and SetDetailsKey.
		/// </summary>
		private static readonly int DetailsKeyOffset = RegisterSource.Allocate(8);
		private static readonly int DetailsValue1Offset = RegisterSource.Allocate(1);
		private static readonly int DetailsValue2Offset = RegisterSource.Allocate(1);
		private static readonly int DetailsValue3Offset = RegisterSource.Allocate(1);
		private static readonly int SequenceOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int ToggleAOffset = RegisterSource.Allocate(1);
		private static readonly int SettingKindOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int ToggleBOffset = RegisterSource.Allocate(1);
		private static readonly int GroupOneValueOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int GroupTwoValueOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int GroupThreeValueOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int GroupFourValueOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int ToggleCOffset = RegisterSource.Allocate(1);
		private static readonly int ToggleDOffset = RegisterSource.Allocate(1);
		private static readonly int ToggleEOffset = RegisterSource.Allocate(1);
		private static readonly int ToggleFOffset = RegisterSource.Allocate(1);
		private static readonly int ToggleGOffset = RegisterSource.Allocate(1);
		private static readonly int ToggleHOffset = RegisterSource.Allocate(1);
		private static readonly int ToggleIOffset = RegisterSource.Allocate(1);
		/// <summary>
		/// Four separate blocks of SlotFlagCount bytes, one byte per slot flag.
		/// </summary>
		private static readonly int SlotFlagAOffset = RegisterSource.Allocate(SlotFlagCount * 1);
		private static readonly int SlotFlagBOffset = RegisterSource.Allocate(SlotFlagCount * 1);
		private static readonly int SlotFlagCOffset = RegisterSource.Allocate(SlotFlagCount * 1);
		private static readonly int SlotFlagDOffset = RegisterSource.Allocate(SlotFlagCount * 1);
		/// <summary>
		/// SlotTextCount names of NameLength bytes each, stored back to back.
		/// </summary>
		private static readonly int SlotTextOffset = RegisterSource.Allocate(SlotTextCount * RegisterSource.NameLength);
		/// <summary>
		/// Four bytes per column, not NumberWidth: the nullable int accessors below step through
		/// this block by 4.
		/// </summary>
		private static readonly int ColumnValueOffset = RegisterSource.Allocate((int)ColumnSet.ColumnCount * 4);
		private static readonly int LinkedValueOffset = RegisterSource.Allocate((int)ColumnSet.LinkedColumnCount * 4);
		/// <summary>
		/// LinkedValue and SlotName are both sized by LinkedColumnCount, so index i of one belongs
		/// with index i of the other.
		/// </summary>
		private static readonly int SlotNameOffset = RegisterSource.Allocate((int)ColumnSet.LinkedColumnCount * RegisterSource.NameLength);
		private static readonly int Selection1Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection2Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection3Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection4Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection5Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection6Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection7Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection8Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Selection9Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level1Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level2Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level3Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level4Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level5Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level6Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level7Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level8Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Level9Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value1Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value2Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value3Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value4Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value5Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value6Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value7Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Flag1Offset = RegisterSource.Allocate(1);
		private static readonly int Flag2Offset = RegisterSource.Allocate(1);
		private static readonly int Flag3Offset = RegisterSource.Allocate(1);
		private static readonly int Flag4Offset = RegisterSource.Allocate(1);
		private static readonly int Flag5Offset = RegisterSource.Allocate(1);
		private static readonly int Flag6Offset = RegisterSource.Allocate(1);
		private static readonly int Flag7Offset = RegisterSource.Allocate(1);
		private static readonly int Flag8Offset = RegisterSource.Allocate(1);
		private static readonly int Flag9Offset = RegisterSource.Allocate(1);
		private static readonly int Flag10Offset = RegisterSource.Allocate(1);
		private static readonly int Flag11Offset = RegisterSource.Allocate(1);
		private static readonly int Flag12Offset = RegisterSource.Allocate(1);
		/// <summary>
		/// SlotValueB holds SlotColumn entries of four bytes. LinkedSlotB and SlotNameB both use
		/// LinkedSlotColumn, so those two pair by index.
		/// </summary>
		private static readonly int SlotValueBOffset = RegisterSource.Allocate((int)ColumnSet.SlotColumn * 4);
		private static readonly int LinkedSlotBOffset = RegisterSource.Allocate((int)ColumnSet.LinkedSlotColumn * 4);
		private static readonly int SlotNameBOffset = RegisterSource.Allocate((int)ColumnSet.LinkedSlotColumn * RegisterSource.NameLength);
		private static readonly int FlagEnabledOffset = RegisterSource.Allocate(1);
		private static readonly int FlagLevelOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Text01Offset = RegisterSource.Allocate(RegisterSource.NameLength);
		private static readonly int Flag02Offset = RegisterSource.Allocate(1);
		private static readonly int Value03Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Flag05Offset = RegisterSource.Allocate(1);
		private static readonly int Flag06Offset = RegisterSource.Allocate(1);
		private static readonly int Flag07Offset = RegisterSource.Allocate(1);
		private static readonly int Text08Offset = RegisterSource.Allocate(RegisterSource.NameLength);
		private static readonly int Text09Offset = RegisterSource.Allocate(RegisterSource.NameLength);
		private static readonly int Text10Offset = RegisterSource.Allocate(RegisterSource.NameLength);
		private static readonly int Flag14Offset = RegisterSource.Allocate(1);
		private static readonly int Flag15Offset = RegisterSource.Allocate(1);
		private static readonly int Flag16Offset = RegisterSource.Allocate(1);
		private static readonly int Flag18Offset = RegisterSource.Allocate(1);
		private static readonly int Flag19Offset = RegisterSource.Allocate(1);
		private static readonly int Flag20Offset = RegisterSource.Allocate(1);
		private static readonly int Flag22Offset = RegisterSource.Allocate(1);
		private static readonly int Flag23Offset = RegisterSource.Allocate(1);
		private static readonly int Flag24Offset = RegisterSource.Allocate(1);
		private static readonly int Flag26Offset = RegisterSource.Allocate(1);
		private static readonly int Flag27Offset = RegisterSource.Allocate(1);
		private static readonly int Flag28Offset = RegisterSource.Allocate(1);
		private static readonly int Flag29Offset = RegisterSource.Allocate(1);
		private static readonly int Value30Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Flag31Offset = RegisterSource.Allocate(1);
		private static readonly int Flag32Offset = RegisterSource.Allocate(1);
		private static readonly int Flag33Offset = RegisterSource.Allocate(1);
		private static readonly int Value34Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value35Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Mode36Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value37Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Flag38Offset = RegisterSource.Allocate(1);
		private static readonly int Mode39Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value40Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Flag41Offset = RegisterSource.Allocate(1);
		private static readonly int Mode42Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Value43Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Flag44Offset = RegisterSource.Allocate(1);
		private static readonly int Setting700Offset = RegisterSource.Allocate(1);
		private static readonly int Setting701Offset = RegisterSource.Allocate(1);
		private static readonly int Setting702Offset = RegisterSource.Allocate(1);
		private static readonly int Setting703Offset = RegisterSource.Allocate(1);
		private static readonly int Setting704Offset = RegisterSource.Allocate(1);
		private static readonly int Setting705Offset = RegisterSource.Allocate(1);
		private static readonly int Setting706Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting707Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting708Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting709Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting710Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting711Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting712Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting713Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting714Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting715Offset = RegisterSource.Allocate(1);
		private static readonly int Setting717Offset = RegisterSource.Allocate(1);
		private static readonly int Setting718Offset = RegisterSource.Allocate(1);
		private static readonly int Setting719Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting720Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting721Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting722Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting723Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting724Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting725Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Setting726Offset = RegisterSource.Allocate(1);
		/// <summary>
		/// RowCount names. RowCount also sizes IndexedNumber and OptionalCount further down.
		/// </summary>
		private static readonly int Setting119Offset = RegisterSource.Allocate((int)ColumnSet.RowCount * RegisterSource.NameLength);
		private static readonly int FileMatchOffset = RegisterSource.Allocate(FileCount * 1);
		private static readonly int Setting695Offset = RegisterSource.Allocate(FileCount * RegisterSource.NameLength);
		private static readonly int Field45Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field46Offset = RegisterSource.Allocate(1);
		private static readonly int Field47Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field48Offset = RegisterSource.Allocate(1);
		private static readonly int Field49Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field50Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field51Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field52Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field53Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field54Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field55Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field56Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field57Offset = RegisterSource.Allocate(1);
		private static readonly int Field58Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field59Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int Field60Offset = RegisterSource.Allocate(1);
		/// <summary>
		/// CategoryCount enum entries of NumberWidth bytes each.
		/// </summary>
		private static readonly int CategoriesOffset = RegisterSource.Allocate((int)ColumnSet.CategoryCount * RegisterSource.NumberWidth);
		private static readonly int Field62Offset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		/// <summary>
		/// Three flag bytes, read as IsReadyA to IsReadyC at offsets 0, 1 and 2. ItemReady below
		/// has the same shape.
		/// </summary>
		private static readonly int ReadyOffset = RegisterSource.Allocate(3);
		private static readonly int ItemReadyOffset = RegisterSource.Allocate(3);
		/// <summary>
		/// Three numbers back to back, read as GetStateA to GetStateC.
		/// </summary>
		private static readonly int StateOffset = RegisterSource.Allocate(3 * RegisterSource.NumberWidth);
		/// <summary>
		/// A nullable int in four bytes; this class gives it only a getter.
		/// </summary>
		private static readonly int PendingValueOffset = RegisterSource.Allocate(4);
		private static readonly int AttentionOffset = RegisterSource.Allocate(3);
		private static readonly int BlockOffset = RegisterSource.Allocate(5);
		private static readonly int PermissionOffset = RegisterSource.Allocate(3);
		/// <summary>
		/// Four groups of six flag bytes, group by group: 24 bytes in all.
		/// </summary>
		private static readonly int GroupPairsOffset = RegisterSource.Allocate(4 * 6);
		/// <summary>
		/// One byte per text slot in each of the three blocks, indexed like SlotText.
		/// </summary>
		private static readonly int SlotUsedOffset = RegisterSource.Allocate(SlotTextCount);
		private static readonly int SlotLockedOffset = RegisterSource.Allocate(SlotTextCount);
		private static readonly int SlotBlockedOffset = RegisterSource.Allocate(SlotTextCount);
		private static readonly int CurrentModeOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int PolicyModeOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		/// <summary>
		/// Five numbers then one flag byte: CounterA to CounterD, CounterTotal, and FlagA at 5 ×
		/// NumberWidth. The extra 1 is that flag byte; without it FlagA would fall on the first
		/// byte of the policy block.
		/// </summary>
		private static readonly int CountersOffset = RegisterSource.Allocate(5 * RegisterSource.NumberWidth + 1);
		/// <summary>
		/// Sixteen numbers for PolicyRegisters settings A to P.
		/// </summary>
		private static readonly int PolicySettingsOffset = RegisterSource.Allocate(16 * RegisterSource.NumberWidth);
		private static readonly int DeviceEntriesOffset = RegisterSource.Allocate(DeviceEntryCount * RegisterSource.NumberWidth);
		/// <summary>
		/// Four bytes for the nullable rule number, followed by RuleFlagCount flag bytes.
		/// </summary>
		private static readonly int RuleNumberOffset = RegisterSource.Allocate(4);
		private static readonly int RuleFlagsOffset = RegisterSource.Allocate(RuleFlagCount);
		private static readonly int RuleChoiceOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		private static readonly int IndexedNumberOffset = RegisterSource.Allocate((int)ColumnSet.RowCount * 4);
		private static readonly int OptionalCountOffset = RegisterSource.Allocate((int)ColumnSet.RowCount * 4);
		/// <summary>
		/// Row-major with LimitFlagCount bytes per row: 57 × 4 = 228 bytes.
		/// </summary>
		private static readonly int LimitFlagsOffset = RegisterSource.Allocate(LimitRowCount * LimitFlagCount);
		private static readonly int LimitCommandOffset = RegisterSource.Allocate(LimitRowCount * RegisterSource.NumberWidth);
		private static readonly int LowerLimitOffset = RegisterSource.Allocate(LimitRowCount * RegisterSource.NumberWidth);
		private static readonly int UpperLimitOffset = RegisterSource.Allocate(LimitRowCount * RegisterSource.NumberWidth);
		private static readonly int LimitUnitOffset = RegisterSource.Allocate(LimitRowCount * RegisterSource.NumberWidth);
		/// <summary>
		/// TotalsNote, TotalsEnd and TotalsStart all hold ExtraRows entries. The two number blocks
		/// use WideNumberWidth, not NumberWidth.
		/// </summary>
		private static readonly int TotalsNoteOffset = RegisterSource.Allocate((int)ColumnSet.ExtraRows * RegisterSource.NameLength);
		private static readonly int TotalsEndOffset = RegisterSource.Allocate((int)ColumnSet.ExtraRows * RegisterSource.WideNumberWidth);
		private static readonly int TotalsStartOffset = RegisterSource.Allocate((int)ColumnSet.ExtraRows * RegisterSource.WideNumberWidth);
		private static readonly int HighlightSourceOffset = RegisterSource.Allocate(1);
		private static readonly int MainGroupOffset = RegisterSource.Allocate(1);
		private static readonly int NameDisplayModeOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		/// <summary>
		/// Three flags in this order: general, digit and alphabet auto-increment.
		/// </summary>
		private static readonly int AutoIncrementOffset = RegisterSource.Allocate(3);
		private static readonly int CustomNamesOffset = RegisterSource.Allocate((int)ColumnSet.ExtraCount * RegisterSource.NameLength);
		private static readonly int DisplayFormatOffset = RegisterSource.Allocate(RegisterSource.NumberWidth);
		/// <summary>
		/// Two numbers: the primary request, then the secondary.
		/// </summary>
		private static readonly int RequestOffset = RegisterSource.Allocate(2 * RegisterSource.NumberWidth);
		/// <summary>
		/// 11 rows × 17 columns = 187 cells of WideNumberWidth bytes each.
		/// </summary>
		private static readonly int NumericCellsOffset = RegisterSource.Allocate(NumericRowCount * NumericColumnCount * RegisterSource.WideNumberWidth);

		/// <summary>
		/// Shared with counters and policy, so all three read and write the same bytes.
		/// </summary>
		private readonly RegisterSource source;

		private readonly CounterRegisters counters;

		private readonly PolicyRegisters policy;

		/// <summary>
		/// The offsets are static, so every instance addresses the same layout in whatever source
		/// it is given. Two instances over one source see each other's writes.
		/// </summary>
		public SettingAccessors(RegisterSource source)
		{
			this.source = source;
			// Built once here, over the same source as this class. Counters() and Policy() return
			// these same objects on every call.
			this.counters = new CounterRegisters(source);
			this.policy = new PolicyRegisters(source);
		}

		/// <summary>
		/// The accessors go straight to the source and cache nothing. A read reflects the latest
		/// write made through any accessor over the same source.
		/// </summary>
		public int GetSummaryValue01() { return this.source.ReadInt(SummaryValue01Offset); }
		public void SetSummaryValue01(int value) { this.source.WriteInt(SummaryValue01Offset, value); }
		public int GetSummaryValue02() { return this.source.ReadInt(SummaryValue02Offset); }
		public void SetSummaryValue02(int value) { this.source.WriteInt(SummaryValue02Offset, value); }
		public int GetSummaryValue03() { return this.source.ReadInt(SummaryValue03Offset); }
		public void SetSummaryValue03(int value) { this.source.WriteInt(SummaryValue03Offset, value); }
		public int GetSummaryValue04() { return this.source.ReadInt(SummaryValue04Offset); }
		public void SetSummaryValue04(int value) { this.source.WriteInt(SummaryValue04Offset, value); }
		public int GetSummaryValue05() { return this.source.ReadInt(SummaryValue05Offset); }
		public void SetSummaryValue05(int value) { this.source.WriteInt(SummaryValue05Offset, value); }
		public int GetSummaryValue06() { return this.source.ReadInt(SummaryValue06Offset); }
		public void SetSummaryValue06(int value) { this.source.WriteInt(SummaryValue06Offset, value); }
		public int GetSummaryValue07() { return this.source.ReadInt(SummaryValue07Offset); }
		public void SetSummaryValue07(int value) { this.source.WriteInt(SummaryValue07Offset, value); }
		public int GetSummaryValue08() { return this.source.ReadInt(SummaryValue08Offset); }
		public void SetSummaryValue08(int value) { this.source.WriteInt(SummaryValue08Offset, value); }
		public int GetSummaryValue09() { return this.source.ReadInt(SummaryValue09Offset); }
		public void SetSummaryValue09(int value) { this.source.WriteInt(SummaryValue09Offset, value); }
		public int GetSummaryValue10() { return this.source.ReadInt(SummaryValue10Offset); }
		public void SetSummaryValue10(int value) { this.source.WriteInt(SummaryValue10Offset, value); }
		public int GetSummaryValue11() { return this.source.ReadInt(SummaryValue11Offset); }
		public void SetSummaryValue11(int value) { this.source.WriteInt(SummaryValue11Offset, value); }
		public int GetSummaryValue12() { return this.source.ReadInt(SummaryValue12Offset); }
		public void SetSummaryValue12(int value) { this.source.WriteInt(SummaryValue12Offset, value); }
		public int GetSummaryValue13() { return this.source.ReadInt(SummaryValue13Offset); }
		public void SetSummaryValue13(int value) { this.source.WriteInt(SummaryValue13Offset, value); }
		public int GetSummaryValue14() { return this.source.ReadInt(SummaryValue14Offset); }
		public void SetSummaryValue14(int value) { this.source.WriteInt(SummaryValue14Offset, value); }
		public int GetSummaryValue15() { return this.source.ReadInt(SummaryValue15Offset); }
		public void SetSummaryValue15(int value) { this.source.WriteInt(SummaryValue15Offset, value); }
		public int GetSummaryValue16() { return this.source.ReadInt(SummaryValue16Offset); }
		public void SetSummaryValue16(int value) { this.source.WriteInt(SummaryValue16Offset, value); }
		public int GetSummaryValue17() { return this.source.ReadInt(SummaryValue17Offset); }
		public void SetSummaryValue17(int value) { this.source.WriteInt(SummaryValue17Offset, value); }
		public int GetSummaryValue18() { return this.source.ReadInt(SummaryValue18Offset); }
		public void SetSummaryValue18(int value) { this.source.WriteInt(SummaryValue18Offset, value); }
		/// <summary>
		/// Enum registers take NumberWidth bytes, the same as ints.
		/// </summary>
		public OptionValueA GetField97() { return this.source.ReadEnum<OptionValueA>(Field97Offset); }
		public void SetField97(OptionValueA value) { this.source.WriteEnum(Field97Offset, value); }
		public OptionValueB GetField98() { return this.source.ReadEnum<OptionValueB>(Field98Offset); }
		public void SetField98(OptionValueB value) { this.source.WriteEnum(Field98Offset, value); }
		public bool GetField99() { return this.source.ReadFlag(Field99Offset); }
		public void SetField99(bool value) { this.source.WriteFlag(Field99Offset, value); }
		public bool GetField100() { return this.source.ReadFlag(Field100Offset); }
		public void SetField100(bool value) { this.source.WriteFlag(Field100Offset, value); }
		public bool GetField101() { return this.source.ReadFlag(Field101Offset); }
		public void SetField101(bool value) { this.source.WriteFlag(Field101Offset, value); }
		public bool GetField102() { return this.source.ReadFlag(Field102Offset); }
		public void SetField102(bool value) { this.source.WriteFlag(Field102Offset, value); }
		public bool GetExtraFlag() { return this.source.ReadFlag(ExtraFlagOffset); }
		public void SetExtraFlag(bool value) { this.source.WriteFlag(ExtraFlagOffset, value); }
		public int GetField104() { return this.source.ReadInt(Field104Offset); }
		public void SetField104(int value) { this.source.WriteInt(Field104Offset, value); }
		public int GetField105() { return this.source.ReadInt(Field105Offset); }
		public void SetField105(int value) { this.source.WriteInt(Field105Offset, value); }
		public bool GetField106() { return this.source.ReadFlag(Field106Offset); }
		public void SetField106(bool value) { this.source.WriteFlag(Field106Offset, value); }
		public int GetField107() { return this.source.ReadInt(Field107Offset); }
		public void SetField107(int value) { this.source.WriteInt(Field107Offset, value); }
		public OptionValueC GetField108() { return this.source.ReadEnum<OptionValueC>(Field108Offset); }
		public void SetField108(OptionValueC value) { this.source.WriteEnum(Field108Offset, value); }
		public bool GetField109() { return this.source.ReadFlag(Field109Offset); }
		public void SetField109(bool value) { this.source.WriteFlag(Field109Offset, value); }
		public int GetField110() { return this.source.ReadInt(Field110Offset); }
		public void SetField110(int value) { this.source.WriteInt(Field110Offset, value); }
		public bool GetField111() { return this.source.ReadFlag(Field111Offset); }
		public void SetField111(bool value) { this.source.WriteFlag(Field111Offset, value); }
		public int GetField112() { return this.source.ReadInt(Field112Offset); }
		public void SetField112(int value) { this.source.WriteInt(Field112Offset, value); }
		public bool GetField113() { return this.source.ReadFlag(Field113Offset); }
		public void SetField113(bool value) { this.source.WriteFlag(Field113Offset, value); }
		public int GetField114() { return this.source.ReadInt(Field114Offset); }
		public void SetField114(int value) { this.source.WriteInt(Field114Offset, value); }
		public long? GetDetailsKey() { return this.source.ReadOptionalLong(DetailsKeyOffset); }
		public void SetDetailsKey(long? value) { this.source.WriteOptionalLong(DetailsKeyOffset, value); }
		public bool GetDetailsValue1() { return this.source.ReadFlag(DetailsValue1Offset); }
		public void SetDetailsValue1(bool value) { this.source.WriteFlag(DetailsValue1Offset, value); }
		public bool GetDetailsValue2() { return this.source.ReadFlag(DetailsValue2Offset); }
		public void SetDetailsValue2(bool value) { this.source.WriteFlag(DetailsValue2Offset, value); }
		public bool GetDetailsValue3() { return this.source.ReadFlag(DetailsValue3Offset); }
		public void SetDetailsValue3(bool value) { this.source.WriteFlag(DetailsValue3Offset, value); }
		public Sequence GetSequence() { return this.source.ReadEnum<Sequence>(SequenceOffset); }
		public void SetSequence(Sequence value) { this.source.WriteEnum(SequenceOffset, value); }
		public bool GetToggleA() { return this.source.ReadFlag(ToggleAOffset); }
		public void SetToggleA(bool value) { this.source.WriteFlag(ToggleAOffset, value); }
		public Step GetSettingKind() { return this.source.ReadEnum<Step>(SettingKindOffset); }
		public void SetSettingKind(Step value) { this.source.WriteEnum(SettingKindOffset, value); }
		public bool GetToggleB() { return this.source.ReadFlag(ToggleBOffset); }
		public void SetToggleB(bool value) { this.source.WriteFlag(ToggleBOffset, value); }
		public int GetGroupOneValue() { return this.source.ReadInt(GroupOneValueOffset); }
		public void SetGroupOneValue(int value) { this.source.WriteInt(GroupOneValueOffset, value); }
		public int GetGroupTwoValue() { return this.source.ReadInt(GroupTwoValueOffset); }
		public void SetGroupTwoValue(int value) { this.source.WriteInt(GroupTwoValueOffset, value); }
		public int GetGroupThreeValue() { return this.source.ReadInt(GroupThreeValueOffset); }
		public void SetGroupThreeValue(int value) { this.source.WriteInt(GroupThreeValueOffset, value); }
		public int GetGroupFourValue() { return this.source.ReadInt(GroupFourValueOffset); }
		public void SetGroupFourValue(int value) { this.source.WriteInt(GroupFourValueOffset, value); }
		public bool GetToggleC() { return this.source.ReadFlag(ToggleCOffset); }
		public void SetToggleC(bool value) { this.source.WriteFlag(ToggleCOffset, value); }
		public bool GetToggleD() { return this.source.ReadFlag(ToggleDOffset); }
		public void SetToggleD(bool value) { this.source.WriteFlag(ToggleDOffset, value); }
		public bool GetToggleE() { return this.source.ReadFlag(ToggleEOffset); }
		public void SetToggleE(bool value) { this.source.WriteFlag(ToggleEOffset, value); }
		public bool GetToggleF() { return this.source.ReadFlag(ToggleFOffset); }
		public void SetToggleF(bool value) { this.source.WriteFlag(ToggleFOffset, value); }
		public bool GetToggleG() { return this.source.ReadFlag(ToggleGOffset); }
		public void SetToggleG(bool value) { this.source.WriteFlag(ToggleGOffset, value); }
		public bool GetToggleH() { return this.source.ReadFlag(ToggleHOffset); }
		public void SetToggleH(bool value) { this.source.WriteFlag(ToggleHOffset, value); }
		public bool GetToggleI() { return this.source.ReadFlag(ToggleIOffset); }
		public void SetToggleI(bool value) { this.source.WriteFlag(ToggleIOffset, value); }
		/// <summary>
		/// index runs 0 to SlotFlagCount − 1 and is the byte offset into the block, so index 7 is
		/// byte 7. SlotFlagB to SlotFlagD follow the same rule.
		/// </summary>
		public bool GetSlotFlagA(uint index) { return this.source.ReadFlag(SlotFlagAOffset + (int)index); }
		public void SetSlotFlagA(uint index, bool value) { this.source.WriteFlag(SlotFlagAOffset + (int)index, value); }
		public bool GetSlotFlagB(uint index) { return this.source.ReadFlag(SlotFlagBOffset + (int)index); }
		public void SetSlotFlagB(uint index, bool value) { this.source.WriteFlag(SlotFlagBOffset + (int)index, value); }
		public bool GetSlotFlagC(uint index) { return this.source.ReadFlag(SlotFlagCOffset + (int)index); }
		public void SetSlotFlagC(uint index, bool value) { this.source.WriteFlag(SlotFlagCOffset + (int)index, value); }
		public bool GetSlotFlagD(uint index) { return this.source.ReadFlag(SlotFlagDOffset + (int)index); }
		public void SetSlotFlagD(uint index, bool value) { this.source.WriteFlag(SlotFlagDOffset + (int)index, value); }
		/// <summary>
		/// Entry index starts index × NameLength bytes into the block, so index 3 starts at 3 ×
		/// NameLength. Valid indexes run 0 to SlotTextCount − 1, the same range as for IsSlotUsed,
		/// IsSlotLocked and IsSlotBlocked.
		/// </summary>
		public string GetSlotText(uint index) { return this.source.ReadString(SlotTextOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength); }
		public void SetSlotText(uint index, string value) { this.source.WriteString(SlotTextOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength, value); }
		/// <summary>
		/// index runs 0 to ColumnCount − 1, and entry index sits index × 4 bytes in: index 5 starts
		/// at byte 20.
		/// </summary>
		public int? GetColumnValue(uint index) { return this.source.ReadOptionalInt(ColumnValueOffset + (int)index * 4); }
		public void SetColumnValue(uint index, int? value) { this.source.WriteOptionalInt(ColumnValueOffset + (int)index * 4, value); }
		/// <summary>
		/// index runs 0 to LinkedColumnCount − 1 and matches the SlotName entry with the same
		/// index.
		/// </summary>
		public int? GetLinkedValue(uint index) { return this.source.ReadOptionalInt(LinkedValueOffset + (int)index * 4); }
		public void SetLinkedValue(uint index, int? value) { this.source.WriteOptionalInt(LinkedValueOffset + (int)index * 4, value); }
		public string GetSlotName(uint index) { return this.source.ReadString(SlotNameOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength); }
		public void SetSlotName(uint index, string value) { this.source.WriteString(SlotNameOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength, value); }
		public Command GetSelection1() { return this.source.ReadEnum<Command>(Selection1Offset); }
		public void SetSelection1(Command value) { this.source.WriteEnum(Selection1Offset, value); }
		public Command GetSelection2() { return this.source.ReadEnum<Command>(Selection2Offset); }
		public void SetSelection2(Command value) { this.source.WriteEnum(Selection2Offset, value); }
		public Command GetSelection3() { return this.source.ReadEnum<Command>(Selection3Offset); }
		public void SetSelection3(Command value) { this.source.WriteEnum(Selection3Offset, value); }
		public Command GetSelection4() { return this.source.ReadEnum<Command>(Selection4Offset); }
		public void SetSelection4(Command value) { this.source.WriteEnum(Selection4Offset, value); }
		public Command GetSelection5() { return this.source.ReadEnum<Command>(Selection5Offset); }
		public void SetSelection5(Command value) { this.source.WriteEnum(Selection5Offset, value); }
		public Command GetSelection6() { return this.source.ReadEnum<Command>(Selection6Offset); }
		public void SetSelection6(Command value) { this.source.WriteEnum(Selection6Offset, value); }
		public Command GetSelection7() { return this.source.ReadEnum<Command>(Selection7Offset); }
		public void SetSelection7(Command value) { this.source.WriteEnum(Selection7Offset, value); }
		public Command GetSelection8() { return this.source.ReadEnum<Command>(Selection8Offset); }
		public void SetSelection8(Command value) { this.source.WriteEnum(Selection8Offset, value); }
		public Command GetSelection9() { return this.source.ReadEnum<Command>(Selection9Offset); }
		public void SetSelection9(Command value) { this.source.WriteEnum(Selection9Offset, value); }
		public int GetLevel1() { return this.source.ReadInt(Level1Offset); }
		public void SetLevel1(int value) { this.source.WriteInt(Level1Offset, value); }
		public int GetLevel2() { return this.source.ReadInt(Level2Offset); }
		public void SetLevel2(int value) { this.source.WriteInt(Level2Offset, value); }
		public int GetLevel3() { return this.source.ReadInt(Level3Offset); }
		public void SetLevel3(int value) { this.source.WriteInt(Level3Offset, value); }
		public int GetLevel4() { return this.source.ReadInt(Level4Offset); }
		public void SetLevel4(int value) { this.source.WriteInt(Level4Offset, value); }
		public int GetLevel5() { return this.source.ReadInt(Level5Offset); }
		public void SetLevel5(int value) { this.source.WriteInt(Level5Offset, value); }
		public int GetLevel6() { return this.source.ReadInt(Level6Offset); }
		public void SetLevel6(int value) { this.source.WriteInt(Level6Offset, value); }
		public int GetLevel7() { return this.source.ReadInt(Level7Offset); }
		public void SetLevel7(int value) { this.source.WriteInt(Level7Offset, value); }
		public int GetLevel8() { return this.source.ReadInt(Level8Offset); }
		public void SetLevel8(int value) { this.source.WriteInt(Level8Offset, value); }
		public int GetLevel9() { return this.source.ReadInt(Level9Offset); }
		public void SetLevel9(int value) { this.source.WriteInt(Level9Offset, value); }
		public int GetValue1() { return this.source.ReadInt(Value1Offset); }
		public void SetValue1(int value) { this.source.WriteInt(Value1Offset, value); }
		public int GetValue2() { return this.source.ReadInt(Value2Offset); }
		public void SetValue2(int value) { this.source.WriteInt(Value2Offset, value); }
		public int GetValue3() { return this.source.ReadInt(Value3Offset); }
		public void SetValue3(int value) { this.source.WriteInt(Value3Offset, value); }
		public int GetValue4() { return this.source.ReadInt(Value4Offset); }
		public void SetValue4(int value) { this.source.WriteInt(Value4Offset, value); }
		public int GetValue5() { return this.source.ReadInt(Value5Offset); }
		public void SetValue5(int value) { this.source.WriteInt(Value5Offset, value); }
		public int GetValue6() { return this.source.ReadInt(Value6Offset); }
		public void SetValue6(int value) { this.source.WriteInt(Value6Offset, value); }
		public int GetValue7() { return this.source.ReadInt(Value7Offset); }
		public void SetValue7(int value) { this.source.WriteInt(Value7Offset, value); }
		public bool GetFlag1() { return this.source.ReadFlag(Flag1Offset); }
		public void SetFlag1(bool value) { this.source.WriteFlag(Flag1Offset, value); }
		public bool GetFlag2() { return this.source.ReadFlag(Flag2Offset); }
		public void SetFlag2(bool value) { this.source.WriteFlag(Flag2Offset, value); }
		public bool GetFlag3() { return this.source.ReadFlag(Flag3Offset); }
		public void SetFlag3(bool value) { this.source.WriteFlag(Flag3Offset, value); }
		public bool GetFlag4() { return this.source.ReadFlag(Flag4Offset); }
		public void SetFlag4(bool value) { this.source.WriteFlag(Flag4Offset, value); }
		public bool GetFlag5() { return this.source.ReadFlag(Flag5Offset); }
		public void SetFlag5(bool value) { this.source.WriteFlag(Flag5Offset, value); }
		public bool GetFlag6() { return this.source.ReadFlag(Flag6Offset); }
		public void SetFlag6(bool value) { this.source.WriteFlag(Flag6Offset, value); }
		public bool GetFlag7() { return this.source.ReadFlag(Flag7Offset); }
		public void SetFlag7(bool value) { this.source.WriteFlag(Flag7Offset, value); }
		public bool GetFlag8() { return this.source.ReadFlag(Flag8Offset); }
		public void SetFlag8(bool value) { this.source.WriteFlag(Flag8Offset, value); }
		public bool GetFlag9() { return this.source.ReadFlag(Flag9Offset); }
		public void SetFlag9(bool value) { this.source.WriteFlag(Flag9Offset, value); }
		public bool GetFlag10() { return this.source.ReadFlag(Flag10Offset); }
		public void SetFlag10(bool value) { this.source.WriteFlag(Flag10Offset, value); }
		public bool GetFlag11() { return this.source.ReadFlag(Flag11Offset); }
		public void SetFlag11(bool value) { this.source.WriteFlag(Flag11Offset, value); }
		public bool GetFlag12() { return this.source.ReadFlag(Flag12Offset); }
		public void SetFlag12(bool value) { this.source.WriteFlag(Flag12Offset, value); }
		/// <summary>
		/// index runs 0 to SlotColumn − 1 here, but 0 to LinkedSlotColumn − 1 for LinkedSlotB and
		/// SlotNameB.
		/// </summary>
		public int? GetSlotValueB(uint index) { return this.source.ReadOptionalInt(SlotValueBOffset + (int)index * 4); }
		public void SetSlotValueB(uint index, int? value) { this.source.WriteOptionalInt(SlotValueBOffset + (int)index * 4, value); }
		public int? GetLinkedSlotB(uint index) { return this.source.ReadOptionalInt(LinkedSlotBOffset + (int)index * 4); }
		public void SetLinkedSlotB(uint index, int? value) { this.source.WriteOptionalInt(LinkedSlotBOffset + (int)index * 4, value); }
		public string GetSlotNameB(uint index) { return this.source.ReadString(SlotNameBOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength); }
		public void SetSlotNameB(uint index, string value) { this.source.WriteString(SlotNameBOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength, value); }
		public bool GetFlagEnabled() { return this.source.ReadFlag(FlagEnabledOffset); }
		public void SetFlagEnabled(bool value) { this.source.WriteFlag(FlagEnabledOffset, value); }
		public int GetFlagLevel() { return this.source.ReadInt(FlagLevelOffset); }
		public void SetFlagLevel(int value) { this.source.WriteInt(FlagLevelOffset, value); }
		public string GetText01() { return this.source.ReadString(Text01Offset, RegisterSource.NameLength); }
		public void SetText01(string value) { this.source.WriteString(Text01Offset, RegisterSource.NameLength, value); }
		public bool GetFlag02() { return this.source.ReadFlag(Flag02Offset); }
		public void SetFlag02(bool value) { this.source.WriteFlag(Flag02Offset, value); }
		public int GetValue03() { return this.source.ReadInt(Value03Offset); }
		public void SetValue03(int value) { this.source.WriteInt(Value03Offset, value); }
		public bool GetFlag05() { return this.source.ReadFlag(Flag05Offset); }
		public void SetFlag05(bool value) { this.source.WriteFlag(Flag05Offset, value); }
		public bool GetFlag06() { return this.source.ReadFlag(Flag06Offset); }
		public void SetFlag06(bool value) { this.source.WriteFlag(Flag06Offset, value); }
		public bool GetFlag07() { return this.source.ReadFlag(Flag07Offset); }
		public void SetFlag07(bool value) { this.source.WriteFlag(Flag07Offset, value); }
		public string GetText08() { return this.source.ReadString(Text08Offset, RegisterSource.NameLength); }
		public void SetText08(string value) { this.source.WriteString(Text08Offset, RegisterSource.NameLength, value); }
		public string GetText09() { return this.source.ReadString(Text09Offset, RegisterSource.NameLength); }
		public void SetText09(string value) { this.source.WriteString(Text09Offset, RegisterSource.NameLength, value); }
		public string GetText10() { return this.source.ReadString(Text10Offset, RegisterSource.NameLength); }
		public void SetText10(string value) { this.source.WriteString(Text10Offset, RegisterSource.NameLength, value); }
		public bool GetFlag14() { return this.source.ReadFlag(Flag14Offset); }
		public void SetFlag14(bool value) { this.source.WriteFlag(Flag14Offset, value); }
		public bool GetFlag15() { return this.source.ReadFlag(Flag15Offset); }
		public void SetFlag15(bool value) { this.source.WriteFlag(Flag15Offset, value); }
		public bool GetFlag16() { return this.source.ReadFlag(Flag16Offset); }
		public void SetFlag16(bool value) { this.source.WriteFlag(Flag16Offset, value); }
		public bool GetFlag18() { return this.source.ReadFlag(Flag18Offset); }
		public void SetFlag18(bool value) { this.source.WriteFlag(Flag18Offset, value); }
		public bool GetFlag19() { return this.source.ReadFlag(Flag19Offset); }
		public void SetFlag19(bool value) { this.source.WriteFlag(Flag19Offset, value); }
		public bool GetFlag20() { return this.source.ReadFlag(Flag20Offset); }
		public void SetFlag20(bool value) { this.source.WriteFlag(Flag20Offset, value); }
		public bool GetFlag22() { return this.source.ReadFlag(Flag22Offset); }
		public void SetFlag22(bool value) { this.source.WriteFlag(Flag22Offset, value); }
		public bool GetFlag23() { return this.source.ReadFlag(Flag23Offset); }
		public void SetFlag23(bool value) { this.source.WriteFlag(Flag23Offset, value); }
		public bool GetFlag24() { return this.source.ReadFlag(Flag24Offset); }
		public void SetFlag24(bool value) { this.source.WriteFlag(Flag24Offset, value); }
		public bool GetFlag26() { return this.source.ReadFlag(Flag26Offset); }
		public void SetFlag26(bool value) { this.source.WriteFlag(Flag26Offset, value); }
		public bool GetFlag27() { return this.source.ReadFlag(Flag27Offset); }
		public void SetFlag27(bool value) { this.source.WriteFlag(Flag27Offset, value); }
		public bool GetFlag28() { return this.source.ReadFlag(Flag28Offset); }
		public void SetFlag28(bool value) { this.source.WriteFlag(Flag28Offset, value); }
		public bool GetFlag29() { return this.source.ReadFlag(Flag29Offset); }
		public void SetFlag29(bool value) { this.source.WriteFlag(Flag29Offset, value); }
		public int GetValue30() { return this.source.ReadInt(Value30Offset); }
		public void SetValue30(int value) { this.source.WriteInt(Value30Offset, value); }
		public bool GetFlag31() { return this.source.ReadFlag(Flag31Offset); }
		public void SetFlag31(bool value) { this.source.WriteFlag(Flag31Offset, value); }
		public bool GetFlag32() { return this.source.ReadFlag(Flag32Offset); }
		public void SetFlag32(bool value) { this.source.WriteFlag(Flag32Offset, value); }
		public bool GetFlag33() { return this.source.ReadFlag(Flag33Offset); }
		public void SetFlag33(bool value) { this.source.WriteFlag(Flag33Offset, value); }
		public int GetValue34() { return this.source.ReadInt(Value34Offset); }
		public void SetValue34(int value) { this.source.WriteInt(Value34Offset, value); }
		public int GetValue35() { return this.source.ReadInt(Value35Offset); }
		public void SetValue35(int value) { this.source.WriteInt(Value35Offset, value); }
		public DisplayMode GetMode36() { return this.source.ReadEnum<DisplayMode>(Mode36Offset); }
		public void SetMode36(DisplayMode value) { this.source.WriteEnum(Mode36Offset, value); }
		public int GetValue37() { return this.source.ReadInt(Value37Offset); }
		public void SetValue37(int value) { this.source.WriteInt(Value37Offset, value); }
		public bool GetFlag38() { return this.source.ReadFlag(Flag38Offset); }
		public void SetFlag38(bool value) { this.source.WriteFlag(Flag38Offset, value); }
		public DisplayMode GetMode39() { return this.source.ReadEnum<DisplayMode>(Mode39Offset); }
		public void SetMode39(DisplayMode value) { this.source.WriteEnum(Mode39Offset, value); }
		public int GetValue40() { return this.source.ReadInt(Value40Offset); }
		public void SetValue40(int value) { this.source.WriteInt(Value40Offset, value); }
		public bool GetFlag41() { return this.source.ReadFlag(Flag41Offset); }
		public void SetFlag41(bool value) { this.source.WriteFlag(Flag41Offset, value); }
		public DisplayMode GetMode42() { return this.source.ReadEnum<DisplayMode>(Mode42Offset); }
		public void SetMode42(DisplayMode value) { this.source.WriteEnum(Mode42Offset, value); }
		public int GetValue43() { return this.source.ReadInt(Value43Offset); }
		public void SetValue43(int value) { this.source.WriteInt(Value43Offset, value); }
		public bool GetFlag44() { return this.source.ReadFlag(Flag44Offset); }
		public void SetFlag44(bool value) { this.source.WriteFlag(Flag44Offset, value); }
		public bool GetSetting700() { return this.source.ReadFlag(Setting700Offset); }
		public void SetSetting700(bool value) { this.source.WriteFlag(Setting700Offset, value); }
		public bool GetSetting701() { return this.source.ReadFlag(Setting701Offset); }
		public void SetSetting701(bool value) { this.source.WriteFlag(Setting701Offset, value); }
		public bool GetSetting702() { return this.source.ReadFlag(Setting702Offset); }
		public void SetSetting702(bool value) { this.source.WriteFlag(Setting702Offset, value); }
		public bool GetSetting703() { return this.source.ReadFlag(Setting703Offset); }
		public void SetSetting703(bool value) { this.source.WriteFlag(Setting703Offset, value); }
		public bool GetSetting704() { return this.source.ReadFlag(Setting704Offset); }
		public void SetSetting704(bool value) { this.source.WriteFlag(Setting704Offset, value); }
		public bool GetSetting705() { return this.source.ReadFlag(Setting705Offset); }
		public void SetSetting705(bool value) { this.source.WriteFlag(Setting705Offset, value); }
		public int GetSetting706() { return this.source.ReadInt(Setting706Offset); }
		public void SetSetting706(int value) { this.source.WriteInt(Setting706Offset, value); }
		public int GetSetting707() { return this.source.ReadInt(Setting707Offset); }
		public void SetSetting707(int value) { this.source.WriteInt(Setting707Offset, value); }
		public int GetSetting708() { return this.source.ReadInt(Setting708Offset); }
		public void SetSetting708(int value) { this.source.WriteInt(Setting708Offset, value); }
		public int GetSetting709() { return this.source.ReadInt(Setting709Offset); }
		public void SetSetting709(int value) { this.source.WriteInt(Setting709Offset, value); }
		public int GetSetting710() { return this.source.ReadInt(Setting710Offset); }
		public void SetSetting710(int value) { this.source.WriteInt(Setting710Offset, value); }
		public int GetSetting711() { return this.source.ReadInt(Setting711Offset); }
		public void SetSetting711(int value) { this.source.WriteInt(Setting711Offset, value); }
		public int GetSetting712() { return this.source.ReadInt(Setting712Offset); }
		public void SetSetting712(int value) { this.source.WriteInt(Setting712Offset, value); }
		public int GetSetting713() { return this.source.ReadInt(Setting713Offset); }
		public void SetSetting713(int value) { this.source.WriteInt(Setting713Offset, value); }
		public int GetSetting714() { return this.source.ReadInt(Setting714Offset); }
		public void SetSetting714(int value) { this.source.WriteInt(Setting714Offset, value); }
		public bool GetSetting715() { return this.source.ReadFlag(Setting715Offset); }
		public void SetSetting715(bool value) { this.source.WriteFlag(Setting715Offset, value); }
		public bool GetSetting717() { return this.source.ReadFlag(Setting717Offset); }
		public void SetSetting717(bool value) { this.source.WriteFlag(Setting717Offset, value); }
		public bool GetSetting718() { return this.source.ReadFlag(Setting718Offset); }
		public void SetSetting718(bool value) { this.source.WriteFlag(Setting718Offset, value); }
		public int GetSetting719() { return this.source.ReadInt(Setting719Offset); }
		public void SetSetting719(int value) { this.source.WriteInt(Setting719Offset, value); }
		public int GetSetting720() { return this.source.ReadInt(Setting720Offset); }
		public void SetSetting720(int value) { this.source.WriteInt(Setting720Offset, value); }
		public int GetSetting721() { return this.source.ReadInt(Setting721Offset); }
		public void SetSetting721(int value) { this.source.WriteInt(Setting721Offset, value); }
		public int GetSetting722() { return this.source.ReadInt(Setting722Offset); }
		public void SetSetting722(int value) { this.source.WriteInt(Setting722Offset, value); }
		public int GetSetting723() { return this.source.ReadInt(Setting723Offset); }
		public void SetSetting723(int value) { this.source.WriteInt(Setting723Offset, value); }
		public int GetSetting724() { return this.source.ReadInt(Setting724Offset); }
		public void SetSetting724(int value) { this.source.WriteInt(Setting724Offset, value); }
		public int GetSetting725() { return this.source.ReadInt(Setting725Offset); }
		public void SetSetting725(int value) { this.source.WriteInt(Setting725Offset, value); }
		public bool GetSetting726() { return this.source.ReadFlag(Setting726Offset); }
		public void SetSetting726(bool value) { this.source.WriteFlag(Setting726Offset, value); }
		/// <summary>
		/// index runs 0 to RowCount − 1, as for IndexedNumber and OptionalCount.
		/// </summary>
		public string GetSetting119(uint index) { return this.source.ReadString(Setting119Offset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength); }
		public void SetSetting119(uint index, string value) { this.source.WriteString(Setting119Offset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength, value); }
		/// <summary>
		/// index runs 0 to FileCount − 1, that is 0 to 9, and matches the Setting695 name with the
		/// same index.
		/// </summary>
		public bool GetFileMatch(uint index) { return this.source.ReadFlag(FileMatchOffset + (int)index); }
		public void SetFileMatch(uint index, bool value) { this.source.WriteFlag(FileMatchOffset + (int)index, value); }
		public string GetSetting695(uint index) { return this.source.ReadString(Setting695Offset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength); }
		public void SetSetting695(uint index, string value) { this.source.WriteString(Setting695Offset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength, value); }
		public Palette GetField45() { return this.source.ReadEnum<Palette>(Field45Offset); }
		public void SetField45(Palette value) { this.source.WriteEnum(Field45Offset, value); }
		public bool GetField46() { return this.source.ReadFlag(Field46Offset); }
		public void SetField46(bool value) { this.source.WriteFlag(Field46Offset, value); }
		public int GetField47() { return this.source.ReadInt(Field47Offset); }
		public void SetField47(int value) { this.source.WriteInt(Field47Offset, value); }
		public bool GetField48() { return this.source.ReadFlag(Field48Offset); }
		public void SetField48(bool value) { this.source.WriteFlag(Field48Offset, value); }
		public Bands GetField49() { return this.source.ReadEnum<Bands>(Field49Offset); }
		public void SetField49(Bands value) { this.source.WriteEnum(Field49Offset, value); }
		public int GetField50() { return this.source.ReadInt(Field50Offset); }
		public void SetField50(int value) { this.source.WriteInt(Field50Offset, value); }
		public Index16 GetField51() { return this.source.ReadEnum<Index16>(Field51Offset); }
		public void SetField51(Index16 value) { this.source.WriteEnum(Field51Offset, value); }
		public Index16 GetField52() { return this.source.ReadEnum<Index16>(Field52Offset); }
		public void SetField52(Index16 value) { this.source.WriteEnum(Field52Offset, value); }
		public Index16 GetField53() { return this.source.ReadEnum<Index16>(Field53Offset); }
		public void SetField53(Index16 value) { this.source.WriteEnum(Field53Offset, value); }
		public Index12 GetField54() { return this.source.ReadEnum<Index12>(Field54Offset); }
		public void SetField54(Index12 value) { this.source.WriteEnum(Field54Offset, value); }
		public Level GetField55() { return this.source.ReadEnum<Level>(Field55Offset); }
		public void SetField55(Level value) { this.source.WriteEnum(Field55Offset, value); }
		public Phase GetField56() { return this.source.ReadEnum<Phase>(Field56Offset); }
		public void SetField56(Phase value) { this.source.WriteEnum(Field56Offset, value); }
		public bool GetField57() { return this.source.ReadFlag(Field57Offset); }
		public void SetField57(bool value) { this.source.WriteFlag(Field57Offset, value); }
		public Quadrant GetField58() { return this.source.ReadEnum<Quadrant>(Field58Offset); }
		public void SetField58(Quadrant value) { this.source.WriteEnum(Field58Offset, value); }
		public Stage GetField59() { return this.source.ReadEnum<Stage>(Field59Offset); }
		public void SetField59(Stage value) { this.source.WriteEnum(Field59Offset, value); }
		public bool GetField60() { return this.source.ReadFlag(Field60Offset); }
		public void SetField60(bool value) { this.source.WriteFlag(Field60Offset, value); }
		/// <summary>
		/// index runs 0 to CategoryCount − 1. Each entry is NumberWidth bytes, so entry 2 starts at
		/// 2 × NumberWidth.
		/// </summary>
		public Category GetCategoryEntry(uint index) { return this.source.ReadEnum<Category>(CategoriesOffset + (int)index * RegisterSource.NumberWidth); }
		public void SetCategoryEntry(uint index, Category value) { this.source.WriteEnum(CategoriesOffset + (int)index * RegisterSource.NumberWidth, value); }
		public Group GetField62() { return this.source.ReadEnum<Group>(Field62Offset); }
		public void SetField62(Group value) { this.source.WriteEnum(Field62Offset, value); }

		/// <summary>
		/// Status registers: the device sets these, the readiness and rule checks read them.
		/// </summary>
		public bool IsReadyA() { return this.source.ReadFlag(ReadyOffset); }
		/// <summary>
		/// The status registers have getters only; nothing in this class writes them.
		/// </summary>
		public bool IsReadyB() { return this.source.ReadFlag(ReadyOffset + 1); }
		public bool IsReadyC() { return this.source.ReadFlag(ReadyOffset + 2); }
		public bool IsItemReadyA() { return this.source.ReadFlag(ItemReadyOffset); }
		public bool IsItemReadyB() { return this.source.ReadFlag(ItemReadyOffset + 1); }
		public bool IsItemReadyC() { return this.source.ReadFlag(ItemReadyOffset + 2); }
		public int GetStateA() { return this.source.ReadInt(StateOffset); }
		/// <summary>
		/// StateB is the second number, one NumberWidth past StateA; StateC is two past.
		/// </summary>
		public int GetStateB() { return this.source.ReadInt(StateOffset + RegisterSource.NumberWidth); }
		public int GetStateC() { return this.source.ReadInt(StateOffset + 2 * RegisterSource.NumberWidth); }
		public int? GetPendingValue() { return this.source.ReadOptionalInt(PendingValueOffset); }
		/// <summary>
		/// Three flags: required at offset 0, on access at 1, and on edit or export at 2.
		/// </summary>
		public bool IsAttentionRequired() { return this.source.ReadFlag(AttentionOffset); }
		public bool IsAttentionOnAccess() { return this.source.ReadFlag(AttentionOffset + 1); }
		public bool IsAttentionOnEditOrExport() { return this.source.ReadFlag(AttentionOffset + 2); }
		/// <summary>
		/// Five flags, A to E, at offsets 0 to 4.
		/// </summary>
		public bool IsBlockedA() { return this.source.ReadFlag(BlockOffset); }
		public bool IsBlockedB() { return this.source.ReadFlag(BlockOffset + 1); }
		public bool IsBlockedC() { return this.source.ReadFlag(BlockOffset + 2); }
		public bool IsBlockedD() { return this.source.ReadFlag(BlockOffset + 3); }
		public bool IsBlockedE() { return this.source.ReadFlag(BlockOffset + 4); }
		/// <summary>
		/// Three flags: access, edit and export, at offsets 0, 1 and 2.
		/// </summary>
		public bool IsAccessAllowed() { return this.source.ReadFlag(PermissionOffset); }
		public bool IsEditAllowed() { return this.source.ReadFlag(PermissionOffset + 1); }
		public bool IsExportAllowed() { return this.source.ReadFlag(PermissionOffset + 2); }

		/// <summary>
		/// Six completion flags (A to F) for each of the four groups.
		/// </summary>
		private bool HasGroupPart(int group, int part) { return this.source.ReadFlag(GroupPairsOffset + group * 6 + part); }
		/// <summary>
		/// group runs 0 to 3 and part 0 to 5, and the byte is group × 6 + part. HasGroupThreeD (2,
		/// 3) reads byte 15, and HasGroupFourF (3, 5) reads the last byte, 23.
		/// </summary>
		public bool HasGroupOneA() { return this.HasGroupPart(0, 0); }
		public bool HasGroupOneB() { return this.HasGroupPart(0, 1); }
		public bool HasGroupOneC() { return this.HasGroupPart(0, 2); }
		public bool HasGroupOneD() { return this.HasGroupPart(0, 3); }
		public bool HasGroupOneE() { return this.HasGroupPart(0, 4); }
		public bool HasGroupOneF() { return this.HasGroupPart(0, 5); }
		public bool HasGroupTwoA() { return this.HasGroupPart(1, 0); }
		public bool HasGroupTwoB() { return this.HasGroupPart(1, 1); }
		public bool HasGroupTwoC() { return this.HasGroupPart(1, 2); }
		public bool HasGroupTwoD() { return this.HasGroupPart(1, 3); }
		public bool HasGroupTwoE() { return this.HasGroupPart(1, 4); }
		public bool HasGroupTwoF() { return this.HasGroupPart(1, 5); }
		public bool HasGroupThreeA() { return this.HasGroupPart(2, 0); }
		public bool HasGroupThreeB() { return this.HasGroupPart(2, 1); }
		public bool HasGroupThreeC() { return this.HasGroupPart(2, 2); }
		public bool HasGroupThreeD() { return this.HasGroupPart(2, 3); }
		public bool HasGroupThreeE() { return this.HasGroupPart(2, 4); }
		public bool HasGroupThreeF() { return this.HasGroupPart(2, 5); }
		public bool HasGroupFourA() { return this.HasGroupPart(3, 0); }
		public bool HasGroupFourB() { return this.HasGroupPart(3, 1); }
		public bool HasGroupFourC() { return this.HasGroupPart(3, 2); }
		public bool HasGroupFourD() { return this.HasGroupPart(3, 3); }
		public bool HasGroupFourE() { return this.HasGroupPart(3, 4); }
		public bool HasGroupFourF() { return this.HasGroupPart(3, 5); }

		/// <summary>
		/// Per hashed slot (one per SlotText entry): used, locked and blocked.
		/// </summary>
		public bool IsSlotUsed(uint slot) { return this.source.ReadFlag(SlotUsedOffset + (int)slot); }
		/// <summary>
		/// slot runs 0 to SlotTextCount − 1, the same index GetSlotText takes.
		/// </summary>
		public bool IsSlotLocked(uint slot) { return this.source.ReadFlag(SlotLockedOffset + (int)slot); }
		public bool IsSlotBlocked(uint slot) { return this.source.ReadFlag(SlotBlockedOffset + (int)slot); }

		public CurrentMode GetCurrentMode() { return this.source.ReadEnum<CurrentMode>(CurrentModeOffset); }
		public void SetCurrentMode(CurrentMode value) { this.source.WriteEnum(CurrentModeOffset, value); }
		public PolicyMode GetPolicyMode() { return this.source.ReadEnum<PolicyMode>(PolicyModeOffset); }
		public void SetPolicyMode(PolicyMode value) { this.source.WriteEnum(PolicyModeOffset, value); }

		/// <summary>
		/// Returns the instance built in the constructor, not a new one; Policy() below does the
		/// same.
		/// </summary>
		public CounterRegisters Counters()
		{
			return this.counters;
		}

		public PolicyRegisters Policy()
		{
			return this.policy;
		}

		/// <summary>
		/// The thirteen device entries, numbered from FieldId 65.
		/// </summary>
		public int GetDeviceNumber(int entry) { return this.source.ReadInt(DeviceEntriesOffset + entry * RegisterSource.NumberWidth); }
		/// <summary>
		/// entry is a signed int running 0 to 12, so entry 4 sits 4 × NumberWidth bytes in.
		/// </summary>
		public void SetDeviceNumber(int entry, int value) { this.source.WriteInt(DeviceEntriesOffset + entry * RegisterSource.NumberWidth, value); }
		/// <summary>
		/// The flag and the number share one register. Any nonzero number reads as true, and
		/// SetDeviceFlag writes 1 or 0, so setting the flag replaces a stored number such as 5 with
		/// 1.
		/// </summary>
		public bool GetDeviceFlag(int entry) { return this.GetDeviceNumber(entry) != 0; }
		public void SetDeviceFlag(int entry, bool value) { this.SetDeviceNumber(entry, value ? 1 : 0); }

		/// <summary>
		/// The nullable rule number occupies four bytes.
		/// </summary>
		public int? GetRuleNumber() { return this.source.ReadOptionalInt(RuleNumberOffset); }
		public void SetRuleNumber(int? value) { this.source.WriteOptionalInt(RuleNumberOffset, value); }
		/// <summary>
		/// flag runs 0 to RuleFlagCount − 1, that is 0 to 3.
		/// </summary>
		public bool GetRuleFlag(int flag) { return this.source.ReadFlag(RuleFlagsOffset + flag); }
		public void SetRuleFlag(int flag, bool value) { this.source.WriteFlag(RuleFlagsOffset + flag, value); }
		public int GetRuleChoice() { return this.source.ReadInt(RuleChoiceOffset); }
		public void SetRuleChoice(int value) { this.source.WriteInt(RuleChoiceOffset, value); }

		/// <summary>
		/// index runs 0 to RowCount − 1 at four bytes per entry, so index 6 starts at byte 24.
		/// OptionalCount uses the same layout.
		/// </summary>
		public int? GetIndexedNumber(uint index) { return this.source.ReadOptionalInt(IndexedNumberOffset + (int)index * 4); }
		public void SetIndexedNumber(uint index, int? value) { this.source.WriteOptionalInt(IndexedNumberOffset + (int)index * 4, value); }
		public int? GetOptionalCount(uint index) { return this.source.ReadOptionalInt(OptionalCountOffset + (int)index * 4); }
		public void SetOptionalCount(uint index, int? value) { this.source.WriteOptionalInt(OptionalCountOffset + (int)index * 4, value); }

		/// <summary>
		/// The limit table: per row four flags, a command, the lower and upper limit and a unit.
		/// </summary>
		public bool GetLimitFlag(uint row, int flag) { return this.source.ReadFlag(LimitFlagsOffset + (int)row * LimitFlagCount + flag); }
		/// <summary>
		/// row runs 0 to 56 and flag 0 to 3. The byte is row × 4 + flag: row 10, flag 2 is byte 42,
		/// and row 56, flag 3 is the last byte, 227.
		/// </summary>
		public void SetLimitFlag(uint row, int flag, bool value) { this.source.WriteFlag(LimitFlagsOffset + (int)row * LimitFlagCount + flag, value); }
		/// <summary>
		/// One number per row at a stride of NumberWidth; the lower, upper and unit blocks use the
		/// same stride.
		/// </summary>
		public Command GetLimitCommand(uint row) { return this.source.ReadEnum<Command>(LimitCommandOffset + (int)row * RegisterSource.NumberWidth); }
		public void SetLimitCommand(uint row, Command value) { this.source.WriteEnum(LimitCommandOffset + (int)row * RegisterSource.NumberWidth, value); }
		public int GetLowerLimit(uint row) { return this.source.ReadInt(LowerLimitOffset + (int)row * RegisterSource.NumberWidth); }
		public void SetLowerLimit(uint row, int value) { this.source.WriteInt(LowerLimitOffset + (int)row * RegisterSource.NumberWidth, value); }
		public int GetUpperLimit(uint row) { return this.source.ReadInt(UpperLimitOffset + (int)row * RegisterSource.NumberWidth); }
		public void SetUpperLimit(uint row, int value) { this.source.WriteInt(UpperLimitOffset + (int)row * RegisterSource.NumberWidth, value); }
		public int GetLimitUnit(uint row) { return this.source.ReadInt(LimitUnitOffset + (int)row * RegisterSource.NumberWidth); }
		public void SetLimitUnit(uint row, int value) { this.source.WriteInt(LimitUnitOffset + (int)row * RegisterSource.NumberWidth, value); }
		/// <summary>
		/// The numbered names are one-based and the rows zero-based: GetLowerLimit01 reads row 0
		/// and GetLowerLimit57 reads row 56.
		/// </summary>
		public int GetLowerLimit01() { return this.GetLowerLimit(0u); }
		public int GetLowerLimit02() { return this.GetLowerLimit(1u); }
		public int GetLowerLimit03() { return this.GetLowerLimit(2u); }
		public int GetLowerLimit04() { return this.GetLowerLimit(3u); }
		public int GetLowerLimit05() { return this.GetLowerLimit(4u); }
		public int GetLowerLimit06() { return this.GetLowerLimit(5u); }
		public int GetLowerLimit07() { return this.GetLowerLimit(6u); }
		public int GetLowerLimit08() { return this.GetLowerLimit(7u); }
		public int GetLowerLimit09() { return this.GetLowerLimit(8u); }
		public int GetLowerLimit10() { return this.GetLowerLimit(9u); }
		public int GetLowerLimit11() { return this.GetLowerLimit(10u); }
		public int GetLowerLimit12() { return this.GetLowerLimit(11u); }
		public int GetLowerLimit13() { return this.GetLowerLimit(12u); }
		public int GetLowerLimit14() { return this.GetLowerLimit(13u); }
		public int GetLowerLimit15() { return this.GetLowerLimit(14u); }
		public int GetLowerLimit16() { return this.GetLowerLimit(15u); }
		public int GetLowerLimit17() { return this.GetLowerLimit(16u); }
		public int GetLowerLimit18() { return this.GetLowerLimit(17u); }
		public int GetLowerLimit19() { return this.GetLowerLimit(18u); }
		public int GetLowerLimit20() { return this.GetLowerLimit(19u); }
		public int GetLowerLimit21() { return this.GetLowerLimit(20u); }
		public int GetLowerLimit22() { return this.GetLowerLimit(21u); }
		public int GetLowerLimit23() { return this.GetLowerLimit(22u); }
		public int GetLowerLimit24() { return this.GetLowerLimit(23u); }
		public int GetLowerLimit25() { return this.GetLowerLimit(24u); }
		public int GetLowerLimit26() { return this.GetLowerLimit(25u); }
		public int GetLowerLimit27() { return this.GetLowerLimit(26u); }
		public int GetLowerLimit28() { return this.GetLowerLimit(27u); }
		public int GetLowerLimit29() { return this.GetLowerLimit(28u); }
		public int GetLowerLimit30() { return this.GetLowerLimit(29u); }
		public int GetLowerLimit31() { return this.GetLowerLimit(30u); }
		public int GetLowerLimit32() { return this.GetLowerLimit(31u); }
		public int GetLowerLimit33() { return this.GetLowerLimit(32u); }
		public int GetLowerLimit34() { return this.GetLowerLimit(33u); }
		public int GetLowerLimit35() { return this.GetLowerLimit(34u); }
		public int GetLowerLimit36() { return this.GetLowerLimit(35u); }
		public int GetLowerLimit37() { return this.GetLowerLimit(36u); }
		public int GetLowerLimit38() { return this.GetLowerLimit(37u); }
		public int GetLowerLimit39() { return this.GetLowerLimit(38u); }
		public int GetLowerLimit40() { return this.GetLowerLimit(39u); }
		public int GetLowerLimit41() { return this.GetLowerLimit(40u); }
		public int GetLowerLimit42() { return this.GetLowerLimit(41u); }
		public int GetLowerLimit43() { return this.GetLowerLimit(42u); }
		public int GetLowerLimit44() { return this.GetLowerLimit(43u); }
		public int GetLowerLimit45() { return this.GetLowerLimit(44u); }
		public int GetLowerLimit46() { return this.GetLowerLimit(45u); }
		public int GetLowerLimit47() { return this.GetLowerLimit(46u); }
		public int GetLowerLimit48() { return this.GetLowerLimit(47u); }
		public int GetLowerLimit49() { return this.GetLowerLimit(48u); }
		public int GetLowerLimit50() { return this.GetLowerLimit(49u); }
		public int GetLowerLimit51() { return this.GetLowerLimit(50u); }
		public int GetLowerLimit52() { return this.GetLowerLimit(51u); }
		public int GetLowerLimit53() { return this.GetLowerLimit(52u); }
		public int GetLowerLimit54() { return this.GetLowerLimit(53u); }
		public int GetLowerLimit55() { return this.GetLowerLimit(54u); }
		public int GetLowerLimit56() { return this.GetLowerLimit(55u); }
		public int GetLowerLimit57() { return this.GetLowerLimit(56u); }
		/// <summary>
		/// As with the lower limits, GetUpperLimitNN reads row NN − 1, up to row 56.
		/// </summary>
		public int GetUpperLimit01() { return this.GetUpperLimit(0u); }
		public int GetUpperLimit02() { return this.GetUpperLimit(1u); }
		public int GetUpperLimit03() { return this.GetUpperLimit(2u); }
		public int GetUpperLimit04() { return this.GetUpperLimit(3u); }
		public int GetUpperLimit05() { return this.GetUpperLimit(4u); }
		public int GetUpperLimit06() { return this.GetUpperLimit(5u); }
		public int GetUpperLimit07() { return this.GetUpperLimit(6u); }
		public int GetUpperLimit08() { return this.GetUpperLimit(7u); }
		public int GetUpperLimit09() { return this.GetUpperLimit(8u); }
		public int GetUpperLimit10() { return this.GetUpperLimit(9u); }
		public int GetUpperLimit11() { return this.GetUpperLimit(10u); }
		public int GetUpperLimit12() { return this.GetUpperLimit(11u); }
		public int GetUpperLimit13() { return this.GetUpperLimit(12u); }
		public int GetUpperLimit14() { return this.GetUpperLimit(13u); }
		public int GetUpperLimit15() { return this.GetUpperLimit(14u); }
		public int GetUpperLimit16() { return this.GetUpperLimit(15u); }
		public int GetUpperLimit17() { return this.GetUpperLimit(16u); }
		public int GetUpperLimit18() { return this.GetUpperLimit(17u); }
		public int GetUpperLimit19() { return this.GetUpperLimit(18u); }
		public int GetUpperLimit20() { return this.GetUpperLimit(19u); }
		public int GetUpperLimit21() { return this.GetUpperLimit(20u); }
		public int GetUpperLimit22() { return this.GetUpperLimit(21u); }
		public int GetUpperLimit23() { return this.GetUpperLimit(22u); }
		public int GetUpperLimit24() { return this.GetUpperLimit(23u); }
		public int GetUpperLimit25() { return this.GetUpperLimit(24u); }
		public int GetUpperLimit26() { return this.GetUpperLimit(25u); }
		public int GetUpperLimit27() { return this.GetUpperLimit(26u); }
		public int GetUpperLimit28() { return this.GetUpperLimit(27u); }
		public int GetUpperLimit29() { return this.GetUpperLimit(28u); }
		public int GetUpperLimit30() { return this.GetUpperLimit(29u); }
		public int GetUpperLimit31() { return this.GetUpperLimit(30u); }
		public int GetUpperLimit32() { return this.GetUpperLimit(31u); }
		public int GetUpperLimit33() { return this.GetUpperLimit(32u); }
		public int GetUpperLimit34() { return this.GetUpperLimit(33u); }
		public int GetUpperLimit35() { return this.GetUpperLimit(34u); }
		public int GetUpperLimit36() { return this.GetUpperLimit(35u); }
		public int GetUpperLimit37() { return this.GetUpperLimit(36u); }
		public int GetUpperLimit38() { return this.GetUpperLimit(37u); }
		public int GetUpperLimit39() { return this.GetUpperLimit(38u); }
		public int GetUpperLimit40() { return this.GetUpperLimit(39u); }
		public int GetUpperLimit41() { return this.GetUpperLimit(40u); }
		public int GetUpperLimit42() { return this.GetUpperLimit(41u); }
		public int GetUpperLimit43() { return this.GetUpperLimit(42u); }
		public int GetUpperLimit44() { return this.GetUpperLimit(43u); }
		public int GetUpperLimit45() { return this.GetUpperLimit(44u); }
		public int GetUpperLimit46() { return this.GetUpperLimit(45u); }
		public int GetUpperLimit47() { return this.GetUpperLimit(46u); }
		public int GetUpperLimit48() { return this.GetUpperLimit(47u); }
		public int GetUpperLimit49() { return this.GetUpperLimit(48u); }
		public int GetUpperLimit50() { return this.GetUpperLimit(49u); }
		public int GetUpperLimit51() { return this.GetUpperLimit(50u); }
		public int GetUpperLimit52() { return this.GetUpperLimit(51u); }
		public int GetUpperLimit53() { return this.GetUpperLimit(52u); }
		public int GetUpperLimit54() { return this.GetUpperLimit(53u); }
		public int GetUpperLimit55() { return this.GetUpperLimit(54u); }
		public int GetUpperLimit56() { return this.GetUpperLimit(55u); }
		public int GetUpperLimit57() { return this.GetUpperLimit(56u); }

		/// <summary>
		/// index runs 0 to ExtraRows − 1 and is shared by TotalsNote, TotalsEnd and TotalsStart.
		/// </summary>
		public string GetTotalsNote(uint index) { return this.source.ReadString(TotalsNoteOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength); }
		public void SetTotalsNote(uint index, string value) { this.source.WriteString(TotalsNoteOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength, value); }
		/// <summary>
		/// TotalsEnd and TotalsStart step by WideNumberWidth and use the wide read and write,
		/// unlike the NumberWidth registers.
		/// </summary>
		public int GetTotalsEnd(uint index) { return this.source.ReadWideInt(TotalsEndOffset + (int)index * RegisterSource.WideNumberWidth); }
		public void SetTotalsEnd(uint index, int value) { this.source.WriteWideInt(TotalsEndOffset + (int)index * RegisterSource.WideNumberWidth, value); }
		public int GetTotalsStart(uint index) { return this.source.ReadWideInt(TotalsStartOffset + (int)index * RegisterSource.WideNumberWidth); }
		public void SetTotalsStart(uint index, int value) { this.source.WriteWideInt(TotalsStartOffset + (int)index * RegisterSource.WideNumberWidth, value); }

		public bool GetHighlightSource() { return this.source.ReadFlag(HighlightSourceOffset); }
		public void SetHighlightSource(bool value) { this.source.WriteFlag(HighlightSourceOffset, value); }
		public bool GetMainGroup() { return this.source.ReadFlag(MainGroupOffset); }
		public void SetMainGroup(bool value) { this.source.WriteFlag(MainGroupOffset, value); }
		public Notation GetNameDisplayMode() { return this.source.ReadEnum<Notation>(NameDisplayModeOffset); }
		public void SetNameDisplayMode(Notation value) { this.source.WriteEnum(NameDisplayModeOffset, value); }
		/// <summary>
		/// The three auto-increment flags sit on consecutive bytes: general, digit and alphabet.
		/// </summary>
		public bool GetAutoIncrement() { return this.source.ReadFlag(AutoIncrementOffset); }
		public void SetAutoIncrement(bool value) { this.source.WriteFlag(AutoIncrementOffset, value); }
		public bool GetDigitAutoIncrement() { return this.source.ReadFlag(AutoIncrementOffset + 1); }
		public void SetDigitAutoIncrement(bool value) { this.source.WriteFlag(AutoIncrementOffset + 1, value); }
		public bool GetAlphabetAutoIncrement() { return this.source.ReadFlag(AutoIncrementOffset + 2); }
		public void SetAlphabetAutoIncrement(bool value) { this.source.WriteFlag(AutoIncrementOffset + 2, value); }
		/// <summary>
		/// index runs 0 to ExtraCount − 1.
		/// </summary>
		public string GetCustomName(uint index) { return this.source.ReadString(CustomNamesOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength); }
		public void SetCustomName(uint index, string value) { this.source.WriteString(CustomNamesOffset + (int)index * RegisterSource.NameLength, RegisterSource.NameLength, value); }
		public IndexMode GetDisplayFormat() { return this.source.ReadEnum<IndexMode>(DisplayFormatOffset); }
		public void SetDisplayFormat(IndexMode value) { this.source.WriteEnum(DisplayFormatOffset, value); }
		/// <summary>
		/// The primary request is the first number of the pair; the secondary one lies NumberWidth
		/// further on.
		/// </summary>
		public int GetPrimaryRequest() { return this.source.ReadInt(RequestOffset); }
		public void SetPrimaryRequest(int value) { this.source.WriteInt(RequestOffset, value); }
		public int GetSecondaryRequest() { return this.source.ReadInt(RequestOffset + RegisterSource.NumberWidth); }
		public void SetSecondaryRequest(int value) { this.source.WriteInt(RequestOffset + RegisterSource.NumberWidth, value); }

		/// <summary>
		/// The numeric table: NumericColumnCount cells per row.
		/// </summary>
		public int GetNumericCell(uint row, uint column) { return this.source.ReadWideInt(NumericCellsOffset + ((int)row * NumericColumnCount + (int)column) * RegisterSource.WideNumberWidth); }
		/// <summary>
		/// row runs 0 to 10 and column 0 to 16. The cell is row × 17 + column, times
		/// WideNumberWidth: row 2, column 5 is cell 39, and row 10, column 16 is the last cell,
		/// 186.
		/// </summary>
		public void SetNumericCell(uint row, uint column, int value) { this.source.WriteWideInt(NumericCellsOffset + ((int)row * NumericColumnCount + (int)column) * RegisterSource.WideNumberWidth, value); }

		/// <summary>
		/// The counter registers: four counters, their total and a flag.
		/// </summary>
		internal sealed class CounterRegisters
		{
			/// <summary>
			/// The nested classes read the outer class's static offsets, so they follow the same
			/// layout and need no offsets of their own.
			/// </summary>
			private readonly RegisterSource source;

			public CounterRegisters(RegisterSource source)
			{
				this.source = source;
			}

			/// <summary>
			/// The five numbers follow one another from CountersOffset at steps of NumberWidth.
			/// </summary>
			public int CounterA
			{
				get { return this.source.ReadInt(CountersOffset); }
				set { this.source.WriteInt(CountersOffset, value); }
			}

			public int CounterB
			{
				get { return this.source.ReadInt(CountersOffset + RegisterSource.NumberWidth); }
				set { this.source.WriteInt(CountersOffset + RegisterSource.NumberWidth, value); }
			}

			public int CounterC
			{
				get { return this.source.ReadInt(CountersOffset + 2 * RegisterSource.NumberWidth); }
				set { this.source.WriteInt(CountersOffset + 2 * RegisterSource.NumberWidth, value); }
			}

			public int CounterD
			{
				get { return this.source.ReadInt(CountersOffset + 3 * RegisterSource.NumberWidth); }
				set { this.source.WriteInt(CountersOffset + 3 * RegisterSource.NumberWidth, value); }
			}

			/// <summary>
			/// This is a stored register of its own. Nothing here sums A to D into it, so setting a
			/// counter leaves the total unchanged.
			/// </summary>
			public int CounterTotal
			{
				get { return this.source.ReadInt(CountersOffset + 4 * RegisterSource.NumberWidth); }
				set { this.source.WriteInt(CountersOffset + 4 * RegisterSource.NumberWidth, value); }
			}

			public bool FlagA
			{
				// The single flag byte after the five numbers, reserved by the + 1 in
				// CountersOffset's allocation.
				get { return this.source.ReadFlag(CountersOffset + 5 * RegisterSource.NumberWidth); }
				set { this.source.WriteFlag(CountersOffset + 5 * RegisterSource.NumberWidth, value); }
			}
		}

		/// <summary>
		/// The sixteen policy settings, A to P, in that order.
		/// </summary>
		internal sealed class PolicyRegisters
		{
			private readonly RegisterSource source;

			public PolicyRegisters(RegisterSource source)
			{
				this.source = source;
			}

			/// <summary>
			/// setting runs 0 to 15, so setting 3 starts at 3 × NumberWidth.
			/// </summary>
			private int Get(int setting) { return this.source.ReadInt(PolicySettingsOffset + setting * RegisterSource.NumberWidth); }
			private void Set(int setting, int value) { this.source.WriteInt(PolicySettingsOffset + setting * RegisterSource.NumberWidth, value); }

			/// <summary>
			/// Settings A to P map to indexes 0 to 15 in letter order.
			/// </summary>
			public int SettingA { get { return this.Get(0); } set { this.Set(0, value); } }
			public int SettingB { get { return this.Get(1); } set { this.Set(1, value); } }
			public int SettingC { get { return this.Get(2); } set { this.Set(2, value); } }
			public int SettingD { get { return this.Get(3); } set { this.Set(3, value); } }
			public int SettingE { get { return this.Get(4); } set { this.Set(4, value); } }
			public int SettingF { get { return this.Get(5); } set { this.Set(5, value); } }
			public int SettingG { get { return this.Get(6); } set { this.Set(6, value); } }
			public int SettingH { get { return this.Get(7); } set { this.Set(7, value); } }
			public int SettingI { get { return this.Get(8); } set { this.Set(8, value); } }
			public int SettingJ { get { return this.Get(9); } set { this.Set(9, value); } }
			public int SettingK { get { return this.Get(10); } set { this.Set(10, value); } }
			public int SettingL { get { return this.Get(11); } set { this.Set(11, value); } }
			public int SettingM { get { return this.Get(12); } set { this.Set(12, value); } }
			public int SettingN { get { return this.Get(13); } set { this.Set(13, value); } }
			public int SettingO { get { return this.Get(14); } set { this.Set(14, value); } }
			public int SettingP { get { return this.Get(15); } set { this.Set(15, value); } }
		}
	}
}
