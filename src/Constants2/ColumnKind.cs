namespace Constants2
{
    /// <summary>
    /// The slot kinds. DocumentController casts a preset slot number (7 to 13) to ColumnKind, and
    /// IsTerminalState tests 7, 12 and 13.
    /// </summary>
    public enum ColumnKind
    {
        Column7 = 7,
        Column8 = 8,
        Column9 = 9,
        Column10 = 10,
        Column11 = 11,
        Column12 = 12,
        Column13 = 13,
        SpecialA,
        SpecialB,
        SpecialC,
        SpecialD,
    }
}
