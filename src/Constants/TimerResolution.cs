/*
 * Wraps the Windows multimedia timer calls timeBeginPeriod and timeEndPeriod, passing the
 * Milliseconds component of a TimeSpan and returning true when the native call returns zero; each
 * begin call is meant to be matched by an end call with the same period.
 */
namespace Constants
{
    using System;
    using System.Runtime.InteropServices;

    public static class TimerResolution
    {

        /// <summary>
        /// Requests the given minimum timer resolution.
        /// </summary>
        public static bool TryBeginTimerPeriod(TimeSpan period) => WinMm.timeBeginPeriod((uint)period.Milliseconds) == 0;

        /// <summary>
        /// Clears a previously requested timer resolution.
        /// </summary>
        public static bool TryEndTimerPeriod(TimeSpan period) => WinMm.timeEndPeriod((uint)period.Milliseconds) == 0;

        static class WinMm
        {
            [DllImport("Winmm.dll", EntryPoint = "timeBeginPeriod")]
            public static extern uint timeBeginPeriod(uint p0);
            [DllImport("Winmm.dll", EntryPoint = "timeEndPeriod")]
            public static extern uint timeEndPeriod(uint p0);
        }
    }
}
