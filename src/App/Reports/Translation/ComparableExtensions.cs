/*
 * Inclusive range helpers for comparable value types, and a guard that uses a named mutex to tell
 * whether it is the first instance holding that name.
 */
using System;
using System.Threading;

namespace App.Reports.Translation
{
    public static class ComparableExtensions
    {
        /// <summary>
        /// Both bounds are inclusive, and min is checked first, so with min 10 and max 5 the value
        /// 7 becomes 10.
        /// </summary>
        public static TValue Clamp<TValue>(this TValue value, TValue min, TValue max) where TValue : struct, IComparable<TValue>
        {
            if (value.CompareTo(min) < 0)
            {
                return min;
            }

            if (0 < value.CompareTo(max))
            {
                return max;
            }

            return value;
        }

        public static bool IsInRange<TValue>(this TValue value, TValue min, TValue max) where TValue : struct, IComparable<TValue>
        {
            if (value.CompareTo(min) < 0)
            {
                return false;
            }

            if (0 < value.CompareTo(max))
            {
                return false;
            }

            return true;
        }
    }

    public sealed class SingleInstanceGuard : IDisposable
    {
        private readonly Mutex mutex;
        private readonly bool ownsMutex;
        private bool disposed;

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsFirstInstance()
        {
            return ownsMutex;
        }

        public SingleInstanceGuard(string name)
        {
            Mutex candidate = null;
            try
            {
                candidate = new Mutex(false, name);
                ownsMutex = TryAcquire(candidate);
                // Clearing candidate after the field owns it means the finally block disposes the
                // mutex only when acquisition threw.
                mutex = candidate;
                candidate = null;
            }
            finally
            {
                candidate?.Dispose();
            }
        }

        private static bool TryAcquire(Mutex candidate)
        {
            try
            {
                return candidate.WaitOne(0, false);
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex is still acquired by the waiting thread, so it counts as
                // owning it.
                return true;
            }
        }

        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (ownsMutex)
                {
                    // ReleaseMutex must run on the thread that acquired the mutex, so Dispose
                    // belongs on the thread that built the guard.
                    mutex.ReleaseMutex();
                }

                mutex.Dispose();
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
