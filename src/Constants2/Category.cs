namespace Constants2
{
    /// <summary>
    /// ItemN is N: ShouldApplyRule casts 3, 4 and 15, and IsLowValue takes 0 to 2 as low.
    /// </summary>
    public enum Category
    {
        Item3 = 3,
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
        Item16,
    }
}
