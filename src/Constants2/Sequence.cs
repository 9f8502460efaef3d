namespace Constants2
{
    /// <summary>
    /// First is 0 and the default; Other is 2.
    /// </summary>
    public enum Sequence
    {
        First,
        Second,
        Other,
    }
}
