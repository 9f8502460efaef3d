/*
 * Runs a polled state machine for one device exchange at a time. StartPhase leaves Idle, and each
 * Step call advances one state. Subclasses plug in through three hooks: MapCommandToState picks
 * the first state after the port opens, RunState runs their own states, and GetStateTimeout sets
 * per-state limits. A single Countdown guards every state: it restarts when the state changes or a
 * subclass sets the changed flag, and on expiry it forces Timeout and Finished. The DocumentBase
 * result is shared by the base and subclasses, which both write result codes into it.
 */
using System;
using DataModel;
using App.Core;

namespace OFF9GZ
{
    /// <summary>
    /// Base state loop: the session rests in Idle. StartPhase enters Starting, then OpeningPort
    /// opens the port and subclass states run. Finished waits for the port, and Disconnecting
    /// disconnects and returns to Idle.
    /// </summary>
    internal class DeviceSession : IDisposable
    {
        private readonly bool echoCheck;
        /// <summary>
        /// Shared with subclasses, which send and receive their frames through it.
        /// </summary>
        protected readonly FrameReader port = new FrameReader();
        private Severity phase;
        private Channel state;
        private Channel nextState;
        private readonly Countdown timer = new Countdown();
        private const int DefaultTimeout = 1000; // ms
        private DocumentBase result;
        protected readonly int deviceType, deviceVersion;
        /// <summary>
        /// These initial values are always replaced by the constructor's arguments.
        /// </summary>
        private readonly int portNumber = 1;
        private readonly int baudRate = 38400;
        /// <summary>
        /// Cleared at the start of every Advance. A subclass sets it to restart the timeout while
        /// staying in the same state.
        /// </summary>
        private bool stateChanged = false;
        private bool disposed = false;
        public DeviceSession(int type, int version, int portNo, int baud, bool echo)
        {
            deviceType = type;
            deviceVersion = version;
            portNumber = portNo;
            baudRate = baud;
            echoCheck = echo;
        }
        protected bool IsIdle() { return GetState() == Channel.Idle; }
        /// <summary>
        /// Returns false only if already idle on entry. The step that reaches Disconnecting still returns
        /// true, so the caller polls once more.
        /// </summary>
        protected bool Step()
        {
            bool running = false;
            if (GetState() != Channel.Idle)
            {
                Advance();
                running = true;
            }
            // Reaching Disconnecting triggers the disconnect in the same call, so the session is
            // already Idle when the caller's next Step returns false.
            if (GetState() == Channel.Disconnecting)
            {
                // Disconnect errors are ignored so the session always returns to Idle.
                try { port.Disconnect(); }
                catch (System.IO.IOException) { }
                SetState(Channel.Idle);
            }
            return running;
        }

        private Severity GetPhase() { return phase; }
        private void SetPhase(Severity value) { phase = value; }
        private Channel GetState() { return state; }
        private void SetState(Channel value) { state = value; }
        private Channel GetNextState() { return nextState; }
        private void SetNextState(Channel value) { nextState = value; }
        protected DocumentBase GetResult() { return result; }
        protected void SetResult(DocumentBase value) { result = value; }
        protected bool HasStateChanged() { return stateChanged; }
        protected void SetStateChanged(bool value) { stateChanged = value; }
        protected bool PortIsDrained() { return port.IsDrained(); }

        private void Advance()
        {
            // The next state defaults to the current one, so a handler that returns current, or
            // the Idle case, keeps the state.
            SetNextState(GetState());
            SetStateChanged(false);
            Channel current = GetState();
            switch (current)
            {
                default:
                    SetNextState(RunState(GetState()));
                    break;
                case Channel.Starting:
                    SetNextState(Channel.OpeningPort);
                    break;
                case Channel.OpeningPort:
                    SetNextState(OpenPort(baudRate));
                    break;
                case Channel.Idle:
                    break;
                case Channel.Finished:
                    // If the drain check throws, drained stays false and the session remains in
                    // Finished.
                    bool drained = false;
                    try { drained = PortIsDrained(); }
                    catch (Exception ex) when (ex is System.IO.IOException || ex is System.InvalidOperationException)
                    {
                        GetResult().SetResultCode(Tier.CommunicationError);
                        SetNextState(Channel.Finished);
                    }
                    if (drained)
                    {
                        SetNextState(Channel.Disconnecting);
                    }
                    break;
            }
            // UpdateTimer runs before the state is committed, so a restart uses the timeout of the
            // state being entered, and a timeout can still redirect nextState to Finished.
            if (GetNextState() != GetState()) { SetStateChanged(true); }
            UpdateTimer();
            SetState(GetNextState());
        }
        protected void StartPhase(Severity value)
        {
            SetPhase(value);
            // Leaving Idle makes IsIdle false. The result must already be set, since later states
            // write into it.
            SetState(Channel.Starting);
            SetNextState(GetState());
        }
        protected virtual Channel RunState(Channel current)
        {
            return Channel.Finished;
        }
        /// <summary>
        /// Opens the port at the given baud rate. On success, the subclass's first state for the
        /// current phase takes over; on failure, the session goes straight to Finished with
        /// PortOpenFailed.
        /// </summary>
        private Channel OpenPort(int baud)
        {
            if (!port.Configure(portNumber, baud, echoCheck))
            {
                GetResult().SetResultCode(Tier.PortOpenFailed);
                return Channel.Finished;
            }
            return MapCommandToState(GetPhase());
        }
#pragma warning disable IDE0060 // 사용되지 않는 매개 변수 제거
        protected virtual Channel MapCommandToState(Severity value)
        {
            return Channel.Finished;
        }
#pragma warning restore IDE0060 // 사용되지 않는 매개 변수 제거
        /// <summary>
        /// With no state change, the timer keeps counting from the last restart. Example:
        /// SendNextBlock waiting for the port to drain gets the default 1000 ms in total, not per
        /// step.
        /// </summary>
        private void UpdateTimer()
        {
            if (HasStateChanged())
            {
                timer.Start(GetStateTimeout(GetNextState()));
            }
            else if (timer.GetRemaining() == 0L)
            {
                // The timeout overwrites any earlier result with Timeout.
                GetResult().SetResultCode(Tier.Timeout);
                SetNextState(Channel.Finished);
            }
        }
#pragma warning disable IDE0060 // 사용되지 않는 매개 변수 제거
        protected virtual long GetStateTimeout(Channel current)
        {
            return DefaultTimeout;
        }
#pragma warning restore IDE0060 // 사용되지 않는 매개 변수 제거
        /// <summary>
        /// When called from the finalizer, disposing is false and the port is not touched; only the
        /// flag is set.
        /// </summary>
        protected virtual void DisposeResources(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    port.Dispose();
                }
                disposed = true;
            }
        }
        ~DeviceSession() { DisposeResources(false); }
        public void Dispose()
        {
            DisposeResources(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Pauses used by BlockWriter: the short one after the write request, the long one after each
    /// block frame.
    /// </summary>
    internal static class Delays
    {
        public static readonly TimeSpan ShortDelay = TimeSpan.FromMilliseconds(12.0d);
        public static readonly TimeSpan LongDelay = TimeSpan.FromMilliseconds(15.0d);
    }
}
