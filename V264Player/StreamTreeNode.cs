/*
 * Holds the live state of one device stream as a WinForms tree node and raises PropertyChanged for
 * changes made through its setters. The constructors set the identity values, then SetDefaults
 * resets the status fields and ClearLists creates fresh data-file lists. Most setters go through
 * SetField, which stores a value and raises the event only when it differs from the old one. The
 * Online and HightLightMode setters also pick the node's image keys and text colour. Online
 * records when the node went offline, so a long enough absence clears the file lists when it comes
 * back.
 */
using System;
using System.Collections.Generic;
using Melledor.StreamingServer.Comms.Common.VB20;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using System.ComponentModel;
using V264Player.Properties;
using V264Player.SocketTunnels;
using SocketTunnelService = V264Player.SocketTunnels.SocketTunnelService;

namespace V264Player
{
    /// <summary>
    /// A write to a backing field, or through OldSocketTunnelMessages, StreamingNode or the
    /// auto-properties below, raises no PropertyChanged.
    /// </summary>
    internal class StreamTreeNode : TreeNode, INotifyPropertyChanged
    {
        /// <summary>
        /// Typed as object and stored without notification, so a reader must cast it back to
        /// whatever type was put in.
        /// </summary>
        private object _oldSocketTunnelMessages;
        /// <summary>
        /// Created once with the node and exposed only through a getter, so callers add and remove
        /// services on this same list, and no change event fires when they do.
        /// </summary>
        private List<SocketTunnelService> _socketTunnelServices = new List<SocketTunnelService>();
        private string _device;
        private string _source;
        private bool _snapshotSupport;
        private string _ipAddress;
        private string _softwareVersion;
        /// <summary>
        /// Starts at DateTime.MinValue so the first switch to online, including one made in the
        /// constructor, sees an offline span far above any threshold and clears the file lists.
        /// </summary>
        private DateTime _offlineTime = DateTime.MinValue;
        public Version _version;
        #region Poro
        private AlarmInputStatus _alarmInputStatus1;
        private AlarmInputStatus _alarmInputStatus2;
        private AlarmInputStatus _alarmInputStatus3;
        private AlarmInputStatus _alarmInputStatus4;
        private AlarmInputStatus _alarmInputStatus5;
        private AlarmInputStatus _alarmInputStatus6;
        private AlarmInputStatus _alarmInputStatus7;
        private AlarmInputStatus _alarmInputStatus8;
        private AlarmOutputStatus _alarmOutputStatus1;
        private AlarmOutputStatus _alarmOutputStatus2;
        private AlarmOutputStatus _alarmOutputStatus3;
        private AlarmOutputStatus _alarmOutputStatus4;
        private AlarmOutputStatus _alarmOutputStatus5;
        private AlarmOutputStatus _alarmOutputStatus6;
        private AlarmOutputStatus _alarmOutputStatus7;
        private AlarmOutputStatus _alarmOutputStatus8;
        private string _alarmOutputName1;
        private string _alarmOutputName2;
        private string _alarmOutputName3;
        private string _alarmOutputName4;
        private string _alarmOutputName5;
        private string _alarmOutputName6;
        private string _alarmOutputName7;
        private string _alarmOutputName8;
        private bool _supportsMultipleAlarmOuts;
        private AlarmEventStatus _alarmEventStatus;
        private CardStatus _cardStatus;
        private bool _jpgDataPresent;
        private bool _audioDataPresent;
        private bool _videoDataPresent;
        private bool _logDataPresent;
        private String _gpsStatus;
        private GpsLocation _gpsLocation;
        private EncryptionStatusEnum _encryptionStatus;
        private EncoderType _encoderType;
        private DataFileList _jpgDataFileList;
        private DataFileList _videoDataFileList;
        private DataFileList _gpsDataFileList;
        private DataFileRequest _dataFileRequest;
        private List<ChannelStatus> _channelStatusList;
        /// <summary>
        /// Created here, and neither SetDefaults nor ClearLists replaces it, so historic events
        /// survive a reconnect unless a caller assigns a new list.
        /// </summary>
        private SortableBindingList<DisplayEventData> _historicEvents = new SortableBindingList<DisplayEventData>();
        private string _playbackFile;
        private bool _online;
        #endregion
        /// <summary>
        /// -1 means no highlight, and while the value is negative the Online setter controls the
        /// image keys. 0 and 1 select red and orange in the HightLightMode setter.
        /// </summary>
        private int _hightLightMode = -1;
        private bool _streamingNode;

