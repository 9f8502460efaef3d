namespace Constants2
{
    /// <summary>
    /// Item0 to Item11 equal 0 to 11, matching the number in each name.
    /// </summary>
    public enum Index12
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
    }
}
