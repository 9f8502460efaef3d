using System;
using System.Text;

namespace Constants2
{
	/// <summary>
	/// The device's register image. Every parameter reads and writes its own bytes here, at the
	/// offset Allocate gave it, so copying, comparing, saving or sending the image carries every
	/// parameter with it. Numbers are stored big-endian, as the device frames carry their
	/// addresses; text is Shift_JIS, padded with zero bytes.
	/// </summary>
	internal sealed class RegisterSource : IDisposable
	{
		/// <summary>
		/// Offsets are handed out in the order the static fields are initialized: this class's own
		/// first, then SettingAccessors'. The first one is the start of the saved range, so every
		/// parameter lies inside the bytes a document keeps.
		/// </summary>
		private static int nextOffset = ColumnSet.SavedRangeStart;

		internal static int Allocate(int size)
		{
			int offset = nextOffset;
			nextOffset += size;
			return offset;
		}

		internal const int NumberWidth = 2;

		/// <summary>
		/// A number whose entry takes any int, such as the totals and the numeric table.
		/// </summary>
		internal const int WideNumberWidth = 4;

		internal const int NameLength = 16;

		private static readonly Encoding TextEncoding = Encoding.GetEncoding(932);

		private static readonly int ModeOffset = Allocate(NumberWidth);
		private static readonly int CheckOffset = Allocate(2);
		private static readonly int ReadingOffset = Allocate(NumberWidth);
		private static readonly int SettingOffset = Allocate(NumberWidth);
		private static readonly int TextOffset = Allocate(NameLength);
		private static readonly int LevelOffset = Allocate(1);
		private static readonly int SubLevelOffset = Allocate(1);
		private static readonly int PrimaryValueOffset = Allocate(NumberWidth);
		private static readonly int SecondaryValueOffset = Allocate(NumberWidth);
		private static readonly int TertiaryValueOffset = Allocate(NumberWidth);
		private static readonly int ExtendedValueOffset = Allocate(NumberWidth);
		private static readonly int MinIndexOffset = Allocate(9);
		private static readonly int SecondaryMinOffset = Allocate(2);
		private static readonly int ExtendedSlotsOffset = Allocate((int)ColumnSet.ExtendedCount);
		private static readonly int PairsOffset = Allocate((int)ColumnSet.ExtraCount * 8);
		private static readonly SlotGroupLayout Primary = new SlotGroupLayout();
		private static readonly SlotGroupLayout Secondary = new SlotGroupLayout();
		private static readonly SlotGroupLayout Tertiary = new SlotGroupLayout();

		private readonly byte[] image = new byte[ColumnSet.MemoryImageSize];

		private readonly RegisterState state;

		public RegisterSource()
		{
			this.state = new RegisterState(this);
		}

		internal bool ReadFlag(int offset)
		{
			return this.image[offset] != 0;
		}

		internal void WriteFlag(int offset, bool value)
		{
			this.image[offset] = (byte)(value ? 1 : 0);
		}

		/// <summary>
		/// Reads a signed big-endian number of width bytes: FF FF reads as -1 and 01 2C as 300.
		/// </summary>
		internal long ReadNumber(int offset, int width)
		{
			long value = (sbyte)this.image[offset];
			for (int i = 1; i < width; i++)
			{
				value = (value << 8) | this.image[offset + i];
			}
			return value;
		}

		/// <summary>
		/// Keeps the low width bytes of value, so a number too wide for its register wraps.
		/// </summary>
		internal void WriteNumber(int offset, int width, long value)
		{
			for (int i = width - 1; i >= 0; i--)
			{
				this.image[offset + i] = (byte)value;
				value >>= 8;
			}
		}

		internal int ReadInt(int offset)
		{
			return (int)this.ReadNumber(offset, NumberWidth);
		}

		internal void WriteInt(int offset, int value)
		{
			this.WriteNumber(offset, NumberWidth, value);
		}

		internal int ReadWideInt(int offset)
		{
			return (int)this.ReadNumber(offset, WideNumberWidth);
		}

		internal void WriteWideInt(int offset, int value)
		{
			this.WriteNumber(offset, WideNumberWidth, value);
		}

		/// <summary>
		/// A register of all FF bytes holds no value.
		/// </summary>
		internal int? ReadOptionalInt(int offset)
		{
			long value = this.ReadNumber(offset, 4);
			return value == -1 ? (int?)null : (int)value;
		}

		internal void WriteOptionalInt(int offset, int? value)
		{
			this.WriteNumber(offset, 4, value ?? -1);
		}