        #region Constructors / Destructor
        /// <summary>
        /// Copies only Text, Source, Online, SnapshotSupport and Device. Alarm states, file lists,
        /// highlight, tunnel services and the rest start fresh instead of coming from the given
        /// node.
        /// </summary>
        public StreamTreeNode(StreamTreeNode node) : this(node.Text, node.Source, node.Online, node.SnapshotSupport, node.Device) { }

        public StreamTreeNode(string text, string source, bool online) : this(text, source, online, false, string.Empty) { }

        public StreamTreeNode(string text, string source, bool online, bool snapshotSupport, string device)
            : base(text)
        {
            this.ToolTipText = text;
            Device = device;
            Source = source;
            // Assigned while HightLightMode is still -1, so the setter also sets the green or grey
            // image and the text colour, even when online is false and no change is recorded.
            Online = online;
            SnapshotSupport = snapshotSupport;
            SetDefaults();
            // When online was true the Online setter has already replaced the lists, so in either
            // case the node ends up with new file lists.
            ClearLists();
        }
        #endregion

        #region Properties
        public List<SocketTunnelService> SocketTunnelServices
        {
            get { return _socketTunnelServices; }
        }

        public object OldSocketTunnelMessages
        {
            get { return _oldSocketTunnelMessages; }
            set { _oldSocketTunnelMessages = value; }
        }
        
        public string Device
        {
            get { return _device; }
            set { SetField(ref _device, value, nameof(Device)); }
        }

        public string Source
        {
            get { return _source; }
            set { SetField(ref _source, value, nameof(Source)); }
        }

        public bool SnapshotSupport
        {
            get { return _snapshotSupport; }
            set { SetField(ref _snapshotSupport, value, nameof(SnapshotSupport)); }
        }

        public string IPAddress
        {
            get { return _ipAddress; }
            set { SetField(ref _ipAddress, value, nameof(IPAddress)); }
        }

        public string SoftwareVersion
        {
            get
            {
                return _softwareVersion;
            }
            set
            {
                // The lines below run whether or not SetField saw a change, so Version is
                // recomputed from the stored text on every assignment.
                SetField(ref _softwareVersion, value, nameof(SoftwareVersion));
                Version myVersion;
                // When VersionParser.TryParse reports failure, Version becomes null and the
                // previous version is not kept.
                Version = VersionParser.TryParse(_softwareVersion, out myVersion) ? myVersion : null;
            }
        }

        /// <summary>
        /// Setting Version directly leaves SoftwareVersion unchanged, and the next SoftwareVersion
        /// assignment overwrites it.
        /// </summary>
        public Version Version
        {
            get { return _version; }
            set { SetField(ref _version, value, nameof(Version)); }
        }

        #region Poro

        /// <summary>
        /// Each of the eight inputs, eight outputs and eight output names has its own property and
        /// its own event name, so a binding can target a single slot.
        /// </summary>
        public AlarmInputStatus AlarmInputStatus1
        {
            get { return _alarmInputStatus1; }
            set { SetField(ref _alarmInputStatus1, value, nameof(AlarmInputStatus1)); }
        }

        public AlarmInputStatus AlarmInputStatus2
        {
            get { return _alarmInputStatus2; }
            set { SetField(ref _alarmInputStatus2, value, nameof(AlarmInputStatus2)); }
        }

        public AlarmInputStatus AlarmInputStatus3
        {
            get { return _alarmInputStatus3; }
            set { SetField(ref _alarmInputStatus3, value, nameof(AlarmInputStatus3)); }
        }

        public AlarmInputStatus AlarmInputStatus4
        {
            get { return _alarmInputStatus4; }
            set { SetField(ref _alarmInputStatus4, value, nameof(AlarmInputStatus4)); }
        }

        public AlarmInputStatus AlarmInputStatus5
        {
            get { return _alarmInputStatus5; }
            set { SetField(ref _alarmInputStatus5, value, nameof(AlarmInputStatus5)); }
        }

        public AlarmInputStatus AlarmInputStatus6
        {
            get { return _alarmInputStatus6; }
            set { SetField(ref _alarmInputStatus6, value, nameof(AlarmInputStatus6)); }
        }

        public AlarmInputStatus AlarmInputStatus7
        {
            get { return _alarmInputStatus7; }
            set { SetField(ref _alarmInputStatus7, value, nameof(AlarmInputStatus7)); }
        }

        public AlarmInputStatus AlarmInputStatus8
        {
            get { return _alarmInputStatus8; }
            set { SetField(ref _alarmInputStatus8, value, nameof(AlarmInputStatus8)); }
        }

