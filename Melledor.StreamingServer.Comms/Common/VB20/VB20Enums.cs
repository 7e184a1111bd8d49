namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>
    /// The byte after the message type of every VB20 message; with the version byte it picks the
    /// message class.
    /// </summary>
    public enum VB20Type : byte
    {
        GetConfigFileRequest = 1,
        GetConfigFileResponse,
        SetConfigFileRequest,
        SetConfigAsDefaultRequest,
        RestoreDefaultConfigRequest,
        RemoteResetRequest,
        EjectCardRequest,
        CardStatusResponse,
        CardCapabilitiesRequest,
        CardCapabilitiesResponse,
        DataFileCountRequest,
        DataFileCountResponse,
        DataFileFullListingRequest,
        DataFileFullListingResponse,
        DataFileRequest,
        DataFileResponse,
        DataFileDeleteRequest,
        AlarmInputStatusResponse,
        AlarmInputEventReport,
        AlarmOutputStatusResponse,
        SetAlarmOutputRequest,
        AlarmEventReport,
        GPSStatusResponse,
        SetPlaybackRequest,
        AdvancedPlaybackRequest,
        SetVideoRecordingRequest,
        SoftwareVersionRequest,
        SoftwareVersionResponse,
        IPAddressRequest,
        IPAddressResponse,
        ChannelStatusRequest,
        ChannelStatusResponse,
        PlaybackFileRequest,
        PlaybackFileResponse,
        TriggeredEventResponse,
        TriggeredEventListRequest,
        TriggeredEventListResponse,
        AddBookmarkRequest,
        DeleteTriggeredEventsRequest,
        HistoricEventsRequest,
        HistoricEventsResponse,
        IntercomStatusRequest,
        IntercomStatusResponse,
        IntercomPlayOutRequest,
        IntercomPlayOutResponse,
        IntercomPlayOutCompleteIndication,
    }

    /// <summary>
    /// Encoder configuration files. The VMD and PTZ dialogs ask by one name and the replies are
    /// routed by the other, so those pairs share a value.
    /// </summary>
    public enum ConfigFileType : byte
    {
        Server = 1,
        Operator,
        Profiles,
        Interface,
        Record,
        Alarm,
        Ipcam,
        Configuration,
        PTZCardConfig,
        StructuredCustomConfig,
        PTZ = PTZCardConfig,
        VMDR0240 = StructuredCustomConfig,
    }

    /// <summary>
    /// Kinds of file on an encoder's card. The player names each kind several ways; types up to
    /// HDVideoDVRData are downloaded whole by version 3 replies.
    /// </summary>
    public enum DataFileType : byte
    {
        Logs = 0,
        Files = 1,
        JpgDVRData = 2,
        HDVideoDVRData = 3,
        GpsDvrData = 4,
        Jpg = JpgDVRData,
        Images = JpgDVRData,
        Video = HDVideoDVRData,
        Mp4Video = HDVideoDVRData,
        DataFiles = HDVideoDVRData,
        Recordings = HDVideoDVRData,
        GpsLog = GpsDvrData,
        RecordingDataFiles = GpsDvrData,
    }

    public enum CardStatus : byte
    {
        Unmounted = 0,
        Mounted = 1,
        Operational = Mounted,
    }

    public enum AlarmInputStatus : byte
    {
        Off = 0,
        On = 1,
    }

    /// <summary>255 is the unknown state the player starts a stream with.</summary>
    public enum AlarmOutputStatus : byte
    {
        Off = 0,
        On = 1,
        NotApplicable = 255,
    }

    /// <summary>Whether live alarm events are reported; 255 is unknown.</summary>
    public enum AlarmEventStatus : byte
    {
        Off = 0,
        On = 1,
        All = 255,
    }

    /// <summary>255 marks a camera that cannot record.</summary>
    public enum ChannelRecordingStatus : byte
    {
        Off = 0,
        On = 1,
        Error = 2,
        NotApplicable = 255,
        Stopped = Off,
        Recording = On,
    }

    /// <summary>
    /// Event types; on the wire one signed byte. The stream and server events are negative and
    /// the encoder events 1 to 17 share their values with the player's alert kinds.
    /// </summary>
    public enum TriggeredEventTypes
    {
        RecordingState = -4,
        StreamCreate_EncoderConnect = -3,
        StreamShutDown_EncoderDisconnect = -2,
        StreamSource = -1,
        NONE = 0,
        IO = 1,
        Bookmark,
        VMD,
        GPS,
        ONVIF,
        Tamper,
        Hardware,
        Vibration,
        Seismic,
        Pressure,
        Audio,
        Device,
        ConfigurationChange,
        SystemMonitoring,
        Security,
        DiskError,
        Recording = 17,
        NTEN01_AlarmInNo1,
        NTEN01_AlarmInNo2,
        NTEN01_AlarmInNo3,
        NTEN01_AlarmInNo4,
        NTEN01_AlarmOutNo1,
        Other,
    }

    public enum PlaybackMode : byte
    {
        Start = 0,
        OneFrame = 1,
        Stop = 2,
        Pause = 3,
        normal = 4,
    }

    public enum AdvancedPlaybackMode : byte
    {
        Pause = 1,
        FixedPeriodForward = 2,
        FixedPeriodBackward = 3,
    }

    /// <summary>Recording channels are numbered from 1.</summary>
    public enum JpegChannels : byte
    {
        ChannelA = 1,
    }

    public enum MediaPlaybackDirection : byte
    {
        Forward = 1,
    }
}
