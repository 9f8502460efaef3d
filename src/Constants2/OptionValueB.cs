namespace Constants2
{
    /// <summary>
    /// Off is 0 and On is 1, so the default is Off.
    /// </summary>
    public enum OptionValueB
    {
        Off,
        On,
    }
}