        public AlarmOutputStatus AlarmOutputStatus1
        {
            get { return _alarmOutputStatus1; }
            set { SetField(ref _alarmOutputStatus1, value, nameof(AlarmOutputStatus1)); }
        }

        public AlarmOutputStatus AlarmOutputStatus2
        {
            get { return _alarmOutputStatus2; }
            set { SetField(ref _alarmOutputStatus2, value, nameof(AlarmOutputStatus2)); }
        }

        public AlarmOutputStatus AlarmOutputStatus3
        {
            get { return _alarmOutputStatus3; }
            set { SetField(ref _alarmOutputStatus3, value, nameof(AlarmOutputStatus3)); }
        }

        public AlarmOutputStatus AlarmOutputStatus4
        {
            get { return _alarmOutputStatus4; }
            set { SetField(ref _alarmOutputStatus4, value, nameof(AlarmOutputStatus4)); }
        }

        public AlarmOutputStatus AlarmOutputStatus5
        {
            get { return _alarmOutputStatus5; }
            set { SetField(ref _alarmOutputStatus5, value, nameof(AlarmOutputStatus5)); }
        }

        public AlarmOutputStatus AlarmOutputStatus6
        {
            get { return _alarmOutputStatus6; }
            set { SetField(ref _alarmOutputStatus6, value, nameof(AlarmOutputStatus6)); }
        }

        public AlarmOutputStatus AlarmOutputStatus7
        {
            get { return _alarmOutputStatus7; }
            set { SetField(ref _alarmOutputStatus7, value, nameof(AlarmOutputStatus7)); }
        }

        public AlarmOutputStatus AlarmOutputStatus8
        {
            get { return _alarmOutputStatus8; }
            set { SetField(ref _alarmOutputStatus8, value, nameof(AlarmOutputStatus8)); }
        }

        public string AlarmOutputName1
        {
            get { return _alarmOutputName1; }
            set { SetField(ref _alarmOutputName1, value, nameof(AlarmOutputName1)); }
        }

        public string AlarmOutputName2
        {
            get { return _alarmOutputName2; }
            set { SetField(ref _alarmOutputName2, value, nameof(AlarmOutputName2)); }
        }

        public string AlarmOutputName3
        {
            get { return _alarmOutputName3; }
            set { SetField(ref _alarmOutputName3, value, nameof(AlarmOutputName3)); }
        }

        public string AlarmOutputName4
        {
            get { return _alarmOutputName4; }
            set { SetField(ref _alarmOutputName4, value, nameof(AlarmOutputName4)); }
        }

        public string AlarmOutputName5
        {
            get { return _alarmOutputName5; }
            set { SetField(ref _alarmOutputName5, value, nameof(AlarmOutputName5)); }
        }

        public string AlarmOutputName6
        {
            get { return _alarmOutputName6; }
            set { SetField(ref _alarmOutputName6, value, nameof(AlarmOutputName6)); }
        }

        public string AlarmOutputName7
        {
            get { return _alarmOutputName7; }
            set { SetField(ref _alarmOutputName7, value, nameof(AlarmOutputName7)); }
        }

        public string AlarmOutputName8
        {
            get { return _alarmOutputName8; }
            set { SetField(ref _alarmOutputName8, value, nameof(AlarmOutputName8)); }
        }

        public bool SupportsMultipleAlarmOuts
        {
            get { return _supportsMultipleAlarmOuts; }
            set { SetField(ref _supportsMultipleAlarmOuts, value, nameof(SupportsMultipleAlarmOuts)); }
        }

        public AlarmEventStatus AlarmEventStatus
        {
            get { return _alarmEventStatus; }
            set { SetField(ref _alarmEventStatus, value, nameof(AlarmEventStatus)); }
        }

        public CardStatus CardStatus
        {
            get { return _cardStatus; }
            set { SetField(ref _cardStatus, value, nameof(CardStatus)); }
        }

        public bool JpgDataPresent
        {
            get { return _jpgDataPresent; }
            set { SetField(ref _jpgDataPresent, value, nameof(JpgDataPresent)); }
        }

        public bool AudioDataPresent
        {
            get { return _audioDataPresent; }
            set { SetField(ref _audioDataPresent, value, nameof(AudioDataPresent)); }
        }

        public bool VideoDataPresent
        {
            get { return _videoDataPresent; }
            set { SetField(ref _videoDataPresent, value, nameof(VideoDataPresent)); }
        }

        public bool LogDataPresent
        {
            get { return _logDataPresent; }
            set { SetField(ref _logDataPresent, value, nameof(LogDataPresent)); }
        }

