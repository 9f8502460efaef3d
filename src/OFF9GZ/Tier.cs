namespace OFF9GZ
{
    /// <summary>
    /// Result code of a device session; ErrorReporter maps each one to its message, so None and Tier1 to Tier18 are distinct.
    /// </summary>
    public enum Tier
    {
        None,
        Tier1,
        Tier2,
        Tier3,
        Tier4,
        Tier5,
        Tier6,
        Tier7,
        Tier8,
        Tier9,
        Tier10,
        Tier11,
        Tier12,
        Tier13,
        Tier14,
        Tier15,
        Tier16,
        Tier17,
        Tier18,
        CommunicationError = Tier4,
        InvalidResponse = Tier6
    }
}
