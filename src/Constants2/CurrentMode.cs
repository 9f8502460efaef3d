namespace Constants2
{
    /// <summary>
    /// No members, so every value, the default 0 included, is unnamed.
    /// </summary>
    public enum CurrentMode
    {
    }
}
