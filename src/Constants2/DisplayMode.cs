namespace Constants2
{
    /// <summary>
    /// Members are 0 to 2; First is the default value.
    /// </summary>
    public enum DisplayMode
    {
        First,
        Second,
        Third,
    }
}