		internal long? ReadOptionalLong(int offset)
		{
			long value = this.ReadNumber(offset, 8);
			return value == -1 ? (long?)null : value;
		}

		internal void WriteOptionalLong(int offset, long? value)
		{
			this.WriteNumber(offset, 8, value ?? -1);
		}

		internal T ReadEnum<T>(int offset)
		{
			return (T)Enum.ToObject(typeof(T), this.ReadNumber(offset, NumberWidth));
		}

		internal void WriteEnum<T>(int offset, T value)
		{
			this.WriteNumber(offset, NumberWidth, Convert.ToInt64(value));
		}

		/// <summary>
		/// The text ends at the first zero byte or after length bytes.
		/// </summary>
		internal string ReadString(int offset, int length)
		{
			int count = Array.IndexOf(this.image, (byte)0, offset, length);
			return TextEncoding.GetString(this.image, offset, (count < 0 ? offset + length : count) - offset);
		}

		/// <summary>
		/// Bytes past length are dropped; a null text clears the register.
		/// </summary>
		internal void WriteString(int offset, int length, string value)
		{
			byte[] bytes = TextEncoding.GetBytes(value ?? string.Empty);
			Array.Clear(this.image, offset, length);
			Array.Copy(bytes, 0, this.image, offset, Math.Min(bytes.Length, length));
		}

		public void Reset()
		{
			Array.Clear(this.image, 0, this.image.Length);
		}

		/// <summary>
		/// A count past the end of the image is cut to the image.
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			byte[] data = new byte[Math.Min(count, this.image.Length)];
			Array.Copy(this.image, data, data.Length);
			return data;
		}

		/// <summary>
		/// Bytes that would fall past the end of the image are dropped.
		/// </summary>
		public void WriteBytes(byte[] data, int offset)
		{
			Array.Copy(data, 0, this.image, offset, Math.Min(data.Length, this.image.Length - offset));
		}

		public string ReadText()
		{
			return this.ReadString(TextOffset, NameLength);
		}

		/// <summary>
		/// The preset slot the image belongs to.
		/// </summary>
		public ColumnKind GetMode()
		{
			return this.ReadEnum<ColumnKind>(ModeOffset);
		}

		public int GetCurrentReading()
		{
			return this.ReadInt(ReadingOffset);
		}

		public int GetSetting()
		{
			return this.ReadInt(SettingOffset);
		}

		/// <summary>
		/// Stores the slot and brings the check value up to date for the update kind.
		/// </summary>
		public void ApplyLevel(RegisterSource other, CheckValueUpdate channel, bool enabled, ColumnKind kind)
		{
			this.WriteEnum(ModeOffset, kind);
			this.SendCommand(channel, enabled);
		}

		/// <summary>
		/// The check value covers the whole saved range except its own two bytes. A load keeps the
		/// value the image came with unless forced; every other update writes it afresh.
		/// </summary>
		public void SendCommand(CheckValueUpdate channel, bool force)
		{
			if (channel != CheckValueUpdate.Load || force)
			{
				this.WriteNumber(CheckOffset, 2, this.ComputeCheck());
			}
		}

		public bool IsCheckValid()
		{
			return (ushort)this.ReadNumber(CheckOffset, 2) == this.ComputeCheck();
		}

		/// <summary>
		/// CRC-16 (polynomial 1021, start FFFF) over the saved range.
		/// </summary>
		private ushort ComputeCheck()
		{
			ushort crc = 0xFFFF;
			for (int address = ColumnSet.SavedRangeStart; address <= ColumnSet.ImageLastAddress && address < this.image.Length; address++)
			{
				if (address == CheckOffset || address == CheckOffset + 1)
				{
					continue;
				}
				crc ^= (ushort)(this.image[address] << 8);
				for (int bit = 0; bit < 8; bit++)
				{
					crc = (ushort)((crc & 0x8000) != 0 ? (crc << 1) ^ 0x1021 : crc << 1);
				}
			}
			return crc;
		}

		public RegisterState GetState()
		{
			return this.state;
		}

		public int GetPairFirst(uint index)
		{
			return (int)this.ReadNumber(PairsOffset + (int)index * 8, 4);
		}

		public int GetPairSecond(uint index)
		{
			return (int)this.ReadNumber(PairsOffset + (int)index * 8 + 4, 4);
		}

