/*
 * Writes byte ranges of an image to the device through the base session's frame port. Write starts
 * the Write phase and polls Step. Once the port is open the states run in this order: a 227
 * request carrying the device type and version, then one 228 frame per block of up to 64 bytes
 * while a range and address cursor walks the ranges. Next comes a 229 end frame carrying the block
 * count, sent after output has drained, and then a wait of up to 2000 ms for a 230
 * acknowledgement. The outcome is stored as a result code in the shared DocumentBase, which Write
 * returns.
 */
using DataModel;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;

using System.Linq;
using Bindings;
using App.Core;

namespace OFF9GZ
{
    internal sealed class BlockWriter : QuerySession
    {
        public BlockWriter(int type, int version, int portNo, int baud, bool echo) : base(type, version, portNo, baud, echo) { }
        /// <summary>
        /// Copy of the caller's image. BuildBlock indexes it by absolute device address, not by
        /// offset within a range.
        /// </summary>
        private byte[] data;
        private int totalBytes;
        private int sentBytes;
        /// <summary>
        /// Counts block frames sent. Only its low 8 bits reach the end frame.
        /// </summary>
        private int blockCount;
        private List<SizePair> ranges;
        /// <summary>
        /// Cursor over the ranges: which range is being sent and, in address, the next byte to send
        /// within it. SendNextBlock advances both.
        /// </summary>
        private int rangeIndex;
        private int address;

        /// <summary>
        /// Blocks end at 64-byte address boundaries, so a block holds at most 64 bytes and is
        /// shorter when it starts mid-boundary or a range ends early.
        /// </summary>
        private const int BlockSize = 64;
        /// <summary>
        /// In milliseconds. It applies only while waiting for the acknowledgement; other states use
        /// the base timeout.
        /// </summary>
        private const int ReplyTimeout = 2000;

