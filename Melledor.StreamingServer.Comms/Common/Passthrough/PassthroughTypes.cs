namespace Melledor.StreamingServer.Comms.Common.Passthrough
{
    /// <summary>
    /// A socket tunnel service as sent in SocketTunnelServicesPtMsgV1: the id is one byte.
    /// </summary>
    public class SocketTunnelService
    {
        public byte ServiceID { get; private set; }
        public byte ServiceType { get; private set; }
        public string ServiceDescription { get; private set; }

        public SocketTunnelService(byte serviceId, byte serviceType, string serviceDescription)
        {
            ServiceID = serviceId;
            ServiceType = serviceType;
            ServiceDescription = serviceDescription;
        }
    }

    /// <summary>
    /// A socket tunnel service as sent in SocketTunnelServicesPtMsgV2: the id is four bytes.
    /// </summary>
    public class SocketTunnelService2
    {
        public int ServiceID { get; private set; }
        public byte ServiceType { get; private set; }
        public string ServiceDescription { get; private set; }

        public SocketTunnelService2(int serviceId, byte serviceType, string serviceDescription)
        {
            ServiceID = serviceId;
            ServiceType = serviceType;
            ServiceDescription = serviceDescription;
        }
    }

    /// <summary>
    /// The player names the software encoder three ways (its GPS file list, the GPS grid and the
    /// GPS download each test one name), so the three share a value.
    /// </summary>
    public enum EncoderType : byte
    {
        Analog,
        IP,
        JPGOverlay,
        SoftwareH264,
        VHost = SoftwareH264,
        _Medialooks = SoftwareH264,
    }

    /// <summary>
    /// NotApplicable (255) is the value of a stream that has reported no encryption status.
    /// </summary>
    public enum EncryptionStatusEnum : byte
    {
        NotSet,
        EncryptionOff,
        EncryptionOn,
        NotApplicable = byte.MaxValue,
    }

    /// <summary>
    /// Push-to-talk state of a stream, carried by PTTStatusMsg. CHECK_USER is the player's own
    /// starting value before any status is known.
    /// </summary>
    public enum PTTStatus : byte
    {
        Unavailable,
        Idle,
        Speaking,
        Listening,
        CHECK_USER = byte.MaxValue,
    }
}
