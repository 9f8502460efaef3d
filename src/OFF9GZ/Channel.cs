namespace OFF9GZ
{
    /// <summary>
    /// State of the DeviceSession loop; Idle is the default value, and Finished is the state that
    /// ends the session.
    /// </summary>
    internal enum Channel
    {
        Idle,
        Starting,
        OpeningPort,
        Finished,
        Disconnecting,
        SendingQuery,
        AwaitingInfo,
        SendingUploadRequest,
        ReceivingUploadBlocks,
        SendingWriteRequest,
        SendingWriteBlocks,
        SendingWriteEnd,
        AwaitingWriteReply,
        SendingNextBatchCommand,
        SendingRequest,
        AwaitingResponse
    }
}
