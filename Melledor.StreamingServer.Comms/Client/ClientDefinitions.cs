/*
 * Defines the numeric codes for the client protocol. ClientMsgType supplies the one-byte type that
 * each message class passes to its CommsMsg base. ConnectionType lists kinds of connection as byte
 * values, and ErrorMsgCodes lists error reasons. Message types fall into numbered groups, and some
 * numbers such as 8 and 19 are unassigned.
 */
namespace Melledor.StreamingServer.Comms.Client
{
    public enum ClientMsgType : byte
    {
        PLAYER_INFO_MSG = 1,
        STREAM_REQUEST_MSG = 2,
        ERROR_MSG = 3,
        SI_INIT_MSG = 4,
        PLAYER_REPORT_MSG = 5,
        PACKET_DATA_MSG = 6,
        WAITING_FOR_SOURCE_MSG = 7,
        START_STREAMING_MSG = 9,
        STOP_STREAMING_MSG = 10,
        AUTHENTICATE_MSG = 11,
        STREAMS_DESCRIBE_MSG = 12,
        AVAILABLE_STREAMS_MSG = 13,
        STREAM_INFO_MSG = 14,
        INTRA_REQUEST_MSG = 15,
        RAW_FRAMEID_MSG = 16,
        PERMISSIONS_MSG = 17,
        SERVER_INFO_MSG = 18,
        PLAYER_DATA_INFO_MSG = 20,
        VB20_MSG = 50,
        ALERT_SERVER_MSG = 65,

        CONNECTION_TYPE_MSG = 100,
        CONFIG_UPDATE_MSG = 101,
        SET_DYNAMIC_STREAM_MSG = 102,
        STREAM_PASS_THROUGH_V2_MSG = 103,

        PTT_INIT_MSG = 200,
        PTT_DATA_MSG = 201,
        PTT_REQUEST_MSG = 202,
        PTT_STATUS_MSG = 203,

        PASS_THROUGH_V2_MSG = 254,
    }

    /// <summary>
    /// Members after None take consecutive values, so Player is 1 and WebVideo is 12, each fitting
    /// in one byte.
    /// </summary>
    public enum ConnectionType : byte
    {
        None = 0,
        Player,
        Manager,
        PTZPassthrough,
        AndroidView,
        RTSPProxy,
        SocketPassthrough,
        MonitorClient,
        RTSP,
        Onvifcontrol,
        WebControl,
        WebAdvancedControl,
        WebVideo
    }

    /// <summary>
    /// With no explicit values on this int enum, SourceDoesNotExist is 0 and NoFreeLicences is 4.
    /// </summary>
    public enum ErrorMsgCodes
    {
        SourceDoesNotExist,
        SourceConnectRefused,
        AuthFailed,
        InvalidLicence,
        NoFreeLicences
    }
}
