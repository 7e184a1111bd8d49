using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melledor.Win32
{
    /// <summary>
    /// Window messages between copies of the program. On Windows these are the user32 calls;
    /// elsewhere a registered message is a stable number per name in this process and nothing is
    /// posted.
    /// </summary>
    public static class Interop
    {
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        private static readonly Dictionary<string, int> RegisteredMessages = new Dictionary<string, int>();

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessageW(string lpString);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageW(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Registers the message named by string.Format(format, args).
        /// </summary>
        public static int RegisterWindowMessage(string format, params object[] args)
        {
            string name = string.Format(format, args);
            if (IsWindows)
            {
                return RegisterWindowMessageW(name);
            }
            lock (RegisteredMessages)
            {
                int message;
                if (!RegisteredMessages.TryGetValue(name, out message))
                {
                    // Registered messages lie in 0xC000 to 0xFFFF.
                    message = 0xC000 + RegisteredMessages.Count;
                    RegisteredMessages.Add(name, message);
                }
                return message;
            }
        }

        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return IsWindows && PostMessageW(hWnd, msg, wParam, lParam);
        }
    }
}
