// Stand-in for DirectShowLib (the .NET DirectShow interop library): only the types and members
// DxPanel calls. The DirectShow renderers (VMR7, VMR9, windowed) are Windows COM objects; nothing
// here renders, so these are plain declarations that a renderer would implement.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    public static class DsError
    {
        /// <summary>Throws the exception for a failing HRESULT; success codes pass.</summary>
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
                Marshal.ThrowExceptionForHR(hr);
        }
    }

    public class DsRect
    {
        public int left, top, right, bottom;

        public DsRect(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public static DsRect FromRectangle(Rectangle r)
        {
            return new DsRect(r.Left, r.Top, r.Right, r.Bottom);
        }
    }

    public struct NormalizedRect
    {
        public float left, top, right, bottom;

        public NormalizedRect(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }

    public enum VMRAspectRatioMode { None = 0, LetterBox = 1 }

    public enum VMR9AspectRatioMode { None = 0, LetterBox = 1 }

    /// <summary>VMR7 alpha bitmap flags (the library names this enum VMRBitmap).</summary>
    [Flags]
    public enum VMRBitmap { Disable = 0x1, hDC = 0x2, SrcColorKey = 0x8 }

    [Flags]
    public enum VMR9AlphaBitmapFlags { Disable = 0x1, hDC = 0x2, SrcColorKey = 0x8 }

    public struct VMRAlphaBitmap
    {
        public VMRBitmap dwFlags;
        public IntPtr hdc;
        public DsRect rSrc;
        public NormalizedRect rDest;
        public float fAlpha;
        public int clrSrcKey;
    }

    public struct VMR9AlphaBitmap
    {
        public VMR9AlphaBitmapFlags dwFlags;
        public IntPtr hdc;
        public DsRect rSrc;
        public NormalizedRect rDest;
        public float fAlpha;
        public int clrSrcKey;
    }

    /// <summary>
    /// These are plain interfaces without the ComImport and Guid attributes DirectShowLib gives
    /// them. So a real DirectShow filter object cannot be cast to them here.
    /// </summary>
    public interface IVideoWindow
    {
        int put_Owner(IntPtr owner);
        int put_MessageDrain(IntPtr drain);
        int SetWindowPosition(int left, int top, int width, int height);
        int NotifyOwnerMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);
    }

    public interface IBasicVideo
    {
        int GetVideoSize(out int width, out int height);
    }

    public interface IVMRWindowlessControl
    {
        int GetNativeVideoSize(out int width, out int height, out int arWidth, out int arHeight);
        int SetVideoPosition(DsRect src, DsRect dst);
        int RepaintVideo(IntPtr hwnd, IntPtr hdc);
        int DisplayModeChanged();
        int SetAspectRatioMode(VMRAspectRatioMode mode);
        int SetVideoClippingWindow(IntPtr hwnd);
    }

    public interface IVMRWindowlessControl9
    {
        int GetNativeVideoSize(out int width, out int height, out int arWidth, out int arHeight);
        int SetVideoPosition(DsRect src, DsRect dst);
        int RepaintVideo(IntPtr hwnd, IntPtr hdc);
        int DisplayModeChanged();
        int SetAspectRatioMode(VMR9AspectRatioMode mode);
        int SetVideoClippingWindow(IntPtr hwnd);
    }

    public interface IVMRMixerBitmap
    {
        int SetAlphaBitmap(ref VMRAlphaBitmap bitmap);
    }

    public interface IVMRMixerBitmap9
    {
        int SetAlphaBitmap(ref VMR9AlphaBitmap bitmap);
    }
}
