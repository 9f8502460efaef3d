/*
 * Sends a list of commands one after another in one session and gathers their replies. SendBatch
 * loads the queue and polls Step. The overridden mapping sends the batch start, and each finished
 * command, back to SendNext. SendNext loads the next command through SetRequest and hands control
 * to the inherited send and receive states. A send failure ends the whole batch with
 * CommunicationError, and the commands still pending are not sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataModel;

namespace OFF9GZ
{
  /// <summary>
  /// One batch entry that cannot change after construction: command byte, payload, and whether a
  /// reply is awaited.
  /// </summary>
  internal sealed class ScheduledCommand
  {
    private readonly byte command;
    private readonly IReadOnlyCollection<byte> payload;
    private readonly bool expectResponse;

    public byte GetCommand() => this.command;

    public IReadOnlyCollection<byte> GetPayload() => this.payload;

    public bool GetExpectResponse() => this.expectResponse;

    public ScheduledCommand(byte command, IEnumerable<byte> payload, bool expectResponse)
    {
      this.command = command;
      // Copied to an array, so later changes to the caller's sequence do not alter the command.
      this.payload = payload.ToArray();
      this.expectResponse = expectResponse;
    }
  }

  /// <remarks>
  /// 複数のメッセージの要求
  /// </remarks>
  internal class BatchSession : ProtocolSession
  {
    /// <summary>
    /// Null until SendBatch runs; SendNext consumes it from the front.
    /// </summary>
    private List<ScheduledCommand> pending;

    public BatchSession(int portNumber, int baudRate, int deviceType, int deviceVersion, bool flag) : base(portNumber, baudRate, deviceType, deviceVersion, flag) { }

    /// <summary>
    /// The caller's commands are copied once into pending; Severity.Batch maps to the
    /// SendingNextBatchCommand state that dispatches them.
    /// </summary>
    public ByteBuffer SendBatch(IEnumerable<ScheduledCommand> commands)
    {
      this.SetResult(new ByteBuffer());
      // When the session is not idle, nothing is sent and the new empty ByteBuffer is returned.
      if (this.IsIdle())
      {
        this.StartPhase(Severity.Batch);
        this.pending = commands.ToList();

        // Step is polled every 10 ms while it returns true.
        while (this.Step())
        {
          Thread.Sleep(10);
        }
      }

      return this.GetResult() as ByteBuffer;
    }

    protected override Channel MapCommandToState(Severity severity)
      => ((severity == Severity.Batch)
        ? Channel.SendingNextBatchCommand
        : base.MapCommandToState(severity));

    protected override Channel RunState(Channel state)
      => (state == Channel.SendingNextBatchCommand ? this.SendNext() : base.RunState(state));

    /// <summary>
    /// Takes commands in order and sends each through SendingRequest; the same buffer collects
    /// every reply. An empty list finishes at once with Tier.None.
    /// </summary>
    private Channel SendNext()
    {
      if (this.pending.Any())
      {
        // Taking First and then RemoveAt(0) sends the commands in the caller's order.
        var message = this.pending.First();
        this.pending.RemoveAt(0);

        this.SetRequest(message.GetCommand(), message.GetPayload(), message.GetExpectResponse());
        return Channel.SendingRequest;
      }

      // 要求終了
      this.GetResult().SetResultCode(Tier.None);
      return Channel.Finished;
    }

    /// <summary>
    /// Without an awaited reply, the next command is sent straight away instead of ending the
    /// session as the base class does.
    /// </summary>
    protected override Channel ResolveAfterHandshake()
      => (this.GetExpectResponse() ? Channel.AwaitingResponse : Channel.SendingNextBatchCommand);

    /// <summary>
    /// Runs after a reply has been decoded and appended. Returning to SendingNextBatchCommand lets
    /// replies from later commands accumulate in the same ByteBuffer instead of ending the session.
    /// </summary>
    protected override Channel FailResponse(Channel state)
      => Channel.SendingNextBatchCommand;
  }
}
