namespace DataModel
{
    using OFF9GZ;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 形式を保持する基底クラス
    /// </summary>
    public class DocumentBase
    {
        /// <summary>
        /// Every derived object starts as PortOpenFailed until SetResultCode is called.
        /// </summary>
        private Tier resultCode = Tier.PortOpenFailed;

        /// <summary>
        /// 形式を取得する
        /// </summary>
        /// <returns>形式</returns>
        public Tier GetResultCode()
        {
            return this.resultCode;
        }

        /// <summary>
        /// 形式を設定する
        /// </summary>
        /// <param name="resultCode">形式</param>
        public void SetResultCode(Tier resultCode)
        {
            this.resultCode = resultCode;
        }
    }

    /// <summary>
    /// バイト列を蓄積するクラス
    /// </summary>
    public class ByteBuffer : DocumentBase
    {
        private readonly List<byte> bytes = new List<byte>();

        /// <summary>
        /// Gets the data is appended.
        /// </summary>
        /// <returns>The data.</returns>
        public IEnumerable<byte> GetBytes()
        {
            // Returns the live list, not a copy. Later appends are visible to the caller, and
            // appending while the caller enumerates throws InvalidOperationException.
            return this.bytes;
        }

        /// <summary>
        /// Appends the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void AppendBytes(IEnumerable<byte> data)
        {
            // A null argument throws ArgumentNullException. An empty sequence leaves the buffer
            // unchanged.
            this.bytes.AddRange(data);
        }
    }

    /// <summary>
    /// タグとデータを保持するクラス
    /// </summary>
    public class FileRecord : DocumentBase
    {
        private int deviceType;

        private int deviceVersion;

        /// <summary>
        /// Null until SetPayload is called, so GetPayload returns null on a new record.
        /// </summary>
        private byte[] payload;

        /// <summary>
        /// Gets the device type.
        /// </summary>
        /// <returns>The device type.</returns>
        public int GetDeviceType()
        {
            return this.deviceType;
        }

        /// <summary>
        /// Sets the device type.
        /// </summary>
        /// <param name="deviceType">The device type.</param>
        public void SetDeviceType(int deviceType)
        {
            this.deviceType = deviceType;
        }

        /// <summary>
        /// Gets the device version.
        /// </summary>
        /// <returns>The device version.</returns>
        public int GetDeviceVersion()
        {
            return this.deviceVersion;
        }

        /// <summary>
        /// Sets the device version.
        /// </summary>
        /// <param name="deviceVersion">The device version.</param>
        public void SetDeviceVersion(int deviceVersion)
        {
            this.deviceVersion = deviceVersion;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The data.</returns>
        public IEnumerable<byte> GetPayload()
        {
            return this.payload;
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="data">Setting Data.</param>
        public void SetPayload(IEnumerable<byte> data)
        {
            // ToArray copies the input, so later changes to the source do not reach the record.
            // Null input throws ArgumentNullException.
            this.payload = data.ToArray();
        }
    }

    /// <summary>
    /// 固定長のメモリ領域
    /// </summary>
    public class MemoryBlock : DocumentBase
    {
        private readonly byte[] data;

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The data.</returns>
        public IEnumerable<byte> GetData()
        {
            // Returns the backing array itself, so changes made by SetByte show through it.
            return this.data;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryBlock" /> class.
        /// </summary>
        /// <param name="size">The size.</param>
        public MemoryBlock(int size)
        {
            // All bytes start at zero. A negative size throws OverflowException.
            this.data = new byte[size];
        }

        /// <summary>
        /// Sets the specified value.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="value">The value.</param>
        public void SetByte(int address, byte value)
        {
            // The address must be in 0..size-1, otherwise IndexOutOfRangeException is thrown.
            this.data[address] = value;
        }
    }

}
