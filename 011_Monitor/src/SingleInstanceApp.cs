/*
 * Detects whether another instance is running by trying to open a named system event; if none
 * exists, it creates one so later launches find it.
 */
using System.Threading;

namespace Monitor
{
    class SingleInstanceApp
    {
        private const string AppInternalId = "{0BC5AE8E-207D-4951-AF11-A9EEBB5E52EB}";

        /// <summary>
        /// Held in a static field so the event handle stays open, and the name stays registered,
        /// for as long as this process runs.
        /// </summary>
        private static EventWaitHandle _kernelNamedObject;

        public static bool IsAlreadyRunning()
        {
            try
            {
                EventWaitHandle.OpenExisting(AppInternalId);
                return true;
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                bool createdNew;
                _kernelNamedObject = new EventWaitHandle(false, EventResetMode.AutoReset, AppInternalId, out createdNew);
                return !createdNew;
            }
        }
    }
}
