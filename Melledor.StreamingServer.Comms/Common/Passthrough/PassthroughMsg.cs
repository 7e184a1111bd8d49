/*
 * Defines the shared frame of pass-through messages and the factory that parses them. To write
 * one, CommsMsg.GetAsBytes calls WriteBytes, which writes the header and then each subclass's
 * WriteBody. To read one, ClientCreate peeks at the second and third bytes to pick a subclass.
 * That subclass's reader constructor parses the header through the base constructors and then
 * reads its own fields. The static helpers set the big-endian integer and length-prefixed block
 * format that every body uses, so each subclass's reader must consume fields in the order its
 * WriteBody writes them.
 */
using System.IO;
using System.Net;
using System.Text;

namespace Melledor.StreamingServer.Comms.Common.Passthrough
{
    /// <summary>
    /// Client &lt;--&gt; Server. Layout: type byte 254, PassthroughType byte, Version byte, stream name,
    /// then the body of the particular message. Strings and byte blocks are a 4-byte big-endian
    /// length then the bytes (strings as UTF-8).
    /// </summary>
    public abstract class PassthroughMsg : CommsMsg, IClientToServerMsg, IServerToClientMsg
    {
        public PassthroughType PassthroughType { get; private set; }
        public byte Version { get; private set; }
        public string StreamName { get; private set; }

        protected PassthroughMsg(PassthroughType passthroughType, byte version, string streamName)
            : base(CommsMsgType.PassThrough)
        {
            PassthroughType = passthroughType;
            Version = version;
            StreamName = streamName;
        }

        protected PassthroughMsg(BinaryReader rdr)
            : base(rdr)
        {
            // This runs after CommsMsg has taken the type byte, so its order must match
            // WriteBytes: kind, then version, then stream name.
            PassthroughType = (PassthroughType)rdr.ReadByte();
            Version = rdr.ReadByte();
            StreamName = ReadText(rdr);
        }

        /// <summary>
        /// Builds the message from a whole buffer (type byte first). Returns null for a buffer too
        /// short for the header or an unknown type/version; a truncated body throws.
        /// </summary>
        public static PassthroughMsg ClientCreate(byte[] b)
        {
            // Three bytes cover the type, kind and version peeked at below. The stream name is not
            // checked here, so a buffer of exactly three bytes passes this test and then throws
            // EndOfStreamException when ReadText reads the length.
            if (b == null || b.Length < 3) return null;
            using (var rdr = new BinaryReader(new MemoryStream(b)))
            {
                // Reads the kind and version straight from the array without moving the reader,
                // which stays at position 0 so the chosen constructor reads the type byte itself.
                // A known kind with another version, such as SnapshotReq version 1, falls to
                // default and gives null.
                switch (((PassthroughType)b[1], b[2]))
                {
                    case (PassthroughType.SnapshotReq, 2): return new SnapshotReqPtMsgV2(rdr);
                    case (PassthroughType.SnapshotRes, 2): return new SnapshotResPtMsgV2(rdr);
                    case (PassthroughType.EncoderType, 1): return new EncoderTypePtMsgV1(rdr);
                    case (PassthroughType.EncryptionStatus, 2): return new EncryptionStatusOrSetMsgV2(rdr);
                    case (PassthroughType.SocketTunnelServices, 1): return new SocketTunnelServicesPtMsgV1(rdr);
                    case (PassthroughType.SocketTunnelServices, 2): return new SocketTunnelServicesPtMsgV2(rdr);
                    case (PassthroughType.SocketBytesMsg, 1): return new SocketBytesPtMsgV1(rdr);
                    case (PassthroughType.SocketBytesMsg, 2): return new SocketBytesPtMsgV2(rdr);
                    default: return null;
                }
            }
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            BaseGetAsBytes(writer);
            writer.Write((byte)PassthroughType);
            writer.Write(Version);
            WriteText(writer, StreamName);
            WriteBody(writer);
        }

        protected abstract void WriteBody(BinaryWriter writer);

        protected static int ReadInt(BinaryReader rdr) => IPAddress.NetworkToHostOrder(rdr.ReadInt32());

        protected static void WriteInt(BinaryWriter writer, int value) => writer.Write(IPAddress.HostToNetworkOrder(value));

        protected static byte[] ReadBlock(BinaryReader rdr)
        {
            int len = ReadInt(rdr);
            // Checks the length against the bytes left, so a corrupt prefix fails here. For
            // example, a length of 10 with 4 bytes left throws instead of returning a 4-byte
            // array.
            if (len < 0 || len > rdr.BaseStream.Length - rdr.BaseStream.Position)
                throw new InvalidDataException("Bad field length in PassthroughMsg.");
            return rdr.ReadBytes(len);
        }

        /// <summary>
        /// A null block is written as length 0 and reads back empty.
        /// </summary>
        protected static void WriteBlock(BinaryWriter writer, byte[] bytes)
        {
            WriteInt(writer, bytes?.Length ?? 0);
            if (bytes != null) writer.Write(bytes);
        }

        protected static string ReadText(BinaryReader rdr) => Encoding.UTF8.GetString(ReadBlock(rdr));

        protected static void WriteText(BinaryWriter writer, string text) => WriteBlock(writer, text == null ? null : Encoding.UTF8.GetBytes(text));

        public override string ToString()
        {
            return $"{GetType().Name}: StreamName={StreamName}";
        }
    }

    public enum PassthroughType : byte
    {
        SnapshotRes = 1,
        EncoderType = 2,
        EncryptionStatus = 3,
        SocketTunnelServices = 4,
        SocketBytesMsg = 5,
        SnapshotReq = 6,
    }
}
