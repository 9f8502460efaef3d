namespace OFF9GZ
{
    /// <summary>
    /// Result code of a device session; ErrorReporter maps each one to its message, so every value
    /// is distinct.
    /// </summary>
    public enum Tier
    {
        None,
        BlockReceived,
        PortOpenFailed,
        Tier3,
        CommunicationError,
        Timeout,
        InvalidResponse,
        BlockCountMismatch,
        MissingData,
        AddressOutOfRange,
        WriteNotAcknowledged,
        DeviceTypeMismatch,
        DeviceVersionMismatch,
        SettingsHaveWarnings,
        Tier14,
        ImageValidationFailed,
        ReadOnlyMode,
        Tier17,
        CompareMismatch
    }
}
