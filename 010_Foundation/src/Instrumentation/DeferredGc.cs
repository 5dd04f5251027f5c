/*
 * Runs a one-off full blocking garbage collection with a finalizer drain on a timer half a second
 * after scheduling, and lets callers merge repeated requests by handing back the previous timer.
 */
using System;
using System.Threading;

namespace Foundation.Instrumentation
{
    /// <summary>
    /// Schedules a forced Gen2 GC + finalizer drain to run after the UI thread is idle.
    /// Avoids module-unload segfaults caused by .NET finalizers calling COM / native interfaces
    /// after the corresponding process or DLL has unloaded (Office host closes during uninstall).
    /// </summary>
    public static class DeferredGc
    {
        private const int DelayMs = 500;

        /// <summary>
        /// Disposes <paramref name="pendingTimer"/> if supplied, then schedules a new one-shot timer
        /// that fires a forced Gen2 GC after <see cref="DelayMs"/> ms. The callback also calls
        /// WaitForPendingFinalizers so any finalizer holding a COM ref is released while still in
        /// the process, before the Office host exits and unloads the DLL.
        /// Returns the new timer — the caller should store it so it can be cancelled later if needed.
        /// </summary>
        public static Timer Schedule(Timer pendingTimer = null)
        {
            pendingTimer?.Dispose();
            // Period Infinite makes the timer fire once on a thread-pool thread; disposing the
            // previous timer cancels it if it has not fired, so calls at 0 and 300 ms give one
            // collection near 800 ms.
            return new Timer(Callback, null, DelayMs, Timeout.Infinite);
        }

        private static void Callback(object _)
        {
            try
            {
                GC.Collect(2, GCCollectionMode.Forced);
                GC.WaitForPendingFinalizers();
                // The second pass reclaims objects whose finalizers just ran in the drain.
                GC.Collect(2, GCCollectionMode.Forced);
            }
            catch
            {
                // never let GC errors surface during teardown
            }
        }
    }
}
