using System;
using System.Runtime.InteropServices;

namespace V264Player
{
    /// <summary>
    /// The data of a WM_COPYDATA message, by which another process hands over start arguments.
    /// </summary>
    public static class MessageHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
    }
}