        /// <summary>
        /// Runs the whole write on the calling thread, polling Step every 10 ms until the session
        /// is idle again. Progress is reported only when sentBytes has changed. The result is
        /// replaced first, so a busy session returns an empty DocumentBase and sends nothing.
        /// </summary>
        public DocumentBase Write(IProgress<ProgressInfo> progress, byte[] source, IEnumerable<SizePair> writeRanges) 
        {
            SetResult(new DocumentBase());
            if (IsIdle())
            {
                BeginWrite(Severity.Write, writeRanges);
                data = source.ToArray();
                int reported = 0;
                while (Step())
                {
                    if (sentBytes != reported)
                    {
                        reported = sentBytes;
                        if (progress != null)
                        {
                            progress.Report(new ProgressInfo(sentBytes, totalBytes));
                        }
                    }
                    Thread.Sleep(10);
                }
            }
            return GetResult();
        }
        /// <summary>
        /// Range ends are inclusive, so [256, 319] adds 64 to totalBytes. At least one range is
        /// required, because the cursor starts at ranges[0].
        /// </summary>
        private void BeginWrite(Severity phase, IEnumerable<SizePair> writeRanges)
        {
            StartPhase(phase);
            sentBytes = 0;
            blockCount = 0;
            ranges = writeRanges.ToList();
            totalBytes = 0;
            foreach (SizePair range in ranges)
            {
                totalBytes += range.GetSecond() - range.GetFirst() + 1;
            }
            rangeIndex = 0;
            address = ranges[rangeIndex].GetFirst();
        }
        protected override Channel MapCommandToState(Severity phase) 
        { 
            if (phase == Severity.Write) { return Channel.SendingWriteRequest; }
            return base.MapCommandToState(phase);
        }
#pragma warning disable IDE0060 // 사용되지 않는 매개 변수 제거
        /// <summary>
        /// States this class does not own fall through to the base loop.
        /// </summary>
        protected override Channel RunState(Channel current)
        {
            switch (current)
            {
                default: return base.RunState(current);
                case Channel.SendingWriteRequest: return SendWriteRequest();
                case Channel.SendingWriteBlocks: return SendNextBlock(current);
                case Channel.SendingWriteEnd: return SendEnd();
                case Channel.AwaitingWriteReply: return ReceiveReply(current);
            }
        }
#pragma warning restore IDE0060 // 사용되지 않는 매개 변수 제거
        protected override long GetStateTimeout(Channel current)
        {
            if (current == Channel.AwaitingWriteReply) { return ReplyTimeout; }
            return base.GetStateTimeout(current);
        }
        private Channel SendWriteRequest()
        {
            // The request text carries the device type and version through a Messages2 format
            // string. The same 239 and 238 values appear in every frame the writer builds and in
            // the reply it accepts.
            string text = string.Format(CultureInfo.InvariantCulture, Messages2.Π(), deviceType, deviceVersion);
            Frame request = Frame.Create(227, text, 239, 238);
            try { port.SendFrame(request); }
            catch (Exception ex) when (ex is System.IO.IOException || ex is System.TimeoutException || ex is System.InvalidOperationException || ex is LinkException)
            {
                GetResult().SetResultCode(Tier.CommunicationError);
                return Channel.Finished;
            }
            // A short pause after the request, before the first block goes out.
            Thread.Sleep(Delays.ShortDelay);
            return Channel.SendingWriteBlocks;
        }
        /// <summary>
        /// Sends at most one block per step, so Write can report progress between blocks. The state
        /// stays SendingWriteBlocks until every range is done and the port has drained.
        /// </summary>
        private Channel SendNextBlock(Channel current)
        {
            int count;
            List<byte> payload;
            Frame frame;
            // All ranges are sent. The end frame goes out only once PortIsDrained is true; until
            // then the state timeout runs.
            if (rangeIndex >= ranges.Count)
            {
                bool drained = false;
                try { drained = PortIsDrained(); }
                catch (Exception ex) when (ex is System.IO.IOException || ex is InvalidOperationException)
                {
                    GetResult().SetResultCode(Tier.CommunicationError);
                    return Channel.Finished;
                }
                if (drained) { return Channel.SendingWriteEnd; }
                return current;
            }
            // Example: address 100 gives 100 % 64 = 36, so count is 28 and the block covers
            // 100..127, stopping at the next boundary.
            count = BlockSize - address % BlockSize;
            // The block is clipped to the range end. With a range ending at 110 and address 100,
            // count becomes 11.
            if (ranges[rangeIndex].GetSecond() < address + count - 1) { count = ranges[rangeIndex].GetSecond() - address + 1; }
            payload = BuildBlock(count);
            frame = Frame.Create(228, payload, 239, 238);
            blockCount++;
            address += count;
            sentBytes += count;
            if (payload.Any())
            {
                try { port.SendFrame(frame); }
                catch (Exception ex) when (ex is System.IO.IOException || ex is System.TimeoutException || ex is System.InvalidOperationException || ex is LinkException)
                {
                    GetResult().SetResultCode(Tier.CommunicationError);
                    return Channel.Finished;
                }
                Thread.Sleep(Delays.LongDelay);
                // The state itself does not change, so this flag is what restarts the state timer.
                // Each block therefore gets a fresh timeout instead of sharing one.
                SetStateChanged(true);
            }
            // Once the address passes the range end, the cursor moves to the next range. Past the
            // last range, rangeIndex equals ranges.Count and the next step starts the drain check.
            if (ranges[rangeIndex].GetSecond() < address)
            {
                rangeIndex++;
                if (rangeIndex < ranges.Count)
                {
                    address = ranges[rangeIndex].GetFirst();
                }
            }
            return current;
        }
        /// <summary>
        /// Frame layout: the address high byte, the address low byte, the count, the data bytes
        /// each offset by 128, and a checksum. Only the low 16 bits of the address are encoded.
        /// </summary>
        private List<byte> BuildBlock(int count)
        {
            List<byte> block = new List<byte>();
            block.Add((byte)(address >> 8 & 0XFF));
            block.Add((byte)(address & 0XFF));
            block.Add((byte)(count & 0XFF));
            // The byte cast wraps, so 0x10 becomes 0x90 and 0x90 becomes 0x10.
            // FirmwareUploader.StoreData subtracts 128 to undo this.
            foreach (byte value in data.Skip(address).Take(count)) { block.Add((byte)(value + 128));
            }
            int checksum = block.Sum(value => (int)value) & 0XFF;
            // Subtraction binds tighter than &, so this is (256 - sum) & 0xFF, making all bytes
            // sum to 0 mod 256. Example: bytes 01 00 02 90 A0 sum to 307; 307 & 0xFF = 51, and 256
            // - 51 = 205 (0xCD). Then 307 + 205 = 512, which is 0 mod 256. A sum of 0 gives a
            // checksum of 0.
            checksum = 256 - checksum & 0XFF;
            block.Add((byte)checksum);
            return block;
        }
        private Channel SendEnd()
        {
            // The block count's low byte is split into two nibbles, and each is formatted and
            // ASCII-encoded; only the first byte of each result is used. Example: 300 blocks gives
            // 44, so the high nibble is 2 and the low nibble is 12.
            byte[] high = Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, Messages2.Ξ(), (blockCount & 0XFF) >> 4));
            byte[] low = Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, Messages2.Ξ(), blockCount & 0XF));
            string text = string.Format(CultureInfo.InvariantCulture, Messages2.Ο(), high[0], low[0]);
            Frame frame = Frame.Create(229, text, 239, 238);
            try { port.SendFrame(frame); }
            catch (Exception ex) when (ex is System.IO.IOException || ex is System.TimeoutException || ex is System.InvalidOperationException || ex is LinkException)
            {
                GetResult().SetResultCode(Tier.CommunicationError);
                return Channel.Finished;
            }
            return Channel.AwaitingWriteReply;
        }
        /// <summary>
        /// A null frame keeps the state, so polling continues until ReplyTimeout expires in the
        /// base loop. Only IOException is caught here.
        /// </summary>
        private Channel ReceiveReply(Channel current)
        {
            Frame reply = null;
            try { reply = port.ReceiveFrame(); }
            catch (System.IO.IOException)
            {
                GetResult().SetResultCode(Tier.CommunicationError);
                return Channel.Finished;
            }
            if (reply == null) { return current; } // 다음 turn 시도
            // Success needs exactly one zero byte under command 230 with the expected receiver and
            // sender. Anything else is WriteNotAcknowledged.
            if
                (
                reply.GetPayload().Count != 1 ||
                reply.GetReceiver() != 239 ||
                reply.GetSender() != 238 ||
                reply.GetCommand() != 230 ||
                reply.GetPayload()[0] != 0
                )
            {
                GetResult().SetResultCode(Tier.WriteNotAcknowledged);
            }
            else
            {
                GetResult().SetResultCode(Tier.None);
            }
            return Channel.Finished;
        }
    }
}
