namespace Constants2
{
    /// <summary>
    /// Item0 to Item15 equal 0 to 15; inserting a member shifts later values.
    /// </summary>
    public enum Index16
    {
        Item0,
        Item1,
        Item2,
        Item3,
        Item4,
        Item5,
        Item6,
        Item7,
        Item8,
        Item9,
        Item10,
        Item11,
        Item12,
        Item13,
        Item14,
        Item15,
    }
}