		/// <summary>
		/// The nine minimum indexes are signed bytes, -128 to 127.
		/// </summary>
		private int GetMinIndexAt(int index)
		{
			return (int)this.ReadNumber(MinIndexOffset + index, 1);
		}

		private void SetMinIndexAt(int index, int value)
		{
			this.WriteNumber(MinIndexOffset + index, 1, value);
		}

		public int GetMinIndex() { return this.GetMinIndexAt(0); }
		public void SetMinIndex(int value) { this.SetMinIndexAt(0, value); }
		public int GetMinIndexB() { return this.GetMinIndexAt(1); }
		public void SetMinIndexB(int value) { this.SetMinIndexAt(1, value); }
		public int GetMinIndexC() { return this.GetMinIndexAt(2); }
		public void SetMinIndexC(int value) { this.SetMinIndexAt(2, value); }
		public int GetMinIndexD() { return this.GetMinIndexAt(3); }
		public void SetMinIndexD(int value) { this.SetMinIndexAt(3, value); }
		public int GetMinIndexE() { return this.GetMinIndexAt(4); }
		public void SetMinIndexE(int value) { this.SetMinIndexAt(4, value); }
		public int GetMinIndexF() { return this.GetMinIndexAt(5); }
		public void SetMinIndexF(int value) { this.SetMinIndexAt(5, value); }
		public int GetMinIndexG() { return this.GetMinIndexAt(6); }
		public void SetMinIndexG(int value) { this.SetMinIndexAt(6, value); }
		public int GetMinIndexH() { return this.GetMinIndexAt(7); }
		public void SetMinIndexH(int value) { this.SetMinIndexAt(7, value); }
		public int GetMinIndexI() { return this.GetMinIndexAt(8); }
		public void SetMinIndexI(int value) { this.SetMinIndexAt(8, value); }

		/// <summary>
		/// The two secondary minimums are unsigned bytes, 0 to 255.
		/// </summary>
		public int GetSecondaryMin() { return this.image[SecondaryMinOffset]; }
		public void SetSecondaryMin(int value) { this.image[SecondaryMinOffset] = (byte)value; }
		public int GetSecondaryMinB() { return this.image[SecondaryMinOffset + 1]; }
		public void SetSecondaryMinB(int value) { this.image[SecondaryMinOffset + 1] = (byte)value; }

		public bool IsExtendedSlotUsed(uint slot)
		{
			return this.ReadFlag(ExtendedSlotsOffset + (int)slot);
		}

		public bool IsPrimaryEnabled() { return this.ReadFlag(Primary.Enabled); }
		public int GetPrimaryLength() { return this.ReadInt(Primary.Length); }
		public bool IsPrimarySlotUsed(uint slot) { return this.ReadFlag(Primary.Used + (int)slot); }
		public void SetPrimarySlotUsed(uint slot, bool value) { this.WriteFlag(Primary.Used + (int)slot, value); }
		public int GetPrimaryMid() { return this.ReadInt(Primary.Mid); }
		public void SetPrimaryMid(int value) { this.WriteInt(Primary.Mid, value); }
		public int GetPrimaryHigh() { return this.ReadInt(Primary.High); }
		public void SetPrimaryHigh(int value) { this.WriteInt(Primary.High, value); }
		public bool GetPrimaryFlag1(uint slot) { return this.ReadFlag(Primary.Flag1 + (int)slot); }
		public void SetPrimaryFlag1(uint slot, bool value) { this.WriteFlag(Primary.Flag1 + (int)slot, value); }
		public bool GetPrimaryFlag2(uint slot) { return this.ReadFlag(Primary.Flag2 + (int)slot); }
		public void SetPrimaryFlag2(uint slot, bool value) { this.WriteFlag(Primary.Flag2 + (int)slot, value); }
		public bool GetPrimaryFlag3(uint slot) { return this.ReadFlag(Primary.Flag3 + (int)slot); }
		public void SetPrimaryFlag3(uint slot, bool value) { this.WriteFlag(Primary.Flag3 + (int)slot, value); }
		public bool GetPrimaryFlag4(uint slot) { return this.ReadFlag(Primary.Flag4 + (int)slot); }
		public void SetPrimaryFlag4(uint slot, bool value) { this.WriteFlag(Primary.Flag4 + (int)slot, value); }
		public string GetPrimaryName(uint slot) { return this.ReadString(Primary.Names + (int)slot * NameLength, NameLength); }
		public void SetPrimaryName(uint slot, string value) { this.WriteString(Primary.Names + (int)slot * NameLength, NameLength, value); }

