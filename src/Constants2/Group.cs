namespace Constants2
{
    /// <summary>
    /// Off is 0, so a default Group reads as Off.
    /// </summary>
    public enum Group
    {
        Off,
        First,
        Second,
        Third,
    }
}
