// Stand-in for LibVLCSharp.WinForms' VideoView (not served; the core LibVLCSharp 3.8.5 is): a
// control that hands its window to the MediaPlayer so libvlc draws the video into it
// (XWindow on Linux/X11, Hwnd on Windows).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace LibVLCSharp.WinForms
{
    public class VideoView : Control, ISupportInitialize
    {
        private MediaPlayer _mediaPlayer;

        public MediaPlayer MediaPlayer
        {
            get { return _mediaPlayer; }
            set
            {
                if (_mediaPlayer == value)
                    return;
                Detach();
                _mediaPlayer = value;
                if (IsHandleCreated)
                    Attach();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Attach();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Detach();
            base.OnHandleDestroyed(e);
        }

        private void Attach()
        {
            if (_mediaPlayer == null)
                return;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                _mediaPlayer.XWindow = (uint)Handle.ToInt64();
            else
                _mediaPlayer.Hwnd = Handle;
        }

        private void Detach()
        {
            if (_mediaPlayer == null)
                return;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                _mediaPlayer.XWindow = 0;
            else
                _mediaPlayer.Hwnd = IntPtr.Zero;
        }
    }
}
