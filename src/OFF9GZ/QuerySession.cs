/*
 * Asks the device for its type, version and extra data and returns them in a FileRecord. QueryInfo
 * starts the Query phase and polls Step. SendQuery sends a 0xE0 frame whose body is deviceType and
 * deviceVersion formatted with Messages2.Π. ReceiveInfo then polls for a 0xE1 reply and fills the
 * record. I/O failures on send or receive end the session with CommunicationError, while malformed
 * replies keep it waiting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Bindings;
using DataModel;

namespace OFF9GZ
{
	internal class QuerySession : DeviceSession
	{
		public QuerySession(int portNumber, int baudRate, int deviceType, int deviceVersion, bool flag) : base(portNumber, baudRate, deviceType, deviceVersion, flag) { }

		public FileRecord QueryInfo()
		{
			this.SetResult(new FileRecord());
			// If the session is not idle, the empty FileRecord is returned without sending.
			if (this.IsIdle())
			{
				this.StartPhase(Severity.Query);

				while (this.Step())
				{
					Thread.Sleep(10);
				}
			}

			return this.GetResult() as FileRecord;
		}

		protected override Channel MapCommandToState(Severity severity)
			=> severity == Severity.Query
				? Channel.SendingQuery
				: base.MapCommandToState(severity);

		protected override Channel RunState(Channel state)
		{
			switch (state)
			{
				case Channel.SendingQuery:
					return this.SendQuery();
				case Channel.AwaitingInfo:
					return this.ReceiveInfo(state);
				default:
					return base.RunState(state);
			}
		}

		private Channel SendQuery()
		{
			var data = string.Format(CultureInfo.InvariantCulture, Messages2.Π(), this.deviceType, this.deviceVersion);

			// Uses the same sender and receiver IDs as ProtocolSession; ReceiveInfo expects the
			// reply with the two swapped.
			var send = Frame.Create(0xE0, data, 0xEF, 0xEE);

			try
			{
				this.port.SendFrame(send);
			}
			catch (Exception exception)
			when (exception is LinkException || exception is System.IO.IOException || exception is TimeoutException || exception is InvalidOperationException)
			{
				// 送信失敗
				this.GetResult().SetResultCode(Tier.CommunicationError);
				return Channel.Finished;
			}

			return Channel.AwaitingInfo;
		}

		private Channel ReceiveInfo(Channel state)
		{
			Frame receive = null;
			try
			{
				// Null means no complete frame has arrived yet; the state is kept, so Step polls
				// again.
				receive = this.port.ReceiveFrame();
			}
			// 受信のスレッドのみから呼び出されているので、Waitを使用しているユーザはBreakをすることで終了させる。
			catch (System.IO.IOException)
			{
				this.GetResult().SetResultCode(Tier.CommunicationError);
				return Channel.Finished;
			};

			if (receive == null)
				return state;
			else if (
				receive.GetPayload().Count < 4 ||
				receive.GetReceiver() != 0xEF ||
				receive.GetSender() != 0xEE ||
				receive.GetCommand() != 0xE1)
			{
				this.GetResult().SetResultCode(Tier.InvalidResponse);
				return state;
			}

			// Each nibble of the first four bytes must be 0 to 9; for example, 0x12 passes and
			// 0x1A fails.
			for (int i = 0; i < 4; i++)
			{
				if (0x9 < receive.GetPayload()[i] >> 4 || 0x9 < (receive.GetPayload()[i] & 0x0F))
				{
					this.GetResult().SetResultCode(Tier.InvalidResponse);
					return state;
				}
			}

			FileRecord instance = this.GetResult() as FileRecord;

			// Type and version are combined big-endian without BCD conversion, e.g. 0x12 0x34 gives
			// 0x1234: SendQuery sends them as X4 hex text, so their decimal digits are the nibbles.
			instance.SetDeviceType((receive.GetPayload()[0] << 8) + receive.GetPayload()[1]);
			instance.SetDeviceVersion((receive.GetPayload()[2] << 8) + receive.GetPayload()[3]);
			// Bytes after the first four are stored as the record's payload.
			instance.SetPayload(receive.GetPayload().Skip(4));

			// 要求終了
			instance.SetResultCode(Tier.None);
			return Channel.Finished;
		}
	}
}
