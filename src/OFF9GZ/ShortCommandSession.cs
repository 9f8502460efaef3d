/*
 * Sends one command carrying a 16-bit value and does not wait for a reply. SendShortCommand splits
 * the value into two bytes and passes them to SetRequest with waitResponse false, so the inherited
 * states finish with Tier.None right after sending. PayloadToHex is replaced to pad the payload
 * with 0x30 bytes and format each byte with Messages2.ham.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bindings;
using DataModel;

namespace OFF9GZ
{
  internal class ShortCommandSession : ProtocolSession
  {
    public ShortCommandSession(int portNumber, int baudRate, int deviceType, int deviceVersion, bool flag) : base(portNumber, baudRate, deviceType, deviceVersion, flag) { }

    public ByteBuffer SendShortCommand(byte requestCommand, int value)
    {
      this.SetResult(new ByteBuffer());
      if (this.IsIdle())
      {
        this.StartPhase(Severity.Request);
        // High byte first, then low byte; for example, 0x1234 gives 0x12 and 0x34, and bits above
        // 16 are discarded.
        var data = new List<byte>
        {
          (byte)((value & 0xFF00) >> 8),
          (byte)(value & 0xFF)
        };

        this.SetRequest(requestCommand, data, false);

        while (this.Step())
        {
          Thread.Sleep(10);
        }
      }

      return this.GetResult() as ByteBuffer;
    }

    protected override string PayloadToHex()
    {
      var data = this.GetPayload().ToList();

      // Pads one-byte payloads with two leading 0x30 bytes and two-byte payloads with one, so
      // SendShortCommand's payload becomes 0x30, high byte, low byte.
      switch (this.GetPayload().Count)
      {
        case 1:
          data.Insert(0, 0x30);
          data.Insert(1, 0x30);
          break;
        case 2:
          data.Insert(0, 0x30);
          break;
        default:
          break;
      }

      // Each byte is formatted with Messages2.ham, the results are joined by Messages2.fjc, and
      // trailing whitespace is trimmed.
      return string.Join(Messages2.fjc(), data.Select(item => item.ToString(Messages2.ham()))).TrimEnd();
    }
  }
}
