/*
 * Represents one framed message with sender, receiver, command and payload, and converts it to and
 * from bytes. Parse reads the fields by fixed position through FrameCodec and unescapes the
 * payload. Serialize writes a two-byte 0xFE header, receiver, sender, command, the escaped payload
 * and a 0xFD footer. The string Create overload turns hex text into payload bytes before building
 * the frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Bindings;

namespace OFF9GZ
{
	internal sealed class Frame
	{
		/// 受信データの送信元ID
		private readonly byte sender;
		/// 受信データの宛先ID
		private readonly byte receiver;
		/// 受信データのコマンド
		private readonly byte command;
		/// データフィールドのバイト列
		private readonly IReadOnlyList<byte> payload;

		public byte GetSender() => this.sender;

		public byte GetReceiver() => this.receiver;

		public byte GetCommand() => this.command;

		public IReadOnlyList<byte> GetPayload() => this.payload;

		/// <summary>
		/// Returns an empty list for null, empty or whitespace text. Otherwise it removes the
		/// Messages2.fjc text and parses every match of the Messages2.Δ pattern as base 16. The
		/// cast to byte keeps only the low eight bits.
		/// </summary>
		private static IEnumerable<byte> ParseHex(string text)
		{
			// リストに追加をしてIEnumerable<byte>型に変換する必要があるため、このようにしている
			var result = new List<byte>();
			if (!string.IsNullOrWhiteSpace(text))
			{
				// データフィールドが存在する
				foreach (Match match in Regex.Matches(text.Replace(Messages2.fjc(), string.Empty), Messages2.Δ()))
				{
					result.Add((byte)Convert.ToInt32(match.Value, 16));
				}
			}

			return result;
		}

		private Frame(byte command, IEnumerable<byte> payload, byte sender, byte receiver)
		{
			this.command = command;
			// Copied to an array, so the frame does not change if the source sequence does.
			this.payload = payload.ToArray();
			this.sender = sender;
			this.receiver = receiver;
		}

		/// <summary>
		/// TH94C3Sのコマンドのデータ形式に則ってデータを作成する
		/// </summary>
		/// <param name="command">コマンド</param>
		/// <param name="payload">データフィールド</param>
		/// <param name="sender">送信元ID</param>
		/// <param name="receiver">宛先ID</param>
		/// <returns>THコマンドデータ</returns>
		public static Frame Create(byte command, IEnumerable<byte> payload, byte sender, byte receiver)
			=> new Frame(command, payload, sender, receiver);

		public static Frame Create(byte command, string payload, byte sender, byte receiver)
			=> Create(command, ParseHex(payload), sender, receiver);

		/// <summary>
		/// Expects a single leading 0xFE, as FrameReader leaves it: index 1 is the receiver, 2 the
		/// sender, 3 the command, and the payload runs up to the last byte.
		/// </summary>
		public static Frame Parse(IEnumerable<byte> bytes)
		{
			byte command = FrameCodec.ReadCommand(bytes);
			IEnumerable<byte> payload = FrameCodec.Unescape(FrameCodec.ReadPayloadBytes(bytes));
			byte sender = FrameCodec.ReadSender(bytes);
			byte receiver = FrameCodec.ReadReceiver(bytes);

			return new Frame(command, payload, sender, receiver);
		}

		/// <summary>
		/// After escaping, the payload holds only bytes below 250, 0xFF markers and low nibbles, so
		/// 0xFE and 0xFD appear only as header and footer.
		/// </summary>
		public static byte[] Serialize(Frame frame)
		{
			// ヘッダを挿入
			var result =
				new List<byte> {
					0xFE,
					0xFE,
					frame.GetReceiver(),
					frame.GetSender(),
					frame.GetCommand(),
				};

			// データフィールドを挿入
			result.AddRange(FrameCodec.Escape(frame.GetPayload()));

			// フッタを挿入
			result.Add(0xFD);

			return result.ToArray();
		}
	}
}
