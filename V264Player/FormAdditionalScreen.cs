/*
 * Runs a secondary video window around a MultiVideoPanel: the constructor restores position, size,
 * window state and grid layout from an AdditionalScreenInfo, and Load reopens the stored stream
 * URLs. Panel events are forwarded to an IAdditionalWindowFunctions callback with this form as the
 * first argument, so the owner can tell windows apart, and CurrentSettings packs the live state
 * back into a new AdditionalScreenInfo. Every maximise or restore path calls
 * SetBoarderStyleOnCurrentStyle before assigning WindowState, so a maximised window is borderless.
 * A top control bar is shown while the cursor is near the top edge and hidden by a timer. A second
 * timer, shared with other forms through Globals under one lock, briefly holds back camera
 * movement after this form is activated.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Threading;
using V264Player.Controls;

namespace V264Player
{
    public partial class FormAdditionalScreen : Form
    {
        // Windows API used to customize window operation and events.
        private const int WM_SYSCOMMAND = 0x112;
        /// <summary>
        /// Compared against WParam of WM_SYSCOMMAND in WndProc to catch the maximise and restore
        /// commands.
        /// </summary>
        private const int SC_MAXIMIZE = 0xF030;
        private const int SC_RESTORE = 0xF120;
        /// <summary>
        /// For this message a nonzero WParam means the window is being shown; WndProc only acts in
        /// that case.
        /// </summary>
        private const int WM_SHOWWINDOW = 0x00000018;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        /// <summary>
        /// Handled in WndProc so that a double click on the caption area goes through the
        /// borderless maximise path.
        /// </summary>
        private const int WM_NCLBUTTONDBLCLK = 0xA3;

        private const int ELAPSED_PERIOD_FOR_PTZ_ACTIVATION_MS = 250;   // Period to wait after the form is activated before activating ptz joystick control (if no other Form of this application was active when this form was activated ).
        /// <summary>
        /// Taken from settings.ID and handed back unchanged by CurrentSettings, so a saved window
        /// keeps the same identity across sessions.
        /// </summary>
        private Guid _formGuid;
        /// <summary>
        /// May be null; every use goes through ?. so a form without an owner just skips
        /// notifications.
        /// </summary>
        private IAdditionalWindowFunctions _callback;
        /// <summary>
        /// Only read in Load, to reopen the stored player URLs.
        /// </summary>
        private AdditionalScreenInfo _storedInitialSettings;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a pool thread, which is why HideControlBar
        /// marshals back to the UI thread. ShowControlBar restarts it on each call, so the bar
        /// hides about 500 ms after the last qualifying mouse message.
        /// </summary>
        private System.Timers.Timer _showControlBarTimer = new System.Timers.Timer();
        private const int CONTROLBAR_TIME_PERIOD_MS = 500;
        /// <summary>
        /// (-1, -1) means no size has been recorded yet. The constructor, Resize and ResizeEnd only
        /// update it while the window is not maximised, so CurrentSettings saves the restore size
        /// even when the form is maximised.
        /// </summary>
        private Size _lastWindowSizeNonMaximised = new Size(-1, -1);
        /// <summary>
        /// Nullable so that the first Resize always counts as a state change when no saved state
        /// was applied.
        /// </summary>
        private FormWindowState? _lastWindowState = null;
        /// <summary>
        /// True while constructing, loading and closing; the WM_SHOWWINDOW branch in WndProc does
        /// nothing while it is true.
        /// </summary>
        private bool _isInFormLoadOrClose = true;
        /// <summary>
        /// True while the Display dropdown is open, which makes IsCursorOnControl report true so
        /// the bar is not hidden under an open menu.
        /// </summary>
        private bool _cursorIsOnMenuItem = false;

        // Ptz control via Form activation and Ptz Control Lock buttons.
        private System.Timers.Timer _formActivatedTimer = new System.Timers.Timer(ELAPSED_PERIOD_FOR_PTZ_ACTIVATION_MS);
        /// <summary>
        /// Serialises showing and hiding the tool panel together with the timer restart.
        /// </summary>
        private object _controlBarLock = new object();

        /// <summary>
        /// Signature used with BeginInvoke so ShowControlBar and HideControlBar can requeue
        /// themselves on the UI thread.
        /// </summary>
        private delegate void del_ShowHideControlBar();

        /// <summary>
        /// Saved geometry is ignored when both X and Y are zero or less and the saved rectangle
        /// meets no screen's working area. For example, (-1200, -50) with size 800x600 and no
        /// monitor to the left is dropped and the designer size is kept. (100, -10) is applied
        /// because X is positive.
        /// </summary>
        internal FormAdditionalScreen(AdditionalScreenInfo settings, IAdditionalWindowFunctions callback, ConnectionContext connectionContext)
        {
            // Set before InitializeComponent so WndProc ignores show-window messages until Load
            // completes.
            _isInFormLoadOrClose = true;
            InitializeComponent();

            this.Icon = Branding.Resources.app;
            _formGuid = settings.ID;
            this.Text = settings.DisplayInfo;
            _callback = callback;
            _storedInitialSettings = settings;

            // Expects the timer to fire at CONTROLBAR_TIME_PERIOD_MS, 500 ms after the last
            // restart.
            _showControlBarTimer.Interval = CONTROLBAR_TIME_PERIOD_MS;
            _showControlBarTimer.Elapsed += _showControlBarTimer_Elapsed;
            _formActivatedTimer.Elapsed += _formActivatedTimer_Elapsed;

            // These three panel events are wired here rather than in the designer, and are
            // forwarded to the callback the same way.
            multiVideoPanel.PlayerStreamClosed += new EventHandler(MultiVideoPanel_PlayerStreamClosed);
            multiVideoPanel.UrlChanged += new EventHandler(MultiVideoPanel_UrlChanged);
            multiVideoPanel.PlayerCtrlDoubleClick += new V264Player.Controls.MultiVideoPanel.Del_PlayerCtrlDoubleClick(MultiVideoPanel_PlayerCtrlDoubleClick);

            // The settings, Globals and screen queries below only run outside the designer.
            if (!DesignMode)
            {
                if (0 >= settings.Location.X && 0 >= settings.Location.Y && false == IsVisibleOnAnyScreen(new Rectangle(settings.Location, settings.SizeOfWindow)))
                {
                }
                else
                {
                    // Records the saved state first, so a Resize that sees WindowState already
                    // equal to it is treated as no change.
                    _lastWindowState = settings.WindowState;
                    this.Location = settings.Location;
                    this.Size = settings.SizeOfWindow;
                    _lastWindowSizeNonMaximised = settings.SizeOfWindow;
                    // Border and panel layout are set before WindowState, the same order the
                    // maximise and restore paths use.
                    SetBoarderStyleOnCurrentStyle(settings.WindowState);
                    this.WindowState = settings.WindowState;

                    // IndexOfSingleDisplay and DisplayModeLast are assigned before DisplayMode,
                    // matching the order Load relies on when it preserves DisplayModeLast across a
                    // DisplayMode assignment.
                    this.multiVideoPanel.IndexOfSingleDisplay = settings.IndexOfSingleDisplay;
                    this.multiVideoPanel.DisplayModeLast = settings.DisplayModeLast;
                    this.multiVideoPanel.DisplayMode = settings.DisplayMode;

                    closeToolStripMenuItem.Visible = normaliseWindowToolStripMenuItem.Visible = (WindowState == FormWindowState.Maximized);
                }

                // Applied whether or not the saved geometry was accepted, so the grid layout is
                // restored even when the position is dropped.
                this.multiVideoPanel.IndexOfSingleDisplay = settings.IndexOfSingleDisplay;
                this.multiVideoPanel.DisplayModeLast = settings.DisplayModeLast;
                this.multiVideoPanel.DisplayMode = settings.DisplayMode;

                this.multiVideoPanel.RendererOverride = Globals.Renderer;

                // With no connection context, the recordings folder and certificate validation
                // keep their designer values (empty folder, validation on), and the title stays
                // settings.DisplayInfo.
                if (connectionContext != null)
                {
                    this.multiVideoPanel.RecordingsFolderLocation = Globals.GetRecordingsFolder(connectionContext.ConnectionProfile.Name);
                    this.multiVideoPanel.ValidateServerCertificate = connectionContext.ConnectionProfile.SSLAuthenticate;

                    // The title becomes the connection profile name, replacing DisplayInfo;
                    // CurrentSettings then saves this name as the display text.
                    this.Text = connectionContext?.ConnectionProfile.Name;
                }
            }

            // The maximised layout is borderless and has no caption buttons, so these two menu
            // items supply close and restore only in that state.
            closeToolStripMenuItem.Visible = normaliseWindowToolStripMenuItem.Visible = (WindowState == FormWindowState.Maximized);

            this.SetupColours();

            this.menuStripMain.Renderer = new MyRenderer();
            this.menuStripWindowOperations.Renderer = new MyRenderer();
        }

        /// <summary>
        /// Applies the Globals palette to the form, the tool panel and every menu item. The
        /// separator is not coloured through a property; instead it gets a Paint handler.
        /// </summary>
        public void SetupColours()
        {

            this.BackColor = Globals.Colours_Gray_Level_1;
            panelToolPannel.BackColor = Globals.Colours_Gray_Level_1;

            menuStripWindowOperations.BackColor = Globals.Colours_Gray_Level_1;
            normaliseWindowToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            closeToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;

            menuStripMain.BackColor = Globals.Colours_Gray_Level_1;
            menuStripMain.ForeColor = Globals.Colours_OffsetWhite;


            fileToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            fileToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            displayToolStripMenuItem22.BackColor = Globals.Colours_Gray_Level_1;
            displayToolStripMenuItem22.ForeColor = Globals.Colours_OffsetWhite;

            singleToolStripMenuItem1.BackColor = Globals.Colours_Gray_Level_1;
            singleToolStripMenuItem1.ForeColor = Globals.Colours_OffsetWhite;

            x2GridToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            x2GridToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            x1GridToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            x1GridToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            x2GridToolStripMenuItem1.BackColor = Globals.Colours_Gray_Level_1;
            x2GridToolStripMenuItem1.ForeColor = Globals.Colours_OffsetWhite;

            x2GridToolStripMenuItem2.BackColor = Globals.Colours_Gray_Level_1;
            x2GridToolStripMenuItem2.ForeColor = Globals.Colours_OffsetWhite;

            x3x3GridToolStripMenuItem1.BackColor = Globals.Colours_Gray_Level_1;
            x3x3GridToolStripMenuItem1.ForeColor = Globals.Colours_OffsetWhite;

            x3GridToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            x3GridToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            x4GridToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            x4GridToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            toolStripSeparator16.Paint += mnuToolStripSeparator_Custom_Paint;

            toolStripMenuItemShowVMDGrid.BackColor = Globals.Colours_Gray_Level_1;
            toolStripMenuItemShowVMDGrid.ForeColor = Globals.Colours_OffsetWhite;

        }

        /// <summary>
        /// Fills the whole separator with the background grey, then draws a black line at half
        /// height from x = 30 to width - 4. With the designer size of 154x6, the line runs from
        /// (30, 3) to (150, 3).
        /// </summary>
        private void mnuToolStripSeparator_Custom_Paint(object sender, PaintEventArgs e)
        {
            // Draw a separator
            ToolStripSeparator separator = (ToolStripSeparator)sender;
            e.Graphics.FillRectangle(new SolidBrush(Globals.Colours_Gray_Level_1), 0, 0, separator.Width, separator.Height);
            e.Graphics.DrawLine(new Pen(System.Drawing.Color.Black), 30, separator.Height / 2, separator.Width - 4, separator.Height / 2);
        }

        /// <summary>
        /// Some messages are handled and then returned without calling base, which suppresses
        /// default handling so the border style changes before the window state.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // This message code only shows the control bar; the message still goes on to
                // base.WndProc.
                case 0xA0:
                    ShowControlBar();
                    break;
                // Both codes show the control bar and then fall through to base handling.
                case 0x200:
                case 0x2A0:
                    ShowControlBar();
                    break;
                case WM_SYSCOMMAND:
                    // Maximise and restore from the system menu or caption buttons are routed
                    // through the border-style change, and the default handling is skipped.
                    if ((int)m.WParam == SC_MAXIMIZE)
                    {
                        //Works, but code is not designed to be called directly - happens too fast, in some cases before the form is fully intialised.
                        SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                        this.WindowState = FormWindowState.Maximized;
                        return;
                    }
                    else if ((int)m.WParam == SC_RESTORE)
                    {
                        //Works, but code is not designed to be called directly - happens too fast, in some cases before the form is fully intialised.
                        SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
                        this.WindowState = FormWindowState.Normal;
                        return;

                    }
                    // Other system commands, such as minimise or close, reach base.WndProc
                    // unchanged.
                    break;
                case WM_SHOWWINDOW:
                    // When the window is shown again outside load or close, the layout is
                    // reapplied for the current state. A minimised window matches neither branch
                    // and goes to base.
                    if ((int)m.WParam != 0 && this.WindowState == FormWindowState.Maximized && false == this._isInFormLoadOrClose)
                    {
                        SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                        this.WindowState = FormWindowState.Maximized;
                        return;
                    }
                    else if ((int)m.WParam != 0 && this.WindowState == FormWindowState.Normal && false == this._isInFormLoadOrClose)
                    {
                        SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
                        this.WindowState = FormWindowState.Normal;
                        return;
                    }
                    break;

                // A caption double click always requests the maximised layout and skips the
                // default toggle. Once borderless, the window has no caption to receive this
                // message.
                case WM_NCLBUTTONDBLCLK:
                    //Double click on windows area of the form is detected here!
                    SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                    this.WindowState = FormWindowState.Maximized;
                    return;
            }
            base.WndProc(ref m);
        }


        /// <summary>
        /// Returns true when the form exactly matches or fully covers any screen's working area.
        /// For example, working area (0,0,1920,1040) and the form at (0,0) with size 1920x1040
        /// gives true. SetBoarderStyleOnCurrentStyle then keeps the border.
        /// </summary>
        private bool IsAreoSnapped()
        {
            Rectangle formRectangle = new Rectangle(Location, Size);

            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea == formRectangle || formRectangle.Contains(screen.WorkingArea))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Changes only the border and the child layout; callers must set WindowState afterwards.
        /// When maximising, both panels start 2 px down: with a 1920x1080 client area, the video
        /// panel is 1920x1078 at (0,2) and the tool bar overlays its top. When restoring, the video
        /// panel fills the client area from (0,0).
        /// </summary>
        private void SetBoarderStyleOnCurrentStyle(FormWindowState styleToSet)
        {
            if (styleToSet == FormWindowState.Maximized)
            {
                if (IsAreoSnapped())
                {
                    return;
                }
                this.FormBorderStyle = FormBorderStyle.None;
                multiVideoPanel.Location = new Point(0, 2);
                multiVideoPanel.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - 2);

                panelToolPannel.Location = new Point(0, 2);
                panelToolPannel.Size = new Size(this.ClientRectangle.Width, panelToolPannel.Height);
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.multiVideoPanel.Location = new Point(0, 0);
                this.multiVideoPanel.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height);
                panelToolPannel.Location = new Point(0, 0);
                panelToolPannel.Size = new Size(this.ClientRectangle.Width, panelToolPannel.Height);
            }
        }
        
        /// <summary>
        /// Reopens each stored URL with OpenInAvailableWindow. It then assigns DisplayMode to
        /// itself while keeping DisplayModeLast, and finally clears the load flag so WndProc starts
        /// handling show-window messages.
        /// </summary>
        private void FormAdditionalScreen_Load(object sender, EventArgs e)
        {
            if (null != _storedInitialSettings)
            {
                foreach (string url in _storedInitialSettings.PlayerUrls)
                {
                    this.multiVideoPanel.OpenInAvailableWindow(url, true);
                }

                // Having the Form grid type load the first time, causes a blank form.  This now fixes that.
                var storedMode = this.multiVideoPanel.DisplayModeLast;
                this.multiVideoPanel.DisplayMode = this.multiVideoPanel.DisplayMode;
                this.multiVideoPanel.DisplayModeLast = storedMode;
            }
            _isInFormLoadOrClose = false;
        }
        /// <summary>
        /// Builds a new snapshot on every read. It uses the last non-maximised size rather than
        /// Size, plus the current border style, window state, grid settings and player URLs.
        /// </summary>
        public AdditionalScreenInfo CurrentSettings
        {
            get
            {
                return new AdditionalScreenInfo(_formGuid, this.Text, this.Location, _lastWindowSizeNonMaximised,
                                                this.multiVideoPanel.DisplayMode, 
                                                this.multiVideoPanel.IndexOfSingleDisplay, this.multiVideoPanel.DisplayModeLast, 
                                                this.multiVideoPanel.ShowVMDGrid,
                                                this.WindowState, this.multiVideoPanel.GetPlayerUrls(), this.FormBorderStyle);
            }
        }


        /// <summary>
        /// Returns the live panel, so callers act on this form's players directly.
        /// </summary>
        public MultiVideoPanel MultiVideoPanel
        {
            get
            {
                return this.multiVideoPanel;
            }
        }

        /// <summary>
        /// Public function to stop all streams playing in this form.
        /// </summary>
        public void StopStreams()
        {
            // Delegates to MultiVideoPanel.Clear.
            this.multiVideoPanel.Clear();

        }

        /// <summary>
        /// Partial overlap is enough: a rectangle touching any screen's working area by one pixel
        /// counts as visible. With no screens it returns false.
        /// </summary>
        private bool IsVisibleOnAnyScreen(Rectangle rect)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Disables the panel and the control-bar timer, then notifies the callback on a new thread
        /// so closing does not wait for it. The close is never cancelled here.
        /// </summary>
        private void FormAdditionalScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            _isInFormLoadOrClose = true;
            multiVideoPanel.Enabled = false;
            _showControlBarTimer.Enabled = false;

            Thread newThread = new Thread(() =>
            {
                // Runs off the UI thread, so the callback must marshal any control access itself.
                _callback?.AdditionalScreen_Closing(this);
            });

            newThread.Start();

            _isInFormLoadOrClose = false;

        }

        private void toolStripButtonControlLocking_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.SendPtzLockForSelectedPlayer();
        }


        /// <summary>
        /// This handler and the ones after it forward one panel event each to the matching callback
        /// method. Most pass only this form.
        /// </summary>
        private void multiVideoPanel_StreamInputsChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_StreamInputsChanged(this);
        }

        private void multiVideoPanel_ProfileOptionsChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_ProfileOptionsChanged(this);
        }

        private void multiVideoPanel_CycleInputOptionsChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_CycleInputOptionsChanged(this);
        }

        private void multiVideoPanel_PushToTalkDataReceived(object sender, ByteArrayEventArgs e)
        {
            _callback?.AdditionalScreen_PushToTalkDataReceived(this, e);
        }

        private void multiVideoPanel_PushToTalkStatusChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_PushToTalkStatusChanged(this);
        }

        private void multiVideoPanel_SnapshotImage(object sender, SnapshotEventArgs e)
        {
            _callback?.AdditionalScreen_SnapshotImage(this, e);
        }

        private void multiVideoPanel_SelectedURLChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_SelectedURLChanged(this);
        }

        private void multiVideoPanel_PtzLockStatusChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_PtzLockStatusChanged(this);
        }

        private void multiVideoPanel_PtzCapabilitiesChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_PtzCapabilitiesChanged(this);
        }

        private void multiVideoPanel_PushToTalkCodecChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_PushToTalkCodecChanged(this);
        }

        /// <summary>
        /// Passes the player-control event data through unchanged.
        /// </summary>
        private void multiVideoPanel_SelectedPlayerChanged(object sender, EventArgsPlayerControl e)
        {
            _callback?.AdditionalScreen_SelectedPlayerChanged(this, e);
        }

        /// <summary>
        /// Passes the panel's sender, which identifies the closed stream, alongside this form.
        /// </summary>
        private void MultiVideoPanel_PlayerStreamClosed(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_PlayerStreamClosed(this, sender);
        }

        /// <summary>
        /// Forwards both the sender and the event args from the panel.
        /// </summary>
        private void MultiVideoPanel_UrlChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_MultiVideoPanel_UrlChanged(this, sender, e);
        }

        private void MultiVideoPanel_PlayerCtrlDoubleClick()
        {
            _callback?.AdditionalScreen_PlayerCtrlDoubleClick(this);
        }

        /// <summary>
        /// Acts only when WindowState differs from the last one seen. For example, Normal to
        /// Maximized records the state, notifies the callback and shows the close and restore
        /// items, but does not overwrite the stored normal size.
        /// </summary>
        private void FormAdditionalScreen_Resize(object sender, EventArgs e)
        {
            if (_lastWindowState != this.WindowState)
            {
                _lastWindowState = this.WindowState;

                if (this.WindowState != FormWindowState.Maximized)
                {
                    _lastWindowSizeNonMaximised = this.Size;
                }
                _callback?.AdditionalScreen_WindowStateChanged(this);

                closeToolStripMenuItem.Visible = normaliseWindowToolStripMenuItem.Visible = (WindowState == FormWindowState.Maximized);
            }
            
            
        }

        /// <summary>
        /// Raised after a user move or resize. It notifies the callback every time, even without a
        /// state change, so the owner can save the new geometry.
        /// </summary>
        private void FormAdditionalScreen_ResizeEnd(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                _lastWindowSizeNonMaximised = this.Size;
            }
            _callback?.AdditionalScreen_WindowStateChanged(this);
        }

        private void toolStripDisplay_MouseEnter(object sender, EventArgs e)
        {
            ShowControlBar();
        }

        private void toolStripDisplay_MouseHover(object sender, EventArgs e)
        {
            ShowControlBar();
        }

        private void toolStripDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            ShowControlBar();
        }
        /// <summary>
        /// Runs on a pool thread; HideControlBar requeues itself on the UI thread.
        /// </summary>
        private void _showControlBarTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            HideControlBar();
        }

        /// <summary>
        /// Called for every qualifying mouse message. It reveals the bar only when the cursor is in
        /// the top strip. It always restarts the timer, so the hide check is pushed back 500 ms
        /// from the latest call.
        /// </summary>
        private void ShowControlBar()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new del_ShowHideControlBar(ShowControlBar));
                return;
            }
            lock (_controlBarLock)
            {
                if (false == panelToolPannel.Visible && IsCursorOnControl())
                {
                    panelToolPannel.Visible = true;
                }
                _showControlBarTimer.Stop();
                _showControlBarTimer.Start();
            }
        }
        /// <summary>
        /// Keeps the bar while the cursor is still in the strip or a menu is open. Because a
        /// System.Timers.Timer repeats by default, it checks again every 500 ms until the cursor
        /// leaves. Any exception stops the timer.
        /// </summary>
        private void HideControlBar()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new del_ShowHideControlBar(HideControlBar));
                return;
            }
            try
            {
                lock (_controlBarLock)
                {
                    if (IsCursorOnControl())
                    {
                        return;
                    }
                    panelToolPannel.Visible = false;
                    _showControlBarTimer.Stop();
                }
            }
            catch (Exception)
            {
                _showControlBarTimer.Stop();
            }
        }

        /// <summary>
        /// Tests the cursor against a strip of height border + (visible bar height) + 2, with the
        /// cursor Y shifted by the border height. For example, in a normal window 465 high with a
        /// 426 high client area, the border is 39 and the strip is 41 high. Client Y = 0 becomes 39
        /// and is inside; Y = 5 becomes 44 and is outside. Any failure returns false.
        /// </summary>
        private bool IsCursorOnControl()
        {
            try
            {
                int windowBorderSize = (WindowState == FormWindowState.Maximized) ? 0 : (this.Height - this.ClientRectangle.Height);
                int viewportOffset = windowBorderSize + ((this.panelToolPannel.Visible) ? this.panelToolPannel.Height : 0) + 2;
                Point relativeCursorPosition = PointToClient(System.Windows.Forms.Cursor.Position);
                relativeCursorPosition.Y += windowBorderSize;
                Rectangle viewport = new Rectangle(new Point(0, 0), new Size(this.Width, viewportOffset));
                return viewport.Contains(relativeCursorPosition.X, relativeCursorPosition.Y) || _cursorIsOnMenuItem;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Close raises FormClosing, which notifies the callback.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Switches to the bordered layout before leaving the maximised state.
        /// </summary>
        private void normaliseWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Works, but code is not designed to be called directly - happens too fast, in some cases before the form is fully intialised.
            SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Escape on a maximised window reuses the double-click toggle with null arguments, which
        /// that handler ignores. The key still goes on to base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape && this.WindowState == FormWindowState.Maximized)
            {
                panelToolPannel_MouseDoubleClick(null, null);
            }

            return base.ProcessDialogKey(keyData);
        }

        private void displayToolStripMenuItem22_DropDownClosed(object sender, EventArgs e)
        {
            _cursorIsOnMenuItem = false;
        }

        private void displayToolStripMenuItem22_DropDownOpened(object sender, EventArgs e)
        {
            _cursorIsOnMenuItem = true;
        }

        /// <summary>
        /// Toggles the window: Normal maximises, and any other state, including Minimized, returns
        /// to Normal.
        /// </summary>
        private void panelToolPannel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
                this.WindowState = FormWindowState.Normal;
            }
        }
       
        /// <summary>
        /// Re-enables camera movement for every player without touching the activation timer.
        /// </summary>
        public void AllowCameraMove()
        {
            this.multiVideoPanel.SetPlayersAllowCameraMove(true);
        }


        /// <summary>
        /// Fires once, 250 ms after an activation, because it disables itself first. It re-enables
        /// camera movement and notifies the callback only if this form is still recorded as the
        /// initial activated form. It takes the same lock as Activated and Deactivate.
        /// </summary>
        private void _formActivatedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (Globals.InitialFormBeingActivatedLock)
            {
                _formActivatedTimer.Enabled = false;
                this.multiVideoPanel.SetPlayersAllowCameraMove(true);

                if (Globals.InitialFormBeingActivated == this)
                {
                    _callback?.AdditionalScreen_Activated_ActivationTimerElapsed(this);
                }
            }
        }



        /// <summary>
        /// If the application is already topmost, movement is allowed at once with no delay or
        /// callback. Otherwise movement is blocked and the 250 ms timer starts. The timer keeps
        /// running only when this form becomes the recorded initial form; if another form is
        /// already recorded, or this one was (which clears it), movement is restored immediately.
        /// </summary>
        private void FormAdditionalScreen_Activated(object sender, EventArgs e)
        {
            lock (Globals.InitialFormBeingActivatedLock)
            {
                if (Globals.IsApplicationTopMost)
                {
                    this._formActivatedTimer.Enabled = false;
                    this.multiVideoPanel.SetPlayersAllowCameraMove(true);
                    return;
                }

                _callback?.AdditionalScreen_Activated(this);

                this.multiVideoPanel.SetPlayersAllowCameraMove(false);
                this._formActivatedTimer.Enabled = true;

                if (null == Globals.InitialFormBeingActivated)
                {
                    Globals.InitialFormBeingActivated = this;
                }
                else
                {
                    if (Globals.InitialFormBeingActivated == this)
                    {
                        Globals.InitialFormBeingActivated = null;
                    }
                    this._formActivatedTimer.Enabled = false;
                    this.multiVideoPanel.SetPlayersAllowCameraMove(true);
                }
            }
        }

        /// <summary>
        /// Stores the result of Globals.ApplicationIsActivated in IsApplicationTopMost and allows
        /// camera movement only when it is true. The next Activated uses that stored flag to pick
        /// its fast path.
        /// </summary>
        private void FormAdditionalScreen_Deactivate(object sender, EventArgs e)
        {
            lock (Globals.InitialFormBeingActivatedLock)
            {
                Globals.IsApplicationTopMost = Globals.ApplicationIsActivated();
                this.multiVideoPanel.SetPlayersAllowCameraMove(Globals.IsApplicationTopMost);
            }
        }

        /// <summary>
        /// Reapplies the stored topmost flag without recomputing it.
        /// </summary>
        internal void CheckTopmostForCameraMove()
        {
            this.multiVideoPanel.SetPlayersAllowCameraMove(Globals.IsApplicationTopMost);            
        }

        private void multiVideoPanel_PresetsChanged(object sender, EventArgs e)
        {
            _callback?.AdditionalScreen_PresetsChanged(this);
        }

        /// <summary>
        /// Each grid item sets one display mode and tells the callback. The menu text is the tile
        /// count, for example "6" for Six.
        /// </summary>
        private void singleToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Single;
            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        /// <summary>
        /// "2 -" with the 1x2 image maps to Double, and "2 |" with the 2x1 image maps to Double2.
        /// </summary>
        private void x1x2GridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Double;

            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        private void x2x1GridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Double2;

            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        private void x2x2GridToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Quad;

            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        private void x3x2GridToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Six;

            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        private void x3x3GridToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Nine;

            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        private void x4ax3GridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Twelve;

            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        private void x4x4GridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Sixteen;

            _callback?.AdditionalScreen_DisplayModeChanged(this);
        }

        private void toolStripMenuShowVMDGrid_Click(object sender, EventArgs e)
        {
            // Flips the item's check mark and mirrors the new value into ShowVMDGrid. No callback
            // is raised, but CurrentSettings includes the value.
            this.multiVideoPanel.ShowVMDGrid = toolStripMenuItemShowVMDGrid.Checked = !toolStripMenuItemShowVMDGrid.Checked;
        }
    }
}