        public String GPSStatus
        {
            get { return _gpsStatus; }
            set { SetField(ref _gpsStatus, value, nameof(GPSStatus)); }
        }

        public GpsLocation GpsLocation
        {
            get { return _gpsLocation; }
            set { SetField(ref _gpsLocation, value, nameof(GpsLocation)); }
        }

        public EncryptionStatusEnum EncryptionStatus
        {
            get { return _encryptionStatus; }
            set { SetField(ref _encryptionStatus, value, nameof(EncryptionStatus)); }
        }

        public EncoderType EncoderType
        {
            get { return _encoderType; }
            set { SetField(ref _encoderType, value, nameof(EncoderType)); }
        }

        /// <summary>
        /// Replacing the list raises PropertyChanged for HistoricEvents, but adding to the existing
        /// list does not raise it here. Any notice of adds comes only from the list itself.
        /// </summary>
        public SortableBindingList<DisplayEventData> HistoricEvents
        {
            get { return _historicEvents; }
            set { SetField(ref _historicEvents, value, nameof(HistoricEvents)); }
        }

        public DataFileList JpgDataFileList
        {
            get { return _jpgDataFileList; }
            set { SetField(ref _jpgDataFileList, value, nameof(JpgDataFileList)); }
        }

        public DataFileList VideoDataFileList
        {
            get { return _videoDataFileList; }
            set { SetField(ref _videoDataFileList, value, nameof(VideoDataFileList)); }
        }

        public DataFileList GPSDataFileList
        {
            get { return _gpsDataFileList; }
            set { SetField(ref _gpsDataFileList, value, nameof(GPSDataFileList)); }
        }

        public DataFileRequest DataFileRequest
        {
            get { return _dataFileRequest; }
            set { SetField(ref _dataFileRequest, value, nameof(DataFileRequest)); }
        }

        public List<ChannelStatus> ChannelStatusList
        {
            get { return _channelStatusList; }
            set { SetField(ref _channelStatusList, value, nameof(ChannelStatusList)); }
        }

        public string PlaybackFile
        {
            get { return _playbackFile; }
            set { SetField(ref _playbackFile, value, nameof(PlaybackFile)); }
        }

        public bool Online
        {
            get { return _online; }
            set
            {
                // The offline timing and the event run only on a real change. Assigning the same
                // value again still refreshes the image keys and colour further down.
                if (_online != value)
                {
                    if (value)
                    {
                        // Clear lists when coming back online after being offline longer than the threshold
                        if (DateTime.Now.Subtract(_offlineTime).TotalSeconds > Settings.Default.StreamConnectionThreshold)
                        {
                            // Example: offline for 45 seconds with a threshold of 30 gives 45 >
                            // 30, so the three data-file lists are replaced. After 30 seconds or
                            // fewer they are kept, because the test is strictly greater.
                            ClearLists();
                        }
                    }
                    else
                    {
                        // Only the moment of going offline is stored. Coming back online never
                        // resets it, so it holds the start of the latest offline span.
                        _offlineTime = DateTime.Now;
                    }
                    // Set after the list check, so a handler reacting to Online already sees any
                    // replaced lists.
                    SetField(ref _online, value, nameof(Online));
                }
                // Any mode of 0 or above skips this branch. Red and orange stay through online
                // changes, and for modes above 1 the icon chosen when the mode was set stays until
                // the mode changes.
                if (HightLightMode < 0)
                {
                    // All three keys are kept equal so the icon is the same whether or not the
                    // node is selected.
                    SelectedImageKey = ImageKey = _online ? "green" : "grey";
                    StateImageKey = ImageKey;
                }
                // The text colour follows Online whatever the highlight mode is.
                ForeColor = _online ? Globals.Colours_OffsetWhite : Globals.Colours_OffsetWhite_Darker;
            }
        }

        #endregion

        public int HightLightMode
        {
            get { return _hightLightMode; }
            set
            {
                // The switch runs on every assignment, not only when SetField sees a change, so
                // setting the same mode again reapplies the icon.
                SetField(ref _hightLightMode, value, nameof(HightLightMode));
                switch (_hightLightMode)
                {
                    case 0:
                        SelectedImageKey = ImageKey = "red";
                        StateImageKey = ImageKey;
                        break;
                    case 1:
                        SelectedImageKey = ImageKey = "orange";
                        StateImageKey = ImageKey;
                        break;
                    // Every value other than 0 or 1, including -1 and numbers above 1, falls back
                    // to the online or offline icon.
                    default:
                        SelectedImageKey = ImageKey = Online ? "green" : "grey";
                        StateImageKey = ImageKey;
                        break;
                }
            }
        }

