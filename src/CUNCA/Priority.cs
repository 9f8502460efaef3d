namespace CUNCA
{
    /// <summary>
    /// Result of reading or writing a parameter file; ErrorReporter shows a text for every code but None.
    /// </summary>
    public enum Priority
    {
        None,
        IoError,
        Unexpected,
        High,
        LengthMismatch,
        Critical,
        InvalidFormat,
        Blocked,
        OutOfRange,
        ReadOnly
    }
}
