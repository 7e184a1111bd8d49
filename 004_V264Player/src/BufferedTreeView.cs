using System;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// TreeView with double buffering switched on, so the stream and user trees do not flicker
    /// while they are redrawn.
    /// </summary>
    public class BufferedTreeView : TreeView
    {
        private const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        public BufferedTreeView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                var m = Message.Create(Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
                DefWndProc(ref m);
            }
        }
    }
}
