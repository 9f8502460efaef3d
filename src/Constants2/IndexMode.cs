namespace Constants2
{
    /// <summary>
    /// Plain, the only member, is 0 and so the default.
    /// </summary>
    public enum IndexMode
    {
        Plain,
    }
}
