using System.Collections.Generic;
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.Passthrough
{
    /// <summary>
    /// Client --&gt; Server: asks the encoder of the stream for a snapshot; answered by
    /// SnapshotResPtMsgV2.
    /// </summary>
    public class SnapshotReqPtMsgV2 : PassthroughMsg
    {
        public SnapshotReqPtMsgV2(string streamName)
            : base(PassthroughType.SnapshotReq, 2, streamName)
        {
        }

        internal SnapshotReqPtMsgV2(BinaryReader rdr) : base(rdr) { }

        protected override void WriteBody(BinaryWriter writer) { }
    }

    /// <summary>
    /// Server --&gt; Client: a snapshot image (JPEG bytes) taken by the encoder.
    /// </summary>
    public class SnapshotResPtMsgV2 : PassthroughMsg
    {
        public byte[] ImageBytes { get; private set; }

        public SnapshotResPtMsgV2(string streamName, byte[] imageBytes)
            : base(PassthroughType.SnapshotRes, 2, streamName)
        {
            ImageBytes = imageBytes;
        }

        internal SnapshotResPtMsgV2(BinaryReader rdr) : base(rdr) { ImageBytes = ReadBlock(rdr); }

        protected override void WriteBody(BinaryWriter writer) { WriteBlock(writer, ImageBytes); }
    }

    /// <summary>
    /// Server --&gt; Client: the kind of encoder behind a stream.
    /// </summary>
    public class EncoderTypePtMsgV1 : PassthroughMsg
    {
        public EncoderType EncoderType { get; private set; }

        public EncoderTypePtMsgV1(string streamName, EncoderType encoderType)
            : base(PassthroughType.EncoderType, 1, streamName)
        {
            EncoderType = encoderType;
        }

        internal EncoderTypePtMsgV1(BinaryReader rdr) : base(rdr) { EncoderType = (EncoderType)rdr.ReadByte(); }

        protected override void WriteBody(BinaryWriter writer) { writer.Write((byte)EncoderType); }
    }

    /// <summary>
    /// Client --&gt; Server sets encryption on or off; Server --&gt; Client reports the status and the
    /// public key file in use (empty when no key is set).
    /// </summary>
    public class EncryptionStatusOrSetMsgV2 : PassthroughMsg
    {
        public EncryptionStatusEnum Status { get; private set; }
        public string PublicKeyFileName { get; private set; }

        public EncryptionStatusOrSetMsgV2(string streamName, EncryptionStatusEnum status, string publicKeyFileName)
            : base(PassthroughType.EncryptionStatus, 2, streamName)
        {
            Status = status;
            PublicKeyFileName = publicKeyFileName;
        }

        internal EncryptionStatusOrSetMsgV2(BinaryReader rdr)
            : base(rdr)
        {
            Status = (EncryptionStatusEnum)rdr.ReadByte();
            PublicKeyFileName = ReadText(rdr);
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)Status);
            WriteText(writer, PublicKeyFileName);
        }
    }

    /// <summary>
    /// Server --&gt; Client: the socket tunnel services of an encoder, version 1 (one-byte ids).
    /// </summary>
    public class SocketTunnelServicesPtMsgV1 : PassthroughMsg
    {
        public List<SocketTunnelService> Services { get; private set; }

        public SocketTunnelServicesPtMsgV1(string streamName, List<SocketTunnelService> services)
            : base(PassthroughType.SocketTunnelServices, 1, streamName)
        {
            Services = services;
        }

        internal SocketTunnelServicesPtMsgV1(BinaryReader rdr)
            : base(rdr)
        {
            Services = new List<SocketTunnelService>();
            for (int i = ReadInt(rdr); i > 0; i--)
                Services.Add(new SocketTunnelService(rdr.ReadByte(), rdr.ReadByte(), ReadText(rdr)));
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            WriteInt(writer, Services.Count);
            foreach (var s in Services)
            {
                writer.Write(s.ServiceID);
                writer.Write(s.ServiceType);
                WriteText(writer, s.ServiceDescription);
            }
        }
    }

    /// <summary>
    /// Server --&gt; Client: the socket tunnel services of an encoder, version 2 (four-byte ids).
    /// </summary>
    public class SocketTunnelServicesPtMsgV2 : PassthroughMsg
    {
        public List<SocketTunnelService2> Services { get; private set; }

        public SocketTunnelServicesPtMsgV2(string streamName, List<SocketTunnelService2> services)
            : base(PassthroughType.SocketTunnelServices, 2, streamName)
        {
            Services = services;
        }

        internal SocketTunnelServicesPtMsgV2(BinaryReader rdr)
            : base(rdr)
        {
            Services = new List<SocketTunnelService2>();
            for (int i = ReadInt(rdr); i > 0; i--)
                Services.Add(new SocketTunnelService2(ReadInt(rdr), rdr.ReadByte(), ReadText(rdr)));
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            WriteInt(writer, Services.Count);
            foreach (var s in Services)
            {
                WriteInt(writer, s.ServiceID);
                writer.Write(s.ServiceType);
                WriteText(writer, s.ServiceDescription);
            }
        }
    }

    /// <summary>
    /// Client &lt;--&gt; Server: bytes of a socket tunnel message in the version 1 format.
    /// </summary>
    public class SocketBytesPtMsgV1 : PassthroughMsg
    {
        public byte[] SocketBytes { get; private set; }

        public SocketBytesPtMsgV1(string streamName, byte[] socketBytes)
            : base(PassthroughType.SocketBytesMsg, 1, streamName)
        {
            SocketBytes = socketBytes;
        }

        internal SocketBytesPtMsgV1(BinaryReader rdr) : base(rdr) { SocketBytes = ReadBlock(rdr); }

        protected override void WriteBody(BinaryWriter writer) { WriteBlock(writer, SocketBytes); }
    }

    /// <summary>
    /// Client &lt;--&gt; Server: bytes of a socket tunnel message in the version 2 format.
    /// </summary>
    public class SocketBytesPtMsgV2 : PassthroughMsg
    {
        public byte[] SocketBytes { get; private set; }

        public SocketBytesPtMsgV2(string streamName, byte[] socketBytes)
            : base(PassthroughType.SocketBytesMsg, 2, streamName)
        {
            SocketBytes = socketBytes;
        }

        internal SocketBytesPtMsgV2(BinaryReader rdr) : base(rdr) { SocketBytes = ReadBlock(rdr); }

        protected override void WriteBody(BinaryWriter writer) { WriteBlock(writer, SocketBytes); }
    }
}
