namespace Constants2
{
    /// <summary>
    /// Ten types (the table of length 10 in HashSlot's comment), ColumnSet.PerTypeCount apart, so
    /// the hashed slots run from 1 to 1000.
    /// </summary>
    public enum ChannelType
    {
        Type0 = 1,
        Type1 = 101,
        Type2 = 201,
        Type3 = 301,
        Type4 = 401,
        Type5 = 501,
        Type6 = 601,
        Type7 = 701,
        Type8 = 801,
        Type9 = 901,
    }
}
