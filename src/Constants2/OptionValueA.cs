namespace Constants2
{
    /// <summary>
    /// First is 0 and the default; Second is 1.
    /// </summary>
    public enum OptionValueA
    {
        First,
        Second,
    }
}
