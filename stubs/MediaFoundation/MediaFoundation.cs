// Stand-in for MediaFoundation.NET (the .NET Media Foundation interop library): only the EVR
// types and members DxPanel calls. The Enhanced Video Renderer is a Windows COM object; nothing
// here renders, so these are plain declarations that a renderer would implement.
using System;
using System.Drawing;

namespace MediaFoundation.Misc
{
    public class MFRect
    {
        public int left, top, right, bottom;

        public MFRect(Rectangle r)
        {
            left = r.Left;
            top = r.Top;
            right = r.Right;
            bottom = r.Bottom;
        }
    }
}

namespace MediaFoundation.EVR
{
    using MediaFoundation.Misc;

    public enum MFVideoAspectRatioMode { None = 0, PreservePicture = 1 }

    [Flags]
    public enum MFVideoAlphaBitmapFlags { SrcColorKey = 0x2, SrcRect = 0x4, DestRect = 0x8, Alpha = 0x20 }

    public class MFVideoNormalizedRect
    {
        public float left, top, right, bottom;

        public MFVideoNormalizedRect(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }

    public class MFVideoAlphaBitmapParams
    {
        public MFVideoAlphaBitmapFlags dwFlags;
        public int clrSrcKey;
        public MFRect rcSrc;
        public MFVideoNormalizedRect nrcDest;
        public float fAlpha;
    }

    /// <summary>The bitmap: from a device context (stru is the HDC) when GetBitmapFromDC is set.</summary>
    public class MFVideoAlphaBitmap
    {
        public bool GetBitmapFromDC;
        public IntPtr stru;
        public MFVideoAlphaBitmapParams paras;
    }

    public interface IMFVideoDisplayControl
    {
        int GetNativeVideoSize(ref Size videoSize, ref Size aspectRatio);
        int SetVideoWindow(IntPtr hwnd);
        int SetVideoPosition(MFVideoNormalizedRect src, MFRect dst);
        int SetAspectRatioMode(MFVideoAspectRatioMode mode);
        int RepaintVideo();
    }

    public interface IMFVideoMixerBitmap
    {
        int SetAlphaBitmap(MFVideoAlphaBitmap bitmap);
        int ClearAlphaBitmap();
    }
}
