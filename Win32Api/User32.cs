using System;
using System.Runtime.InteropServices;

namespace Win32Api
{
    public static partial class User32
    {
        /// <summary>Posts to every top-level window.</summary>
        public static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);

        [DllImport("user32.dll", EntryPoint = "PostMessageW", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool PostMessageW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>Queues a message (a value of a window-messages enum) for the window and returns at once.</summary>
        public static bool PostMessage(IntPtr hWnd, Enum msg, IntPtr wParam = default(IntPtr)) =>
            PostMessageW(hWnd, Convert.ToUInt32(msg), wParam, IntPtr.Zero);

        /// <summary>Posts the message to every top-level window.</summary>
        public static bool BroadcastMessage(Enum msg) => PostMessage(HWND_BROADCAST, msg);
    }
}
