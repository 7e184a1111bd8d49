/*
 * Draws a horizontal timeline of events taken from a bound BindingSource, placing one coloured
 * swatch per row by its event time inside a view window that sits within a wider data window.
 * Mouse drags, the wheel and small buttons painted onto the canvas pan and zoom that view, while
 * Windows Forms timers repeat held buttons, scroll the live view forward and limit how often the
 * host is told about view changes. Each paint rebuilds the swatch list and carries selection
 * across from the previous list by DisplayEventData reference; hit testing, tooltips and selection
 * then read that list under a lock. Setup must run before any path that calls the host, because
 * several of those paths call it without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace V264Player
{
    public partial class ControlEventsTimeline : UserControl, IPopupCallback
    {
        #region Constants
        /// <summary>
        /// Width of the live data window. The live tick keeps the start request no more than one
        /// hour behind the end request.
        /// </summary>
        static TimeSpan LIVE_TIMELINE_SIZE = new TimeSpan(0, 60, 0);
        /// <summary>
        /// The wheel multiplies the visible span by 0.95 (in) or 1.05 (out) per notch. The buttons
        /// use 0.98 and 1.03, but they apply once per 25 ms pan tick while held, so holding zoom in
        /// for one second gives about 0.98^40, roughly 0.45 of the span.
        /// </summary>
        const double ZOOM_IN_FACTOR = 0.95;
        const double ZOOM_OUT_FACTOR = 1.05;
        const double ZOOM_IN_FACTOR_BUTTON = 0.98;
        const double ZOOM_OUT_FACTOR_BUTTON = 1.03;
        /// <summary>
        /// Smallest visible span. Zoom clamps to it, and CanZoomIn disables the zoom-in button once
        /// the view is no wider than this.
        /// </summary>
        const int MINIMUM_ZOOM_LEVEL_MS = 30000; // 30 seconds
        const double PAN_FACTOR = 0.25;
        /// <summary>
        /// A background drag that ends within 2 px of where it started is handled as a click rather
        /// than a pan.
        /// </summary>
        const double MINIMUM_DISTANCE_FOR_PAN_PIXELS = 2;
        /// <summary>
        /// Held pan buttons move this many pixels per 25 ms tick, which is 280 px per second.
        /// </summary>
        const int PAN_SIZE_IN_PIXELS = 7;
        public const int LIVE_SCROLLING_TIMER_INTERVAL_MS = 1000;
        /// <summary>
        /// UpdateLiveEventsInMain calls the host at most once every 200 ms. Changes that arrive in
        /// between are retried by a timer that checks every 100 ms.
        /// </summary>
        const int LIVE_UPDATE_PERIOD_IN_MAIN_MS = 200;
        const int LIVE_UPDATE_PERIOD_IN_MAIN_CHECK_MS = 100;
        const int PAN_TIMER_INTERVAL_MS = 25;
        /// <summary>
        /// Datagrid updates stay suspended during wheel zooming. The check timer runs every 200 ms
        /// and resumes them once 500 ms pass without a wheel event.
        /// </summary>
        const int SCROLL_WHEEL_CHECK_PERIOD_MS = 200;
        const int SCROLL_WHEEL_TIMEOUT_PERIOD_MS = 500;
        /// <summary>
        /// Used to lift a tooltip clear of the cursor: 14 px plus 14 px per text line.
        /// </summary>
        const int TOOLTIP_LINE_SIZE = 14;
        const int CURSOR_HEIGHT_BUFFER = 14;
        #endregion

        #region Variables
        /// <summary>
        /// Host interface set by Setup. It stays null until then, so calls made through ?. are
        /// skipped and direct calls would throw.
        /// </summary>
        IEventsTimeLineCallbacks _callback = null;
        BindingSource _dataSource;
        /// <summary>
        /// Data window. DateTime.MinValue and DateTime.MaxValue mean "not yet set". UpdateUIEvents
        /// fills it from the live or historic request range.
        /// </summary>
        DateTime _dataStartTime = DateTime.MinValue;
        DateTime _dataEndTime = DateTime.MaxValue;
        /// <summary>
        /// View window, always clamped inside the data window. Setting it to MinValue/MaxValue
        /// makes the next UpdateUIEvents clamp it to the whole data window.
        /// </summary>
        DateTime _viewStartTime = DateTime.MinValue;  // min and max will always need calculating
        DateTime _viewEndTime = DateTime.MaxValue;
        bool _isLiveData = true;
        System.Windows.Forms.Timer _hideToolTipTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Swatches from the last paint, with their pixel positions. Paint replaces the contents,
        /// and every reader takes a lock or a snapshot.
        /// </summary>
        List<EventTimeLineSwatch> _listOfData = new List<EventTimeLineSwatch>();
        /// <summary>
        /// Swatch whose stream name and details appear in the header and that the play and download
        /// buttons act on. It is cleared when it scrolls off the left of a live view.
        /// </summary>
        EventTimeLineSwatch _lastSelectedSwatch;
        /// <summary>
        /// Canvas-drawn buttons. Paint sets their position and Enabled state, and the mouse
        /// handlers hit-test against the SwatchBounds from that last layout.
        /// </summary>
        EventTimeLineButton _panLeft = new EventTimeLineButton(enEventTimeLineButtonType.pan_left);
        EventTimeLineButton _panRight = new EventTimeLineButton(enEventTimeLineButtonType.pan_right);
        EventTimeLineButton _zoomIn = new EventTimeLineButton(enEventTimeLineButtonType.plus);
        EventTimeLineButton _zoomOut = new EventTimeLineButton(enEventTimeLineButtonType.minus);
        EventTimeLineButton _zoomExtents = new EventTimeLineButton(enEventTimeLineButtonType.zoom_extents);
        EventTimeLineButton _jumpFarLeft = new EventTimeLineButton(enEventTimeLineButtonType.jump_far_left);
        EventTimeLineButton _jumpFarRight = new EventTimeLineButton(enEventTimeLineButtonType.jump_far_right);
        EventTimeLineButton _playEvent = new EventTimeLineButton(enEventTimeLineButtonType.play_event);
        bool _playEventButtonVisible = false;
        EventTimeLineButton _downloadEvent = new EventTimeLineButton(enEventTimeLineButtonType.download_event);
        bool _downloadEventButtonVisible = false;
        /// <summary>
        /// Repeats held pan and zoom buttons every 25 ms and re-arms itself only while a button is
        /// still pressed.
        /// </summary>
        System.Windows.Forms.Timer _panTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Client point where the mouse went down. Mouse up compares against it to tell a drag from
        /// a click.
        /// </summary>
        Point _startOfPan;
        /// <summary>
        /// Last drag point, so each MouseMove pans only by the change since the previous move.
        /// </summary>
        Point _lastPanPoint;
        /// <summary>
        /// Advances the live view once a second. It turns itself off while working and paint turns
        /// it back on, so a tick never overlaps an unfinished repaint.
        /// </summary>
        System.Windows.Forms.Timer _liveScrollTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// One-shot request read and cleared by UpdateUIEvents. It only changes the view when the
        /// data is historic.
        /// </summary>
        bool _resetView;
        RenderTimelineTicker _ticker = new RenderTimelineTicker();
        DateTime _lastUpdateOfLiveEventsInMain = DateTime.MinValue;
        System.Windows.Forms.Timer _updateMainWindowEvents = new System.Windows.Forms.Timer();
        /// <summary>
        /// UTC time of the last left click on a swatch, used to detect a double click.
        /// </summary>
        DateTime _lastclickTimer = DateTime.MinValue;
        /// <summary>
        /// Delays the handling of a click on an already selected swatch by the system double-click
        /// time, so a double click can cancel it before the selection toggles.
        /// </summary>
        System.Windows.Forms.Timer _singleClickTimer = new System.Windows.Forms.Timer();
        FormPopupEventSelector _popupEventSelector = new FormPopupEventSelector();
        System.Windows.Forms.Form _parentForm;
        EventsSettings _settings = new EventsSettings();
        DateTime _lastScrollWheel = DateTime.MinValue;
        System.Windows.Forms.Timer _scrollWheelCheckTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Ctrl state captured at the first click and applied later, when the single-click timer
        /// fires.
        /// </summary>
        bool _controlKeyPressedOnEventSelection;
        /// <summary>
        /// True while a background drag holds mouse capture for panning.
        /// </summary>
        bool _myMouseCapture;
        #endregion

        public ControlEventsTimeline()
        {
            // Designer setup must run first so the render panel and tooltip exist before the lines
            // below use them.
            InitializeComponent();

            // Request ranges start as the MinValue/MaxValue sentinels, so historic mode shows the
            // control disabled until the host supplies a range.
            LiveEvents_StartRequest = DateTime.MinValue;
            LiveEvents_EndRequest = DateTime.MaxValue;
            HistoricEvents_StartRequest = DateTime.MinValue;
            HistoricEvents_EndRequest = DateTime.MaxValue;
            // Settings are reset to defaults before reflection is used to set the panel's
            // non-public DoubleBuffered property, because a Panel does not expose it publicly.
            _settings.Reset();

            // force rendering via double buffering
            typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, eventsTimeLineRenderTarget, new object[] { true });
            // setup timer to poll for mouse position out of range
            _hideToolTipTimer.Interval = 200;
            _hideToolTipTimer.Tick += _hideToolTipTimer_Tick;
            this.MouseWheel += ControlEventsTimeline_MouseWheel;
            _panTimer.Tick += _panTimer_Tick;
            _panTimer.Interval = PAN_TIMER_INTERVAL_MS;
            _liveScrollTimer.Interval = LIVE_SCROLLING_TIMER_INTERVAL_MS;
            _liveScrollTimer.Tick += _liveScrollTimer_Tick;
            _updateMainWindowEvents.Interval = LIVE_UPDATE_PERIOD_IN_MAIN_CHECK_MS;
            _updateMainWindowEvents.Tick += _updateMainWindowEvents_Tick;
            _scrollWheelCheckTimer.Interval = SCROLL_WHEEL_CHECK_PERIOD_MS;
            _scrollWheelCheckTimer.Tick += _scrollWheelCheckTimer_Tick;
            _popupEventSelector.SetCallback(this);
            // Matching the system double-click time lets a second click arrive before the
            // single-click action fires.
            _singleClickTimer.Interval = SystemInformation.DoubleClickTime;
            _singleClickTimer.Tick += _singleClickTimer_Tick;
            _liveScrollTimer.Interval = LIVE_SCROLLING_TIMER_INTERVAL_MS;
            // Live scrolling starts as soon as the control is built. Each tick returns at once
            // unless the data is live.
            _liveScrollTimer.Enabled = true;
        }

        /// <summary>
        /// Forwards straight to the host with no null check, so Setup must have run.
        /// </summary>
        public bool CanWePlayOrDownloadEvent(DisplayEventData eventData)
        {
            return _callback.CanWePlayOrDownloadEvent(eventData);
        }

        /// <summary>
        /// Write-only. The repaint re-evaluates the Enabled state of the header play button, which
        /// only appears while a swatch is selected.
        /// </summary>
        public bool SetPlayEventVisible
        {
            set
            {
                _playEventButtonVisible = value;
                ForcePaint();
            }
        }

        public bool SetDownloadEventVisible
        {
            set
            {
                _downloadEventButtonVisible = value;
                ForcePaint();
            }
        }

        /// <summary>
        /// Stops itself and lets the host resume datagrid updates once 500 ms pass after the last
        /// wheel event. With ticks every 200 ms, that happens between 500 and 700 ms after the
        /// final notch.
        /// </summary>
        private void _scrollWheelCheckTimer_Tick(object sender, EventArgs e)
        {
            if (DateTime.Now - _lastScrollWheel > new TimeSpan(0, 0, 0, 0, SCROLL_WHEEL_TIMEOUT_PERIOD_MS))
            {
                _scrollWheelCheckTimer.Enabled = false;
                _callback?.SetUpdateOfDatagrid(true);
            }
        }

        /// <summary>
        /// Excluded from XML serialization. It exposes the list held by _settings directly.
        /// </summary>
        [XmlIgnore]
        public BindingList<EventSetting> Settings
        {
            get
            {
                return _settings.Settings;
            }
            set
            {
                _settings.Settings = value;
            }
        }

        /// <summary>
        /// Only runs for live data while the view is not paused (scrolled back, or the popup
        /// showing) and no button is held. It disables its own timer, and the final ForcePaint
        /// leads to paint turning it back on.
        /// </summary>
        private void _liveScrollTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_isLiveData == false)
                {
                    return;
                }
                if (IsPaused() || IsPanningOrZooming())
                {
                    return;
                }
                _liveScrollTimer.Enabled = false;

                // The end request follows the clock, and the start request is trimmed so the
                // window is at most one hour. For example, a start of 09:00 with now 10:15 becomes
                // a start of 09:15.
                var endNow = DateTime.Now.ToLocalTime();
                LiveEvents_EndRequest = endNow;
                if ((LiveEvents_EndRequest - LiveEvents_StartRequest) > LIVE_TIMELINE_SIZE)
                {
                    LiveEvents_StartRequest = LiveEvents_EndRequest - LIVE_TIMELINE_SIZE;
                }

                // scroll
                _dataEndTime = LiveEvents_EndRequest;
                // The current span is captured before the end moves, so a zoomed view keeps its
                // width as it scrolls.
                var zoom = _viewEndTime - _viewStartTime;
                _viewEndTime = LiveEvents_EndRequest;
                // First tick with no data yet: the data start is set to the view end, giving a
                // zero-width window instead of a MinValue start.
                if (_dataStartTime == DateTime.MinValue)
                {
                    _dataStartTime = _viewEndTime;
                }

                // View end and data end were both just set to the same time, so CanPanRight is
                // false here and the branch depends only on CanPanLeft. A zoomed view slides
                // forward with its width unchanged.
                if (CanPanLeft() == true && CanPanRight() == false)
                {
                    _viewStartTime = _viewEndTime - zoom;
                }
                else if (CanPanLeft() == false && CanPanRight() == false)
                {
                    // The view started at the data start, so it widens to the full hour ending
                    // now.
                    LiveEvents_StartRequest = LiveEvents_EndRequest - LIVE_TIMELINE_SIZE;
                    _viewStartTime = LiveEvents_StartRequest;
                }

                // Drops the header selection once its event time falls before the view start.
                if (_lastSelectedSwatch != null)
                {
                    if (_lastSelectedSwatch.DED.EventTimeInCurrentTimeZone < _viewStartTime)
                    {
                        _lastSelectedSwatch = null;
                    }
                }
                ForcePaint();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only records the request. The next UpdateUIEvents in historic mode snaps the view to the
        /// whole data window.
        /// </summary>
        public void ResetView()
        {
            _resetView = true;
        }

        /// <summary>
        /// Runs one step per tick. First, any pressed button the cursor has left is released. Then
        /// each still-pressed button pans 7 px or zooms about the centre. The timer re-arms only
        /// while something is still pressed.
        /// </summary>
        private void _panTimer_Tick(object sender, EventArgs e)
        {
            _panTimer.Enabled = false;

            var mousePos = Cursor.Position;
            var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);
            if (_panLeft.Pressed == true)
            {
                if (_panLeft.SwatchBounds.Contains(clientPos) == false)
                {
                    _panLeft.Pressed = false;
                }
            }
            if (_panRight.Pressed == true)
            {
                if (_panRight.SwatchBounds.Contains(clientPos) == false)
                {
                    _panRight.Pressed = false;
                }
            }
            if (_zoomIn.Pressed == true)
            {
                if (_zoomIn.SwatchBounds.Contains(clientPos) == false)
                {
                    _zoomIn.Pressed = false;
                }
            }
            if (_zoomOut.Pressed == true)
            {
                if (_zoomOut.SwatchBounds.Contains(clientPos) == false)
                {
                    _zoomOut.Pressed = false;
                }
            }

            if (_panLeft.Pressed == true)
            {
                Pan(-PAN_SIZE_IN_PIXELS, true);
            }
            if (_panRight.Pressed == true)
            {
                Pan(PAN_SIZE_IN_PIXELS, true);
            }
            if (_zoomIn.Pressed == true)
            {
                // An anchor of 0.5 keeps the time at the middle of the view fixed while the span
                // shrinks.
                Zoom(0.5, ZOOM_IN_FACTOR_BUTTON);
            }
            if (_zoomOut.Pressed == true)
            {
                Zoom(0.5, ZOOM_OUT_FACTOR_BUTTON);
            }
            if (IsPanningOrZooming() == true)
            {
                _panTimer.Enabled = true;
            }
        }

        /// <summary>
        /// True while any repeatable button (pan left, pan right, zoom in, zoom out) is pressed.
        /// The live tick and IsPaused use this.
        /// </summary>
        private bool IsPanningOrZooming()
        {
            if (_panLeft.Pressed == true || _panRight.Pressed == true || _zoomIn.Pressed == true || _zoomOut.Pressed == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Must be called before the control is used, since the host callbacks and the popup's
        /// owner come from here.
        /// </summary>
        public void Setup(IEventsTimeLineCallbacks callbackInterface, Form parentForm)
        {
            _callback = callbackInterface;
            _parentForm = parentForm;
        }

        /// <summary>
        /// The button backgrounds are set to match, so their drawn backgrounds blend with the
        /// panel.
        /// </summary>
        public void SetupColours()
        {
            eventsTimeLineRenderTarget.BackColor = Globals.Colours_Gray_Level_1;
            SetButtonBackgroundColours(eventsTimeLineRenderTarget.BackColor);
        }

        private void SetButtonBackgroundColours(Color colour)
        {
            _panLeft.BackColour = colour;
            _panRight.BackColour = colour;
            _zoomIn.BackColour = colour;
            _zoomOut.BackColour = colour;
            _zoomExtents.BackColour = colour;
            _jumpFarLeft.BackColour = colour;
            _jumpFarRight.BackColour = colour;
            _playEvent.BackColour = colour;
            _downloadEvent.BackColour = colour;
        }

        public BindingSource DataSource
        {
            get { return _dataSource; }
        }

        /// <summary>
        /// Zero when no source has been bound yet.
        /// </summary>
        public int DataSourceRows
        {
            get
            {
                if (_dataSource == null)
                {
                    return 0;
                }
                return _dataSource.Count;
            }
        }

        public DateTime DataStartTime
        {
            get { return _dataStartTime; }
        }

        public DateTime DataEndTime
        {
            get { return _dataEndTime; }
        }

        public DateTime ViewStartTime
        {
            get { return _viewStartTime; }
        }

        public DateTime ViewEndTime
        {
            get { return _viewEndTime; }
        }

        public DateTime HistoricEvents_StartRequest { get; private set; }
        public DateTime HistoricEvents_EndRequest { get; private set; }
        /// <summary>
        /// Sets the range that UpdateUIEvents copies into the data window when the data is
        /// historic.
        /// </summary>
        public void SetHistoricEvents_StartEnd(DateTime start, DateTime end)
        {
            HistoricEvents_StartRequest = start;
            HistoricEvents_EndRequest = end;
        }

        public DateTime LiveEvents_StartRequest { get; private set; }
        public DateTime LiveEvents_EndRequest { get; private set; }

        /// <summary>
        /// Binds a new event source and refreshes the windows. With resetViewRange the view goes
        /// back to the sentinels, which UpdateUIEvents clamps to the full data window. For example,
        /// with data 09:00–10:00 the view becomes 09:00–10:00.
        /// </summary>
        public void SetBindingSource(BindingSource source, bool resetViewRange, bool isLiveData)
        {
            _isLiveData = isLiveData;

            if (resetViewRange == true)
            {
                _viewStartTime = DateTime.MinValue;
                _viewEndTime = DateTime.MaxValue;
            }
            _dataSource = source;
            UpdateUIEvents();
        }

        /// <summary>
        /// Clears every swatch, the header selection and the popup. The repaint removes the
        /// highlights.
        /// </summary>
        public void ClearSelection()
        {
            lock (_listOfData)
            {
                foreach (var obj in _listOfData)
                {
                    obj.Selected = false;
                }
            }
            _lastSelectedSwatch = null;
            HidePopupSelector();
            ForcePaint();
        }

        private void HidePopupSelector()
        {
            if (_popupEventSelector.Visible == true)
            {
                _popupEventSelector.Hide();
            }
        }

        /// <summary>
        /// Shown topmost and owned by the parent form, so it stays above that form. It is only
        /// shown if it is not already visible.
        /// </summary>
        private void ShowPopupSelector()
        {
            if (_popupEventSelector.Visible == false)
            {
                _popupEventSelector.TopLevel = true;
                _popupEventSelector.Owner = _parentForm;

                _popupEventSelector.Show(this);
            }
        }

        private bool AnySelected()
        {
            lock (_listOfData)
            {
                foreach (var obj in _listOfData)
                {
                    if (obj.Selected == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// End of the data range for the current mode.
        /// </summary>
        public DateTime MaxViewEndTime
        {
            get
            {
                if (_isLiveData == true)
                {
                    return LiveEvents_EndRequest;
                }
                return HistoricEvents_EndRequest;
            }
        }

        /// <summary>
        /// Copies the data window from the live or historic request range. Then it clamps the view
        /// inside it, decides whether the control is enabled, and repaints.
        /// </summary>
        public void UpdateUIEvents()
        {
            if (_isLiveData == true)
            {
                _dataStartTime = LiveEvents_StartRequest;
                // A live view pinned to the data end follows the new end, while a view panned back
                // stays put. For example, with view 09:30–10:00 and data end 10:00, a new end of
                // 10:01 gives view end 10:01.
                var atEnd = (_viewEndTime == _dataEndTime);
                _dataEndTime = LiveEvents_EndRequest;
                if (atEnd == true)
                {
                    _viewEndTime = _dataEndTime;
                }
            }
            else
            {
                _dataStartTime = HistoricEvents_StartRequest;
                _dataEndTime = HistoricEvents_EndRequest;
            }

            if (_isLiveData == false)
            {
                if (_resetView == true)
                {
                    _viewStartTime = _dataStartTime;
                    _viewEndTime = _dataEndTime;
                }
            }
            // The reset request is consumed here in both modes, so a reset asked for while live is
            // dropped.
            _resetView = false;

            if (_viewStartTime < _dataStartTime)
            {
                _viewStartTime = _dataStartTime;
            }
            if (_viewEndTime > _dataEndTime)
            {
                _viewEndTime = _dataEndTime;
            }
            // Keeps a positive span by putting the start 1 ms before the end. This is skipped
            // while the end is still a sentinel.
            if (_viewStartTime > _viewEndTime && _viewEndTime != DateTime.MinValue && _viewEndTime != DateTime.MaxValue)
            {
                _viewStartTime = _viewEndTime.AddMilliseconds(-1);
            }
            // Live data is always enabled. Historic data needs both ends of its range set,
            // otherwise paint shows the no-data text.
            if (_isLiveData == true)
            {
                this.Enabled = true;
            }
            else if (_dataStartTime == DateTime.MinValue || _dataStartTime == DateTime.MaxValue || _dataEndTime == DateTime.MinValue || _dataEndTime == DateTime.MaxValue)
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
            ForcePaint();
        }

        /// <summary>
        /// Any difference from the data window counts, so a panned view at full width also enables
        /// zoom out and zoom extents.
        /// </summary>
        private bool IsZoomed()
        {
            return !(_viewStartTime == _dataStartTime) || !(_viewEndTime == _dataEndTime);
        }

        /// <summary>
        /// Only invalidates the panel. The drawing happens later in the Paint handler, on the UI
        /// thread.
        /// </summary>
        public void ForcePaint()
        {
            eventsTimeLineRenderTarget.Invalidate();
        }

        /// <summary>
        /// Returns a snapshot of the selected events from the list built at the last paint. The
        /// list is empty if nothing is selected.
        /// </summary>
        public List<DisplayEventData> GetSelectedEvents()
        {
            var list = new List<DisplayEventData>();
            lock (_listOfData)
            {
                foreach (var obj in _listOfData)
                {
                    if (obj.Selected == true)
                    {
                        list.Add(obj.DED);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Reads the field once into a local, so the null check and the use see the same swatch.
        /// </summary>
        public DisplayEventData GetLastSelectedEvent()
        {
            var s = _lastSelectedSwatch;
            if (s == null)
            {
                return null;
            }
            return (s.DED);
        }

        public bool IsPopupEventSelectorVisible()
        {
            return _popupEventSelector.Visible;
        }

        /// <summary>
        /// The darker grey marks a paused live view. Paint uses it for the canvas and the button
        /// backgrounds.
        /// </summary>
        public Color GetBackgroundColourForPaused()
        {
            if (this.IsPaused() == false)
            {
                return Globals.Colours_Gray_Level_1;
            }
            return Globals.Colours_Gray_Level_3_DataGrid;
        }

        private bool IsAnyLiveEventsSelected()
        {
            if (_isLiveData == false)
            {
                return false;
            }
            return (GetSelectedEvents().Count > 0) && (_isLiveData == true);
        }

        /// <summary>
        /// The bar runs from x=21 to width−23, 3 px below the vertical middle. For a 590 px panel
        /// that is 21 to 567.
        /// </summary>
        private Point StartOfTimeLinePos()
        {
            return new Point(21, (eventsTimeLineRenderTarget.Height / 2) + 3);
        }

        private Point EndOfTimeLinePos()
        {
            return new Point(eventsTimeLineRenderTarget.Width - 23, (eventsTimeLineRenderTarget.Height / 2) + 3);
        }

        /// <summary>
        /// Rebuilds the swatch list from the data source and keeps the old list only to carry
        /// selection across. It then positions and filters swatches, draws them, and lays out the
        /// buttons, labels, ticker and header details. Every exit turns the live scroll timer back
        /// on.
        /// </summary>
        private void eventsTimeLineRenderTarget_Paint_1(object sender, PaintEventArgs e)
        {
            _callback?.RenderOfTimeline();

            var bkgColour = GetBackgroundColourForPaused();
            List<EventTimeLineSwatch> oldData = new List<EventTimeLineSwatch>();
            lock (_listOfData)
            {
                oldData.AddRange(_listOfData);
                _listOfData.Clear();
            }

            var g = e.Graphics;
            SetButtonBackgroundColours(bkgColour);
            g.Clear(bkgColour);
            var font = new Font(FontFamily.GenericSansSerif, 11.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            var brush = new SolidBrush(Globals.Colours_NearWhite);

            var startPos = StartOfTimeLinePos();
            var endPos = EndOfTimeLinePos();
            double timelineWidthInPixel = endPos.X - startPos.X;
            var pen = new Pen(new SolidBrush(Globals.Colours_OffsetWhite_Darker));
            g.DrawLine(pen, startPos, endPos);

            // The control is disabled (historic data with no range), so the no-data text is
            // centred on the bar and nothing else is drawn.
            if (this.Enabled == false)
            {
                var noDataString = global::V264Player.Properties.Resources.No_Data;
                var noDataSize = g.MeasureString(noDataString, font);
                g.DrawString(noDataString, font, brush, new PointF(startPos.X + (float)(timelineWidthInPixel / 2.0) - noDataSize.Width / 2, 4));
                _liveScrollTimer.Enabled = true;
                return;
            }
            if (_dataSource == null)
            {
                _liveScrollTimer.Enabled = true;
                return;
            }
            // Each row must be a DataRowView whose last column holds a DisplayEventData. Rows
            // without one are skipped, so they never get a swatch.
            foreach (var item in _dataSource)
            {
                var rowView = item as DataRowView;
                if (rowView != null)
                {
                    var dataRow = rowView.Row;
                    if (dataRow != null)
                    {
                        if (dataRow.ItemArray != null)
                        {
                            if (dataRow.ItemArray.Length > 0)
                            {
                                var des = dataRow.ItemArray[dataRow.ItemArray.Length - 1] as DisplayEventData;
                                if (des != null)
                                {
                                    var data = new EventTimeLineSwatch(dataRow, des);
                                    lock (_listOfData)
                                    {
                                        _listOfData.Add(data);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            var currentZoomMS = CurrentZoomMS();
            // For example, a 590 px wide target
            // gives a 546 px bar (21 to 567). Over a 3,600,000 ms view that is about 0.00015
            // px/ms, so an event 30 minutes after view start lands 273 px right of the bar start.
            var pixelsPerMillisecond = timelineWidthInPixel / currentZoomMS;
            List<EventTimeLineSwatch> filtered = new List<EventTimeLineSwatch>();
            for (int index = 0; index < _listOfData.Count; index++)
            {
                var swatch = _listOfData[index];
                // The colour is recomputed on every paint from the current settings, so a change
                // in the Colours dialog shows on the next paint.
                swatch.CalculateDefaultSwatchColour(_settings);

                double pixelPosition = 0;
                // Live events are placed by their current-time-zone time and historic events by
                // EventTime, so a time zone change shifts where live events land.
                if (_isLiveData == true)
                {
                    pixelPosition = (swatch.DED.EventTimeInCurrentTimeZone - _viewStartTime).TotalMilliseconds * pixelsPerMillisecond;
                }
                else
                {
                    pixelPosition = (swatch.DED.EventTime - _viewStartTime).TotalMilliseconds * pixelsPerMillisecond;
                }

                swatch.X = startPos.X + (int)pixelPosition;
                swatch.Y = startPos.Y;
                // Events after the view end are pinned to the bar's last pixel. Events before the
                // view start get an X below the bar start and are dropped by the range test below.
                if (swatch.X > endPos.X)
                {
                    swatch.X = endPos.X;
                }

                // Only the first swatch to reach a pixel column is kept, in data source order. A
                // selected swatch is always kept, so its highlight is drawn even when it shares a
                // column.
                if (swatch.X >= startPos.X && swatch.X <= endPos.X)
                {
                    var selected = SwatchSelected(oldData, swatch);
                    if (filtered.Exists(s => s.X == swatch.X) == false | selected == true)  // don't double up on the pixel, however selected events will always get redrawn
                    {
                        swatch.Selected = selected;
                        filtered.Add(swatch);
                    }
                }
            }
            // Drawn back to front, so swatches earlier in the list end up on top.
            for (int index = filtered.Count - 1; index > -1; index--)
            {
                filtered[index].Draw(g);
            }

            var startDate = _viewStartTime.ToString();
            var startDateSize = g.MeasureString(startDate, font);
            var startX = 0;
            g.DrawString(startDate, font, brush, new PointF(startX, 4));

            // Buttons are laid out left to right after the start label, 14 px wide with small
            // gaps. Their Enabled flags are recalculated here, so hit testing between paints uses
            // this layout.
            _panLeft.X = startX + (int)startDateSize.Width + 5;
            _panLeft.Y = 10;
            _panLeft.Enabled = CanPanLeft();
            _panLeft.Draw(g);

            _panRight.X = _panLeft.X + 14 + 4;
            _panRight.Y = 10;
            _panRight.Enabled = CanPanRight();
            _panRight.Draw(g);

            _zoomIn.X = _panRight.X + 14 + 9;
            _zoomIn.Y = 11;
            _zoomIn.Enabled = CanZoomIn();
            _zoomIn.Draw(g);

            _zoomOut.X = _zoomIn.X + 14 + 3;
            _zoomOut.Y = 11;
            _zoomOut.Enabled = IsZoomed();
            _zoomOut.Draw(g);

            _zoomExtents.X = _zoomOut.X + 14 + 5;
            _zoomExtents.Y = 11;
            _zoomExtents.Enabled = IsZoomed();
            _zoomExtents.Draw(g);

            // The jump buttons sit at either end of the bar, vertically centred on it.
            _jumpFarLeft.X = 9;
            _jumpFarLeft.Y = (eventsTimeLineRenderTarget.Height / 2) + 3;
            _jumpFarLeft.Enabled = CanPanLeft();
            _jumpFarLeft.Draw(g);

            _jumpFarRight.X = eventsTimeLineRenderTarget.Width - 7 - 3;
            _jumpFarRight.Y = (eventsTimeLineRenderTarget.Height / 2) + 3;
            _jumpFarRight.Enabled = CanPanRight();
            _jumpFarRight.Draw(g);

            // The end label drops the date when the view starts and ends on the same day, and is
            // prefixed with the paused text when the live view is paused.
            string endDate = _viewEndTime.ToString();
            if (_viewStartTime.Date == _viewEndTime.Date)
            {
                endDate = _viewEndTime.ToString("HH:mm:ss");
            }
            if (IsPaused() == true)
            {
                endDate = global::V264Player.Properties.Resources.PAUSED_CAPS + " - " + endDate;
            }
            var endDateSize = g.MeasureString(endDate, font);
            var endDateRect = new PointF(eventsTimeLineRenderTarget.Width - endDateSize.Width, 4);
            g.DrawString(endDate, font, brush, endDateRect);

            // Right edge of the zoom-extents button, passed to the ticker. The ticker's
            // EdgeOfTextRender is then used to place the header details after its own text.
            var edgeOfTextRender = _zoomExtents.X + 14;

            _ticker.X = startPos.X;
            _ticker.Y = eventsTimeLineRenderTarget.Height - 1;
            _ticker.Draw(g, timelineWidthInPixel, pixelsPerMillisecond, _viewStartTime, _viewEndTime, new Point(edgeOfTextRender, 8), font);

            // The selected event's details are drawn only while the popup is hidden. Play and
            // download are placed after the measured details text, so their positions move with
            // the text width.
            EventTimeLineSwatch lastSelectedSwatch = _lastSelectedSwatch;
            if (lastSelectedSwatch != null & _popupEventSelector.Visible == false)
            {
                var boldFont = new Font(font, FontStyle.Bold);
                var name = lastSelectedSwatch.DED.StreamName;
                var nameSize = g.MeasureString(name, boldFont);

                var descriptionWidthOffset = _ticker.EdgeOfTextRender + 20;
                g.DrawString(name, boldFont, brush, new PointF(descriptionWidthOffset, 4));

                var colourRowXStart = descriptionWidthOffset + nameSize.Width + 8;
                g.FillRectangle(new SolidBrush(lastSelectedSwatch.DefaultSwatchColour), colourRowXStart, 6, 8, 9);

                var textXStart = colourRowXStart + 9;
                var details = string.Format("{0}  -  {1}", lastSelectedSwatch.DED.EventTypeDesc, lastSelectedSwatch.DED.SourceDesc);
                g.DrawString(details, boldFont, brush, new PointF(textXStart, 4));
                nameSize = g.MeasureString(details, boldFont);

                _playEvent.X = (int)textXStart + (int)nameSize.Width + 20;
                _playEvent.Y = 10;
                _playEvent.Enabled = _playEventButtonVisible;
                _playEvent.Draw(g);

                _downloadEvent.X = _playEvent.X + 7 + 10;
                _downloadEvent.Y = 10;
                _downloadEvent.Enabled = _downloadEventButtonVisible;
                _downloadEvent.Draw(g);
            }
            // With no selection, play and download are disabled. Their bounds from earlier paints
            // stay, but the enabled checks in the mouse handlers ignore them.
            if (lastSelectedSwatch == null)
            {
                _playEvent.Enabled = false;
                _downloadEvent.Enabled = false;
            }

            _liveScrollTimer.Enabled = true;
        }

        /// <summary>
        /// Historic data is never paused. Live data is paused when the view has been panned away
        /// from the data end or the popup is showing. Paused views stop live scrolling and change
        /// the background and end label.
        /// </summary>
        public bool IsPaused()
        {
            if (_isLiveData == false)
            {
                return false;
            }
            return (_isLiveData == true && CanPanRight() == true) || _popupEventSelector.Visible == true;
        }

        /// <summary>
        /// Matches by DisplayEventData reference and returns the Selected flag of the first match.
        /// It returns false for a new event or an empty old list.
        /// </summary>
        private bool SwatchSelected(List<EventTimeLineSwatch> oldData, EventTimeLineSwatch swatch)
        {
            if (oldData != null && oldData.Count > 0 && swatch != null)
            {
                foreach (var old in oldData)
                {
                    if (old.DED == swatch.DED)
                    {
                        return old.Selected;
                    }
                }
            }
            return false;
        }

        private bool CanPanLeft()
        {
            return _viewStartTime > _dataStartTime;
        }

        private bool CanPanRight()
        {
            return _viewEndTime < _dataEndTime;
        }

        /// <summary>
        /// True while the span is above 30 s. At exactly 30 s the zoom-in button is disabled.
        /// </summary>
        private bool CanZoomIn()
        {
            return (_viewEndTime - _viewStartTime).TotalMilliseconds > MINIMUM_ZOOM_LEVEL_MS;
        }

        /// <summary>
        /// Places the tooltip 5 px right of the cursor and lifted by 14 + 14 per line. For a cursor
        /// at y=100 with two lines, y = 100 − 14 − 28 = 58. It is re-shown only when the hide timer
        /// is off or the position changed, and the tag remembers the last position.
        /// </summary>
        private void ShowButtonOrSwatchToolTip(string text, int lines)
        {
            if (lines < 1)
                lines = 1;
            var p = this.PointToClient(Control.MousePosition);
            var y = p.Y - CURSOR_HEIGHT_BUFFER - TOOLTIP_LINE_SIZE * lines;
            p.X += 5;
            p.Y = y;
            var t = toolTip1.Tag as ToolTipTagInfo;
            toolTip1.Tag = new ToolTipTagInfo(p, text);
            var updateToolTip = _hideToolTipTimer.Enabled == false;
            if (t != null && t.LastPosition != p)
            {
                updateToolTip = true;
            }
            if (t == null || updateToolTip == true)
            {
                toolTip1.Show(text, this, p);
                _hideToolTipTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Tests the cursor against every button's last painted bounds, including disabled buttons.
        /// </summary>
        private bool IsMouseOverButton()
        {
            var mousePos = Cursor.Position;
            var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);
            if (_panLeft.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_panRight.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_zoomIn.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_zoomOut.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_zoomExtents.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_jumpFarLeft.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_jumpFarRight.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_playEvent.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            if (_downloadEvent.SwatchBounds.Contains(clientPos) == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Redraws a button only when its hover state changes. The Graphics is created on first
        /// need and shared through ref, and RenderButtonHighlights disposes it. Disabled buttons
        /// get the highlight but no tooltip.
        /// </summary>
        private void ShowToolTipAndRenderHighlight(ref Graphics g, EventTimeLineButton button, Point clientPos, string tooltip, int lines)
        {
            var mouseOver = button.SwatchBounds.Contains(clientPos);
            if (button.MouseOver != mouseOver)
            {
                if (g == null)
                    g = eventsTimeLineRenderTarget.CreateGraphics();
                button.MouseOver = mouseOver;
                button.Draw(g);
            }
            if (mouseOver == true)
            {
                if (button.Enabled == true)
                {
                    ShowButtonOrSwatchToolTip(tooltip, lines);
                }
            }
        }

        private void RenderButtonHighlights()
        {
            var mousePos = Cursor.Position;
            var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);
            Graphics g = null;
            ShowToolTipAndRenderHighlight(ref g, _panLeft, clientPos, global::V264Player.Properties.Resources.TimeLine_Pan_Left, 1);
            ShowToolTipAndRenderHighlight(ref g, _panRight, clientPos, global::V264Player.Properties.Resources.TimeLine_Pan_Right, 1);
            ShowToolTipAndRenderHighlight(ref g, _zoomIn, clientPos, global::V264Player.Properties.Resources.TimeLine_Zoom_In, 1);
            ShowToolTipAndRenderHighlight(ref g, _zoomOut, clientPos, global::V264Player.Properties.Resources.TimeLine_Zoom_Out, 1);
            ShowToolTipAndRenderHighlight(ref g, _zoomExtents, clientPos, global::V264Player.Properties.Resources.TimeLine_Zoom_Extents, 1);
            ShowToolTipAndRenderHighlight(ref g, _jumpFarLeft, clientPos, global::V264Player.Properties.Resources.jump_left, 1);
            ShowToolTipAndRenderHighlight(ref g, _jumpFarRight, clientPos, global::V264Player.Properties.Resources.jump_right, 1);
            ShowToolTipAndRenderHighlight(ref g, _playEvent, clientPos, global::V264Player.Properties.Resources.play_text, 1);
            ShowToolTipAndRenderHighlight(ref g, _downloadEvent, clientPos, global::V264Player.Properties.Resources.Download_String, 1);
            if (g != null)
            {
                g.Dispose();
                g = null;
            }
        }

        /// <summary>
        /// Polls every 200 ms and hides the tooltip only once the cursor is over neither a swatch
        /// nor a button.
        /// </summary>
        private void _hideToolTipTimer_Tick(object sender, EventArgs e)
        {
            if (FindSwatchFromCurrentMousePosition().Count == 0 && !IsMouseOverButton())
            {
                if (_hideToolTipTimer.Enabled == true)
                {
                    _hideToolTipTimer.Enabled = false;
                    toolTip1.Hide(this);
                }
            }
        }

        /// <summary>
        /// Works on a snapshot taken under the lock and returns every swatch whose selection bounds
        /// contain the cursor, in list order. The result is empty when none match.
        /// </summary>
        private List<EventTimeLineSwatch> FindSwatchFromCurrentMousePosition()
        {
            var mousePos = Cursor.Position;
            var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);
            EventTimeLineSwatch[] list = null;
            lock (_listOfData)
            {
                list = _listOfData.ToArray();
            }

            List<EventTimeLineSwatch> found = new List<EventTimeLineSwatch>();
            for (int i = 0; i < list.Length; i++)
            {
                var obj = list[i];
                if (obj.SwatchSelectionBounds.Contains(clientPos) == true)
                {
                    found.Add(obj);
                }
            }
            return found;
        }

        private void eventsTimeLineRenderTarget_Resize(object sender, EventArgs e)
        {
            ForcePaint();
        }

        /// <summary>
        /// Euclidean distance. For example, (0,0) to (3,4) gives 5.
        /// </summary>
        private double GetDistance(double x1, double y1, double x2, double y2)
        {
            double a = Math.Pow(x2 - x1, 2);
            double b = Math.Pow(y2 - y1, 2);

            return Math.Sqrt(a + b);
        }

        /// <summary>
        /// Live scrolling stops while the button is held. Pan and zoom buttons start repeating and
        /// suspend datagrid updates. Zoom extents and the jumps act immediately. Play, download and
        /// swatches wait for mouse up. Only an unhandled press on empty space starts a drag pan
        /// with capture.
        /// </summary>
        private void eventsTimeLineRenderTarget_MouseDown(object sender, MouseEventArgs e)
        {
            _liveScrollTimer.Enabled = false;
            var mousePos = Cursor.Position;
            _startOfPan = eventsTimeLineRenderTarget.PointToClient(mousePos);
            _lastPanPoint = _startOfPan;

            bool handled = false;
            if (_panLeft.SwatchBounds.Contains(_startOfPan) == true && _panLeft.Enabled == true)
            {
                handled = true;
                _panLeft.Pressed = true;
                _panTimer.Enabled = true;
                _callback?.SetUpdateOfDatagrid(false);
            }
            if (_panRight.SwatchBounds.Contains(_startOfPan) == true && _panRight.Enabled == true)
            {
                handled = true;
                _panRight.Pressed = true;
                _panTimer.Enabled = true;
                _callback?.SetUpdateOfDatagrid(false);
            }
            if (_zoomIn.SwatchBounds.Contains(_startOfPan) == true && _zoomIn.Enabled == true)
            {
                handled = true;
                _zoomIn.Pressed = true;
                _panTimer.Enabled = true;
                _callback?.SetUpdateOfDatagrid(false);
            }
            if (_zoomOut.SwatchBounds.Contains(_startOfPan) == true && _zoomOut.Enabled == true)
            {
                handled = true;
                _zoomOut.Pressed = true;
                _panTimer.Enabled = true;
                _callback?.SetUpdateOfDatagrid(false);
            }
            if (_zoomExtents.SwatchBounds.Contains(_startOfPan) == true && _zoomExtents.Enabled == true)
            {
                handled = true;
                ZoomExtents();
            }
            if (_jumpFarLeft.SwatchBounds.Contains(_startOfPan) == true && _jumpFarLeft.Enabled == true)
            {
                handled = true;
                JumpLeft();
            }
            if (_jumpFarRight.SwatchBounds.Contains(_startOfPan) == true && _jumpFarRight.Enabled == true)
            {
                handled = true;
                JumpRight();
            }
            if (_playEvent.SwatchBounds.Contains(_startOfPan) == true && _playEvent.Enabled == true)
            {
                handled = true;
            }
            if (_downloadEvent.SwatchBounds.Contains(_startOfPan) == true && _downloadEvent.Enabled == true)
            {
                handled = true;
            }
            var swatchList = FindSwatchFromCurrentMousePosition();
            if (swatchList.Count > 0)
            {
                handled = true;
            }
            // A right press on empty space is handled here so it does not start a drag, and mouse
            // up shows the context menu for it.
            if (swatchList.Count == 0 && e.Button == MouseButtons.Right)
            {
                handled = true;
            }
            if (handled == false)
            {
                eventsTimeLineRenderTarget.Capture = true;
                _myMouseCapture = true;
                Cursor.Current = Cursors.Hand;
                _callback?.SetUpdateOfDatagrid(false);
            }
        }

        /// <summary>
        /// The view is set to the whole data window. The host is called directly rather than
        /// through the throttle.
        /// </summary>
        private void ZoomExtents()
        {
            _viewStartTime = _dataStartTime;
            _viewEndTime = _dataEndTime;
            ForcePaint();
            _callback?.Timeline_UpdateUILiveEvents();
        }

        /// <summary>
        /// Keeps the current span and moves it to the data start. For example, a 10-minute span
        /// with data starting at 09:00 becomes 09:00–09:10.
        /// </summary>
        private void JumpLeft()
        {
            var diff = _viewEndTime - _viewStartTime;
            _viewStartTime = _dataStartTime;
            _viewEndTime = _viewStartTime + diff;
            ForcePaint();
            _callback?.Timeline_UpdateUILiveEvents();
        }

        /// <summary>
        /// Keeps the current span and aligns it to the data end, which also resumes a paused live
        /// view.
        /// </summary>
        private void JumpRight()
        {
            var diff = _viewEndTime - _viewStartTime;
            _viewEndTime = _dataEndTime;
            _viewStartTime = _viewEndTime - diff;
            ForcePaint();
            _callback?.Timeline_UpdateUILiveEvents();
        }

        private void PlayEvent()
        {
            _callback?.PlaySelectedEvent();
            ForcePaint();
        }

        /// <summary>
        /// The background thread is started before the host call, so its delayed redraw of the
        /// button happens while the host's download call, which may open a dialog, is still
        /// running.
        /// </summary>
        private void DownloadEvent()
        {
            // The press on the button can call to display a save file dialog.  Unfortunately if another form has been 'Customize Form Height' (or maximised), this form can not receive focus until the customized form has gone and so gets confused, thinking the mouse button is still pressed until it gets focus back.  
            // To resolve this we simulate a hover with a delay of a few milliseconds.  The delay gets around the issue
            Thread th = new Thread(() =>
            {
                Thread.Sleep(300);
                using (var g = eventsTimeLineRenderTarget.CreateGraphics())
                {
                    _downloadEvent.MouseOver = false;
                    _downloadEvent.Draw(g);
                }
            });
            th.Start();
            _callback?.DownloadSelectedEvent();
        }

        /// <summary>
        /// While dragging, the view pans by the negated horizontal change since the last move.
        /// Dragging right 10 px calls Pan(−10), moving the view earlier. Otherwise it shows a
        /// swatch tooltip, or a hand cursor over the bar area. It then refreshes button hover
        /// states, except in the dragging branch, which returns early.
        /// </summary>
        private void eventsTimeLineRenderTarget_MouseMove(object sender, MouseEventArgs e)
        {
            if (_myMouseCapture == true)
            {
                var mousePos = Cursor.Position;
                var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);
                var pan = clientPos.X - _lastPanPoint.X;
                if (pan != 0)
                {
                    Pan(-pan, false);
                }
                _lastPanPoint = clientPos;
                return;
            }
            else
            {
                var swatchList = FindSwatchFromCurrentMousePosition();
                if (swatchList.Count > 0)
                {
                    Cursor.Current = Cursors.Default;
                    var firstSwatch = swatchList[0];
                    var dayTime = firstSwatch.DED.EventTimeInCurrentTimeZone;
                    var infoString = string.Format("{0}\r\n{1}", firstSwatch.DED.StreamName, dayTime.ToString("HH:mm:ss"));
                    var lines = 2;
                    // Overlapping swatches add a third line with their count, and the tooltip is
                    // lifted one line further.
                    if (swatchList.Count > 1)
                    {
                        infoString += string.Format("\r\n{0} {1}...", swatchList.Count, global::V264Player.Properties.Resources.events_overlapped);
                        lines = 3;
                    }
                    ShowButtonOrSwatchToolTip(infoString, lines);
                }
                else
                {
                    var mousePos = Cursor.Position;
                    var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);
                    var start = StartOfTimeLinePos();
                    var end = EndOfTimeLinePos();
                    // The bar area starts 3 px below the pan buttons and runs to the control's
                    // bottom. The hover capture here lets the cursor keep its hand shape while it
                    // stays over that area.
                    var timelineBarTop = _panLeft.SwatchBounds.Bottom + 3;
                    var timelineBarHeight = this.Height - timelineBarTop;
                    var timelineRect = new Rectangle(start.X, timelineBarTop, end.X - start.X, timelineBarHeight);
                    if (timelineRect.Contains(clientPos))
                    {
                        Cursor.Current = Cursors.Hand;
                        eventsTimeLineRenderTarget.Capture = true;
                    }
                    else
                    {
                        if (_myMouseCapture == false)
                        {
                            Cursor.Current = Cursors.Default;
                            eventsTimeLineRenderTarget.Capture = false;
                        }
                    }
                }
            }
            RenderButtonHighlights();
        }

        /// <summary>
        /// Deselects every swatch except the one given. Passing null deselects all of them.
        /// </summary>
        private void SetAllSwatchesDisabledApartFromSelected(EventTimeLineSwatch selectedSwatch)
        {
            EventTimeLineSwatch[] array = null;
            lock (_listOfData)
            {
                array = _listOfData.ToArray();
            }

            foreach (var s in array)
            {
                if (s != selectedSwatch)
                {
                    s.Selected = false;
                }
            }
        }

        /// <summary>
        /// A drag of more than 2 px ends as a pan and returns. A shorter one falls through as a
        /// click at that point. Left clicks then go to the buttons first, then to swatches or empty
        /// space. Right clicks open the popup over swatches or the context menu on empty space.
        /// Most paths end by repainting and sending the host a null selection update.
        /// </summary>
        private void eventsTimeLineRenderTarget_MouseUp(object sender, MouseEventArgs e)
        {
            var mousePos = Cursor.Position;
            var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);
            if (_myMouseCapture == true)
            {
                eventsTimeLineRenderTarget.Capture = false;
                _myMouseCapture = false;
                Cursor.Current = Cursors.Default;
                _callback?.SetUpdateOfDatagrid(true);
                if (GetDistance(clientPos.X, clientPos.Y, _startOfPan.X, _startOfPan.Y) > MINIMUM_DISTANCE_FOR_PAN_PIXELS)
                {
                    _liveScrollTimer.Enabled = true;
                    return;
                }
            }
            var swatchList = FindSwatchFromCurrentMousePosition();
            bool forceLiveUpdate = true;
            if (e.Button == MouseButtons.Left == true)
            {
                if (_panLeft.SwatchBounds.Contains(clientPos) == true)
                {
                    if (_panLeft.Enabled == true)
                    {
                        _panLeft.Pressed = false;
                    }
                    _callback?.SetUpdateOfDatagrid(true);
                    return;
                }
                if (_panRight.SwatchBounds.Contains(clientPos) == true)
                {
                    if (_panRight.Enabled == true)
                    {
                        _panRight.Pressed = false;
                    }
                    _callback?.SetUpdateOfDatagrid(true);
                    return;
                }
                if (_zoomIn.SwatchBounds.Contains(clientPos) == true)
                {
                    if (_zoomIn.Enabled == true)
                    {
                        _zoomIn.Pressed = false;
                        // Releasing zoom in or zoom out applies one more step, so a quick click
                        // still zooms even if the 25 ms tick never ran.
                        Zoom(0.5, ZOOM_IN_FACTOR_BUTTON);
                        _callback?.SetUpdateOfDatagrid(true);
                    }
                    return;
                }
                if (_zoomOut.SwatchBounds.Contains(clientPos) == true)
                {
                    if (_zoomOut.Enabled == true)
                    {
                        _zoomOut.Pressed = false;
                        Zoom(0.5, ZOOM_OUT_FACTOR_BUTTON);
                        _callback?.SetUpdateOfDatagrid(true);
                    }
                    return;
                }
                // Zoom extents and the jumps already acted on mouse down, so their release only
                // returns.
                if (_zoomExtents.SwatchBounds.Contains(clientPos) == true)
                {
                    return;
                }
                if (_jumpFarLeft.SwatchBounds.Contains(clientPos) == true)
                {
                    return;
                }
                if (_jumpFarRight.SwatchBounds.Contains(clientPos) == true)
                {
                    return;
                }
                if (_playEvent.SwatchBounds.Contains(clientPos) == true && _playEvent.Enabled == true)
                {
                    PlayEvent();
                    return;
                }
                if (_downloadEvent.SwatchBounds.Contains(clientPos) == true && _downloadEvent.Enabled == true)
                {
                    DownloadEvent();
                    return;
                }

                // A left click on empty space clears all selection and lets the datagrid update
                // again.
                if (swatchList.Count == 0)
                {
                    _lastSelectedSwatch = null;
                    _callback?.SetUpdateOfDatagrid(true);
                    HidePopupSelector();
                    ClearSelection();
                }
                else
                {
                    var swatch = swatchList[0];
                    _lastSelectedSwatch = swatch;
                    var currentTime = DateTime.UtcNow;
                    // Uses the system double-click time on UTC stamps. With a 500 ms setting,
                    // clicks at 0 and 300 ms count as a double click, which cancels any pending
                    // single click and plays the event. The MinValue start makes the first click a
                    // single one.
                    if ((currentTime - _lastclickTimer).TotalMilliseconds < SystemInformation.DoubleClickTime)
                    {
                        _singleClickTimer.Enabled = false;
                        DoubleClickOnLastSwatch();
                        _lastclickTimer = currentTime;
                        return;
                    }
                    _lastclickTimer = currentTime;
                    // A click on an already selected swatch is deferred to the single-click timer,
                    // so a following second click can play the event without deselecting it first.
                    if (swatch.Selected == true && _singleClickTimer.Enabled == false)
                    {
                        _controlKeyPressedOnEventSelection = Control.ModifierKeys.HasFlag(Keys.Control);
                        _singleClickTimer.Enabled = true;
                        return;
                    }
                    if (Control.ModifierKeys.HasFlag(Keys.Control) == false)
                    {
                        SetAllSwatchesDisabledApartFromSelected(swatch);
                    }
                    // Reached with the swatch still selected only while the single-click timer is
                    // running. In that case the click deselects it.
                    if (swatch.Selected == true)
                    {
                        swatch.Selected = false;
                        _lastSelectedSwatch = null;
                    }

                    // The swatch itself is not selected here. The popup lists every swatch under
                    // the cursor, and its choice comes back through SelectSwatch.
                    if (_lastSelectedSwatch != null)
                    {
                        ShowEventSelectorForm(mousePos, swatchList);
                    }
                    else
                    {
                        HidePopupSelector();
                    }
                }
            }

            // Right click over swatches opens the popup (clearing other selections unless Ctrl is
            // held) and skips the null host update.
            if (e.Button == MouseButtons.Right == true && swatchList != null && swatchList.Count > 0)
            {
                if (Control.ModifierKeys.HasFlag(Keys.Control) == false)
                {
                    SetAllSwatchesDisabledApartFromSelected(null);
                }
                ShowEventSelectorForm(mousePos, swatchList);
                forceLiveUpdate = false;
            }
            else if (e.Button == MouseButtons.Right == true)
            {
                if (swatchList == null || swatchList.Count == 0)
                {
                    HidePopupSelector();
                    // Right click on empty space opens the Colours context menu at the screen
                    // position.
                    contextMenuStrip1.Show(mousePos);
                    forceLiveUpdate = false;
                }
            }
            ForcePaint();
            if (forceLiveUpdate)
            {
                _callback?.UpdateDataGridSelectionFromTimeline(null);
            }
        }

        /// <summary>
        /// Fires once, one double-click time after the first click. It toggles the header swatch
        /// and, unless Ctrl was held, deselects every other event. It then sends the host that row,
        /// or null if the toggle deselected it. The host call has no null check.
        /// </summary>
        private void _singleClickTimer_Tick(object sender, EventArgs e)
        {
            _singleClickTimer.Enabled = false;
            HidePopupSelector();
            if (_lastSelectedSwatch == null)
            {
                return;
            }
            _lastSelectedSwatch.Selected = !_lastSelectedSwatch.Selected;
            if (_controlKeyPressedOnEventSelection == false)
            {
                lock (_listOfData)
                {
                    foreach (var stripe in _listOfData)
                    {
                        if (stripe.DED != _lastSelectedSwatch.DED)
                        {
                            stripe.Selected = false;
                        }
                    }
                }
            }
            ForcePaint();
            _callback.UpdateDataGridSelectionFromTimeline(GetDataRowFromLastSelectedSwatch());
        }

        /// <summary>
        /// Plays through the host only when a swatch is current. The popup is hidden first in
        /// either case.
        /// </summary>
        private void DoubleClickOnLastSwatch()
        {
            HidePopupSelector();
            if (_lastSelectedSwatch == null)
            {
                return;
            }
            _callback?.PlaySelectedEvent();
        }

        /// <summary>
        /// Null unless the header swatch exists and is still selected.
        /// </summary>
        private System.Data.DataRow GetDataRowFromLastSelectedSwatch()
        {
            var last = _lastSelectedSwatch;
            if (last == null || last.Selected == false)
                return null;
            return last.DataRow;
        }

        /// <summary>
        /// Puts the popup 5 px right of and above the cursor, then clamps it inside the bounds of
        /// the cursor's screen. For example, a 300×200 popup at cursor (1900,50) on a 1920×1080
        /// screen would sit at (1905,−155) and is clamped to (1620,0).
        /// </summary>
        private void ShowEventSelectorForm(Point screenPos, List<EventTimeLineSwatch> swatches)
        {
            if (swatches == null || swatches.Count == 0)
            {
                return;
            }
            _popupEventSelector.Swatches = swatches;

            //normal position puts the selector above and slightly to the right.
            Point pos = new Point(screenPos.X + 5, screenPos.Y - 5 - _popupEventSelector.Height);
            Screen currentScreen = Screen.FromPoint(screenPos);

            if (pos.X < currentScreen.Bounds.X)
            {
                pos.X = currentScreen.Bounds.X;
            }
            if (pos.X + _popupEventSelector.Width > currentScreen.Bounds.Right)
            {
                pos.X = currentScreen.Bounds.Right - _popupEventSelector.Width;
            }
            if (pos.Y < currentScreen.Bounds.Y)
            {
                pos.Y = currentScreen.Bounds.Y;
            }
            if (pos.Y + _popupEventSelector.Height > currentScreen.Bounds.Bottom)
            {
                pos.Y = currentScreen.Bounds.Bottom - _popupEventSelector.Height;
            }

            _popupEventSelector.Location = pos;
            ShowPopupSelector();
        }

        /// <summary>
        /// Popup list has selected a swatch
        /// </summary>
        /// <param name="swatch"></param>
        public void SelectSwatch(EventTimeLineSwatch swatch)
        {
            if (swatch == null)
            {
                return;
            }

            // The popup's swatch may come from an older paint, so the current list is searched by
            // DisplayEventData reference and the first match is selected. With no match the header
            // selection is cleared. Others are deselected unless Ctrl is held, and the host is
            // called without a null check.
            var found = false;
            lock (_listOfData)
            {
                foreach (var d in _listOfData)
                {
                    if (swatch.DED == d.DED)
                    {
                        d.Selected = true;
                        _lastSelectedSwatch = d;
                        found = true;
                        break;
                    }
                }
            }
            if (found == false)
            {
                _lastSelectedSwatch = null;
            }

            if (Control.ModifierKeys.HasFlag(Keys.Control) == false)
            {
                SetAllSwatchesDisabledApartFromSelected(_lastSelectedSwatch);
            }

            ForcePaint();
            _callback.UpdateDataGridSelectionFromTimeline(GetDataRowFromLastSelectedSwatch());
        }

        public void PlayFromSwatch(EventTimeLineSwatch swatch)
        {
            if (swatch == null)
            {
                return;
            }

            // The swatch is only checked for null. The host plays whatever it treats as the
            // selected event.
            _callback.PlaySelectedEvent();
        }

        #region Timeline Functions
        /// <returns>Returns the time in milliseconds that is displayed on screen</returns>
        private double CurrentZoomMS()
        {
            // Width of the view in milliseconds, never below 1. Paint and Pan divide by it, and
            // Zoom scales it.
            double total = (_viewEndTime - _viewStartTime).TotalMilliseconds;
            if (total < 1)
                total = 1; // this should stop divide by zero
            return total;
        }

        /// <returns>Percentage of available data on screen</returns>
        private double PercentageViewOfData()
        {
            // Fraction of the data window that is visible, clamped to 0–1. For example, a
            // 15-minute view of 60 minutes of data gives 0.25. A zero-width data window gives NaN
            // or infinity, which is treated as 1.
            double percentage = CurrentZoomMS() / (_dataEndTime - _dataStartTime).TotalMilliseconds;
            if (percentage < 0.0)
                percentage = 0.0;
            if (percentage > 1.0)
                percentage = 1.0;
            if (double.IsNaN(percentage) || double.IsInfinity(percentage))
                percentage = 1.0;
            return percentage;
        }

        /// <returns>Start time of screen as a percentage across the data</returns>
        private double StartOfViewAsPercenageAcrossData()
        {
            // Position of the view start across the data window, clamped to 0–1. For example, view
            // start 09:30 with data 09:00–10:00 gives 0.5. A zero-width data window gives 0.
            double percentage = (_viewStartTime - _dataStartTime).TotalMilliseconds / (_dataEndTime - _dataStartTime).TotalMilliseconds;
            if (percentage < 0.0)
                percentage = 0.0;
            if (percentage > 1.0)
                percentage = 1.0;
            if (double.IsNaN(percentage) || double.IsInfinity(percentage))
                percentage = 0.0;
            return percentage;
        }

        /// <summary>
        /// Converts pixels to milliseconds over the panel width minus 5 px at each side. For
        /// example, a 590 px panel is 580 px wide here, so a one-hour view is about 6207 ms per
        /// pixel, and one 7 px button step moves about 43 s.
        /// </summary>
        private void Pan(int pixelsMoved, bool buttonPan)
        {
            // do nothing if no change
            if (pixelsMoved == 0)
                return;

            var currentZoomMS = CurrentZoomMS();
            var start = new Point(5, eventsTimeLineRenderTarget.Height / 2);
            var end = new Point(eventsTimeLineRenderTarget.Width - 5, eventsTimeLineRenderTarget.Height / 2);
            double pixelsToEndOfTimeLine = end.X - start.X;
            var millisecondsPerPixel = currentZoomMS / pixelsToEndOfTimeLine;
            double distanceToMove = millisecondsPerPixel * pixelsMoved;
            Pan(currentZoomMS, distanceToMove, buttonPan);
        }

        /// <summary>
        /// Moves the view start by the given milliseconds and keeps the span by recomputing the
        /// end. If the end passes the data end, the whole view slides back and the start is clamped
        /// again. The host is then notified through the throttle.
        /// </summary>
        private void Pan(double currentZoomMS, double distanceToMove, bool isButtonPan)
        {
            // do nothing if no change
            if (distanceToMove == 0)
                return;
            // reject if hit left or right extreme when pan by button
            if (isButtonPan == true)
            {
                // Button pans already at the edge in their direction do nothing, so a held button
                // stops repainting and notifying the host.
                if (_viewStartTime == _dataStartTime && distanceToMove < 0 ||
                    _viewEndTime == _dataEndTime && distanceToMove > 0)
                    return;
            }

            _viewStartTime = _viewStartTime.AddMilliseconds(distanceToMove);
            if (_viewStartTime < _dataStartTime)
            {
                _viewStartTime = _dataStartTime;
            }
            _viewEndTime = _viewStartTime.AddMilliseconds(currentZoomMS);
            if (_viewEndTime > _dataEndTime)
            {
                _viewStartTime -= _viewEndTime - _dataEndTime;
                if (_viewStartTime < _dataStartTime)
                {
                    _viewStartTime = _dataStartTime;
                }
                _viewEndTime = _dataEndTime;
            }
            // Applies only when the clamps leave the start after the end, which can happen if the
            // data window is inverted.
            if (_viewStartTime > _viewEndTime)
            {
                _viewStartTime = _viewEndTime.AddSeconds(-2); // adding a bit of padding for some reason
            }

            ForcePaint();
            UpdateLiveEventsInMain();
        }

        /// <summary>
        /// Wheel zoom anchors on the cursor's fraction across the panel, using 5 px margins. For
        /// example, x=295 on a 590 px panel gives 290/580 = 0.5. Datagrid updates are suspended
        /// until the check timer sees 500 ms of quiet.
        /// </summary>
        private void ControlEventsTimeline_MouseWheel(object sender, MouseEventArgs e)
        {
            _lastScrollWheel = DateTime.Now;
            _scrollWheelCheckTimer.Enabled = true;
            _callback?.SetUpdateOfDatagrid(false);

            var mousePos = Cursor.Position;
            var clientPos = eventsTimeLineRenderTarget.PointToClient(mousePos);

            var start = new Point(5, eventsTimeLineRenderTarget.Height / 2);
            var end = new Point(eventsTimeLineRenderTarget.Width - 5, eventsTimeLineRenderTarget.Height / 2);
            if (clientPos.X < start.X)
                clientPos.X = start.X;
            if (clientPos.X > end.X)
                clientPos.X = end.X;
            var totalSpacing = end.X - start.X;
            var off = clientPos.X - start.X;
            if (off < 0)
                off = 0;
            var percentageUsed = (float)off / (float)totalSpacing;
            if (e.Delta < 0)
            {
                // zoom out
                ZoomOut(percentageUsed);
            }
            else
            {
                // zoom in
                ZoomIn(percentageUsed);
            }
        }

        /// <summary>
        /// Scales the span, keeping the time at the anchor fraction fixed. For example, a 600 s
        /// span at anchor 0.5 with factor 0.95 becomes 570 s, and the start moves 15 s later. The
        /// start is clamped to the data start, and the end clamp to the data end shortens the span
        /// rather than shifting it.
        /// </summary>
        private void Zoom(double percentageAlongTimeLine, double zoomFactor)
        {
            double zoomMS = CurrentZoomMS();
            double zoomIt = zoomMS * zoomFactor;
            if (zoomIt < MINIMUM_ZOOM_LEVEL_MS)
                zoomIt = MINIMUM_ZOOM_LEVEL_MS;
            var zoomDiff = (zoomMS * percentageAlongTimeLine) - (zoomIt * percentageAlongTimeLine);
            _viewStartTime = _viewStartTime.AddMilliseconds(zoomDiff);
            if (_viewStartTime < _dataStartTime)
            {
                _viewStartTime = _dataStartTime;
            }
            _viewEndTime = _viewStartTime.AddMilliseconds(zoomIt);
            if (_viewEndTime > _dataEndTime)
            {
                _viewEndTime = _dataEndTime;
            }
            if (_viewStartTime > _viewEndTime)
            {
                _viewStartTime = _viewEndTime.AddSeconds(-2); // adding a bit of padding for some reason
            }
            ForcePaint();
            UpdateLiveEventsInMain();
        }

        /// <summary>
        /// Calls the host immediately if more than 200 ms have passed since the last call,
        /// otherwise arms the 100 ms retry timer. For example, changes at 0, 50 and 120 ms notify
        /// at 0, then at the first timer tick past 200 ms. The MinValue start makes the first call
        /// go through at once.
        /// </summary>
        private void UpdateLiveEventsInMain()
        {
            var time = DateTime.UtcNow;
            if ((time - _lastUpdateOfLiveEventsInMain).TotalMilliseconds > LIVE_UPDATE_PERIOD_IN_MAIN_MS)
            {
                _updateMainWindowEvents.Enabled = false;
                _callback?.Timeline_UpdateUILiveEvents();
                _lastUpdateOfLiveEventsInMain = time;
            }
            else
            {
                _updateMainWindowEvents.Enabled = true;
            }
        }

        /// <summary>
        /// Retries the throttled notification, and the call inside turns this timer off once it
        /// succeeds.
        /// </summary>
        private void _updateMainWindowEvents_Tick(object sender, EventArgs e)
        {
            UpdateLiveEventsInMain();
        }

        private void ZoomIn(double percentageAlongTimeLine)
        {
            Zoom(percentageAlongTimeLine, ZOOM_IN_FACTOR);
        }

        private void ZoomOut(double percentageAlongTimeLine)
        {
            Zoom(percentageAlongTimeLine, ZOOM_OUT_FACTOR);
        }

        #endregion Timeline Functions

        /// <summary>
        /// Releases both pan buttons, stops the repeat timer and clears hover highlights when the
        /// cursor leaves the panel.
        /// </summary>
        private void eventsTimeLineRenderTarget_MouseLeave(object sender, EventArgs e)
        {
            _panLeft.Pressed = false;
            _panRight.Pressed = false;
            _panTimer.Enabled = false;
            RenderButtonHighlights();
        }

        /// <summary>
        /// Edits a copy of the settings. Only OK replaces them, stores them in the local settings,
        /// saves and repaints, so Cancel leaves everything unchanged.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormEventsTimelineOptions form = new FormEventsTimelineOptions();
            form.StartPosition = FormStartPosition.CenterParent;
            form.Owner = _parentForm;

            form.Settings = _settings.Copy();
            if (form.ShowDialog() == DialogResult.OK)
            {
                _settings = form.Settings.Copy();
                Program.LocalSettings.EventSettings = _settings.Settings;
                Program.LocalSettings.Save();
                ForcePaint();
            }
        }

        /// <summary>
        /// Mirrors a selection made in the host. Swatches whose event is in the list are selected
        /// and all others cleared. The header swatch becomes the one matching the list's last entry
        /// and is left unchanged if that entry has no swatch. A null list only hides the popup.
        /// </summary>
        internal void SetSelectedEvents(List<DisplayEventData> selectedEventRows)
        {
            HidePopupSelector();
            if (selectedEventRows == null)
            {
                return;
            }
            lock (_listOfData)
            {
                foreach (var obj in _listOfData)
                {
                    if (selectedEventRows.Contains(obj.DED) == true)
                    {
                        obj.Selected = true;
                        if (selectedEventRows.IndexOf(obj.DED) == selectedEventRows.Count - 1)
                        {
                            _lastSelectedSwatch = obj;
                        }
                    }
                    else
                    {
                        obj.Selected = false;
                    }
                }
            }
            ForcePaint();
        }
    }
}
