using System;
using System.Text;

namespace Bindings
{
	/// <summary>
	/// The information the device sends with its E1 answer after its type and version. The
	/// fields follow one another: counter, maximum and time stamp (four bytes each, big-endian),
	/// index (two bytes), then the version (8), serial (16), display name (8) and label (8) as
	/// ASCII text padded with zero bytes. The display name and the label are hex digits.
	/// </summary>
	internal sealed class DeviceInfo : IDisposable
	{
		private const int VersionLength = 8;
		private const int SerialLength = 16;
		private const int CodeLength = 8;
		private const int InfoLength = 14 + VersionLength + SerialLength + 2 * CodeLength;

		private bool ready;
		private int counter;
		private int maximum;
		private int timeStamp;
		private int index;
		private string versionText = string.Empty;
		private string serialText = string.Empty;
		private string displayName = string.Empty;
		private string labelText = string.Empty;

		/// <summary>
		/// Takes the information from data at offset. Information that is too short is refused and
		/// what was read before stays.
		/// </summary>
		public bool VerifyBytes(byte[] data, int offset)
		{
			if (data.Length - offset < InfoLength)
			{
				return false;
			}
			this.counter = ReadNumber(data, offset, 4);
			this.maximum = ReadNumber(data, offset + 4, 4);
			this.timeStamp = ReadNumber(data, offset + 8, 4);
			this.index = ReadNumber(data, offset + 12, 2);
			this.versionText = ReadText(data, offset + 14, VersionLength);
			this.serialText = ReadText(data, offset + 14 + VersionLength, SerialLength);
			this.displayName = ReadText(data, offset + 14 + VersionLength + SerialLength, CodeLength);
			this.labelText = ReadText(data, offset + 14 + VersionLength + SerialLength + CodeLength, CodeLength);
			this.ready = true;
			return true;
		}

		private static int ReadNumber(byte[] data, int offset, int width)
		{
			int value = 0;
			for (int i = 0; i < width; i++)
			{
				value = (value << 8) | data[offset + i];
			}
			return value;
		}

		private static string ReadText(byte[] data, int offset, int length)
		{
			int end = Array.IndexOf(data, (byte)0, offset, length);
			return Encoding.ASCII.GetString(data, offset, (end < 0 ? offset + length : end) - offset);
		}

		public int GetCounter()
		{
			return this.counter;
		}

		public string GetVersionText()
		{
			return this.versionText;
		}

		public int GetTimeStamp()
		{
			return this.timeStamp;
		}

		public string GetSerialText()
		{
			return this.serialText;
		}

		/// <summary>
		/// True once the device's information has been read.
		/// </summary>
		public bool IsReady()
		{
			return this.ready;
		}

		public int GetIndex()
		{
			return this.index;
		}

		public int GetMaximum()
		{
			return this.maximum;
		}

		public string GetDisplayName()
		{
			return this.displayName;
		}

		public string GetLabelText()
		{
			return this.labelText;
		}

		public void Dispose()
		{
		}
	}
}
