/*
 * Reads memory ranges from the device into a MemoryBlock of the configured image size. UploadPages
 * starts the Upload phase and polls Step; after the base loop opens the port, a 226 request is
 * sent and the session waits for frames. Each 228 frame is validated, decoded and stored, its
 * addresses are marked in a ByteRangeMask, and the state timeout restarts. A 229 frame ends the
 * exchange, and its block count and the mask then decide the final code. Any malformed frame ends
 * the session with its error code.
 */
using DataModel;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Bindings;
using App.Core;

namespace OFF9GZ
{
    internal sealed class FirmwareUploader : QuerySession
    {
        /// <summary>
        /// The image size sets both the MemoryBlock length and the upper address bound checked in
        /// StoreData.
        /// </summary>
        public FirmwareUploader(int type, int version, int portNo, int baud, bool echo) : base(type, version, portNo, baud, echo) { memorySize = Constants2.ColumnSet.MemoryImageSize; }
        private int totalBytes;
        private int receivedBytes;
        private int blockCount;
        private readonly int memorySize;
        /// <summary>
        /// Records every address that received data. After the end frame, it is checked against the
        /// requested ranges.
        /// </summary>
        private ByteRangeMask receivedMask;

        /// <summary>
        /// Blocks until the session is idle again, reporting progress only when receivedBytes
        /// changes. A busy session returns an empty MemoryBlock. Progress counts the bytes actually
        /// received against the requested total, so it can exceed the total if the device sends
        /// extra.
        /// </summary>
        public MemoryBlock UploadPages(IProgress<ProgressInfo> progress, IEnumerable<SizePair> ranges)
        {
            SetResult(new MemoryBlock(memorySize));
            if (IsIdle())
            {
                BeginUpload(Severity.Upload, ranges);
                // The mask is built after BeginUpload, so a null ranges argument throws there
                // first, before the session state is touched.
                receivedMask = new ByteRangeMask(memorySize, ranges);
                int reported = 0;
                while (Step())
                {
                    if (receivedBytes != reported)
                    {
                        reported = receivedBytes; // 바뀐 경우만 갱신
                        if (progress != null) // 만약 진행률 인터페이스가 존재한다면
                        {
                            progress.Report(new ProgressInfo(receivedBytes, totalBytes));
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
            }
            return GetResult() as MemoryBlock;
        }
        /// <summary>
        /// Same inclusive range total as the writer: [0, 255] contributes 256 bytes.
        /// </summary>
        private void BeginUpload(Severity phase, IEnumerable<SizePair> ranges)
        {
            if (ranges == null) { throw new System.ArgumentNullException(Messages2.Φ()); }
            StartPhase(phase);
            receivedBytes = 0;
            blockCount = 0;
            totalBytes = 0;
            foreach (SizePair range in ranges)
            {
                totalBytes += range.GetSecond() - range.GetFirst() + 1;
            }
        }
        protected override Channel MapCommandToState(Severity phase) 
        {
            if (phase == Severity.Upload) { return Channel.SendingUploadRequest; }
            return base.MapCommandToState(phase);
        }
#pragma warning disable IDE0060 // 사용되지 않는 매개 변수 제거
        protected override Channel RunState(Channel current)
        {
            switch (current)
            {
                case Channel.SendingUploadRequest: return SendUploadRequest(); // 데이터전송 요청
                case Channel.ReceivingUploadBlocks: return ReceiveBlock(current); // 수신
            }
            return base.RunState(current);
        }
#pragma warning restore IDE0060 // 사용되지 않는 매개 변수 제거
        private Channel SendUploadRequest()
        {
            string text = string.Format(CultureInfo.InvariantCulture, Messages2.Π(), deviceType, deviceVersion);
            Frame request = Frame.Create(226, text, 239, 238);
            try { port.SendFrame(request); }
            catch (Exception ex) when (ex is System.IO.IOException || ex is System.TimeoutException || ex is System.InvalidOperationException || ex is LinkException)
            {
                GetResult().SetResultCode(Tier.CommunicationError);
                return Channel.Finished;
            }
            return Channel.ReceivingUploadBlocks;
        }
        /// <summary>
        /// Handles one frame per step. A data block keeps the state and restarts the timer. An end
        /// frame or any error moves to Finished with its result code.
        /// </summary>
        private Channel ReceiveBlock(Channel current)
        {
            Channel next = current;
            Frame frame = null;
            try { frame = port.ReceiveFrame(); } 
            catch (System.IO.IOException)
            {
                GetResult().SetResultCode(Tier.CommunicationError);
                return Channel.Finished;
            }
            // No frame yet. The state is unchanged, so the timer keeps counting down toward
            // Timeout.
            if (frame == null) { return current; }
            Tier outcome = CheckFrame(frame);
            if (outcome == Tier.None)
            {
                // A matching end frame is not enough: the mask can still turn the result into
                // AddressOutOfRange or MissingData.
                outcome = VerifyMask(receivedMask);
                GetResult().SetResultCode(outcome);
                next = Channel.Finished;
            }
            else if (outcome == Tier.BlockReceived)
            {
                blockCount++;
                SetStateChanged(true);
            }
            else
            {
                GetResult().SetResultCode(outcome);
                next = Channel.Finished;
            }
            return next;
        }
        /// <summary>
        /// A valid payload is 4 to 263 bytes long and must carry the expected receiver and sender.
        /// Command 228 is data and 229 is the end frame; anything else is InvalidResponse.
        /// </summary>
        private Tier CheckFrame(Frame frame)
        {
            if (frame.GetPayload().Count < 4) { return Tier.InvalidResponse; }
            if (frame.GetPayload().Count > 263) { return Tier.InvalidResponse; }
            if (frame.GetReceiver() != 239) { return Tier.InvalidResponse; }
            if (frame.GetSender() != 238) { return Tier.InvalidResponse; }
            if (frame.GetCommand() == 228) { return StoreData(frame); }
            if (frame.GetCommand() == 229) { return CheckEnd(frame); }
            return Tier.InvalidResponse;
        }
        /// <summary>
        /// Example: payload 01 00 02 90 A0 CD gives address 256 and count 2. The sum is 512, which
        /// is 0 mod 256, and the stored data is 0x10 at 256 and 0x20 at 257, matching
        /// BlockWriter.BuildBlock.
        /// </summary>
        private Tier StoreData(Frame frame)
        {
            List<int> values = frame.GetPayload().Select(value => (int)value).ToList();
            int address = (values[0] << 8) + values[1];
            int count = values[2];
            // The sum covers every payload byte, including the trailing checksum, so a valid frame
            // sums to 0 mod 256.
            int checksum = values.Sum() & 0XFF;
            values.RemoveRange(0, 3);
            values.RemoveAt(values.Count - 1);
            // The count header must match the data bytes left after stripping the three header
            // bytes and the checksum.
            if (count != values.Count) { return Tier.InvalidResponse; }
            if (checksum != 0) { return Tier.InvalidResponse; }
            // Checked only after the checksum passes, so a corrupt address reports InvalidResponse
            // rather than AddressOutOfRange.
            if (address + count > memorySize) { return Tier.AddressOutOfRange; }
            MemoryBlock block = GetResult() as MemoryBlock;
            foreach (OrderedPair<int, int> item in values.Select((value, index) => new OrderedPair<int, int>(value, index)))
            {
                // Values below 128 go negative and wrap in the byte cast, so 0x10 received becomes
                // 0x90.
                block.SetByte(address + item.Second(), (byte)(item.First() - 128));
                receivedMask.Mark(address + item.Second());
            }
            receivedBytes += count;
            return Tier.BlockReceived; // 성공
        }
        /// <summary>
        /// Expects the end frame to equal the ASCII text of a Messages2 format applied to the low
        /// byte of the local block count.
        /// </summary>
        private Tier CheckEnd(Frame frame)
        {
            string text = string.Format(CultureInfo.InvariantCulture, Messages2.Υ(), blockCount & 0XFF);
            List<byte> expected = Encoding.ASCII.GetBytes(text).ToList();
            if (expected.SequenceEqual(frame.GetPayload())) return Tier.None;
            // Same length and the same first nine bytes, so the difference lies after them. This
            // reports BlockCountMismatch instead of InvalidResponse.
            if (expected.Count == frame.GetPayload().Count && expected.Take(9).SequenceEqual(frame.GetPayload().Take(9))) return Tier.BlockCountMismatch;
            return Tier.InvalidResponse;
        }
        /// <summary>
        /// Maps the mask's verdict: Alternate becomes AddressOutOfRange, Extra becomes MissingData,
        /// and any other value becomes None.
        /// </summary>
        private static Tier VerifyMask(ByteRangeMask mask)
        {
            if (mask == null) { throw new System.ArgumentNullException(Messages2.Τ()); }
            switch (mask.Verify())
            {
                case CommandKind.Alternate: return Tier.AddressOutOfRange;
                case CommandKind.Extra: return Tier.MissingData;
            }
            return Tier.None;
        }
    }
}
