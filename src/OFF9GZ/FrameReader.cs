/*
 * Turns the serial link's byte stream into Frame objects. Received bytes pass through receiveQueue
 * and are assembled in frameQueue from a 0xFE header to a 0xFD footer. Incomplete frames and
 * unread bytes stay queued between ReceiveFrame calls. Sending a frame clears both queues, so
 * bytes left from earlier traffic are discarded before each request.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OFF9GZ
{
	internal sealed class FrameReader : System.IDisposable
	{
		/// バッファのバイト容量
		private const int BufferSize = 1024;
		/// コマンドデータの最大バイト容量
		private const int MaxFrameSize = 522;
		/// バッファ
		private readonly byte[] buffer = new byte[BufferSize];
		/// 受信データの受信バッファ
		private readonly Queue<byte> receiveQueue = new Queue<byte>();
		/// 受信データの生成中バッファ
		private readonly Queue<byte> frameQueue = new Queue<byte>();
		/// USB-COMクラス
		private readonly SerialLink link = new SerialLink();

		/// <summary>
		/// Reads at most target.Length bytes; a zero or negative count adds nothing.
		/// </summary>
		private void FillQueue(Queue<byte> queue, byte[] target)
		{
			var count = this.link.Read(target);
			if (count <= 0)
				return;

			foreach (var data in target.Take(count))
			{
				queue.Enqueue(data);
			}
		}

		public bool IsDrained() => this.link.IsDrained();

		public bool Configure(int portNumber, int baudRate, bool flag) => this.link.Open(portNumber, baudRate, flag);

		public void Disconnect()
		{
			try
			{
				this.link.Close();
			}
			// スレッドから呼び出されているので例外を投げて終了する
			catch (IOException)
			{
				// Passes the exception to the caller, while the finally block still empties both
				// queues.
				throw;
			}
			finally
			{
				this.receiveQueue.Clear();
				this.frameQueue.Clear();
			}
		}

		public void SendFrame(Frame frame)
		{
			this.receiveQueue.Clear();
			this.frameQueue.Clear();

			byte[] data = Frame.Serialize(frame);
			this.link.Write(data);
		}

		/// <summary>
		/// Returns the first complete frame found, or null when the available bytes do not yet
		/// finish one.
		/// </summary>
		public Frame ReceiveFrame()
		{
			this.FillQueue(this.receiveQueue, this.buffer);

			while (this.receiveQueue.Any())
			{
				var data = this.receiveQueue.Dequeue();
				// ヘッダ
				if (data == 0xFE)
				{
					// 上書き
					this.frameQueue.Clear();
					// Each 0xFE restarts the frame, so the doubled header leaves a single 0xFE at
					// index 0, matching FrameCodec's positions.
					this.frameQueue.Enqueue(data);
				}
				// バッファ全体が存在するか
				else if (this.frameQueue.Any())
				{
					// Bytes that arrive before any header fall through both branches and are
					// dropped.
					this.frameQueue.Enqueue(data);
					// フッタ
					if (data == 0xFD)
					{
						// データの形式チェック
						var result = Frame.Parse(this.frameQueue);
						this.frameQueue.Clear();
						// Bytes after the footer remain in receiveQueue for the next call.
						return result;
					}
				}
			}

			return null;
		}

		public void Dispose() => this.link.Dispose();
	}
}