        /// <summary>
        /// Stored without SetField, so assigning it raises no PropertyChanged.
        /// </summary>
        public bool StreamingNode
        {
            get { return _streamingNode; }
            set { _streamingNode = value; }
        }

        /// <summary>
        /// These stay null until code in this assembly assigns them, and SetDefaults does not reset
        /// them.
        /// </summary>
        public Dictionary<int, FileSizes> AverageJpgFileSize { get; internal set; }

        public Dictionary<int, FileSizes> AverageVideoFileSize { get; internal set; }

        public Dictionary<int, FileSizes> AverageGpsFileSize { get; internal set; }

        /// <summary>
        /// Both hold DateTime.MinValue until set, and SetDefaults does not reset them.
        /// </summary>
        public DateTime HistoricEvents_StartRequest { get; internal set; }

        public DateTime HistoricEvents_EndRequest { get; internal set; }
        #endregion

        /// <summary>
        /// Public so a node can be reset after creation. It leaves identity, Online,
        /// HightLightMode, HistoricEvents and the data-file lists alone, and each assignment raises
        /// PropertyChanged only for values that actually change.
        /// </summary>
        public void SetDefaults()
        {
            // Each status enum starts at 255 (byte.MaxValue cast to the enum) instead of the
            // enum's default of zero, and readers see 255 until a status is assigned.
            AlarmInputStatus1 = (AlarmInputStatus)byte.MaxValue;
            AlarmInputStatus2 = (AlarmInputStatus)byte.MaxValue;
            AlarmInputStatus3 = (AlarmInputStatus)byte.MaxValue;
            AlarmInputStatus4 = (AlarmInputStatus)byte.MaxValue;
            AlarmInputStatus5 = (AlarmInputStatus)byte.MaxValue;
            AlarmInputStatus6 = (AlarmInputStatus)byte.MaxValue;
            AlarmInputStatus7 = (AlarmInputStatus)byte.MaxValue;
            AlarmInputStatus8 = (AlarmInputStatus)byte.MaxValue;
            AlarmOutputStatus1 = (AlarmOutputStatus)byte.MaxValue;
            AlarmOutputStatus2 = (AlarmOutputStatus)byte.MaxValue;
            AlarmOutputStatus3 = (AlarmOutputStatus)byte.MaxValue;
            AlarmOutputStatus4 = (AlarmOutputStatus)byte.MaxValue;
            AlarmOutputStatus5 = (AlarmOutputStatus)byte.MaxValue;
            AlarmOutputStatus6 = (AlarmOutputStatus)byte.MaxValue;
            AlarmOutputStatus7 = (AlarmOutputStatus)byte.MaxValue;
            AlarmOutputStatus8 = (AlarmOutputStatus)byte.MaxValue;
            SupportsMultipleAlarmOuts = false;
            AlarmOutputName1 = null;
            AlarmOutputName2 = null;
            AlarmOutputName3 = null;
            AlarmOutputName4 = null;
            AlarmEventStatus = (AlarmEventStatus)byte.MaxValue;
            CardStatus = (CardStatus)byte.MaxValue;
            JpgDataPresent = false;
            AudioDataPresent = false;
            VideoDataPresent = false;
            LogDataPresent = false;
            EncryptionStatus = (EncryptionStatusEnum)byte.MaxValue;
            EncoderType = (EncoderType)byte.MaxValue;
            DataFileRequest = null;
            // A new empty list is assigned on each call, so code still holding the previous list
            // keeps that old object and does not see later entries.
            ChannelStatusList = new List<ChannelStatus>();
            PlaybackFile = string.Empty;
        }

        #region Helpers

        /// <summary>
        /// Called from the constructor and from the Online setter after a long offline span. It
        /// replaces all three lists with new objects, so anyone holding an old list keeps its old
        /// contents.
        /// </summary>
        private void ClearLists()
        {
            JpgDataFileList = new DataFileList();
            VideoDataFileList = new DataFileList();
            GPSDataFileList = new DataFileList();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call does nothing when no handler is subscribed. Handlers run
        /// synchronously on whatever thread made the change.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns true when it stored a new value and raised the event, and false when the value
        /// was equal and nothing changed. The setters in this class ignore the result.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // EqualityComparer<T>.Default uses the type's own Equals, so for a class without an
            // override only the same reference counts as equal, and a new but identical object
            // still raises the event.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
