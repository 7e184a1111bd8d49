/*
 * A WinForms panel that shows video from one of four renderer interfaces and keeps the video
 * rectangle matched to its client area: a DirectShow IVideoWindow child window, a VMR7 or VMR9
 * windowless control, or an EVR display control. Each renderer property setter binds that renderer
 * to this panel's handle and then calls PositionVideoWindow, which runs again on move, resize,
 * VideoSizeChanged and, for IVideoWindow, display-setting changes. WndProc and OnPaint forward or
 * adapt window messages and painting for whichever renderer field is set, and each method checks
 * the fields in its own fixed order. AddTarget and AddVMDOverlay draw a crosshair or a numbered
 * grid into a Gray-keyed bitmap and pass it to the renderer's mixer as an alpha bitmap through a
 * temporary GDI memory DC; RemoveTarget and ClearVMDOverlay clear it. The panel subscribes to
 * display-setting changes in its constructor and unsubscribes in Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using DirectShowLib;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using MediaFoundation.EVR;

namespace V264Player.Controls
{
    /// <summary>
    /// Panel hosting the video output of a DirectShow or Media Foundation renderer.
    /// </summary>
    internal class DxPanel:Panel
    {
        #region properties

        /// <summary>
        /// When more than one of these is set, each method acts on the first non-null field in its
        /// own check order: OnPaint and PositionVideoWindow try the EVR control first, while
        /// GetNativeVideoSize tries VMR9 before VMR7.
        /// </summary>
        private IVideoWindow _IVideoWindow = null;
        private IVMRWindowlessControl _IVMRWindowlessControl = null;
        private IVMRWindowlessControl9 _IVMRWindowlessControl9 = null;
        private IMFVideoDisplayControl _IMFVideoDisplayControl = null;

        #endregion

        /// <summary>
        /// Standard Win32 message identifiers that WndProc intercepts; they must match the
        /// platform's definitions.
        /// </summary>
        private const int WM_MOVE = 0x0003;
        private const int WM_SIZE = 0x0005;
        private const int WM_ERASEBKGND = 0x0014;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_MOUSELEAVE = 0x02A3;

        /// <summary>
        /// GDI entry points the overlay methods use to select an HBITMAP of the drawn overlay into
        /// a memory DC and to free both afterwards.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateCompatibleDC([In] IntPtr hdc);

        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject([In] IntPtr hdc, [In] IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteDC([In] IntPtr hdc);

        #region events
        /// <summary>
        /// Sent when the user pushes a key while the scene is active
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler<KeyEventArgs> KeyDown;

        /// <summary>
        /// Sent when the user releases a key while the scene is active
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler<KeyEventArgs> KeyUp;
        #endregion

        public DxPanel()
        {
            // Default crosshair color read by AddTarget; callers may change it before calling
            // AddTarget.
            TargetColor = System.Drawing.Color.SteelBlue;
// With AllPaintingInWmPaint, background painting goes through WM_PAINT. This pairs with WndProc
// suppressing WM_ERASEBKGND, so OnPaint alone fills the area around the video.
SetStyle(ControlStyles.AllPaintingInWmPaint, true);
// SystemEvents is static and keeps a reference to this handler, so the subscription must be
// removed in Dispose. Otherwise the panel stays reachable and the handler keeps firing after
// disposal.
Microsoft.Win32.SystemEvents.DisplaySettingsChanged +=new EventHandler(this.SystemEvents_DisplaySettingsChanged);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing a new delegate instance works because delegates compare equal when they
            // wrap the same method on the same target.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new EventHandler(this.SystemEvents_DisplaySettingsChanged);
            base.Dispose(disposing);
        }

        #region properties
        /// <summary>
        /// Sets the pointer to the IVideoWindow object used to manage the video rendering
        /// </summary>
        public IVideoWindow IVideoWindow
        {
            get { return _IVideoWindow; }
            set 
            { 
                // Assigning the same object again does nothing, so the drain, owner and position
                // calls run once for each distinct window.
                if(_IVideoWindow != value)
                {
                    // Setting null only drops the reference; no call is made on the previous
                    // window.
                    _IVideoWindow = value;
                    
                    if(_IVideoWindow != null)
                    {
                        // Set the window for window messages (pass the windows messages to the base object)
                        _IVideoWindow.put_MessageDrain(this.Handle);
                        
                        // Set the Parent of the Video to 'this' (Direct Show will create a child window)
                        DsError.ThrowExceptionForHR(_IVideoWindow.put_Owner(this.Handle));
                        // This runs after put_Owner, so the window is already a child of this
                        // panel when the aspect-fit rectangle is applied.
                        PositionVideoWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the pointer to the IVMRWindowlessControl object used to manage the video rendering
        /// </summary>
        public IVMRWindowlessControl IVMRWindowlessControl
        {
            get { return _IVMRWindowlessControl; }
            set 
            { 
                // As with IVideoWindow, an unchanged assignment is ignored and null only clears
                // the field.
                if(_IVMRWindowlessControl != value)
                {
                    _IVMRWindowlessControl = value;
                    
                    if(_IVMRWindowlessControl != null)
                    {
                        // Letterbox the video so the aspect ratio is preserved
                        DsError.ThrowExceptionForHR(_IVMRWindowlessControl.SetAspectRatioMode(VMRAspectRatioMode.LetterBox));

                        // Set the Parent of the Video to 'this' (VMRWindowless will pass mouse/paint(?) messages to the parent)
                        DsError.ThrowExceptionForHR(_IVMRWindowlessControl.SetVideoClippingWindow(this.Handle));
                        // The windowless control letterboxes itself using the mode set above, so
                        // PositionVideoWindow passes it the whole client rectangle rather than a
                        // fitted one.
                        PositionVideoWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the pointer to the IVMRWindowlessControl9 object used to manage the video rendering
        /// </summary>
        public IVMRWindowlessControl9 IVMRWindowlessControl9
        {
            get { return _IVMRWindowlessControl9; }
            set 
            { 
                if(_IVMRWindowlessControl9 != value)
                {
                    _IVMRWindowlessControl9 = value;
                    
                    if(_IVMRWindowlessControl9 != null)
                    {
                        // Letterbox the video so the aspect ratio is preserved
                        DsError.ThrowExceptionForHR(_IVMRWindowlessControl9.SetAspectRatioMode(VMR9AspectRatioMode.LetterBox));

                        // Set the Parent of the Video to 'this' (VMRWindowless will pass mouse/paint(?) messages to the parent)
                        DsError.ThrowExceptionForHR(_IVMRWindowlessControl9.SetVideoClippingWindow(this.Handle));
                        PositionVideoWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the pointer to the IMFVideoDisplayControl object used to manage the video rendering
        /// </summary>
        public IMFVideoDisplayControl IMFVideoDisplayControl
        {
            get { return _IMFVideoDisplayControl; }
            set 
            { 
                if(_IMFVideoDisplayControl != value)
                {
                    _IMFVideoDisplayControl = value;
                    
                    if(_IMFVideoDisplayControl != null)
                    {
                        // PreservePicture keeps the source aspect ratio inside the destination
                        // rectangle, the EVR counterpart of the VMR LetterBox mode.
                        _IMFVideoDisplayControl.SetAspectRatioMode(MediaFoundation.EVR.MFVideoAspectRatioMode.PreservePicture);

                        // Set the Parent of the Video to 'this' (EVR will pass mouse/paint(?) messages to the parent)
                        _IMFVideoDisplayControl.SetVideoWindow(this.Handle);
                        // The video window must be set before positioning, because
                        // SetVideoPosition maps the rectangle into that window.
                        PositionVideoWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Mixer overlay interface for the EVR path. It is set separately from
        /// IMFVideoDisplayControl, and its presence alone selects the EVR branch in
        /// GetNativeVideoSize and in the overlay add and clear methods.
        /// </summary>
        public MediaFoundation.EVR.IMFVideoMixerBitmap IMFVideoMixerBitmap { get; set; }
        #endregion

        /// <summary>
        /// Callers use this to rerun PositionVideoWindow when the stream's dimensions change; with
        /// an IVideoWindow this refits the aspect-fit rectangle to the new video size.
        /// </summary>
        public void VideoSizeChanged()
        {
            // position where the video should be drawn
            PositionVideoWindow();
        }

        /// <summary>
        /// Gets if the panel is using a windowless player
        /// </summary>
        public bool IsWindowless
        {
            // True when any of the three windowless interfaces is set; a panel with only an
            // IVideoWindow, or with nothing set, reports false.
            get { return (_IMFVideoDisplayControl != null || _IVMRWindowlessControl != null || _IVMRWindowlessControl9 != null); }
        }

        /// <summary>
        /// Capture window and mouse messages
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Each case that breaks still reaches base.WndProc, so normal Control handling runs
            // after the renderer-specific work. Only WM_ERASEBKGND returns early, and
            // WM_MOUSELEAVE does too when an IVideoWindow is set.
            switch(m.Msg)
            {
                case WM_MOVE:
                    if(IVideoWindow != null)
                    {
                        // Forwards the owner's move to the DirectShow video window so the child
                        // window can react to its owner moving.
                        IVideoWindow.NotifyOwnerMessage(m.HWnd, m.Msg, m.WParam, m.LParam);
                    }
                    break;

                case WM_SIZE:
                    if(IVideoWindow != null)
                    {
                        // Forwards the owner's size change the same way; PositionVideoWindow in
                        // OnResize refits the rectangle itself.
                        IVideoWindow.NotifyOwnerMessage(m.HWnd, m.Msg, m.WParam, m.LParam);
                    }
                    break;

                // Reporting the background as erased stops Windows from filling the client area,
                // which would otherwise paint over the video. OnPaint does the filling instead.
                case WM_ERASEBKGND:
                    //handle the paint background myself
                    m.Result = new IntPtr(1); //The background has been erased, Don't allow the form to do it.
                    return;

                case WM_LBUTTONDOWN:
                    if(IVideoWindow != null)
                    {
                        // when using a IVideoWindow (VmrSurfaceAllocatorNotify) we need
                        // to pass the mouse position relative to the video window
                        Point posRelVideo = this.PointToClient(Control.MousePosition);
                        // Packs client coordinates into the low and high words of lParam, the
                        // layout mouse messages use. Example: a cursor at screen (500,300) with
                        // the client origin at screen (100,100) gives (400,200), so lParam = 400 |
                        // 200<<16 = 13107600.
                        m.LParam = new IntPtr(posRelVideo.X | (posRelVideo.Y << 16));
                    }
                    break;

                case WM_LBUTTONUP:
                    if(IVideoWindow != null)
                    {
                        // Click is raised directly from the button-up message when a video window
                        // is set, and base.WndProc then processes the message as well.
                        OnClick(EventArgs.Empty);
                    }
                    break;

                case WM_LBUTTONDBLCLK:
                    if(IVideoWindow != null)
                    {
                        // Double-click is raised the same way, ahead of the base handling of the
                        // message.
                        OnDoubleClick(EventArgs.Empty);
                    }
                    break;

                case WM_MOUSEMOVE:
                    if(IVideoWindow != null)
                    {
                        // when using a IVideoWindow (VmrSurfaceAllocatorNotify) we need
                        // to pass the mouse position relative to the video window
                        Point posRelVideo = this.PointToClient(Control.MousePosition);
                        // Same rewrite as for button-down, so mouse-move handlers see
                        // panel-relative positions.
                        m.LParam = new IntPtr(posRelVideo.X | (posRelVideo.Y << 16));
                    }
                    break;

                case WM_MOUSELEAVE:
                    if(IVideoWindow != null)
                    {
                        // ignore mouse leave messages when we are using IVideoWindow
                        return;
                    }

                    // With no IVideoWindow set, mouse-leave goes through to base.WndProc and
                    // MouseLeave is raised normally.
                    break;
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// Raises this class's own KeyDown event instead of calling base.OnKeyDown, so only
        /// handlers attached to that event run.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if(KeyDown != null)
            {
                KeyDown(this, e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Same pattern for key release: only this class's KeyUp event is raised.
            if(KeyUp != null)
            {
                KeyUp(this, e);
            }
        }

        protected override void OnMove(EventArgs e)
        {
            // Keeps the video rectangle in step with the panel before the Move handlers run.
            PositionVideoWindow();
            base.OnMove (e);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            // Refits the video to the new client size before the Resize handlers run.
            PositionVideoWindow();

            base.OnResize(eventargs);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Windowless renderers draw into this panel themselves, so painting only asks them to
            // repaint the current frame.
            if(_IMFVideoDisplayControl != null)
            {
                _IMFVideoDisplayControl.RepaintVideo();
            }
            else if(_IVMRWindowlessControl != null)
            {
                // The HDC must be released before the Graphics can be used again, so it is taken
                // and given back around the single repaint call.
                IntPtr hdc = e.Graphics.GetHdc();
                _IVMRWindowlessControl.RepaintVideo(this.Handle, hdc);
                e.Graphics.ReleaseHdc(hdc);
            }
            else if(_IVMRWindowlessControl9 != null)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                _IVMRWindowlessControl9.RepaintVideo(this.Handle, hdc);
                e.Graphics.ReleaseHdc(hdc);
            }
            else
            {
                // With an IVideoWindow, the aspect-fit video rectangle is cut out of the region,
                // so BackColor fills only the bars and does not paint over the child window. With
                // no renderer set, the whole invalidated area is filled.
                using(Region region = new Region(e.ClipRectangle))
                {
                    if(_IVideoWindow != null)
                    {
                        int left, top, width, height;
                        GetDisplayPosition(this.ClientRectangle, out left, out top, out width, out height);
                        region.Exclude(new Rectangle(left, top, width, height));
                    }

                    using(SolidBrush b = new SolidBrush(this.BackColor))
                    {
                        e.Graphics.FillRegion(b, region);
                    }
                }
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Each windowless renderer gets the full client rectangle and fits the picture itself. The
        /// IVideoWindow child window is instead sized to the aspect-fit rectangle from
        /// GetDisplayPosition.
        /// </summary>
        private void PositionVideoWindow()
        {
            if(_IMFVideoDisplayControl != null)
            {
                _IMFVideoDisplayControl.SetVideoPosition(null, new MediaFoundation.Misc.MFRect(this.ClientRectangle));
            }
            else if(_IVMRWindowlessControl != null)
            {
                _IVMRWindowlessControl.SetVideoPosition(null, DsRect.FromRectangle(this.ClientRectangle));
            }
            else if(_IVMRWindowlessControl9 != null)
            {
                _IVMRWindowlessControl9.SetVideoPosition(null, DsRect.FromRectangle(this.ClientRectangle));
            }
            else if(_IVideoWindow != null)
            {
                int left, top, width, height;
                GetDisplayPosition(this.ClientRectangle, out left, out top, out width, out height);
                // The fitted rectangle is in the panel's client coordinates, and the child window
                // is placed at it centred with bars on two sides.
                _IVideoWindow.SetWindowPosition(left, top, width, height);
            }
        }

        /// <summary>
        /// Computes the largest rectangle with the video's pixel proportions that fits
        /// displayRectangle, centred on both axes, using the smaller of the two scale factors so
        /// neither side overflows. Example: an 800x600 area with 352x288 video gives factors 2.27
        /// and 2.08; the height factor wins, so the result is 733x600 at left 33, top 0.
        /// </summary>
        private void GetDisplayPosition(Rectangle displayRectangle, out int left, out int top, out int width, out int height)
        {
            left = top = width = height = 0;

            int nVideoWidth, nVideoHeight;
            (_IVideoWindow as IBasicVideo).GetVideoSize(out nVideoWidth, out nVideoHeight);
            // Each factor is how far the video would have to scale to fill that dimension alone;
            // floating-point division keeps fractional scales.
            double dAspectWidth = ((double)displayRectangle.Width) / ((double)nVideoWidth);
            double dAspectHeight = ((double)displayRectangle.Height) / ((double)nVideoHeight);

            // Width is the tighter side, so the bars go above and below. Example: a 400x600 area
            // with 352x288 video uses 1.136, giving height 327 and top (600-327)/2 = 136.
            if(dAspectWidth < dAspectHeight)
            {
                width = (int)(nVideoWidth * dAspectWidth);
                height = (int)(nVideoHeight * dAspectWidth);
                // Integer division drops an odd leftover pixel, which ends up on the right or
                // bottom bar.
                left = (displayRectangle.Width - width) / 2;
                top = (displayRectangle.Height - height) / 2;
            }
            else
            {
                // Height is the tighter side, or the two factors are equal, so the bars go left
                // and right.
                width = (int)(nVideoWidth * dAspectHeight);
                height = (int)(nVideoHeight * dAspectHeight);
                left = (displayRectangle.Width - width) / 2;
                top = (displayRectangle.Height - height) / 2;
            }
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            // The VMR controls are notified of the new display mode. The IVideoWindow is refitted
            // instead. There is no EVR branch, so nothing happens here when only the EVR control
            // is set.
            if(_IVMRWindowlessControl != null)
            {
                // Notify the VMR that the display mode changed
                _IVMRWindowlessControl.DisplayModeChanged();
            }
            else if(_IVMRWindowlessControl9 != null)
            {
                // Notify the VMR that the display mode changed
                _IVMRWindowlessControl9.DisplayModeChanged();
            }
            else if(_IVideoWindow != null)
            {
                int left, top, width, height;
                GetDisplayPosition(this.ClientRectangle, out left, out top, out width, out height);
                // Same refit as PositionVideoWindow's IVideoWindow branch, using the current
                // client area and video size.
                _IVideoWindow.SetWindowPosition(left, top, width, height);
            }
        }

        /// <summary>
        /// Both outputs start at default(Size) so every path assigns them. The result is true only
        /// when the selected renderer call returns a non-negative HRESULT, and AddTarget uses it to
        /// choose between native and panel dimensions.
        /// </summary>
        internal bool GetNativeVideoSize(out Size size, out Size aspectRatio)
        {
            bool bRetVal = false;
            size = default(Size);
            aspectRatio = default(Size);

            // This branch is chosen by IMFVideoMixerBitmap but queries _IMFVideoDisplayControl, so
            // the EVR path needs both properties set.
            if(IMFVideoMixerBitmap != null)
            {
                bRetVal = _IMFVideoDisplayControl.GetNativeVideoSize(ref size, ref aspectRatio) >= 0;
            }
            else if(_IVMRWindowlessControl9 != null)
            {
                int width, height, arWidth, arHeight;
                // The assignment inside the condition stores the success flag and tests it in one
                // step; the outputs are filled only on success.
                if(bRetVal=_IVMRWindowlessControl9.GetNativeVideoSize(out width, out height, out arWidth, out arHeight)>=0)
                {
                    size=new Size(width, height);
                    aspectRatio=new Size(arWidth, arHeight);
                }
            }
            else if(_IVMRWindowlessControl != null)
            {
                int width, height, arWidth, arHeight;
                // The VMR7 query mirrors the VMR9 one, returning pixel size and aspect ratio
                // separately.
                if(bRetVal=_IVMRWindowlessControl.GetNativeVideoSize(out width, out height, out arWidth, out arHeight)>=0)
                {
                    size=new Size(width, height);
                    aspectRatio=new Size(arWidth, arHeight);
                }
            }
            else if(_IVideoWindow != null)
            {
                // IBasicVideo gives only the pixel size, so the aspect ratio for this path is
                // derived from it.
                IBasicVideo bv = _IVideoWindow as IBasicVideo;
                if(bv != null)
                {
                    int width, height;
                    if(bRetVal=bv.GetVideoSize(out width, out height)>=0)
                    {
                        // The aspect ratio is the pixel size reduced by its greatest common
                        // divisor: 352x288 has GCD 32, giving 11x9.
                        size=new Size(width, height);

                        //determine the aspect ratio
                        int div1=GCD(width, height);
                        //simplify the fraction using this number
                        aspectRatio=new Size(width/div1, height/div1);
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Euclid's algorithm by recursion: GCD(352,288) → GCD(288,64) → GCD(64,32) → GCD(32,0) =
        /// 32. Math.Abs keeps the result non-negative for negative inputs.
        /// </summary>
        private int GCD(int a, int b)
        {
            if(b != 0)    // Terminating Condition 
                return GCD(b, a % b);
            else
                return Math.Abs(a);
        }

        /// <summary>
        /// Gets or sets the target color; fairly self explanatory.
        /// </summary>
        public System.Drawing.Color TargetColor { get; set; }

        /// <summary>
        /// Draws a small crosshair into a Gray-filled bitmap, sized from the native video width
        /// when available, and installs it as the mixer's alpha bitmap. Gray is also the source
        /// color key, so only the crosshair shows over the video. Any exception from the GDI or
        /// mixer calls is swallowed.
        /// </summary>
        public void AddTarget()
        {
            #region vmr9/vmr7/evr
            // None of the overlay branches below handle IVideoWindow, so the method returns before
            // drawing anything.
            if(IVideoWindow!=null)
            {
                // Exclusive mode...
                return;
            }

            // target drawing parameters
            float fTargetDiameter = 2.0f*0.01f;    // percent of row size target diameter is of base
            float fTargetRadius = 7.0f;            // row size/2 times percent is radius
            float fPenRadiusPct = 2.0f/14;        // relative pen width (3 pixels on 649 width row)
            float fPenRadius = 1.0f;            // pen width
            float fTargetCrossWidth = 3.0f;        // cross pen
            // Defaults when the native size is unknown: radius 7, pen 1, white cross 3 wide,
            // offset (int)(3*0.7) = 2, and the bitmap takes the panel's size.
            int nTargetCrossOffset = (int)(fTargetCrossWidth*0.7f);  // and offset by some pixels for the negative
            int nWidth=this.Width;
            int nHeight=this.Height;
            Size szWindow;
            Size ar;

            // Scaling example for a 704-pixel-wide video: radius 0.02*704/2 = 7.04; pen
            // (2/14)*7.04 ≈ 1.01, which rounds to 1; cross width 3; offset Math.Round(1.5) = 2
            // under round-half-to-even.
            if(GetNativeVideoSize(out szWindow, out ar))
            {
                nWidth=szWindow.Width;
                nHeight=szWindow.Height;
                fTargetRadius=fTargetDiameter*nWidth/2.0f;
                fPenRadius=fPenRadiusPct*fTargetRadius;
                fPenRadius=(int)Math.Round(fPenRadius);
                // Clamping keeps the pen at least one pixel wide on narrow video. Example: width
                // 320 gives pen 0.457, which rounds to 0 and is raised to 1.
                if(fPenRadius<1.0f)
                {
                    fPenRadius=1.0f;
                }

                fTargetCrossWidth=(int)Math.Round(fPenRadius*3);
                nTargetCrossOffset=(int)Math.Round(fPenRadius+0.5f);
            }
            // get our alpha bitmap:

            using(Bitmap bmp=new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb))
            {
                // notthing to see, we just draw the target!

                using(Graphics g=System.Drawing.Graphics.FromImage(bmp))
                {
                    #region draw the cross-hair target
                    // Gray is the color key passed to every mixer below, so each pixel left at
                    // this fill is transparent over the video.
                    g.Clear(System.Drawing.Color.Gray);

                    // Without antialiasing, edge pixels are either a pen color or exact Gray, so
                    // no blended pixels fall outside the color key.
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

                    // this table draws the little crosshair target symbol - the idea is to
                    // not overwhelm the display, so it is very small
                    using(System.Drawing.Brush brush
                        =new System.Drawing.SolidBrush(TargetColor))
                    {
                        using(System.Drawing.Pen pen=new System.Drawing.Pen(brush,
                            (float)(int)fPenRadius))
                        {
                            int centerX=nWidth/2;
                            int centerY=nHeight/2;
                            int tr=(int)Math.Round(fTargetRadius);

                            // The wider white cross is drawn first so the thinner TargetColor
                            // cross drawn after it sits on top, leaving a white outline. Its arms
                            // extend tr+tcw toward the top and left, but tr+nTargetCrossOffset
                            // toward the bottom and right.
                            using(System.Drawing.Pen pen2=new System.Drawing.Pen(
                                new System.Drawing.SolidBrush(System.Drawing.Color.White),
                                (float)(int)fTargetCrossWidth))
                            {
                                int tcw=(int)fPenRadius;

                                g.DrawLine(
                                    pen2,
                                    centerX,
                                    centerY-(tr+tcw),
                                    centerX,
                                    centerY+(tr+nTargetCrossOffset)
                                    );
                                g.DrawLine(
                                    pen2,
                                    centerX-(tr+tcw),
                                    centerY,
                                    centerX+(tr+nTargetCrossOffset),
                                    centerY
                                    );
                            }

                            // The TargetColor cross spans exactly tr on each side of the centre,
                            // for example 7 pixels with the default radius.
                            g.DrawLine(
                                pen,
                                centerX,
                                centerY-tr,
                                centerX,
                                centerY+tr
                                );
                            g.DrawLine(
                                pen,
                                centerX-tr,
                                centerY,
                                centerX+tr,
                                centerY
                                );
                        }
                        #endregion

                        // we are going to access to underlying DC manually with GDI
                        IntPtr hdc=IntPtr.Zero;
                        // All handles start at zero so the finally block can tell which of them
                        // were obtained and free only those.
                        IntPtr memDc=IntPtr.Zero;
                        IntPtr bitmapHandle=IntPtr.Zero;
                        IntPtr prevDcObj=IntPtr.Zero;

                        try
                        {
                            // Translate the GDI+ image to an HBITMAP and select it into
                            // a compatible memory DC to pass it to the video mixer

                            hdc=g.GetHdc();
                            // Each step runs only if the previous one produced a handle; a zero
                            // handle skips the rest, and no overlay is installed.
                            if(hdc!=IntPtr.Zero)
                            {
                                memDc=CreateCompatibleDC(hdc);                                                               
                                if(memDc!=IntPtr.Zero)
                                {
                                    // GetHbitmap creates a new GDI bitmap owned by this method;
                                    // the finally block frees it after deselecting it.
                                    bitmapHandle=bmp.GetHbitmap();
                                    if(bitmapHandle!=IntPtr.Zero)
                                    {
                                        // The previous object returned here is put back before
                                        // deletion, because GDI does not delete a bitmap that is
                                        // still selected into a DC.
                                        prevDcObj=SelectObject(memDc, bitmapHandle);

                                        if(IMFVideoMixerBitmap!=null)
                                        {
                                            // The EVR path passes the memory DC in stru with
                                            // GetBitmapFromDC set, and sets flags for the color
                                            // key, both rectangles and alpha. The normalized 0..1
                                            // destination covers the full video, and fAlpha 1
                                            // draws the non-key pixels opaque.
                                            MediaFoundation.EVR.MFVideoAlphaBitmap mfVideoAlphaBitmap = new MediaFoundation.EVR.MFVideoAlphaBitmap()
                                            {
                                                GetBitmapFromDC = true,
                                                stru = memDc,
                                                paras = new MediaFoundation.EVR.MFVideoAlphaBitmapParams()
                                                {
                                                    dwFlags = MediaFoundation.EVR.MFVideoAlphaBitmapFlags.SrcColorKey |
                                                                MediaFoundation.EVR.MFVideoAlphaBitmapFlags.SrcRect |
                                                                MediaFoundation.EVR.MFVideoAlphaBitmapFlags.DestRect |
                                                                MediaFoundation.EVR.MFVideoAlphaBitmapFlags.Alpha,
                                                    nrcDest = new MediaFoundation.EVR.MFVideoNormalizedRect(0.0f, 0.0f, 1.0f, 1.0f),
                                                    rcSrc = new MediaFoundation.Misc.MFRect(new Rectangle(new Point(0, 0), bmp.Size)),
                                                    clrSrcKey = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Gray),
                                                    fAlpha = 1.0f,
                                                }
                                            };

                                            IMFVideoMixerBitmap.SetAlphaBitmap(mfVideoAlphaBitmap);
                                        }
                                        else if(_IVMRWindowlessControl9!=null)
                                        {
                                            // Casting the COM object queries it for the mixer
                                            // bitmap interface; if the query fails, nothing is
                                            // installed.
                                            IVMRMixerBitmap9 imb9=_IVMRWindowlessControl9 as IVMRMixerBitmap9;
                                            if(imb9!=null)
                                            {
                                                VMR9AlphaBitmap ab=new VMR9AlphaBitmap();
                                                // The hDC flag makes the mixer read the image from
                                                // memDc, so the bitmap must still be selected into
                                                // it during SetAlphaBitmap. fAlpha 0.6 makes the
                                                // crosshair partly transparent on the VMR paths.
                                                ab.dwFlags=VMR9AlphaBitmapFlags.hDC | VMR9AlphaBitmapFlags.SrcColorKey;
                                                ab.hdc=memDc;
                                                ab.rSrc=new DsRect(0, 0, bmp.Width, bmp.Height);
                                                ab.rDest=new NormalizedRect(0.0f, 0.0f, 1.0f, 1.0f);
                                                ab.clrSrcKey=System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Gray);
                                                ab.fAlpha=0.6f;
                                                imb9.SetAlphaBitmap(ref ab);
                                            }
                                        }
                                        else if(_IVMRWindowlessControl!=null)
                                        {
                                            // The VMR7 branch repeats the VMR9 setup with the
                                            // older structure and flag names.
                                            IVMRMixerBitmap imb7=_IVMRWindowlessControl as IVMRMixerBitmap;
                                            if(imb7!=null)
                                            {
                                                VMRAlphaBitmap ab=new VMRAlphaBitmap();
                                                ab.dwFlags=VMRBitmap.hDC | VMRBitmap.SrcColorKey;
                                                ab.hdc=memDc;
                                                ab.rSrc=new DsRect(0, 0, bmp.Width, bmp.Height);
                                                ab.rDest=new NormalizedRect(0.0f, 0.0f, 1.0f, 1.0f);
                                                ab.clrSrcKey=System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Gray);
                                                ab.fAlpha=0.6f;
                                                imb7.SetAlphaBitmap(ref ab);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Cleanup runs in reverse order of acquisition: restore the DC's
                            // original object and delete the HBITMAP, then delete the memory DC,
                            // then release the GDI+ HDC so the Graphics can be disposed.
                            if(bitmapHandle!=IntPtr.Zero)
                            {
                                DeleteObject(SelectObject(memDc, prevDcObj));
                            }

                            if(memDc!=IntPtr.Zero)
                            {
                                DeleteDC(memDc);
                            }

                            if(hdc!=IntPtr.Zero)
                            {
                                g.ReleaseHdc(hdc);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Clears whichever alpha bitmap is installed. The VMD overlay uses the same mixer bitmap,
        /// so this also removes that overlay, and ClearVMDOverlay does the same work. A VMR bitmap
        /// carrying only the Disable flag turns the overlay off. Exceptions are swallowed, so the
        /// call does not throw when no overlay was set.
        /// </summary>
        public void RemoveTarget()
        {
            try
            {
                if(IMFVideoMixerBitmap!=null)
                {
                    IMFVideoMixerBitmap.ClearAlphaBitmap();
                }
                else if(_IVMRWindowlessControl9!=null)
                {
                    IVMRMixerBitmap9 imb9=_IVMRWindowlessControl9 as IVMRMixerBitmap9;
                    if(imb9!=null)
                    {
                        VMR9AlphaBitmap ab=new VMR9AlphaBitmap();
                        ab.dwFlags=VMR9AlphaBitmapFlags.Disable;
                        imb9.SetAlphaBitmap(ref ab);
                    }
                }
                else if(_IVMRWindowlessControl !=null)
                {
                    IVMRMixerBitmap imb7=_IVMRWindowlessControl as IVMRMixerBitmap;
                    if(imb7!=null)
                    {
                        VMRAlphaBitmap ab=new VMRAlphaBitmap();
                        ab.dwFlags=VMRBitmap.Disable;
                        imb7.SetAlphaBitmap(ref ab);
                    }
                }
            }
            catch
            {
            }
        }

        #region VMD things
        /// <summary>
        /// Draws a 4x4 grid of lime lines numbered 1 to 16 into a fixed 352x288 bitmap and installs
        /// it as the mixer's alpha bitmap, stretched over the full video by the normalized 0..1
        /// destination. It uses the same Gray key, memory-DC hand-off and cleanup order as
        /// AddTarget, and since the mixer holds one alpha bitmap, it replaces any crosshair.
        /// </summary>
        public void AddVMDOverlay()
        {
            if(IVideoWindow!=null)
            {
                // Exclusive mode...
                return;
            }

            // grid drawing parameters
            int nWidth=352;
            // The bitmap size is fixed rather than read from the video, so the grid keeps these
            // proportions before it is scaled to the destination.
            int nHeight=288;
            
            // get our alpha bitmap:
            using(Bitmap bmp=new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb))
            {
                using(Graphics g=System.Drawing.Graphics.FromImage(bmp))
                {
                    #region draw the numbered grid
                    g.Clear(Color.Gray);

                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    using(System.Drawing.Brush brush=new System.Drawing.SolidBrush(System.Drawing.Color.Lime))
                    {
                        // Cell size: 352/4 = 88 pixels wide by 288/4 = 72 pixels high.
                        float quadrantDivX = nWidth/4.0f;
                        float quadrantDivY = nHeight/4.0f;

                        using(System.Drawing.Pen pen=new System.Drawing.Pen(brush, 2.0f))
                        {
                            // The outline is inset by the pen width so its right and bottom edges,
                            // at 350 and 286, stay inside the bitmap.
                            g.DrawRectangle(pen, 0.0f, 0.0f, nWidth-pen.Width, nHeight-pen.Width);

                            g.DrawLine(pen, 0.0f, quadrantDivY, nWidth,     quadrantDivY);
                            g.DrawLine(pen, 0.0f, quadrantDivY*2, nWidth,   quadrantDivY*2);
                            g.DrawLine(pen, 0.0f, quadrantDivY*3, nWidth,   quadrantDivY*3);

                            g.DrawLine(pen, quadrantDivX,   0f, quadrantDivX,   nHeight);
                            g.DrawLine(pen, quadrantDivX*2, 0f, quadrantDivX*2, nHeight);
                            g.DrawLine(pen, quadrantDivX*3, 0f, quadrantDivX*3, nHeight);

                            using(System.Drawing.Font fnt=new System.Drawing.Font("Arial", 16))
                            {
                                // Labels run row by row, left to right, so row r, column s gets
                                // r*4+s+1, drawn just inside the cell's top-left corner. Example:
                                // r=1, s=2 is label 7 at (88*2+2, 72+2) = (178, 74).
                                int channelId = 1;
                                for(int r=0; r<4; r++)
                                {
                                    for(int s=0; s<4; s++)
                                    {
                                        g.DrawString(channelId.ToString(), 
                                            fnt, 
                                            brush, 
                                            (quadrantDivX*s)+pen.Width, 
                                            (quadrantDivY*r)+pen.Width);
                                        channelId++;
                                    }
                                }
                            }
                        }
                        #endregion

                        // we are going to access to underlying DC manually with GDI
                        IntPtr hdc=IntPtr.Zero;
                        // Same handle bookkeeping as in AddTarget: zero means not acquired, and
                        // the finally block frees only what was obtained.
                        IntPtr memDc=IntPtr.Zero;
                        IntPtr bitmapHandle=IntPtr.Zero;
                        IntPtr prevDcObj=IntPtr.Zero;

                        try
                        {
                            // Translate the GDI+ image to an HBITMAP and select it into
                            // a compatible memory DC to pass it to the video mixer

                            hdc=g.GetHdc();
                            if(hdc!=IntPtr.Zero)
                            {
                                memDc=CreateCompatibleDC(hdc);                                                               
                                if(memDc!=IntPtr.Zero)
                                {
                                    bitmapHandle=bmp.GetHbitmap();
                                    if(bitmapHandle!=IntPtr.Zero)
                                    {
                                        prevDcObj=SelectObject(memDc, bitmapHandle);

                                        if(IMFVideoMixerBitmap!=null)
                                        {
                                            MediaFoundation.EVR.MFVideoAlphaBitmap mfVideoAlphaBitmap = new MediaFoundation.EVR.MFVideoAlphaBitmap()
                                            {
                                                GetBitmapFromDC = true,
                                                stru = memDc,
                                                paras = new MediaFoundation.EVR.MFVideoAlphaBitmapParams()
                                                {
                                                    dwFlags = MediaFoundation.EVR.MFVideoAlphaBitmapFlags.SrcColorKey |
                                                                MediaFoundation.EVR.MFVideoAlphaBitmapFlags.SrcRect |
                                                                MediaFoundation.EVR.MFVideoAlphaBitmapFlags.DestRect |
                                                                MediaFoundation.EVR.MFVideoAlphaBitmapFlags.Alpha,
                                                    nrcDest = new MediaFoundation.EVR.MFVideoNormalizedRect(0.0f, 0.0f, 1.0f, 1.0f),
                                                    rcSrc = new MediaFoundation.Misc.MFRect(new Rectangle(new Point(0, 0), bmp.Size)),
                                                    clrSrcKey = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Gray),
                                                    fAlpha = 1.0f,
                                                }
                                            };

                                            IMFVideoMixerBitmap.SetAlphaBitmap(mfVideoAlphaBitmap);
                                        }
                                        else if(_IVMRWindowlessControl9!=null)
                                        {
                                            IVMRMixerBitmap9 imb9=_IVMRWindowlessControl9 as IVMRMixerBitmap9;
                                            if(imb9!=null)
                                            {
                                                // The VMR9 and VMR7 branches use fAlpha 0.6, so the
                                                // grid appears partly transparent, while the EVR
                                                // branch uses 1.
                                                VMR9AlphaBitmap ab=new VMR9AlphaBitmap();
                                                ab.dwFlags=VMR9AlphaBitmapFlags.hDC | VMR9AlphaBitmapFlags.SrcColorKey;
                                                ab.hdc=memDc;
                                                ab.rSrc=new DsRect(0, 0, bmp.Width, bmp.Height);
                                                ab.rDest=new NormalizedRect(0.0f, 0.0f, 1.0f, 1.0f);
                                                ab.clrSrcKey=System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Gray);
                                                ab.fAlpha=0.6f;
                                                imb9.SetAlphaBitmap(ref ab);
                                            }
                                        }
                                        else if(_IVMRWindowlessControl!=null)
                                        {
                                            IVMRMixerBitmap imb7=_IVMRWindowlessControl as IVMRMixerBitmap;
                                            if(imb7!=null)
                                            {
                                                VMRAlphaBitmap ab=new VMRAlphaBitmap();
                                                ab.dwFlags=VMRBitmap.hDC | VMRBitmap.SrcColorKey;
                                                ab.hdc=memDc;
                                                ab.rSrc=new DsRect(0, 0, bmp.Width, bmp.Height);
                                                ab.rDest=new NormalizedRect(0.0f, 0.0f, 1.0f, 1.0f);
                                                ab.clrSrcKey=System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Gray);
                                                ab.fAlpha=0.6f;
                                                imb7.SetAlphaBitmap(ref ab);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Deselect and delete the HBITMAP, delete the memory DC, then release
                            // the GDI+ HDC, the reverse of acquisition.
                            if(bitmapHandle!=IntPtr.Zero)
                            {
                                DeleteObject(SelectObject(memDc, prevDcObj));
                            }

                            if(memDc!=IntPtr.Zero)
                            {
                                DeleteDC(memDc);
                            }

                            if(hdc!=IntPtr.Zero)
                            {
                                g.ReleaseHdc(hdc);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same work as RemoveTarget: the mixer holds one alpha bitmap, so this clears whichever
        /// overlay, grid or crosshair, was installed last.
        /// </summary>
        public void ClearVMDOverlay()
        {
            try
            {
                if(IMFVideoMixerBitmap!=null)
                {
                    IMFVideoMixerBitmap.ClearAlphaBitmap();
                }
                else if(_IVMRWindowlessControl9!=null)
                {
                    IVMRMixerBitmap9 imb9=_IVMRWindowlessControl9 as IVMRMixerBitmap9;
                    if(imb9!=null)
                    {
                        VMR9AlphaBitmap ab=new VMR9AlphaBitmap();
                        ab.dwFlags=VMR9AlphaBitmapFlags.Disable;
                        imb9.SetAlphaBitmap(ref ab);
                    }
                }
                else if(_IVMRWindowlessControl !=null)
                {
                    IVMRMixerBitmap imb7=_IVMRWindowlessControl as IVMRMixerBitmap;
                    if(imb7!=null)
                    {
                        VMRAlphaBitmap ab=new VMRAlphaBitmap();
                        ab.dwFlags=VMRBitmap.Disable;
                        imb7.SetAlphaBitmap(ref ab);
                    }
                }
            }
            catch
            {
            }
        }


        #endregion
    }
}
