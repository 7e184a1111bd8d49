/*
 * Declares the shared state of the main player window: layout sizes, timer periods and limits on
 * live events, Win32 message codes, native entry points and the fields the form keeps between
 * calls. The fields hold the connection context, profile and permissions, PTZ and preset state,
 * live-event filtering, child form instances and the designer-built controls. The native
 * declarations cover two areas. The user32 calls read and set scroll positions and send messages,
 * and the libspeexdsp calls provide echo cancellation and preprocessing for push-to-talk audio.
 * AutoRelogon is the only logic here: a getter that returns _autoRelogon.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Client;
using ZensaRio.NetworkChat;
using V264Player.Controls;
using V264Player;
using V264Player.Alerts;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        #region Constants
        /// <summary>
        /// Read-only view of _autoRelogon. There is no setter and the field is private, so only
        /// code in FormMain can change it, and it reads false until then because a bool field
        /// starts false.
        /// </summary>
        public bool AutoRelogon
        {
            get { return _autoRelogon; }
        }     

        /// <summary>
        /// Win32 combo-box message code. SendMessage below marshals its lParam as a UTF-16 string,
        /// which is the form this message expects for the cue text a combo box shows while empty.
        /// </summary>
        private const int CB_SETCUEBANNER = 0x1703;
        /// <summary>
        /// Default width of the named-presets box. The container width on the next line is 9 larger
        /// (137 - 128).
        /// </summary>
        private const int NAMED_PRESETS_DEFAULT_WIDTH = 128;
        private const int NAMED_PRESETS_CONTAINER_DEFAULT_WIDTH = 137;
        private const int COMBO_DROPDOWN_SELECTOR_WIDTH = 25;   // Really, the width of the whole pannel is 25, but it cannot all be accessed(top and bottom margins).
        private const int NAMED_PRESETS_CONTAINER_PADDING = 5;
        /// <summary>
        /// Upper bound on the event timeline height, in the same units as the other layout sizes.
        /// </summary>
        private const int MAX_EVENT_TIMELINE_HEIGHT = 89;
        // API to get Scroll Position
        const int SB_HORZ = 0x0;
        /// <summary>
        /// SB_HORZ (0) and SB_VERT (1) are the nBar values passed to GetScrollPos and SetScrollPos
        /// to pick the window's horizontal or vertical scroll bar.
        /// </summary>
        const int SB_VERT = 0x1;
        /// <summary>
        /// WM_VSCROLL is 0x115 in hex. SetScrollPos only moves the scroll box and does not scroll
        /// the window's content, so content is moved by sending this message.
        /// </summary>
        const int WM_VSCROLL = 277; // Vertical scroll
        /// <summary>
        /// With SB_THUMBPOSITION as the low word of WM_VSCROLL's wParam, the high word carries the
        /// target position. For position 10 the wParam is (10 &lt;&lt; 16) | 4 = 655364, and
        /// positions above 65535 do not fit in that 16-bit word.
        /// </summary>
        const int SB_THUMBPOSITION = 4;
        /// <summary>
        /// WM_SYSCOMMAND (0x112) carries one of the SC_ values in wParam. Windows uses the low four
        /// bits of that wParam itself, so a test against SC_MAXIMIZE and the others is made on
        /// wParam &amp; 0xFFF0.
        /// </summary>
        const int WM_SYSCOMMAND = 274;
        /// <summary>
        /// SC_MAXIMIZE, SC_MINIMIZE and SC_RESTORE are 0xF030, 0xF020 and 0xF120, the system-menu
        /// commands for the three window states that FormWindowState also names.
        /// </summary>
        const int SC_MAXIMIZE = 61488;
        const int SC_MINIMIZE = 61472;
        const int SC_RESTORE = 61728;
        /// <summary>
        /// WM_SHOWWINDOW (0x18) is sent to a window when it is about to be shown or hidden.
        /// </summary>
        const int WM_SHOWWINDOW = 0x00000018;
        /// <summary>
        /// SW_SHOWNORMAL, SW_SHOWMINIMIZED and SW_SHOWMAXIMIZED are the show-command values 1, 2
        /// and 3 of the Win32 ShowWindow call.
        /// </summary>
        const int SW_SHOWNORMAL = 1;
        const int SW_SHOWMINIMIZED = 2;
        const int SW_SHOWMAXIMIZED = 3;

        /// <summary>
        /// WM_NCLBUTTONDBLCLK is a left double-click in the non-client area, such as the title bar,
        /// where default handling toggles between maximized and restored.
        /// </summary>
        const int WM_NCLBUTTONDBLCLK = 0xA3;
        /// <summary>
        /// SC_CLOSE is the system-menu close command, the value WM_SYSCOMMAND carries when the
        /// close button or Alt+F4 is used.
        /// </summary>
        const int SC_CLOSE = 0xF060;

        /// <summary>
        /// Durations in milliseconds, as the _MS suffix marks: 2000 here is two seconds and the 250
        /// below is a quarter of a second.
        /// </summary>
        const int SORT_TIME_PERIOD_MS = 2000;
        const int ELAPSED_PERIOD_FOR_PTZ_ACTIVATION_MS = 250;
        /// <summary>
        /// The two button sizes differ by 2 (24 against 22). In the spacing values that follow, the
        /// vertical gap (2) is smaller than the horizontal gap (3), and both are smaller than the
        /// section gap (6).
        /// </summary>
        const int KNOWN_AUXILIARY_BUTTON_SIZE = 24;
        const int STANDARD_AUXILIARY_BUTTON_SIZE = 22;
        const int LABEL_HEIGHT_PAD = 3;
        const int AUX_CONTROL_HEIGHT_SPACING = 2;
        const int AUX_CONTROL_WIDTH_SPACING = 3;
        const int AUX_SECTION_SPACING = 6;
        const int ADV_PLAYBACK_PANNEL_SIZE = 23;  // Height of controls and width of buttons

        /// <summary>
        /// Caps the row count, while MINUTES_TO_KEEP_LIVE_EVENTS caps age. The two limits are
        /// separate values.
        /// </summary>
        private const int MAX_LIVE_EVENTS = 200; // Maximum number of events displayed on the Live Events tab
        /// <summary>
        /// HIGHLIGHT_EVENT_TOTAL_PERIOD_SECONDS spans 4000 ms, which is eight of these 500 ms
        /// periods.
        /// </summary>
        private const int HIGHLIGHT_EVENT_TIME_PERIOD_MS = 500;
        private const int HIGHLIGHT_EVENT_TOTAL_PERIOD_SECONDS = 4; // Period for which to highlight each new message
        /// <summary>
        /// Given in seconds while the neighbouring periods are in milliseconds, so the 5 here is
        /// 5000 ms.
        /// </summary>
        private const int IGNORE_INITIAL_TRIGGERED_EVENTS_PERIOD_SECONDS = 5; // Time after initial login to ignore any triggered events, as we may get a message about events which triggered before we connected and we don't want to flood the UI with them.
        private const int MINUTES_TO_KEEP_LIVE_EVENTS = 60; // Minutes to keep live events before removing them, to stop the database filling up.
        /// <summary>
        /// In milliseconds like the other _MS values, so 2500 is two and a half seconds.
        /// </summary>
        private const int INITAL_EVENTS_DATAGRID_UPDATE_MS = 2500; 

        /// <summary>
        /// 1920 * 1080 is evaluated as an int constant (2,073,600, well inside int range) and then
        /// widened to long. It is the pixel count of one 1920x1080 frame.
        /// </summary>
        private const long FULL_HD_VIDEO_WIDTH_HEIGHT_BITS = 1920 * 1080;  // 16:9
        private const int FILE_TAB_MINIMUM_SIZE = 245;
        #endregion

        # region Private Fields etc.
        /// <summary>
        /// Bool fields in these groups start false and reference fields start null until assigned,
        /// as for any C# field without an initialiser.
        /// </summary>
        private bool _dialogShown;
        /// <summary>
        /// Connection context, profile and permissions message are kept together as session state
        /// and are null until assigned.
        /// </summary>
        private ConnectionContext _connectionContext;
        private ConnectionProfile _connectionProfile;
        private PermissionsMsg _permissions;
        private AlertsSystem _alertsSystem;
        private bool _connectionToSSDropped;
        private bool _gotInitialConfigurationData;
            
        /// <summary>
        /// Reference to one MultiVideoPanel kept between calls. It is null until assigned.
        /// </summary>
        private V264Player.Controls.MultiVideoPanel _lastMultiPannelSelected;
        private bool _sortTreeStatusAscending;

        /// <summary>
        /// Equal to LATENCY_CHECK_PERIOD_MS further down: both are 1000 ms, one second.
        /// </summary>
        private const int PROCESSING_OF_LIVE_EVENTS_PERIOD_MS = 1000;
        private const string INVALID_STREAM_NAME = "234dfafadssdfadfasuihsfadsh1tshowadsf";

        private const int PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL = 10;
        private const int ADDITIONAL_PANNEL_CYCLE_HEIGHT = 5;
        #endregion

        #region Dynamically Set Item Images
        /// <summary>
        /// Images for disabled button states. Image holds GDI+ resources and implements
        /// IDisposable.
        /// </summary>
        private System.Drawing.Image _disabledOnImage;
        private System.Drawing.Image _disabledOffImage;
        private System.Drawing.Image _disabledGoImage;
        private System.Drawing.Image _disabledSetPresetImage;
        #endregion

        ////////////////////////////////////////////////////////

        private System.Windows.Forms.FormWindowState? _lastWindowState;

        private int _initialPTZLockXPosition;

        /// <summary>
        /// The last PTZ capabilities and presets objects seen, each null until set.
        /// </summary>
        private PtzCapabilities _lastPtzCapabilites;
        private V264Player.Controls.Presets _lastPresets;
        private bool _formClosing;

        private HtmlStartArgs _htmlStartArgs;


        #region Latency Indicator
        private const int LATENCY_CHECK_PERIOD_MS = 1000; 
        
        
        /// <summary>
        /// The explicit false is the same value a bool field would get by default.
        /// </summary>
        private bool _latencyTooGreatMessageBeenShown = false;


        #endregion Latency Indicator


        #region Filter and Highlight Events

        private LiveEventsProcessing _liveEventsProcessing; // Filter and/or highlight Live events.
        private bool _isUIDebug;

        private DisplayEventData _lastInsertedLiveData;
        #endregion Filter and Highlight Events






        /////////////////////    
        // For Directplay setting/choosing and playback control for Adv Playback control. Notes are pointers to when they are used.

        private bool _eventSelectionRowHitTest;
        private DataGridViewColumn _lastClickedEventsColumn;
        private bool _inEventSelection;

        /// <summary>
        /// An enum field starts at the value 0, which is also what new enLiveHistoricStatus()
        /// yields. Which named member that is depends on the enum's own declaration.
        /// </summary>
        private enLiveHistoricStatus _liveHistoricStatus;  //Note: "= new enLiveHistoricStatus()" doesn't set this to enLiveHistoricStatus.EnumNone
        private bool _playerStreamJustClosed;
        private FormDirectPlay _formDirectPlay;

        private DataGridViewRow _eventClickRow;

        /// <summary>
        /// Backing field that the AutoRelogon property returns.
        /// </summary>
        private bool _autoRelogon; 
        private bool _warnedUserAboutLicenceExpiration;

        ////////////////////////

        private bool _serverBlueCog;

        private bool _ignoreNodeSelection;

        #region PTT
   
        /// <summary>
        /// Is set to a value when the sonic-control pannel is hidden, so that when pressing ptt-new, can they show it.
        /// </summary>
        private bool _wasEventsListVisible;

        private bool _sonicControlVisible;

        private NAudio.Wave.WaveInDevice _pttWaveIn;
        private NarrowBandSpeexCodec _pttWaveInCodec;

        /// <summary>
        /// A const bool, so any test of it is settled when the code is built, not at run time.
        /// Changing it to false needs a rebuild.
        /// </summary>
        const bool USE_SPEEX_PREPROCESSOR = true;
        /// <summary>
        /// SPEEX_ECHO_SET_SAMPLING_RATE and SPEEX_PREPROCESS_SET_ECHO_STATE are both 24, but they
        /// go to different functions, speex_echo_ctl and speex_preprocess_ctl. Each function reads
        /// its own request numbering, so the equal values do not clash.
        /// </summary>
        const int SPEEX_ECHO_SET_SAMPLING_RATE = 24;
        const int SPEEX_PREPROCESS_SET_ECHO_STATE = 24;
        /// <summary>
        /// Request 0 for speex_preprocess_ctl. For this request ptr points to an int that turns
        /// denoising on (non-zero) or off (0). Because ptr is an IntPtr here, that int must sit in
        /// unmanaged or pinned memory.
        /// </summary>
        const int SPEEX_PREPROCESS_SET_DENOISE = 0;

        /// <summary>
        /// Byte arrays, matching the byte[] buffers the speex calls below take. Speex reads and
        /// writes 16-bit samples, so a frame of N samples needs 2 * N bytes.
        /// </summary>
        private byte[] _ptt_last_played_sample;
        private byte[] _ptt_filtered_sample;

        /// <summary>
        /// Allocates native echo-canceller state for frame_size samples per frame and a filter tail
        /// of filter_length samples. The pointer is unmanaged and lasts until
        /// speex_echo_state_destroy is called, since the garbage collector does not track it. Cdecl
        /// matches how the C library exports these functions.
        /// </summary>
        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr speex_echo_state_init(int frame_size, int filter_length);

        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void speex_echo_state_destroy(System.IntPtr state);

        /// <summary>
        /// Takes its argument by reference. With SPEEX_ECHO_SET_SAMPLING_RATE the int holds the
        /// rate in Hz.
        /// </summary>
        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int speex_echo_ctl(System.IntPtr state, int request, ref int value);

        /// <summary>
        /// Removes echo from one recorded frame using the frame played at the same time and writes
        /// the result to output. Each of the three arrays holds one frame.
        /// </summary>
        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void speex_echo_cancellation(System.IntPtr state, byte[] recorded, byte[] played, byte[] output);

        /// <summary>
        /// Preprocessor state is built for a fixed frame_size and sampling_rate. Like the echo
        /// state, it is native memory freed only by its destroy call.
        /// </summary>
        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr speex_preprocess_state_init(int frame_size, int sampling_rate);

        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void speex_preprocess_state_destroy(System.IntPtr state);

        /// <summary>
        /// ptr is untyped. For SPEEX_PREPROCESS_SET_ECHO_STATE it is the pointer from
        /// speex_echo_state_init, which lets the preprocessor also suppress residual echo.
        /// </summary>
        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int speex_preprocess_ctl(System.IntPtr st, int request, System.IntPtr ptr);

        /// <summary>
        /// Processes input_frame in place and returns an int that reports voice activity for that
        /// frame when that feature is on.
        /// </summary>
        [DllImport("libspeexdsp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int speex_preprocess_run(System.IntPtr st, byte[] input_frame);
    
        #endregion


        private FormImage _formImage;  //Used in event handler called from this class. Need reference to caller form.

        /// <summary>
        /// X509Certificate2 can carry a private key, wraps native handles and implements
        /// IDisposable.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 _certificate;

        /// <summary>
        /// Used to get parameters of saved JPEG image.
        /// </summary>
        private System.Drawing.Imaging.ImageCodecInfo _jpgImageCodecInfo;

        private bool _in_treeViewStreams_AfterSelect; // set at beginning and end, and returned from in certain circumstances.
        private bool _in_treeViewStreams_AfterSelect_MostlyDone;
        #region Form Instances    
        /// <summary>
        /// Child form references, each null until that form is created. Showing a Form after it has
        /// been disposed throws ObjectDisposedException, so a reference to a closed form cannot
        /// simply be shown again.
        /// </summary>
        private FormConfig _formConfig;
        private FormConfigAll _formConfigAll;
        private FormDateTimeRangeSelector _formDatePicker;
        private FormPlaybackSelect _formPlaybackSelect;
        private FormVMD _formVMD;
        private FormPTZConfig _formPTZConfig;
        private FormFileOperations _formFileOperations;   
        private FormPlayback _formPlayback;

        #endregion 

        #region Windows Form Designer generated fields

        /// <summary>
        /// Designer-built controls, null until assigned, so none can be used before the form's
        /// initialisation has set them.
        /// </summary>
        private System.Windows.Forms.ImageList imageListStreams;
        private V264Player.Controls.MultiVideoPanel multiVideoPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private V264Player.Controls.PtzControl ptzControl;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Timer timerLicenceCheck;
        private V264Player.Controls.MyTabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPTZ;
        private System.Windows.Forms.TabPage tabProfile;
        private V264Player.Controls.ProfileControl profileControl;
        private System.Windows.Forms.Timer timerReconnect;
        private System.Windows.Forms.Label labelUnavailable;
        private System.Windows.Forms.Timer timerSendKeepAlive;
        private System.Windows.Forms.Timer timerCheckConnection;
        private System.Windows.Forms.TabPage tabUsers;
        private BufferedTreeView treeViewUsers;
        private BufferedTreeView treeViewStreams;

        private System.Windows.Forms.ContextMenuStrip contextMenuUsers;
        private System.Windows.Forms.ToolStripMenuItem removeStreamToolStripMenuItem;
        private System.Windows.Forms.Button buttonPushToTalk;
        private System.Windows.Forms.ContextMenuStrip contextMenuStreams;
        private System.Windows.Forms.ToolStripMenuItem requestSnapshotToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageProperties;
        /// <summary>
        /// The alarm input and output status labels run from 1 to 8 for each direction. The alarm
        /// output menu items further down cover outputs 1 to 4, each with On, On For and Off
        /// entries.
        /// </summary>
        private System.Windows.Forms.Label labelAlarmOutput1Status;
        private System.Windows.Forms.Label labelAlarmOutputStatusText;
        private System.Windows.Forms.Label labelAlarmInput1Status;
        private System.Windows.Forms.Label labelAlarmInputStatusText;
        private System.Windows.Forms.Label labelGPSStatus;
        private System.Windows.Forms.Label labelGPSStatusText;
        private System.Windows.Forms.ToolStripMenuItem setAlarmOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ejectCardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteResetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configGetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getServerConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getOperatorConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getProfilesConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getInterfaceConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getRecordConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getMotionConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setServerConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setOperatorConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setProfilesConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setInterfaceConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setRecordConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setMotionConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setCurrentAsDefaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreDefaultsToolStripMenuItem;

        /// <summary>
        /// A BindingSource passes changes in its list on to any control bound to it.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceLiveEvents;
        private System.Windows.Forms.BindingSource bindingSourceEventHistory;

        private System.Windows.Forms.DataGridView dataGridViewVideoFiles;
        private System.Windows.Forms.BindingSource bindingSourceVideoFiles;
        private System.Windows.Forms.BindingSource bindingSourceJpgFiles;
        private System.Windows.Forms.DataGridView dataGridViewJpgFiles;
        private System.Windows.Forms.ToolStripMenuItem motionDetectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

        private TextBox labelDevice;
        private System.Windows.Forms.Label labelDeviceText;
        private System.Windows.Forms.ToolStripMenuItem ptzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem getIPCameraConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setIPCameraConfToolStripMenuItem;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.Label labelIPAddressText;
        private System.Windows.Forms.Label labelSoftwareVersion;
        private System.Windows.Forms.Label labelSoftwareVersionText;
        private V264Player.Controls.SonicPtzControl sonicPtzControl1;
        private System.Windows.Forms.Label labelAlarmEventStatus;
        private System.Windows.Forms.Label labelAlarmEventStatusText;
        private System.Windows.Forms.ToolStripMenuItem liveAlarmEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveAlarmEventsOnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveAlarmEventsOffToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabelGPSStatus;
        private V264Player.Controls.BasicPtzControl basicPtzControl;
        private System.Windows.Forms.Label labelAlarmInput4Status;
        private System.Windows.Forms.Label labelAlarmInput3Status;
        private System.Windows.Forms.Label labelAlarmInput2Status;
        private System.Windows.Forms.Label labelAlarmOutput4Status;
        private System.Windows.Forms.Label labelAlarmOutput3Status;
        private System.Windows.Forms.Label labelAlarmOutput2Status;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput1OnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput1OnForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput1OffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput2OnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput2OnForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput2OffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput3OnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput3OffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput3OnForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput4OnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput4OnForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmOutput4OffToolStripMenuItem;
        private V264Player.Controls.Joystick.JoystickControl joystickControl;
        private System.Windows.Forms.DataGridView dataGridViewGPSFiles;
        private System.Windows.Forms.BindingSource bindingSourceGPSFiles;
        private System.Windows.Forms.ToolStripMenuItem encryptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem encryptionOnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem encryptionOffToolStripMenuItem;
        private System.Windows.Forms.Label labelEncryptionStatus;
        private System.Windows.Forms.Label label2;


        private System.Windows.Forms.ToolStripMenuItem socketTunnelsToolStripMenuItem;
        private V264Player.Controls.IxnotroPtzControl ixnotroPtzControl1;


        private System.Windows.Forms.ToolStripMenuItem alarmConfigurationToolStripMenuItem;

        private V264Player.Controls.CanonMEControl canonMEControl1;
        private System.Windows.Forms.ToolTip toolTipMainForm;
        private System.Windows.Forms.Panel panelNormalWindowControls;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMediaFoldersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.Button btnCertificate;
        private System.Windows.Forms.ToolStripMenuItem singleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem x2GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x1GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x2GridToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem x2GridToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem x3GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x4GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem showVMDGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayToolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem x3x3GridToolStripMenuItem2;
        private System.Windows.Forms.Panel panelSortTreePannel;
        private System.Windows.Forms.Panel panelTreeSortStatus;
        private System.Windows.Forms.Panel panelTreeSortName;
        private System.Windows.Forms.Label labelEncodersTitle;
        private System.Windows.Forms.Panel panelPTZcontrolsContainer;
        private System.Windows.Forms.Panel panelPTZsubcontrolsContainer;
        private System.Windows.Forms.Button btnPtzControlContainerUp;
        private System.Windows.Forms.Button btnPtzControlContainerDown;
        private System.Windows.Forms.Panel panelCameraSelection;
        private System.Windows.Forms.Panel panelCycle;
        private System.Windows.Forms.CheckBox checkBoxCycleInputs;
        private System.Windows.Forms.Label labelDwell;
        private System.Windows.Forms.NumericUpDown numericCycleDwell;
        private CheckComboBox cmbSelectedCamera;
        private System.Windows.Forms.NumericUpDown numericPresets;
        private System.Windows.Forms.Label labelPresets;
        private System.Windows.Forms.Button buttonGotoPreset;
        private System.Windows.Forms.Button buttonSetPreset;
        private System.Windows.Forms.NumericUpDown numericTour;
        private System.Windows.Forms.Label labelTours;
        private System.Windows.Forms.Button buttonStartTour;
        private System.Windows.Forms.Panel panelPTZContainerBottom;
        private System.Windows.Forms.ImageList imageListTabs;
        private System.Windows.Forms.ToolStripMenuItem addScreenToolStripMenuItem;
        private System.Windows.Forms.Label labelInfoCodec;
        private System.Windows.Forms.Label txtInfoCodec;
        private System.Windows.Forms.Button buttonPtzLock;
        private System.Windows.Forms.Label txtVideoNoData;
        private System.Windows.Forms.Label txtJPEGNoData;
        private System.Windows.Forms.Label txtGPSNoData;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normaliseWindowToolStripMenuItem;
        private System.Windows.Forms.Panel panelSplitterContainer;
        private Panel tableLayoutPanelAux;
        private Panel panelAdvPlaybackControls;
        /// <summary>
        /// Playback transport buttons. The set with the _Events suffix further down has the same
        /// nine actions: direct play, rewind, step back, stop, play, step forward, fast forward,
        /// slower and faster.
        /// </summary>
        private Button btnAdvPlayBk_Rewd;
        private Button btnAdvPlayBk_StepBack;
        private Button btnAdvPlayBk_Stop;
        private Button btnAdvPlayBk_Play;
        private Button btnAdvPlayBk_StepForward;
        private Button btnAdvPlayBk_FastFwd;
        private Button btnAdvPlayBk_PlaybackSpeed_Slower;
        private Button btnAdvPlayBk_PlaybackSpeed_Faster;
        private Label labelNodeLatency;
        private Label labelNetworkLatency;
        private SplitContainer splitContainerMultiViewEvents;
        private DataGridView dataGridViewLiveEvents;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.ImageList imageListHistoricLiveRecordings;
        private System.Windows.Forms.TabPage tabPageAllRecordings;
        private FlowLayoutPanel panelRecordingsControlsContainer;
        private Button toolStripButtonDataFileVideoList;
        private Button toolStripButtonDataFileVideoFilter;
        private Button toolStripButtonDataFileVideoPlay;
        private ComboBox toolStripComboDataFileVideoPlaySpeed;
        private Button toolStripButtonDataFileVideoDelete;
        private Button toolStripButtonDataFileVideoDeviceDelete;
        private Button toolStripButtonDataFileVideoGet;
        private ComboBox toolStripComboBoxSelectFileType;
        private Panel pannelEvents;
        private Button buttonEventsPlay;
        private Button btnEventsAddBookmark;
        private ToolStripPanel BottomToolStripPanel;
        private ToolStripPanel TopToolStripPanel;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private ToolStripContentPanel ContentPanel;
        private CheckBox chkLocalDeviceTime;
        private CheckBox chkLocalDeviceTime_Playback;
        /// <summary>
        /// The JPEG and GPS grids each get four columns: file, date-time, time in the current zone
        /// and size. The video grid's columns further down add a separate device time and local
        /// time, making five.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnJpgFile;
        private DataGridViewTextBoxColumn ColumnJpgDateTime;
        private DataGridViewTextBoxColumn TimeInCurrentTimeZoneJPEG;
        private DataGridViewTextBoxColumn ColumnJpgSize;
        private DataGridViewTextBoxColumn ColumnGpsFile;
        private DataGridViewTextBoxColumn ColumnGpsDateTime;
        private DataGridViewTextBoxColumn TimeInCurrentTimeZoneGPS;
        private DataGridViewTextBoxColumn ColumnGpsSize;
        private Panel panelQuickSearchContainer;
        private Panel panel1;
        private Button btnCancelEncoderSearch;
        private TextBox txbQuickFindEncoder;
        private Button btnEventsMenu;
        private ContextMenuStrip contextEvents;
        private ToolStripMenuItem contextEventsDeleteSelectedEvent;
        private ToolStripMenuItem contextEventsDeleteAllEvents;
        private ToolStripMenuItem contextEventsSave;
        private Panel panelQuickSearchEvents;
        private Button bntQuickSearchEvents;
        private TextBox txbQuickSearchEvents;
        private Button btnEventsDownload;
        private Panel panelOldPresetsAndTours;
        private Panel panelNewPresetsAndTours;
        private Button buttonPushToTalkNew;
        private ComboBox cmbPresets;
        private Button btnDeleteNewPreset;
        private Button btnAddNewPreset;
        private Label label1;
        private Panel cmbPresetsWrapperPannel;
        private Button btnTest;
        private ContextMenuStrip contextEventsMenu;
        private ToolStripMenuItem contextEventsMenuLiveEvents;
        private ToolStripMenuItem contextEventsMenuLiveEventsWithFilter;
        private ToolStripMenuItem contextEventsMenuHistoricEvents;
        private ToolStripMenuItem chooseLocalFilesToPlayToolStripMenuItem;
        private Panel panelRecordingAdminControls;
        private Label txtRecordingsAdminHeader;
        private Button btnAdvPlayBk_DirectPlay;
        private DataGridViewTextBoxColumn ColumnVideoFile;
        private DataGridViewTextBoxColumn ColumnVideoDateTime;
        private DataGridViewTextBoxColumn DeviceTime;
        private DataGridViewTextBoxColumn LocalTime;
        private DataGridViewTextBoxColumn ColumnVideoSize;
        private Panel bmpServer;
        private Panel bmpLiveAlert;
        private Label labelAlarmInput8Status;
        private Label labelAlarmInput7Status;
        private Label labelAlarmInput6Status;
        private Label labelAlarmInput5Status;
        private Label labelAlarmOutput8Status;
        private Label labelAlarmOutput7Status;
        private Label labelAlarmOutput6Status;
        private Label labelAlarmOutput5Status;
        private Button btnEventsForEncoderStreams;
        private ContextMenuStrip contextEventsStreamSelection;
        private Panel panelEventsListContainer;
        private ControlEventsTimeline controlEventsTimeline;
        private Button btnSwitchEventsListTimeline;
        private SplitContainer splitEventsContainer;
        private Panel controlEventsTimelineHeaderPannel;
        private Panel controlEventsTimelineUpperPannel;
        private Panel panel2;
        private Button btnAdvPlayBk_DirectPlay_Events;
        private Button btnAdvPlayBk_Rewd_Events;
        private Button btnAdvPlayBk_PlaybackSpeed_Faster_Events;
        private Button btnAdvPlayBk_PlaybackSpeed_Slower_Events;
        private Button btnAdvPlayBk_FastFwd_Events;
        private Button btnAdvPlayBk_StepForward_Events;
        private Button btnAdvPlayBk_Play_Events;
        private Button btnAdvPlayBk_Stop_Events;
        private Button btnAdvPlayBk_StepBack_Events;
        private Button btnShowHideEventsList;
        private RadioButton radioLiveEvents;
        private RadioButton radioLiveEventsWithFilter;
        private RadioButton radioHistoricEvents;
        private Panel radioLiveEventsPannel;
        private Panel radioLiveEventsWithFilterPannel;
        private Panel radioHistoricEventsPannel;
        /// <summary>
        /// Seven text columns for the events grid, from the date through to the data column.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnDate;
        private DataGridViewTextBoxColumn EventTimeInCurrentTimeZone;
        private DataGridViewTextBoxColumn EventTypeDesc;
        private DataGridViewTextBoxColumn Stream;
        private DataGridViewTextBoxColumn Source;
        private DataGridViewTextBoxColumn Information;
        private DataGridViewTextBoxColumn Data;

        #endregion
        #region Windows Form Designer generated methods

        /// <summary>
        /// Returns the scroll box position of the bar chosen by nBar. It returns 0 on failure as
        /// well as for a real position of 0, so 0 alone does not show an error.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetScrollPos(IntPtr hWnd, int nBar);

        /// <summary>
        /// Moves the scroll box and returns its previous position. bRedraw true repaints the bar,
        /// but the window's content does not scroll.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        /// <summary>
        /// MarshalAs LPWStr sends lParam as a UTF-16 string whatever CharSet.Auto picks. The string
        /// is marshalled only for the duration of the call, and a null string goes as a null
        /// pointer.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)]string lParam);
        #endregion
    }
}
