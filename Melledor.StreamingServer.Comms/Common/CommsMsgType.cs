/*
 * Names the message type byte that CommsMsg writes and reads first on every message. Each value is
 * a fixed wire number, and casting a byte that is not listed gives an unnamed value rather than an
 * error.
 */
namespace Melledor.StreamingServer.Comms.Common
{
    /// <summary>
    /// The message type byte; the values are those of ClientMsgType.
    /// </summary>
    public enum CommsMsgType : byte
    {
        PlayerInfo = 1,
        StreamRequest = 2,
        Error = 3,
        SIInit = 4,
        PlayerReport = 5,
        PacketData = 6,
        WaitingForSource = 7,
        StartStreaming = 9,
        StopStreaming = 10,
        Authenticate = 11,
        StreamsDescribe = 12,
        AvailableStreams = 13,
        StreamInfo = 14,
        IntraRequest = 15,
        RawFrameId = 16,
        Permissions = 17,
        ServerInformation = 18,
        PlayerDataInfo = 20,
        VideoBlogger20 = 50,
        AlertServer = 65,
        ConnectionType = 100,
        ConfigUpdate = 101,
        SetDynamicStream = 102,
        StreamPassThrough = 103,
        PTTInit = 200,
        PTTData = 201,
        PTTRequest = 202,
        PTTStatus = 203,
        /// <summary>
        /// This is the type byte that PassthroughMsg writes, and the second and third bytes then
        /// choose the concrete message.
        /// </summary>
        PassThrough = 254,
    }
}
