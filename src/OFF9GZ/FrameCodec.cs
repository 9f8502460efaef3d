/*
 * Escapes and unescapes payload bytes and reads fixed-position fields from a received frame.
 */
using System.Collections.Generic;
using System.Linq;

namespace OFF9GZ
{
	internal static class FrameCodec
	{
		public static IEnumerable<byte> Escape(IEnumerable<byte> bytes)
		{
			var result = new List<byte>();

			foreach (var data in bytes)
			{
				// Bytes 250 to 255 become 0xFF followed by their low nibble; for example, 0xFD
				// becomes 0xFF 0x0D.
				if (250 <= data)
				{
					result.AddRange(new byte[] { 0xFF, (byte)(data & 0x0F) });
				}
				else
				{
					result.Add(data);
				}
			}

			return result;
		}

		public static IEnumerable<byte> Unescape(IEnumerable<byte> bytes)
		{
			// リストに追加する必要があるため、このようにしている
			var result = new List<byte>();

			// Set by an 0xFF marker; the next byte is restored by OR-ing it with 0xF0, so 0x0D
			// becomes 0xFD again.
			var flag = false;
			foreach (var data in bytes)
			{
				if (data == 0xFF)
				{
					flag = true;
				}
				else if (flag)
				{
					result.Add((byte)(0xF0 | data));
					flag = false;
				}
				else
				{
					result.Add(data);
				}
			}

			return result;
		}

		public static byte ReadSender(IEnumerable<byte> bytes) => bytes.ElementAt(2);

		public static byte ReadReceiver(IEnumerable<byte> bytes) => bytes.ElementAt(1);

		public static byte ReadCommand(IEnumerable<byte> bytes) => bytes.ElementAt(3);

		/// <summary>
		/// Drops the header and three field bytes at the front and the footer at the end; the input
		/// needs at least five bytes.
		/// </summary>
		public static IEnumerable<byte> ReadPayloadBytes(IEnumerable<byte> bytes)
			=> bytes.Skip(4).Take(bytes.Count() - 4 - 1);
	}
}
