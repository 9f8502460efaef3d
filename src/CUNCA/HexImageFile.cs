/*
 * Reads and writes a memory image as a line-based hex text file. The file holds a header with
 * process ID and record length, a title line, a ROM size line, then data records that each carry
 * an address, a byte count and hex bytes. Save writes the header lines, then one record per chunk
 * of each block, with chunks broken at 16-byte boundaries. Load checks the header and ROM size
 * against the constructor values, then copies each data record into the caller's buffer while
 * marking every written byte in a ByteRangeMask built from the blocks. Finally the mask judges
 * coverage. Format and range failures are returned as Priority values, and IO and access
 * exceptions become IoError.
 */
namespace CUNCA
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using App.Core;
    using Bindings;

    /// <summary>
    /// ヘキサ情報CSV形式のための読み書き機能です。<para />
    /// </summary>
    public class HexImageFile
    {
        /// <summary>
        /// タイトル行の接頭辞
        /// </summary>
        private static readonly string TitlePrefix = Messages2.Β();

        /// <summary>
        /// ROMサイズ行の接頭辞
        /// </summary>
        private static readonly string RomSizePrefix = Messages2.Γ();

        /// <summary>
        /// 1行あたりのバイト数
        /// </summary>
        private const int BytesPerLine = 16;

        /// <summary>
        /// 工程ID
        /// </summary>
        private int processId;

        /// <summary>
        /// 工程ID以外のレコードの長さ
        /// </summary>
        private int recordLength;

        /// <summary>
        /// ROMサイズ
        /// </summary>
        private int romSize;

        /// <summary>
        /// タイトル
        /// </summary>
        private string title = string.Empty;

        /// <summary>
        /// タイトルを取得する.
        /// </summary>
        /// <returns>タイトル</returns>
        public string GetTitle()
        {
            return this.title;
        }

        /// <summary>
        /// タイトルを設定する.
        /// </summary>
        /// <param name="title">タイトル</param>
        public void SetTitle(string title)
        {
            this.title = title;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HexImageFile"/> class.
        /// </summary>
        /// <param name="processId">工程ID</param>
        /// <param name="recordLength">工程ID以外のレコードの長さ</param>
        /// <param name="romSize">ROMサイズ</param>
        public HexImageFile(int processId, int recordLength, int romSize)
        {
            // Save writes these values into the header, and Load requires the file's header and
            // ROM size line to match them exactly.
            this.processId = processId;
            this.recordLength = recordLength;
            this.romSize = romSize;
        }

        /// <summary>
        /// 指定したファイルパスにヘクサデータを書き込みます。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="rom">ROMデータ</param>
        /// <param name="blocks">変更されたブロック情報</param>
        /// <returns>処理結果</returns>
        public Priority Save(string filePath, byte[] rom, IEnumerable<SizePair> blocks)
        {
            Priority result = Priority.None;
            // Load checks only the first line and the line starting with the ROM size prefix. The
            // title is never compared.
            var file = new List<string>()
            {
                string.Format(CultureInfo.InvariantCulture, Messages2.Θ(), this.processId, this.recordLength),
                TitlePrefix + this.GetTitle(),
                RomSizePrefix + this.romSize.ToString(CultureInfo.InvariantCulture),
            };
            FileAddForm(file, rom, blocks);

            try
            {
                // Save and Load look up the same encoding name, so text written here reads back
                // the same way.
                var enc = Encoding.GetEncoding(Messages2.Ε());
                File.WriteAllLines(filePath, file, enc);
            }
            catch (Exception ex) when ((ex is IOException) || (ex is UnauthorizedAccessException))
            {
                // Only IO and access failures become IoError. Any other exception reaches the
                // caller.
                result = Priority.IoError;
            }

            return result;
        }

        /// <summary>
        /// ファイルにヘクサデータを書き込みます。
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <param name="rom">ROMデータ</param>
        /// <param name="blocks">変更されたブロック情報</param>
        private static void FileAddForm(List<string> file, byte[] rom, IEnumerable<SizePair> blocks)
        {
            foreach (var block in blocks)
            {
                // A block whose start or end lies outside the buffer is skipped entirely rather
                // than clipped.
                if (block.GetFirst() < rom.Length && block.GetSecond() < rom.Length)
                {
                    for (var address = block.GetFirst(); address <= block.GetSecond(); /* NOP */)
                    {
                        // Each record runs to the next 16-byte boundary. For example, address 0x1A
                        // gives length 16 - 10 = 6, ending at 0x1F, so every later record starts
                        // on a boundary.
                        var length = BytesPerLine - (address % BytesPerLine);
                        // The final chunk is cut at the block end. With end 0x1C and address 0x1A,
                        // 0x1C < 0x1A + 6 - 1, so the length becomes 0x1C - 0x1A + 1 = 3.
                        if (block.GetSecond() < address + length - 1)
                        {
                            length = block.GetSecond() - address + 1;
                        }

                        // The address and length are formatted first, then one formatted value per
                        // byte is appended to the same line.
                        var form = string.Format(CultureInfo.InvariantCulture, Messages2.Ζ(), address, length);
                        form = Enumerable.Range(0, length).Aggregate(form, (current, amount) => current + string.Format(CultureInfo.InvariantCulture, Messages2.Η(), rom[address + amount]));
                        file.Add(form);
                        // The address advances by the chunk length, and the loop ends once it
                        // passes the inclusive block end.
                        address += length;
                    }
                }
            }
        }

        /// <summary>
        /// 指定したファイルパスのヘクサデータを読み込みます。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="rom">ROMデータ</param>
        /// <param name="blocks">変更されたブロック情報</param>
        /// <returns>処理結果</returns>
        public Priority Load(string filePath, byte[] rom, IEnumerable<SizePair> blocks)
        {
            // A blank path and a null buffer both return IoError before any file access.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return Priority.IoError;
            }

            if (rom is null)
            {
                return Priority.IoError;
            }

            try
            {
                Priority ret;
                var enc = Encoding.GetEncoding(Messages2.Ε());
                // The whole file is read at once. Each step stops at the first non-None result,
                // and bytes already copied into rom stay there after a failure.
                var lines = File.ReadAllLines(filePath, enc);

                ret = ReadHeader(lines);
                if (ret != Priority.None)
                {
                    return ret;
                }

                ret = ReadRomSize(lines);
                if (ret != Priority.None)
                {
                    return ret;
                }

                // The mask is sized to the buffer and built from the blocks. ReadRecord marks each
                // byte it writes, and CheckCoverage judges the mask only after all records have
                // been read.
                var xcheckEntry = new ByteRangeMask(rom.Length, blocks);
                ret = ReadDataRecords(rom, lines, xcheckEntry);
                if (ret != Priority.None)
                {
                    return ret;
                }

                ret = CheckCoverage(xcheckEntry);
                if (ret != Priority.None)
                {
                    return ret;
                }
            }
            catch (Exception ex) when ((ex is IOException) || (ex is UnauthorizedAccessException))
            {
                return Priority.IoError;
            }

            return Priority.None;
        }

        /// <summary>
        /// ヘクサ形式ファイルの工程IDのレコードを読み込む。
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <returns>処理結果</returns>
        private Priority ReadHeader(IEnumerable<string> file)
        {
            // An empty file has no header and returns InvalidFormat.
            var line = file.FirstOrDefault();
            if (line == null)
            {
                return Priority.InvalidFormat;
            }

            // The header must be exactly eight hex characters. For example, 00120040 gives process
            // ID 0x12 and record length 0x40.
            if (line.Length != 8 ||
                !int.TryParse(line.Substring(0, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var recordProcessId) ||
                !int.TryParse(line.Substring(4, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var dataLength))
            {
                return Priority.InvalidFormat;
            }

            // 工程ID: 不正
            if (recordProcessId != this.processId)
            {
                // The process ID is checked before the length. A mismatch returns High, and a
                // length mismatch returns LengthMismatch.
                return Priority.High;
            }

            // 工程ID以外のレコードの長さ: 不正
            if (dataLength != this.recordLength)
            {
                return Priority.LengthMismatch;
            }

            return Priority.None;
        }

        /// <summary>
        /// ヘクサ形式ファイルのROM情報レコードを読み込む。
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <returns>処理結果</returns>
        private Priority ReadRomSize(IEnumerable<string> file)
        {
            // The first line starting with the prefix, anywhere in the file, is used. A missing
            // line returns Critical.
            var address = file.FirstOrDefault(record => record.StartsWith(RomSizePrefix, StringComparison.Ordinal));
            if (address == null)
            {
                return Priority.Critical;
            }

            // TrimStart with a char array removes any leading characters that occur in the prefix,
            // not the prefix string as one unit.
            char[] prefixChars = RomSizePrefix.ToArray();
            // A value that does not parse or differs from romSize also returns Critical.
            if (!int.TryParse(address.TrimStart(prefixChars), out var recordRomSize) || (recordRomSize != this.romSize))
            {
                return Priority.Critical;
            }

            return Priority.None;
        }

        /// <summary>
        /// ヘクサ形式ファイルのデータ情報レコードを読み込み、<c>rom</c>に反映する。
        /// </summary>
        /// <param name="rom">ROM領域</param>
        /// <param name="file">ファイル</param>
        /// <param name="checkEntry">ブロック操作小ハンドリング</param>
        /// <returns>処理結果</returns>
        private static Priority ReadDataRecords(byte[] rom, IEnumerable<string> file, ByteRangeMask checkEntry)
        {
            // The header line is skipped, as are blank lines and lines starting with the
            // Messages2.fiw() marker (compared case-insensitively). Every other line must be a
            // valid data record, and the first failing one stops the read.
            foreach (var record in file.Skip(1).Where(r => !r.StartsWith(Messages2.fiw(), StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(r)))
            {
                var error = ReadRecord(rom, record, checkEntry);
                if (error != Priority.None)
                {
                    return error;
                }
            }

            return Priority.None;
        }

        /// <summary>
        /// 更新ブロックを含んだチェック結果を判定する。
        /// </summary>
        /// <param name="checkEntry">ブロック操作小ハンドリング</param>
        /// <returns>処理結果</returns>
        private static Priority CheckCoverage(ByteRangeMask checkEntry)
        {
            switch (checkEntry.Verify())
            {
                // Verify results other than Alternate and Extra count as success.
                case CommandKind.Alternate: return Priority.OutOfRange;
                case CommandKind.Extra: return Priority.Blocked;
                default: return Priority.None;
            }
        }

        /// <summary>
        /// ファイル情報のレコード形式チェックを行う。
        /// </summary>
        /// <param name="rom">ROM領域</param>
        /// <param name="record">file record</param>
        /// <param name="checkEntry">ブロック操作小ハンドリング</param>
        /// <returns>処理結果</returns>
        private static Priority ReadRecord(byte[] rom, string record, ByteRangeMask checkEntry)
        {
            // Valid lengths run from 8 to 516 characters. Four address and two length characters
            // plus one byte give 8, and 255 bytes (510 hex characters) give 516. A zero-length
            // record is therefore rejected.
            if (record.Length < 8 || 516 < record.Length)
            {
                return Priority.InvalidFormat;
            }

            // Every character must be a hex digit, so a space or separator anywhere rejects the
            // record.
            if (record.Any(c => Uri.IsHexDigit(c) == false))
            {
                return Priority.InvalidFormat;
            }

            // Example: 001A0302A0FF gives address 0x1A, length 3, tail 0x1C and data 02A0FF.
            var address = Convert.ToInt32(record.Substring(0, 4), 16);
            var length = Convert.ToInt32(record.Substring(4, 2), 16);
            var tail = address + (length - 1);
            var data = record.Substring(6);

            /* Check an length mismatch */
            if (data.Length != length * 2)
            {
                // The data must hold exactly two characters per declared byte.
                return Priority.InvalidFormat;
            }

            // The tail must lie inside rom. Whether the bytes fall inside the blocks is not
            // checked here, because CheckCoverage evaluates the mask afterwards.
            if (rom.Length <= tail)
            {
                return Priority.OutOfRange;
            }

            var tmp = SplitBytes(data);
            // If two records cover the same address, the later one overwrites the earlier byte.
            // The byte is marked either way.
            foreach (var i in Enumerable.Range(0, tmp.Count))
            {
                rom[address + i] = tmp[i];
                checkEntry.Mark(address + i);
            }

            return Priority.None;
        }

        /// <summary>
        /// データをバイトごとに取り出す。
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>取り出したバイトデータ</returns>
        private static IReadOnlyList<byte> SplitBytes(string data)
        {
            var ret = new List<byte>();
            // Blank data yields an empty list.
            if (!string.IsNullOrWhiteSpace(data))
            {
                // Occurrences of Messages2.fjc() are removed first, then each match of the
                // Messages2.Δ() pattern is converted from hex to one byte.
                foreach (Match m in Regex.Matches(data.Replace(Messages2.fjc(), string.Empty), Messages2.Δ()))
                {
                    ret.Add((byte)Convert.ToInt32(m.Value, 16));
                }
            }

            return ret;
        }
    }
}
