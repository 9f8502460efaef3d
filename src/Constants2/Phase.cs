namespace Constants2
{
    /// <summary>
    /// Off is 0, On 1, Normal 2; a default Phase is Off.
    /// </summary>
    public enum Phase
    {
        Off,
        On,
        Normal,
    }
}
