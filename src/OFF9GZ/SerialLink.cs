/*
 * Wraps a System.IO.Ports.SerialPort configured for 8 data bits, no parity, one stop bit and no
 * handshake, for byte-level traffic. Open reconfigures and reopens the port and discards pending
 * input. Write can read back and compare the echo of each transmission. Read returns only bytes
 * already buffered, without waiting. IsDrained reports when the output buffer is empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Bindings;
using App.Core;
namespace OFF9GZ
{
    internal sealed class SerialLink : IDisposable
    {
        private const int EchoTimeout = 1000;
        private readonly System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort();
        private bool verifyEcho;
        public bool IsPortOpen()
        {
            return serialPort.IsOpen;
        }
        public bool IsDrained()
        {
            // A closed port also counts as drained, so callers waiting on it do not stall after a
            // close.
            return !IsPortOpen() || !(serialPort.BytesToWrite > 0);
        }
        private void ConfigurePort(int portNumber, int baudRate, bool echo)
        {
            serialPort.PortName = Messages2.Μ() + portNumber.ToString(CultureInfo.InvariantCulture);
            serialPort.BaudRate = baudRate;
            serialPort.DataBits = 8;
            serialPort.Parity = System.IO.Ports.Parity.None;
            serialPort.StopBits = System.IO.Ports.StopBits.One;
            serialPort.Handshake = System.IO.Ports.Handshake.None;
            // Affects only the string-based SerialPort calls; the byte-array Write and Read used
            // here ignore it.
            serialPort.Encoding = System.Text.Encoding.Unicode;
            serialPort.ReadBufferSize = 32000;
            verifyEcho = echo;
        }
        /// <summary>
        /// Waits 100 ms for stray input to arrive, then reads it one byte at a time until nothing
        /// is pending, capped at 65535 reads.
        /// </summary>
        private void FlushInput()
        {
            if (!IsPortOpen()) { return; }
            System.Threading.Thread.Sleep(100);
            byte[] buffer = new byte[1];
            for (int i = 0; i < 65535; i++)
            {
                if (Read(buffer) == 0) break;
            }
        }
        /// <summary>
        /// Spins until at least as many bytes are buffered as were sent. The 1000 ms timer restarts
        /// whenever more bytes arrive, so only a stall of a full second fails. The echoed bytes are
        /// then read and compared with the sent bytes.
        /// </summary>
        private bool CheckEcho(byte[] sent)
        {
            Countdown timer = new Countdown();
            timer.Start(EchoTimeout);
            int available = 0;
            while (available < sent.Length)
            {
                int pending = serialPort.BytesToRead;
                if (pending > available)
                {
                    timer.Start(EchoTimeout);
                    available = pending;
                }
                if (timer.GetRemaining() == 0L) { return false; }
            }
            byte[] echoed = new byte[sent.Length];
            Read(echoed);
            if (!sent.SequenceEqual(echoed)) { return false; }
            return true;
        }
        public bool Open(int portNumber, int baudRate, bool echo)
        {
            // An already open port is closed first so the new settings take effect; an IOException
            // on close reports failure.
            if (IsPortOpen())
            {
                try { Close(); }
                catch (System.IO.IOException) { return false; }
            }
            ConfigurePort(portNumber, baudRate, echo);
            try { serialPort.Open(); }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException) { return false; }
            try { FlushInput(); }
            catch (Exception ex) when (ex is System.IO.IOException || ex is System.InvalidOperationException || ex is System.TimeoutException) { return false; }
            return true;
        }
        public void Close()
        {
            if (!IsPortOpen()) { return; }
            serialPort.Close();
        }
        public void Write(IEnumerable<byte> bytes)
        {
            if (!IsPortOpen()) { return; }
            if (!bytes.Any()) { return; }
            // When echo checking is on, the written bytes come back on the receive line and must
            // be consumed here before any reply can be read.
            serialPort.Write(bytes.ToArray(), 0, bytes.Count());
            if (!verifyEcho) { return; }
            // A mismatch or echo timeout throws LinkException, which the senders catch and report as
            // CommunicationError.
            if (!CheckEcho(bytes.ToArray())) { throw new LinkException(); }
            return;
        }
        public int Read(byte[] buffer)
        {
            if (buffer == null) { throw new System.ArgumentNullException(Messages2.Λ()); }
            if (!IsPortOpen()) { return 0; }
            // Reads only what is already buffered, capped at the buffer length, so it may return
            // fewer bytes than the buffer holds.
            int count = Math.Min(buffer.Length, serialPort.BytesToRead);
            if (count == 0) { return 0; }
            return serialPort.Read(buffer, 0, count);
        }
        public void Dispose()
        {
            serialPort.Dispose();
        }
    }
}
