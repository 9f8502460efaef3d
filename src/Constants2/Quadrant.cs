namespace Constants2
{
    /// <summary>
    /// Each value is the index of its PositionText (DescriptorTable.BuildCode32).
    /// </summary>
    public enum Quadrant
    {
        First,
        Second,
        Third,
        Fourth,
    }
}
