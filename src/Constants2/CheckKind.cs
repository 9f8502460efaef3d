namespace Constants2
{
    /// <summary>
    /// GetAllCheckResults drops Extra, and ApplyCheck and AllChecksPass take a result's position
    /// as its kind, so the kept kinds are 0, 1 and 2 and Extra comes after them.
    /// </summary>
    public enum CheckKind
    {
        Main,
        Always,
        Secondary,
        Extra,
    }
}