		public int GetSecondaryLength() { return this.ReadInt(Secondary.Length); }
		public bool IsSecondarySlotUsed(uint slot) { return this.ReadFlag(Secondary.Used + (int)slot); }
		public void SetSecondarySlotUsed(uint slot, bool value) { this.WriteFlag(Secondary.Used + (int)slot, value); }
		public int GetSecondaryMid() { return this.ReadInt(Secondary.Mid); }
		public void SetSecondaryMid(int value) { this.WriteInt(Secondary.Mid, value); }
		public int GetSecondaryHigh() { return this.ReadInt(Secondary.High); }
		public void SetSecondaryHigh(int value) { this.WriteInt(Secondary.High, value); }
		public bool GetSecondaryFlag1(uint slot) { return this.ReadFlag(Secondary.Flag1 + (int)slot); }
		public void SetSecondaryFlag1(uint slot, bool value) { this.WriteFlag(Secondary.Flag1 + (int)slot, value); }
		public bool GetSecondaryFlag2(uint slot) { return this.ReadFlag(Secondary.Flag2 + (int)slot); }
		public void SetSecondaryFlag2(uint slot, bool value) { this.WriteFlag(Secondary.Flag2 + (int)slot, value); }
		public bool GetSecondaryFlag3(uint slot) { return this.ReadFlag(Secondary.Flag3 + (int)slot); }
		public void SetSecondaryFlag3(uint slot, bool value) { this.WriteFlag(Secondary.Flag3 + (int)slot, value); }
		public bool GetSecondaryFlag4(uint slot) { return this.ReadFlag(Secondary.Flag4 + (int)slot); }
		public void SetSecondaryFlag4(uint slot, bool value) { this.WriteFlag(Secondary.Flag4 + (int)slot, value); }
		public string GetSecondaryName(uint slot) { return this.ReadString(Secondary.Names + (int)slot * NameLength, NameLength); }
		public void SetSecondaryName(uint slot, string value) { this.WriteString(Secondary.Names + (int)slot * NameLength, NameLength, value); }

		public bool IsTertiaryEnabled() { return this.ReadFlag(Tertiary.Enabled); }
		public int GetTertiaryLength() { return this.ReadInt(Tertiary.Length); }
		public bool IsTertiarySlotUsed(uint slot) { return this.ReadFlag(Tertiary.Used + (int)slot); }
		public void SetTertiarySlotUsed(uint slot, bool value) { this.WriteFlag(Tertiary.Used + (int)slot, value); }
		public int GetTertiaryMid() { return this.ReadInt(Tertiary.Mid); }
		public void SetTertiaryMid(int value) { this.WriteInt(Tertiary.Mid, value); }
		public int GetTertiaryHigh() { return this.ReadInt(Tertiary.High); }
		public void SetTertiaryHigh(int value) { this.WriteInt(Tertiary.High, value); }
		public bool GetTertiaryFlag1(uint slot) { return this.ReadFlag(Tertiary.Flag1 + (int)slot); }
		public void SetTertiaryFlag1(uint slot, bool value) { this.WriteFlag(Tertiary.Flag1 + (int)slot, value); }
		public bool GetTertiaryFlag2(uint slot) { return this.ReadFlag(Tertiary.Flag2 + (int)slot); }
		public void SetTertiaryFlag2(uint slot, bool value) { this.WriteFlag(Tertiary.Flag2 + (int)slot, value); }
		public bool GetTertiaryFlag3(uint slot) { return this.ReadFlag(Tertiary.Flag3 + (int)slot); }
		public void SetTertiaryFlag3(uint slot, bool value) { this.WriteFlag(Tertiary.Flag3 + (int)slot, value); }
		public bool GetTertiaryFlag4(uint slot) { return this.ReadFlag(Tertiary.Flag4 + (int)slot); }
		public void SetTertiaryFlag4(uint slot, bool value) { this.WriteFlag(Tertiary.Flag4 + (int)slot, value); }
		public string GetTertiaryName(uint slot) { return this.ReadString(Tertiary.Names + (int)slot * NameLength, NameLength); }
		public void SetTertiaryName(uint slot, string value) { this.WriteString(Tertiary.Names + (int)slot * NameLength, NameLength, value); }

