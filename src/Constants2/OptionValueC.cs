namespace Constants2
{
    /// <summary>
    /// Off is 0, Partial 1, On 2; Partial sits between by value.
    /// </summary>
    public enum OptionValueC
    {
        Off,
        Partial,
        On,
    }
}
