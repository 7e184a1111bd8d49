/*
 * Sets up the main viewer window: it declares the form's shared state and its timers, builds the
 * form in the constructor, and applies the active colour theme to the controls. The constructor
 * first lets the designer create the controls, then attaches the event and timer handlers, stores
 * the connection context, and starts the two timers that must run from the outset. It then calls
 * ConfigureGlobalColours and then SetupColours, so the palette in Globals is chosen before any
 * control reads it. UpdateViewerControlSoftwareDecodeRate pushes the bit-rate budget from
 * CalculateBitRateForSoftwareDecode to the main video panel and to each open additional screen,
 * holding the lock that guards that screen list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Branding;
using LibVLCSharp.Shared;
using Microsoft.DirectX.DirectInput;
using NAudio.Wave;
using Newtonsoft.Json;
using NSpeex;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using V264Player.Alerts;
using V264Player.auxiliary;
using V264Player.Controls;
using V264Player.SocketTunnels;
using Resources = V264Player.Properties.Resources;

namespace V264Player {
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks {
        /// <summary>
        /// Set to the construction time rather than MinValue, so the time since the last message is
        /// measured from when the form was built, not from the year 1.
        /// </summary>
        private DateTime _lastMessageReceived = DateTime.Now;
        /// <summary>
        /// Both event tables start empty and not null, so grids and filters can bind to them before
        /// any live or historic events arrive.
        /// </summary>
        private DataTable _alarmLiveEvents = new DataTable();
        private DataTable _historicEvents = new DataTable();

        // Used to Filter File list By Date
        private String _fileListFilter = String.Empty;

        /// <summary>
        /// The tunnel system is created with the form, so it exists before any connection work
        /// begins.
        /// </summary>
        private SocketTunnelSystem _socketTunnelSystem = new SocketTunnelSystem();

        // Used for Playback adjustment
        private enPlaybackJumpPeriod
                  _playbackJumpBackPeriod = enPlaybackJumpPeriod.tenSeconds;

        /// <summary>
        /// Forward jumps default to thirty seconds and backward jumps to ten, so the two directions
        /// start with different step sizes.
        /// </summary>
        private enPlaybackJumpPeriod
           _playbackJumpForwardPeriod = enPlaybackJumpPeriod.thirtySeconds;

        // Show Map Timer
        private System.Timers.Timer _showMapTimer = new System.Timers.Timer(1000); // We Show the Map after 1000 ms of clicking the map tab!

        /// <summary>
        /// Built with empty strings and 0 so the field is never null, even before real server
        /// settings are stored.
        /// </summary>
        private ServerSetting _serverSettings = new ServerSetting("", 0, "");

        // Additional Monitor Screens
        private List<FormAdditionalScreen> _additionalScreens =
            new List<FormAdditionalScreen>();

        /// <summary>
        /// Guards _additionalScreens; UpdateViewerControlSoftwareDecodeRate holds it for its whole
        /// loop over the list.
        /// </summary>
        private object _additionalScreensLock = new object();

        /// <summary>
        /// Sort state for the stream tree: the direction of the text sort, and whether the most
        /// recent sort was by text rather than by status.
        /// </summary>
        private bool _sortTreeTextAscending = true;
        private bool _sortTreeLastSortByText = true;

        /// <summary>
        /// Although it is named like a constant, this is a mutable instance field that starts at
        /// 114 pixels.
        /// </summary>
        private int PTZ_CONTROLLER_PANNEL_HEIGHT = 114;

        /// <summary>
        /// Volatile because timer callbacks run on thread-pool threads and must see the latest
        /// value; it starts true because the form is still loading while the constructor runs.
        /// </summary>
        private volatile bool _isInFormLoadOrClose = true;

        private System.Timers.Timer _sortTimer =
            new System.Timers.Timer(SORT_TIME_PERIOD_MS); // Sort after 2 seconds of not scrolling!

        /// <summary>
        /// The push-to-talk state starts at CHECK_USER, so the user is checked before any other
        /// state applies.
        /// </summary>
        PTTStatus _currentPTTStatus = PTTStatus.CHECK_USER;

        // Map Windows keyed by their suppliedID
        private Dictionary<Guid, FormMapMulti> _formMaps =
            new Dictionary<Guid, FormMapMulti>();

        /// <summary>
        /// The activation timers run at 250, 300 and 500 ms. The constructor attaches a handler to
        /// each of them but starts only the topmost timer.
        /// </summary>
        private System.Timers.Timer _formActivatedTimer =
            new System.Timers.Timer(250); // Quarter Second Timer after a Form Activate call

        private System.Timers.Timer _formActivatedCleanupTimer =
            new System.Timers.Timer(300);

        private System.Timers.Timer _formSetFormsTopmostTimer =
            new System.Timers.Timer(500);

        /// <summary>
        /// MinValue means no activation cleanup has run yet, so any elapsed-time test against it
        /// starts out at its largest possible value.
        /// </summary>
        DateTime _lastActivationCleanup = DateTime.MinValue;

        AuxillaryResourceLoader _auxResouceLoader = new AuxillaryResourceLoader();

        /// <summary>
        /// Its Elapsed handler is attached in the constructor, but the timer is not started there.
        /// </summary>
        System.Timers.Timer _checkLatencyTimer =
            new System.Timers.Timer(LATENCY_CHECK_PERIOD_MS); // Check Latency every second

        /// <summary>
        /// All four time and date sort directions start Descending, so the newest entries are
        /// listed first.
        /// </summary>
        private ListSortDirection _lsdEventsTimeDate =
            ListSortDirection.Descending;

        private ListSortDirection _lsdMediaDataTimeDate =
            ListSortDirection.Descending;

        private ListSortDirection _lsdJpegDataTimeDate =
            ListSortDirection.Descending;

        private ListSortDirection _lsdGpsDataTimeDate =
            ListSortDirection.Descending;

        private List<DisplayEventData> _selectedEventRows = new List<DisplayEventData>();

        /// <summary>
        /// An empty string means no file type has been selected yet.
        /// </summary>
        private string _lastFileTypeSelected = "";

        private List<StreamTreeNode> _hiddenStreamNodes = new List<StreamTreeNode>();

        /// <summary>
        /// The five-second period is restored whenever playback starts, as the trailing comment
        /// states.
        /// </summary>
        private System.Timers.Timer _downloadAndPlay_Timer =
            new System.Timers.Timer(5000); // Download And Play And Will Reset to this value if start playing

        /// <summary>
        /// Holds the details of a pending download-and-play request. Empty strings and -1 minutes
        /// mean that no request is set.
        /// </summary>
        private String _downloadAndPlay_Stream = "";
        private String _downloadAndPlay_Source = "";
        private String _downloadAndPlay_Description = "";
        private int _downloadAndPlay_PreviousMinutes = -1;

        /// <summary>
        /// Started in the constructor, so queued live events are processed from the moment the form
        /// exists.
        /// </summary>
        System.Timers.Timer _processLiveEventsTimer =
            new System.Timers.Timer(PROCESSING_OF_LIVE_EVENTS_PERIOD_MS); // Process Live Events every second

        /// <summary>
        /// Filled as live events arrive and drained on each tick of _processLiveEventsTimer.
        /// </summary>
        private Queue<EventAndLiveMessage> _latestLiveEvents =
            new Queue<EventAndLiveMessage>();

        /// <summary>
        /// True until the first batch of live events has been added, which lets that first pass be
        /// handled differently from later ones.
        /// </summary>
        private bool _firstTimeThroughAddingLiveEvents = true;

        /// <summary>
        /// A 700 ms delay that lets a cell click be told apart from a follow-up click before it is
        /// acted on.
        /// </summary>
        System.Timers.Timer _eventsCellClickTimer =
            new System.Timers.Timer(700); // Used to Delay click event

        // Highlight Alert System using Timer 500ms
        private System.Timers.Timer _highlightEventAlertSystemTimer =
            new System.Timers.Timer(HIGHLIGHT_EVENT_TIME_PERIOD_MS);

        // Will start of MaxValue this will prevent highlight
        private DateTime _startOfHighlight = DateTime.MaxValue;

        /// <summary>
        /// Flag that the highlight timer can use to switch between two bitmaps on each 500 ms tick.
        /// </summary>
        private bool _highlightPrimaryBitmap = true;
        /// <summary>
        /// MinValue until a real start time is stored.
        /// </summary>
        private DateTime _applicationStartTimeUTC = DateTime.MinValue;
        /// <summary>
        /// The list of highlighted streams is paired with _highlightLock because the highlight
        /// timer's Elapsed callback runs on a thread-pool thread.
        /// </summary>
        private List<HighlightStream> _highLightStreams = new List<HighlightStream>();
        private object _highlightLock = new object();
        /// <summary>
        /// This label is created here, but it is positioned, coloured and added to panelCycle in
        /// SetupColours.
        /// </summary>
        private Label _checkBoxCycleInputsLabel = new Label();
        /// <summary>
        /// Starts at the default width for the named-presets combo box and can later be replaced by
        /// a measured width.
        /// </summary>
        private int _calculatedComboBoxWidth = NAMED_PRESETS_DEFAULT_WIDTH;

        // Allows us to update the events as we start up the Viewer, until we click the events button!! We stop the update
        System.Timers.Timer _initalUpdateOfEventsTimer =
            new System.Timers.Timer(INITAL_EVENTS_DATAGRID_UPDATE_MS); // Update Events every 2.5 seconds

        /// <summary>
        /// Empty until a tree node is selected for historic events, so the first selection never
        /// matches this value.
        /// </summary>
        private string _lastNodeSelectedForHistoricEvents = "";
        private List<string> _streamsThatHavePlaybackStarted = new List<string>();
        /// <summary>
        /// IntPtr.Zero marks that the native Speex echo and preprocessor states have not been
        /// created yet.
        /// </summary>
        IntPtr _speex_echo_state = IntPtr.Zero;
        IntPtr _speex_preprocessor_state = IntPtr.Zero;

        // Used to determine the advanced controls showing
        ChannelInputStatus _channelInputStatus = new ChannelInputStatus();

        /// <summary>
        /// The construction order matters. Every control reference needs InitializeComponent to
        /// have run first, the window title needs the connection context, and themed colours need
        /// ConfigureGlobalColours before SetupColours.
        /// </summary>
        public FormMain(
            ConnectionContext connectionContext,
            HtmlStartArgs htmlStartArgs
        ) {
            _autoRelogon = false;
            // Creates the designer controls. Every control used below is null until this call
            // returns.
            InitializeComponent();

            // The form passes itself for both parameters, because it implements the callback
            // interfaces the timeline needs.
            controlEventsTimeline.Setup(this, this);

            // Change Box Width
            cmbSelectedCamera.DropDown += cmbSelectedCamera_DropDown;
            // The dropdown open and close handlers let the camera combo box change its width while
            // the list is shown.
            cmbSelectedCamera.DropDownClosed += cmbSelectedCamera_DropDownClosed;

            // Split Event Container Trigger Selection
            splitEventsContainer.SplitterMoved += SplitEventsContainer_SplitterMoved;

            btnEventsForEncoderStreams.Visible = false;
            // The events panel starts collapsed to the width of one auxiliary button, and its
            // encoder-streams button starts hidden.
            pannelEvents.Width = STANDARD_AUXILIARY_BUTTON_SIZE;

            Globals.InitialFormBeingActivated = null;

            ptzControl.SliderSpeedChange += PtzControl_SliderSpeedChange;
            Icon = Branding.Resources.app;
            // Records the lock button's X position from the designer layout before any later
            // layout changes can move it.
            _initialPTZLockXPosition = buttonPtzLock.Location.X;

            // Builds greyscale copies of the PTZ button images once, so the disabled states can be
            // shown without converting images again.
            this._disabledOnImage = GetGrayscaleImage(Resources.on1);
            this._disabledOffImage = GetGrayscaleImage(Resources.off1);
            this._disabledGoImage = GetGrayscaleImage(Resources.go);
            this._disabledSetPresetImage = GetGrayscaleImage(Resources.setpreset);

            // Black is only a first background; SetupColours later replaces it with the theme's
            // level-1 grey.
            BackColor = Color.Black;

            // Making the main form the owner keeps the direct-play window above the main form and
            // lets it minimise and close together with it.
            _formDirectPlay = new FormDirectPlay(this);
            _formDirectPlay.Owner = this;

            // Calls the click handler directly with null arguments to set the PTZ panel's first
            // shown or hidden state, so that handler must not use its sender or arguments.
            btnPtzControlContainerUp_Click(null, null);  // Shows or Hides The PTZ Cotnrol

            _lastMultiPannelSelected = multiVideoPanel;
            _connectionContext = connectionContext;
            _connectionProfile = _connectionContext.ConnectionProfile;
            _htmlStartArgs = htmlStartArgs;
            // Runs after _connectionContext, _connectionProfile and _htmlStartArgs are assigned,
            // so the title can be built from them.
            UpdateMainWindowText();

            multiVideoPanel.RendererOverride = Globals.Renderer;
            // The panel's certificate check follows the SSLAuthenticate setting of the connection
            // profile.
            multiVideoPanel.ValidateServerCertificate =
                _connectionContext.ConnectionProfile.SSLAuthenticate;
            UpdateConnectionCertificate(_connectionContext.X509Certificate2);

            _showMapTimer.Elapsed += _showMapTimer_Elapsed;
            _sortTimer.Elapsed += _sortTimer_Elapsed;

            // Paint my split containers what i will as they are using fill colour for some reason?
            splitContainer1.SplitterWidth = 6;
            // splitContainer1 gets a six-pixel splitter and its own paint handler, which differs
            // from the handler used for the other split container and for splitter1.
            splitContainer1.Paint += SplitContainerFat_Paint;
            splitContainerMultiViewEvents.Paint += SplitContainer1_Paint;
            splitter1.Paint += Splitter1_Paint;

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so each handler attached
            // here runs outside the UI thread unless it marshals back to it.
            _formActivatedTimer.Elapsed += _formActivatedTimer_Elapsed;
            _formActivatedCleanupTimer.Elapsed += _formActivatedCleanupTimer_Elapsed;
            _checkLatencyTimer.Elapsed += _checkLatencyTimer_Elapsed;
            _downloadAndPlay_Timer.Elapsed += _downloadAndPlay_Timer_Elapsed;
            _processLiveEventsTimer.Elapsed += _processLiveEventsTimer_Elapsed;

            multiVideoPanel.PlayerStreamClosed += MultiVideoPanel_PlayerStreamClosed;
            multiVideoPanel.UrlChanged += MultiVideoPanel_UrlChanged;
            multiVideoPanel.PlayerCtrlDoubleClick += MultiVideoPanel_PlayerCtrlDoubleClick;

            _formSetFormsTopmostTimer.Elapsed += _formSetFormsTopmostTimer_Elapsed;

            _eventsCellClickTimer.Elapsed += _eventsCellClickTimer_Elapsed;

            _highlightEventAlertSystemTimer.Elapsed += _highlightEventAlertSystemTimer_Elapsed;

            // Needed to deal with display changes for the PTZ pannels,
            this.panelPTZsubcontrolsContainer.MouseMove += panelPTZsubcontrolsContainer_MouseMove;
            // Turning off AutoScroll and then setting both scroll bars to disabled, hidden and a
            // maximum of 0 keeps the PTZ sub-panel from scrolling in either direction.
            this.panelPTZsubcontrolsContainer.AutoScroll = false;
            this.panelPTZsubcontrolsContainer.HorizontalScroll.Enabled = false;
            this.panelPTZsubcontrolsContainer.HorizontalScroll.Visible = false;
            this.panelPTZsubcontrolsContainer.HorizontalScroll.Maximum = 0;
            this.panelPTZsubcontrolsContainer.VerticalScroll.Enabled = false;
            this.panelPTZsubcontrolsContainer.VerticalScroll.Visible = false;
            this.panelPTZsubcontrolsContainer.VerticalScroll.Maximum = 0;

            // Load all aux Images
            _auxResouceLoader.Load();
            panelNewPresetsAndTours.Location = new Point(0, 0);

            // Advanced playback controls start disabled; the direct-play state is then derived
            // from the recording state.
            EnableAdvancedPlaybackControls(false);

            // Update Playback Direct to device control
            UpdateDirectPlayDependingOnRecording();

            toolTipMainForm.SetToolTip(chkLocalDeviceTime, Resources.Device_Time);
            toolTipMainForm.SetToolTip(chkLocalDeviceTime_Playback, Resources.Device_Time);

            // Update Display depending on what we are loadign from
            toolStripComboBoxSelectFileType_SelectedIndexChanged(null, null);

            // Started at once, so live events queued during start-up are processed while the rest
            // of the form is still being built.
            _processLiveEventsTimer.Start();  // Process the Live Events Timer. Adds events to the Queue

            // Used to ensure form stays on top correctly
            _formSetFormsTopmostTimer.Start();

            toolTipMainForm.SetToolTip(radioLiveEvents, Resources.Live_Events);
            toolTipMainForm.SetToolTip(radioLiveEventsWithFilter, Resources.Live_Events_With_Filter);
            toolTipMainForm.SetToolTip(radioHistoricEvents, Resources.Historic_Events);

            // Called with null and empty values to reset the preset controls to their empty state.
            UpdatePresets(null, "", null, false);

            // The palette must be chosen before SetupColours, because SetupColours reads every
            // colour from Globals.
            ConfigureGlobalColours();
            SetupColours();

            // SetEventMenuCheck also runs at the start of SetupColours, so by this point it has
            // run twice.
            SetEventMenuCheck();
            SetEventForEncoderStreamsButton();

            // Calls the tab handler once with null arguments, so the form's state matches the tab
            // that is selected when the form starts.
            tabControlMain_SelectedIndexChanged(null, null);

            toolTipMainForm.SetToolTip(bmpLiveAlert, Resources.Alert_NewEvent_matching);

            // Only the handler is attached here; this timer is not started in the constructor.
            _initalUpdateOfEventsTimer.Elapsed += _initalUpdateOfEventsTimer_Elapsed;
        }

        /// <summary>
        /// Clamps the events splitter so the timeline pane cannot grow past
        /// MAX_EVENT_TIMELINE_HEIGHT. Example: a drag to MAX_EVENT_TIMELINE_HEIGHT + 50 is reset to
        /// exactly MAX_EVENT_TIMELINE_HEIGHT. When a new distance is set and SplitterMoved is
        /// raised again, the test is false and the reset does not repeat.
        /// </summary>
        private void SplitEventsContainer_SplitterMoved(object sender, SplitterEventArgs e) {
            if (splitEventsContainer.SplitterDistance > MAX_EVENT_TIMELINE_HEIGHT) {
                splitEventsContainer.SplitterDistance = MAX_EVENT_TIMELINE_HEIGHT;
            }

            // Refresh Tab Control
            tabControlMain.Refresh();
            tabControlMain.Select(); // Forces all controls such as the buttons to repaint to ensure overdrawing is solved
        }

        /// <summary>
        /// Bit rate budget for software decoding, scaled by the configured frame rate. Example: at
        /// 25 fps the result is 25 times FULL_HD_VIDEO_WIDTH_HEIGHT_BITS. The product is computed
        /// in long because of the constant's type.
        /// </summary>
        private long CalculateBitRateForSoftwareDecode() {

            // A configured value of 0 gives a budget of 0, because nothing here limits the
            // product.
            int fps = Program.LocalSettings.SoftwareDecodeFPS;

            long calculatedBitRate = FULL_HD_VIDEO_WIDTH_HEIGHT_BITS * fps;

            return calculatedBitRate;
        }

        /// <summary>
        /// Computes the budget once, then applies the same value to the main panel and to every
        /// additional screen.
        /// </summary>
        private void UpdateViewerControlSoftwareDecodeRate() {
            long calculatedBitRate = CalculateBitRateForSoftwareDecode();

            // Holding the lock for the whole loop matters because a List changed during foreach
            // throws InvalidOperationException; other code that takes the same lock cannot change
            // the list until the loop ends.
            lock (_additionalScreensLock) {
                // Update Main player
                multiVideoPanel.SetSoftwareDecodeBitrateForThread(calculatedBitRate);

                foreach (FormAdditionalScreen formThatIsOpen in _additionalScreens) {
                    formThatIsOpen.MultiVideoPanel.SetSoftwareDecodeBitrateForThread(calculatedBitRate);
                }
            }
        }

        /// <summary>
        /// The choice comes from the saved DarkTheme setting. Later code tests Globals.IsDarkTheme,
        /// which this method sets indirectly through the Globals theme methods.
        /// </summary>
        private void ConfigureGlobalColours() {

            if (Program.LocalSettings.DarkTheme) {
                Globals.SetColours_BlackTheme();
            } else {
                Globals.SetColours_WhiteTheme();
            }
        }

        /// <summary>
        /// Applies the Globals palette to each themed control. Each menu strip gets its own
        /// MyRenderer instance, and brushes are chosen by level: level 1 for most backgrounds and
        /// level 2 for headers and the timeline header.
        /// </summary>
        private void SetupColours() {

            // Refreshes the event menu check before the renderers and colours below are applied.
            SetEventMenuCheck();

            // Renderers
            menuStripMain.Renderer
                = new MyRenderer();

            menuStrip1.Renderer  // Menu for as Transparent Screen Is Located
               = new MyRenderer();

            contextEvents.Renderer  // Used with right click on Event tab
               = new MyRenderer();

            contextEvents.ForeColor = Globals.Colours_OffsetWhite;

            contextEventsMenu.Renderer  // Used with left click on Event tab
                = new MyRenderer();

            contextEventsMenu.ForeColor = Globals.Colours_OffsetWhite;

            // Special Background Colour
            this.BackColor = Globals.Colours_Gray_Level_1;

            // Setup Main Left Control Panel
            panelNormalWindowControls.BackColor = Globals.Colours_Gray_Level_1;

            // Main Menu Fore and background Colour
            menuStripMain.BackColor = Globals.Colours_Gray_Level_1;
            menuStripMain.ForeColor = Globals.Colours_OffsetWhite;

            fileToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            fileToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            displayToolStripMenuItem22.BackColor = Globals.Colours_Gray_Level_1;
            displayToolStripMenuItem22.ForeColor = Globals.Colours_OffsetWhite;

            mapToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            mapToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            openMediaFoldersToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            openMediaFoldersToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            optionsToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            optionsToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            logoutToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            logoutToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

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

            x3x3GridToolStripMenuItem2.BackColor = Globals.Colours_Gray_Level_1;
            x3x3GridToolStripMenuItem2.ForeColor = Globals.Colours_OffsetWhite;

            x3GridToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            x3GridToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            x4GridToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            x4GridToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            // Separator
            toolStripSeparator16.Paint += mnuToolStripSeparator_Custom_Paint;

            addScreenToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            addScreenToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            showVMDGridToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            showVMDGridToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            btnCertificate.BackColor = Globals.Colours_Gray_Level_1;

            // The live-alert image follows Program.LocalSettings.DarkTheme, whereas the playback
            // and menu images further down follow Globals.IsDarkTheme.
            if (Program.LocalSettings.DarkTheme) {
                bmpLiveAlert.BackgroundImage = Resources.live_events_red_dark;
            } else {
                bmpLiveAlert.BackgroundImage = Resources.live_events_red;
            }

            // Menu Strip Box in Middle of Screen
            menuStrip1.BackColor = Globals.Colours_Gray_Level_1;
            menuStrip1.ForeColor = Globals.Colours_OffsetWhite;

            // Normalise and close boxes
            normaliseWindowToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            normaliseWindowToolStripMenuItem.ForeColor = Globals.Colours_OffsetWhite;

            closeToolStripMenuItem.BackColor = Globals.Colours_Gray_Level_1;
            closeToolStripMenuItem.ForeColor = Globals.Colours_NearWhite;

            btnCancelEncoderSearch.BackColor = Globals.Colours_Gray_Level_1;

            // Quick Search
            panelQuickSearchContainer.BackColor = Globals.Colours_Gray_Level_1;
            txbQuickFindEncoder.BackColor = Globals.Colours_Gray_Level_2;
            txbQuickFindEncoder.ForeColor = Globals.Colours_OffsetWhite;

            // Left Hand Panel Setup
            splitter1.BackColor = Globals.Colours_Gray_Level_1;
            splitContainer1.BackColor = Globals.Colours_Gray_Level_1;
            splitContainer1.Panel1.BackColor = Globals.Colours_Gray_Level_1;
            splitContainer1.Panel2.BackColor = Globals.Colours_Gray_Level_1;
            labelEncodersTitle.ForeColor = Globals.Colours_NearWhite;

            // Labels That are used in Tree Streams

            panelSortTreePannel.BackColor = Globals.Colours_Gray_Level_1;
            panelTreeSortName.ForeColor = Globals.Colours_OffsetWhite;
            panelTreeSortName.BackColor = Globals.Colours_Gray_Level_1;
            panelTreeSortStatus.BackColor = Globals.Colours_Gray_Level_1;

            // Tree Controls
            treeViewStreams.BackColor = Globals.Colours_Gray_Level_1;
            treeViewStreams.LineColor = Globals.Colours_Gray_Level_1;

            // Camera List Selection
            panelCameraSelection.BackColor = Globals.Colours_Gray_Level_1;
            cmbSelectedCamera.BackColor = Globals.Colours_Gray_Level_1;

            // Advanced Playback Controls
            panelAdvPlaybackControls.BackColor = Globals.Colours_Gray_Level_1;

            if (Globals.IsDarkTheme) {
                btnAdvPlayBk_Play_Events.Image = btnAdvPlayBk_Play.Image = Resources.playbackAdv_Pause_dark;
                btnAdvPlayBk_Stop_Events.Image = btnAdvPlayBk_Stop.Image = Resources.playbackAdv_Stop_dark;

            } else {
                btnAdvPlayBk_Play_Events.Image = btnAdvPlayBk_Play.Image = Resources.playbackAdv_Pause;
                btnAdvPlayBk_Stop_Events.Image = btnAdvPlayBk_Stop.Image = Resources.playbackAdv_Stop;
            }

            // Modify Tab Strip
            tabControlMain.BackColor = Globals.Colours_Gray_Level_2;
            tabControlMain.Colours_BorderPen = Globals.Colours_Gray_Level_1;
            tabControlMain.Colours_NonSelectedTabBackColor = Globals.Colours_Gray_Level_1;
            // The mouse-over colour depends on the theme: grey level 3 on the dark theme and grey
            // level 8 on the light theme.
            tabControlMain.Colours_MouseOverBrushColour = Globals.IsDarkTheme ? Globals.Colours_Gray_Level_3 :
                Globals.Colours_Gray_Level_8;
            tabControlMain.Colours_ControlBrushColour = Globals.Colours_Gray_Level_2;

            // PTZ Tab Control Page
            tabPTZ.ForeColor = Globals.Colours_OffsetWhite;
            tabPTZ.BackColor = Globals.Colours_Gray_Level_1;
            btnPtzControlContainerUp.BackColor = Globals.Colours_Gray_Level_2;
            btnPtzControlContainerDown.BackColor = Globals.Colours_Gray_Level_2;
            panelPTZContainerBottom.BackColor = Globals.Colours_Gray_Level_2;

            // UseVisualStyleBackColor must be false for the BackColor set above to be drawn on the
            // tab page.
            tabPTZ.UseVisualStyleBackColor = false;
            panelPTZcontrolsContainer.BackColor = Globals.Colours_Gray_Level_1;
            panelPTZsubcontrolsContainer.BackColor = Globals.Colours_Gray_Level_1;

            panelNewPresetsAndTours.BackColor = Globals.Colours_Gray_Level_1;
            cmbPresetsWrapperPannel.BackColor = Globals.Colours_Gray_Level_1;

            // Cycle Increments
            checkBoxCycleInputs.ForeColor = Globals.Colours_OffsetWhite;
            checkBoxCycleInputs.BackColor = Globals.Colours_Gray_Level_1;
            _checkBoxCycleInputsLabel.ForeColor = Globals.Colours_Disabled_Text;
            // Alpha 0 makes the label's background fully transparent. Matching the checkbox's
            // position and text, and bringing the label to the front, draws the caption over the
            // checkbox in the disabled-text colour.
            _checkBoxCycleInputsLabel.BackColor = Color.FromArgb(0, 255, 255, 255);
            _checkBoxCycleInputsLabel.Location = checkBoxCycleInputs.Location;
            _checkBoxCycleInputsLabel.AutoSize = true;
            _checkBoxCycleInputsLabel.Text = checkBoxCycleInputs.Text;
            panelCycle.Controls.Add(_checkBoxCycleInputsLabel);
            _checkBoxCycleInputsLabel.BringToFront();

            labelDwell.Enabled = true;
            labelDwell.ForeColor = Globals.Colours_Disabled_Text;
            numericCycleDwell.ForeColor = Globals.Colours_OffsetWhite;
            numericCycleDwell.BackColor = Globals.Colours_Gray_Level_1;

            labelPresets.ForeColor = Globals.Colours_Disabled_Text;
            labelTours.ForeColor = Globals.Colours_Disabled_Text;
            panelOldPresetsAndTours.BackColor = Globals.Colours_Gray_Level_1;

            tableLayoutPanelAux.BackColor = Globals.Colours_Gray_Level_1;

            // Combo Box for Old Preset List
            cmbPresets.BackColor = Globals.Colours_Gray_Level_1;

            numericPresets.BackColor = Globals.Colours_Gray_Level_1;
            numericPresets.ForeColor = Globals.Colours_OffsetWhite;

            numericTour.BackColor = Globals.Colours_Gray_Level_1;
            numericTour.ForeColor = Globals.Colours_OffsetWhite;

            // Viewer Tab Page Colours
            tabPageAllRecordings.ForeColor = Globals.Colours_OffsetWhite;
            tabPageAllRecordings.BackColor = Globals.Colours_Gray_Level_1;
            tabPageAllRecordings.UseVisualStyleBackColor = false;

            panelRecordingAdminControls.BackColor = Globals.Colours_Gray_Level_1;
            panelRecordingsControlsContainer.BackColor = Globals.Colours_Gray_Level_1;

            txtVideoNoData.ForeColor = Globals.Colours_OffsetWhite;
            txtVideoNoData.BackColor = Globals.Colours_Gray_Level_2;

            txtJPEGNoData.ForeColor = Globals.Colours_OffsetWhite;
            txtJPEGNoData.BackColor = Globals.Colours_Gray_Level_2;

            txtGPSNoData.ForeColor = Globals.Colours_OffsetWhite;
            txtGPSNoData.BackColor = Globals.Colours_Gray_Level_2;

            // Tar the File data Video, JPEG and GPS Data
            dataGridViewVideoFiles.BackgroundColor = Globals.Colours_Gray_Level_1;
            // With EnableHeadersVisualStyles left true, WinForms would draw headers in the system
            // style and ignore the header colours set below, so it is turned off for each grid.
            dataGridViewVideoFiles.EnableHeadersVisualStyles = false;
            dataGridViewVideoFiles.GridColor = Globals.Colours_Gray_Level_2;
            dataGridViewVideoFiles.ColumnHeadersDefaultCellStyle.ForeColor = Globals.Colours_NearWhite;
            dataGridViewVideoFiles.ColumnHeadersDefaultCellStyle.BackColor = Globals.Colours_Gray_Level_2;
            dataGridViewVideoFiles.RowTemplate.DefaultCellStyle.BackColor = Globals.Colours_Gray_Level_1;

            // The JPEG and GPS grids get a level-2 background, while the video grid gets level 1.
            dataGridViewJpgFiles.BackgroundColor = Globals.Colours_Gray_Level_2;
            dataGridViewJpgFiles.EnableHeadersVisualStyles = false;
            dataGridViewJpgFiles.GridColor = Globals.Colours_Gray_Level_2;
            dataGridViewJpgFiles.ColumnHeadersDefaultCellStyle.ForeColor = Globals.Colours_NearWhite;
            dataGridViewJpgFiles.ColumnHeadersDefaultCellStyle.BackColor = Globals.Colours_Gray_Level_2;
            dataGridViewJpgFiles.RowTemplate.DefaultCellStyle.BackColor = Globals.Colours_Gray_Level_1;

            dataGridViewGPSFiles.BackgroundColor = Globals.Colours_Gray_Level_2;
            dataGridViewGPSFiles.EnableHeadersVisualStyles = false;
            dataGridViewGPSFiles.GridColor = Globals.Colours_Gray_Level_2;
            dataGridViewGPSFiles.ColumnHeadersDefaultCellStyle.ForeColor = Globals.Colours_NearWhite;
            dataGridViewGPSFiles.ColumnHeadersDefaultCellStyle.BackColor = Globals.Colours_Gray_Level_2;
            dataGridViewGPSFiles.RowTemplate.DefaultCellStyle.BackColor = Globals.Colours_Gray_Level_1;

            // Profile Tab Page
            tabProfile.ForeColor = Globals.Colours_OffsetWhite;
            tabProfile.BackColor = Globals.Colours_Gray_Level_1;
            // The profile control receives the colours and the theme flag so it can apply its own
            // theme.
            profileControl.SetupColours(Globals.Colours_OffsetWhite, Globals.Colours_Gray_Level_1, Globals.IsDarkTheme);
            tabProfile.UseVisualStyleBackColor = false;

            tabUsers.ForeColor = Globals.Colours_OffsetWhite;
            tabUsers.BackColor = Globals.Colours_Gray_Level_1;
            tabUsers.UseVisualStyleBackColor = false;

            treeViewUsers.ForeColor = Globals.Colours_OffsetWhite;
            treeViewUsers.BackColor = Globals.Colours_Gray_Level_1;

            // Properties Tab Page
            tabPageProperties.ForeColor = Globals.Colours_OffsetWhite;
            tabPageProperties.BackColor = Globals.Colours_Gray_Level_1;
            tabPageProperties.UseVisualStyleBackColor = false;

            linkLabelGPSStatus.LinkColor = Globals.Colours_Link;
            linkLabelGPSStatus.ActiveLinkColor = Globals.Colours_LinkActive;

            labelDevice.BackColor = Globals.Colours_Gray_Level_1;
            labelDevice.ForeColor = Globals.Colours_OffsetWhite;

            btnEventsAddBookmark.Enabled = true;
            splitContainerMultiViewEvents.BackColor = Globals.Colours_Gray_Level_1;
            splitContainerMultiViewEvents.Panel2.BackColor = Globals.Colours_Gray_Level_1;
            pannelEvents.BackColor = Globals.Colours_Gray_Level_1;
            btnEventsForEncoderStreams.BackColor = Globals.Colours_Gray_Level_1;

            if (Globals.IsDarkTheme) {
                contextEventsMenuLiveEvents.Image = Resources.live_events_blue_dark;
                contextEventsMenuLiveEventsWithFilter.Image = Resources.live_events_blue_filter_dark;
            } else {
                contextEventsMenuLiveEvents.Image = Resources.live_events_blue;
                contextEventsMenuLiveEventsWithFilter.Image = Resources.live_events_blue_filter;
            }

            dataGridViewLiveEvents.GridColor = Globals.Colours_Gray_Level_2;
            dataGridViewLiveEvents.BackgroundColor = Globals.Colours_Gray_Level_1;
            dataGridViewLiveEvents.EnableHeadersVisualStyles = false;
            dataGridViewLiveEvents.ColumnHeadersDefaultCellStyle.ForeColor = Globals.Colours_NearWhite;
            dataGridViewLiveEvents.ColumnHeadersDefaultCellStyle.BackColor = Globals.Colours_Gray_Level_2;
            dataGridViewLiveEvents.RowTemplate.DefaultCellStyle.BackColor = Globals.Colours_Gray_Level_1;
            dataGridViewLiveEvents.RowTemplate.DefaultCellStyle.ForeColor = Globals.Colours_OffsetWhite;

            multiVideoPanel.BackColor = Globals.Colours_Gray_Level_1;

            // The chained assignment gives each header element the same level-2 grey as the
            // timeline header panel.
            panel2.BackColor =
                radioLiveEvents.BackColor =
                radioLiveEventsWithFilter.BackColor =
                radioHistoricEvents.BackColor =
                btnShowHideEventsList.BackColor =
                controlEventsTimelineHeaderPannel.BackColor = Globals.Colours_Gray_Level_2;

            radioLiveEventsPannel.BackColor =
              radioLiveEventsWithFilterPannel.BackColor =
              radioHistoricEventsPannel.BackColor = Globals.Colours_Gray_Level_2;  // Same as Header Pannel

            // A checked radio button takes level 1, the same grey as the multi-video panel, so it
            // stands out against the level-2 header behind it.
            radioLiveEvents.FlatAppearance.CheckedBackColor =
                radioLiveEventsWithFilter.FlatAppearance.CheckedBackColor =
                radioHistoricEvents.FlatAppearance.CheckedBackColor = Globals.Colours_Gray_Level_1;  // Same as Multi Panel Control

            panelQuickSearchEvents.BackColor = Globals.Colours_Gray_Level_2; // Same as controlEventsTimelineHeaderPannel
            bntQuickSearchEvents.BackColor = Globals.Colours_Gray_Level_2;
            txbQuickSearchEvents.BackColor = Globals.Colours_Gray_Level_1_5;
            txbQuickSearchEvents.ForeColor = Globals.Colours_NearWhite;

            // Control Event TimeLine
            controlEventsTimeline.SetupColours();

            btnTest.BackColor = Globals.Colours_Gray_Level_1;

            return;
        }

        /// <summary>
        /// This public entry point only re-runs SetEventMenuCheck, the same refresh that the
        /// constructor and SetupColours perform.
        /// </summary>
        public void RenderOfTimeline() {
            SetEventMenuCheck();
        }
    }
}
