namespace Constants2
{
    /// <summary>
    /// No members; any value, the default 0 included, is unnamed.
    /// </summary>
    public enum PolicyMode
    {
    }
}
