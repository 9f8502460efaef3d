/*
 * Drives one request and reply exchange as a state machine on DeviceSession. SendRequest stores
 * the command through SetRequest, starts the Request phase, and polls Step. RunState sends the
 * frame in SendingRequest and, if a reply is expected, polls in AwaitingResponse until a valid
 * reply is decoded into the ByteBuffer result. The request body is hex text built by BuildHeader
 * and PayloadToHex, and the reply's data field is hex text decoded back to bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Bindings;
using DataModel;

namespace OFF9GZ
{
  internal class ProtocolSession : DeviceSession
  {
    private byte command = 0xFF;
    /// <summary>
    /// データフィールド
    /// </summary>
    private byte[] payload;
    /// <summary>
    /// 処理を続けるか
    /// </summary>
    /// <remarks>
    /// true: 応答を受信する
    ///
    /// false: 終了する
    /// </remarks>
    private bool expectResponse;
    /// <summary>
    /// Number of hex characters expected in the reply's data field: two per payload byte.
    /// </summary>
    private int expectedLength;

    protected byte GetCommand() => this.command;

    protected void SetCommand(byte value) => this.command = value;

    protected IReadOnlyList<byte> GetPayload() => this.payload;

    protected bool GetExpectResponse() => this.expectResponse;

    protected void SetExpectResponse(bool value) => this.expectResponse = value;

    protected int GetExpectedLength() => this.expectedLength;

    protected void SetExpectedLength(int value) => this.expectedLength = value;

    public ProtocolSession(int portNumber, int baudRate, int deviceType, int deviceVersion, bool flag) : base(portNumber, baudRate, deviceType, deviceVersion, flag)
    { }

    public ByteBuffer SendRequest(byte requestCommand, IEnumerable<byte> requestPayload, bool waitResponse)
    {
      this.SetResult(new ByteBuffer());
      // When the session is not idle, the request is not sent and the empty buffer is returned.
      if (this.IsIdle())
      {
        this.StartPhase(Severity.Request);

        this.SetRequest(requestCommand, requestPayload, waitResponse);

        // Step is polled every 10 ms while it returns true.
        while (this.Step())
        {
          Thread.Sleep(10);
        }
      }

      return this.GetResult() as ByteBuffer;
    }

    public void SetRequest(byte requestCommand, IEnumerable<byte> requestPayload, bool waitResponse)
    {
      this.SetCommand(requestCommand);
      // Public so that BatchSession can load each command into the running session. Example: 3
      // payload bytes give an expected length of 6 characters.
      this.payload = requestPayload.ToArray();
      this.SetExpectResponse(waitResponse);

      // バイト配列をそのまま送信するため、入力値2桁を2byteで前後で分割する
      this.SetExpectedLength(this.GetPayload().Count * 2);
    }

    // 次の状態を決める
    protected override Channel MapCommandToState(Severity severity)
      => severity == Severity.Request
        ? Channel.SendingRequest
        : base.MapCommandToState(severity);

    // 各状態に応じて処理を分けて記述する
    protected override Channel RunState(Channel state)
    {
      switch (state)
      {
        case Channel.SendingRequest:
          return this.SendHandshake();
        case Channel.AwaitingResponse:
          return this.ReceiveResponse(state);
        default:
          return base.RunState(state);
      }
    }

    /// <returns>
    /// 次の状態
    /// </returns>
    protected Channel SendHandshake()
    {
      // Header and payload are joined as text; Frame.Create then parses that text into payload
      // bytes.
      var data =
        this.BuildHeader() + this.PayloadToHex();

      // Sent with sender 0xEF and receiver 0xEE; ReceiveResponse accepts only frames that have
      // these IDs swapped back and command 0xE8.
      var send = Frame.Create(0xE8, data, 0xEF, 0xEE);

      try
      {
        this.port.SendFrame(send);
      }
      catch (Exception exception)
      when (exception is LinkException || exception is IOException || exception is TimeoutException || exception is InvalidOperationException)
      {
        // 送信失敗
        this.GetResult().SetResultCode(Tier.CommunicationError);
        // Any of these send failures ends the session at once with CommunicationError.
        return Channel.Finished;
      }

      // 正しく応答が送られてこないことがあり得るのでWaitを無限ループさせないために
      // Messageの送信は繰り返さない
      return this.ResolveAfterHandshake();
    }

    /// <summary>
    /// Without an awaited reply, the session finishes right after sending with Tier.None.
    /// </summary>
    protected virtual Channel ResolveAfterHandshake()
    {
      if (this.GetExpectResponse())
        return Channel.AwaitingResponse;

      // 要求終了
      this.GetResult().SetResultCode(Tier.None);
      return Channel.Finished;
    }

    /// <summary>
    /// Formats deviceType, deviceVersion and the command with the Messages2.Ψ format string.
    /// </summary>
    private string BuildHeader() => string.Format(CultureInfo.InvariantCulture, Messages2.Ψ(), this.deviceType, this.deviceVersion, this.GetCommand());

    protected virtual string PayloadToHex()
    {
      string result = "";
      foreach (var data in this.GetPayload())
      {
        // Each byte becomes two character codes, high nibble first: 0 to 9 map to 48 to 57, and 10
        // to 15 map to 65 to 70. For example, 0x3C gives 51 and 67.
        result += string.Format(CultureInfo.InvariantCulture, Messages2.Χ(), (data >> 4) < 10 ? (data >> 4) + 48 : (data >> 4) + 65 - 10, ((data & 0x0F) < 10) ? (data & 0x0F) + 48 : (data & 0x0F) + 65 - 10);
      }

      return result;
    }

    /// <returns>
    /// 次の状態
    /// </returns>
    private Channel ReceiveResponse(Channel state)
    {
      // Rsp + AA + MM + cmdcode
      int count = 5 + this.GetExpectedLength();
      // The reply needs at least 5 plus the expected length payload bytes. Its first two bytes
      // must equal deviceType's high and low byte; for example, 0x1234 needs 0x12 and then 0x34.
      Frame receive = this.port.ReceiveFrame();

      // Null means no complete frame yet; the state is returned unchanged, so the next Step polls
      // again.
      if (receive == null)
        return state;
      else if (
        receive.GetPayload().Count < count ||
        receive.GetReceiver() != 0xEF ||
        receive.GetSender() != 0xEE ||
        receive.GetCommand() != 0xE8 ||
        receive.GetPayload()[0] != this.deviceType / 256 ||
        receive.GetPayload()[1] != this.deviceType % 256)
      {
        // A bad frame records InvalidResponse but keeps waiting; a later valid reply replaces the
        // code when the session finishes normally.
        this.GetResult().SetResultCode(Tier.InvalidResponse);
        return state;
      }

      // データフィールドの確認
      (var data, var flag) =
        DecodeHex(receive.GetPayload().Skip(5).ToList(), this.GetExpectedLength());

      // A character that is not hex also keeps the state waiting for another reply.
      if (flag)
      {
        this.GetResult().SetResultCode(Tier.InvalidResponse);
        return state;
      }

      (this.GetResult() as ByteBuffer).AppendBytes(data);

      // Decoded bytes are appended rather than replacing earlier ones, so a subclass that loops
      // back gathers several replies in one buffer.
      return this.FailResponse(state);
    }

    /// <summary>
    /// Runs after a reply has been decoded and appended; the base version ends the session with
    /// Tier.None.
    /// </summary>
    protected virtual Channel FailResponse(Channel state)
    {
      // 要求終了
      this.GetResult().SetResultCode(Tier.None);
      return Channel.Finished;
    }

    /// <summary>
    /// Reads length characters as pairs of upper-case hex digits; for example, '3' and 'F' give
    /// 0x3F, and lower-case letters count as invalid. Stops at the first invalid character and
    /// returns the bytes decoded so far with the flag set to true. The caller's length check
    /// ensures there are enough characters.
    /// </summary>
    private static (byte[], bool) DecodeHex(List<byte> source, int length)
    {
      var result = new List<byte>();
      bool flag = false;
      // 2桁 < データフィールドのバイト数
      for (int index = 0; index < length; index += 2)
      {
        int value;

        if (0x30 <= source[index] && source[index] <= 0x39)// '0'～'9'
        {
          value = (source[index] - 0x30) << 4;
        }
        else if (0x41 <= source[index] && source[index] <= 0x46)// 'A'～'F'
        {
          value = ((source[index] - 0x41) + 10) << 4;
        }
        else// 無効な文字
        {
          flag = true;
          break;
        }

        if (0x30 <= source[index + 1] && source[index + 1] <= 0x39)
        {
          value += source[index + 1] - 0x30;
        }
        else if (0x41 <= source[index + 1] && source[index + 1] <= 0x46)
        {
          value += (source[index + 1] - 0x41) + 10;
        }
        else
        {
          flag = true;
          break;
        }

        result.Add((byte)value);
      }

      return (result.ToArray(), flag);
    }
  }
}
