namespace Constants2
{
    /// <summary>
    /// Off is 0 and the default; Low to High rise from 1 to 3.
    /// </summary>
    public enum Level
    {
        Off,
        Low,
        Medium,
        High,
    }
}
