namespace Constants2
{
    /// <summary>
    /// CANCELLED is 0, so an unset Notation reads as CANCELLED.
    /// </summary>
    public enum Notation
    {
        CANCELLED,
        DIGIT,
        ALPHABET,
    }
}