		/// <summary>
		/// The three exported tables are the primary (A), secondary (B) and tertiary (C) groups:
		/// the marks are the group's two codes, the columns its used flag and four slot flags.
		/// </summary>
		public int GetFirstMarkedA() { return this.GetPrimaryMid(); }
		public int GetSecondMarkedA() { return this.GetPrimaryHigh(); }
		public bool IsColumnAOnA(uint slot) { return this.IsPrimarySlotUsed(slot); }
		public bool IsColumnBOnA(uint slot) { return this.GetPrimaryFlag1(slot); }
		public bool IsColumnCOnA(uint slot) { return this.GetPrimaryFlag2(slot); }
		public bool IsColumnDOnA(uint slot) { return this.GetPrimaryFlag3(slot); }
		public bool IsColumnEOnA(uint slot) { return this.GetPrimaryFlag4(slot); }
		public string GetNameA(uint slot) { return this.GetPrimaryName(slot); }
		public int GetFirstMarkedB() { return this.GetSecondaryMid(); }
		public int GetSecondMarkedB() { return this.GetSecondaryHigh(); }
		public bool IsColumnAOnB(uint slot) { return this.IsSecondarySlotUsed(slot); }
		public bool IsColumnBOnB(uint slot) { return this.GetSecondaryFlag1(slot); }
		public bool IsColumnCOnB(uint slot) { return this.GetSecondaryFlag2(slot); }
		public bool IsColumnDOnB(uint slot) { return this.GetSecondaryFlag3(slot); }
		public bool IsColumnEOnB(uint slot) { return this.GetSecondaryFlag4(slot); }
		public string GetNameB(uint slot) { return this.GetSecondaryName(slot); }
		public int GetFirstMarkedC() { return this.GetTertiaryMid(); }
		public int GetSecondMarkedC() { return this.GetTertiaryHigh(); }
		public bool IsColumnAOnC(uint slot) { return this.IsTertiarySlotUsed(slot); }
		public bool IsColumnBOnC(uint slot) { return this.GetTertiaryFlag1(slot); }
		public bool IsColumnCOnC(uint slot) { return this.GetTertiaryFlag2(slot); }
		public bool IsColumnDOnC(uint slot) { return this.GetTertiaryFlag3(slot); }
		public bool IsColumnEOnC(uint slot) { return this.GetTertiaryFlag4(slot); }
		public string GetNameC(uint slot) { return this.GetTertiaryName(slot); }

		public void Dispose()
		{
		}

		/// <summary>
		/// The selection the registry's CurrentLevel and CurrentValue work on, kept in the image
		/// like every other register.
		/// </summary>
		internal sealed class RegisterState
		{
			private readonly RegisterSource owner;

			public RegisterState(RegisterSource owner)
			{
				this.owner = owner;
			}

			public int Level
			{
				get { return this.owner.image[LevelOffset]; }
				set { this.owner.image[LevelOffset] = (byte)value; }
			}

			public int SubLevel
			{
				get { return this.owner.image[SubLevelOffset]; }
				set { this.owner.image[SubLevelOffset] = (byte)value; }
			}

			public int PrimaryValue
			{
				get { return this.owner.ReadInt(PrimaryValueOffset); }
				set { this.owner.WriteInt(PrimaryValueOffset, value); }
			}

			public int SecondaryValue
			{
				get { return this.owner.ReadInt(SecondaryValueOffset); }
				set { this.owner.WriteInt(SecondaryValueOffset, value); }
			}

			public int TertiaryValue
			{
				get { return this.owner.ReadInt(TertiaryValueOffset); }
				set { this.owner.WriteInt(TertiaryValueOffset, value); }
			}

			public int ExtendedValue
			{
				get { return this.owner.ReadInt(ExtendedValueOffset); }
				set { this.owner.WriteInt(ExtendedValueOffset, value); }
			}
		}

		/// <summary>
		/// The registers of one slot group: one byte per slot for the used flag and each of the
		/// four slot flags, a name per slot, and the group's two codes and length.
		/// </summary>
		private sealed class SlotGroupLayout
		{
			private static readonly int SlotCount = (int)(ColumnSet.BaseOffset + ColumnSet.ExtraCount);

			public readonly int Enabled = Allocate(1);
			public readonly int Length = Allocate(NumberWidth);
			public readonly int Mid = Allocate(NumberWidth);
			public readonly int High = Allocate(NumberWidth);
			public readonly int Used = Allocate(SlotCount);
			public readonly int Flag1 = Allocate(SlotCount);
			public readonly int Flag2 = Allocate(SlotCount);
			public readonly int Flag3 = Allocate(SlotCount);
			public readonly int Flag4 = Allocate(SlotCount);
			public readonly int Names = Allocate(SlotCount * NameLength);
		}
	}
}
