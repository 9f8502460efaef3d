namespace Constants2
{
    /// <summary>
    /// Sizes, limits and choice values shared by the register image, the sheets and the file
    /// format. Where a name stands for the same value as another, it is defined from it.
    /// </summary>
    public static class ColumnSet
    {
        // The device memory image. FirmwareUploader reads two address bytes per E4 block and
        // HexImageFile four hex digits per record address, so an address is 0x0000 to 0xFFFF.
        public const int MemoryImageSize = 0x10000;

        // DocumentController.Blocks: the one range Save writes and Load expects, the whole image.
        public const int SavedRangeStart = 0x0000;
        public const int ImageLastAddress = MemoryImageSize - 1;

        // HexImageFile header: four hex digits each for the process id and the record length; the
        // values are the ones ReadHeader's comment gives (00120040).
        public const int ProcessId = 0x12;
        public const int RecordLength = 0x40;

        // HexImageFile ROM size line: the size of the image the file holds.
        public const int RomSize = MemoryImageSize;

        // Key ids: KeysPerCode keys for each KeyCodes value, then ExtraCount extended ids from
        // BaseOffset on (FormatValue, FormatKeyLabel, ModeTextConverter). The group tables show
        // KeyCodes x KeyRepeat + ExtraRows rows, one per id the registry holds (LimitSum), and
        // Presenter.SendIndex sends an extended id as one byte, so ExtraCount is at most 256.
        public const uint KeysPerCode = 100u;
        public const uint KeyRepeat = KeysPerCode;
        public const uint BaseOffset = 3u * KeysPerCode;
        public const uint CustomNameBase = BaseOffset;
        public const uint SpecialBase = BaseOffset;
        public const uint ExtraCount = 100u;
        public const uint ExtraRows = ExtraCount;
        public const uint ExtendedCount = ExtraCount;

        // The mode value that makes FormatKeyLabel use the suffix form (no code fixes it), and the
        // three-suffix group that SendIndex regroups by (ModeTextConverter cycles three suffixes).
        public const int SuffixMode = 1;
        public const int GroupSize = 3;

        // Level 0 is the primary group, 1 the secondary, 2 the tertiary (StoreCurrentValue).
        public const int PrimaryLevel = 0;
        public const int SecondaryLevel = 1;
        public const int TertiaryLevel = 2;

        // Slots per ChannelType: with the ChannelType bases 1, 101 ... 901 a hashed slot runs from
        // 1 to 1000, the range IsSlotOutOfRange accepts. MaskLow needs more than 31.
        public const uint PerTypeCount = 100u;

        // Category entries (Categories); the index sheet shows those from FirstShownCategory on. Every
        // entry the registry holds is checked (IsLowValue) and only that sheet shows them, so the
        // sheet starts at entry 0; its label counts from 1 through FirstShownCategory - 1, which wraps
        // only at run time (not const). No code fixes the count.
        public static readonly uint FirstShownCategory = 0u;
        public const uint CategoryCount = 11u;

        // Table sizes no code fixes. Each sheet loop and the registry entries it reads use one of
        // these; all are 10, the size the registry gives its own file table (BaseCount).
        public const uint RowCount = 10u;
        public const uint ColumnCount = 10u;
        public const uint LinkedColumnCount = 10u;
        public const uint SlotColumn = 10u;
        public const uint LinkedSlotColumn = 10u;
        public const uint NumberedGridRows = 10u;
        public const uint CountedGridRows = 10u;
        public const uint ScoreSheetRows = 10u;
        public const uint RankedSheetRows = 10u;
        public const uint CounterRows = 10u;

        // Schedule passes over SlotCodes (multiples of 1000): 60 values per code, so the skip of
        // values 29 to 59 modulo 1000 in BuildSchedule falls inside each pass.
        public const uint ScheduleRepeat = 60u;

        // TenthsConverter stores ten times the displayed unit, so every value it produces is a
        // multiple of this step.
        public const int Step = 10;

        // ClampToLimitMin: the range of its comment, 0 to 100. ClampToLimitMax and the other
        // ranges no code fixes span one register byte, like the registry's own ByteMax (255).
        public const int LimitLower = 0;
        public const int LimitUpper = 100;
        public const int RangeLower = 0;
        public const int RangeUpper = 255;
        public const int Minimum = 0;
        public const int Maximum = 255;
        public const int MinLevel = 0;
        public const int MaxLevel = 255;
        public const int Field104Minimum = 0;
        public const int Field104Maximum = 255;
        public const int Field105Minimum = 0;
        public const int Field105Maximum = 255;
        public const int Field107Minimum = 0;
        public const int Field107Maximum = 255;
        public const int Field110Minimum = 0;
        public const int Field110Maximum = 255;
        public const int Field112Minimum = 0;
        public const int Field112Maximum = 255;
        public const int Field114Minimum = 0;
        public const int Field114Maximum = 255;

        // IsStateA/B/C: the state value that counts as active. IsCounterBReached: the total at
        // which the counter is full, the top of a register byte.
        public const int ActiveState = 1;
        public const int CounterLimit = 255;

        // Stored values of the two- and three-way choice lists (DescriptorTable Code20 to Code48),
        // in the order the lists give them.
        public const int Column20A = 0;
        public const int Column20B = 1;
        public const int Column21A = 0;
        public const int Column21B = 1;
        public const int Column22A = 0;
        public const int Column22B = 1;
        public const int Column22C = 2;
        public const int Column26A = 0;
        public const int Column26B = 1;
        public const int Column29A = 0;
        public const int Column29B = 1;
        public const int Column37A = 0;
        public const int Column37B = 1;
        public const int Column40A = 0;
        public const int Column40B = 1;
        public const int Column48A = 0;
        public const int Column48B = 1;
    }
}
