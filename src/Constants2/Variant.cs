namespace Constants2
{
    /// <summary>
    /// First to Third are 0 to 2; First is the default.
    /// </summary>
    public enum Variant
    {
        First,
        Second,
        Third,
    }
}
