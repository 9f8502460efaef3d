namespace OFF9GZ
{
    /// <summary>
    /// The job a session was started for; MapCommandToState turns it into the session's first state.
    /// </summary>
    internal enum Severity
    {
        Query,
        Upload,
        Write,
        Batch,
        Request
    }
}
