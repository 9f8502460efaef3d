namespace Constants2
{
    /// <summary>
    /// First to Fourth are 0 to 3; First is the default.
    /// </summary>
    public enum Stage
    {
        First,
        Second,
        Third,
        Fourth,
    }
}
