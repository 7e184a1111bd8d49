using System.IO;

namespace Melledor.StreamingServer.Comms.Common
{
    /// <summary>
    /// Base of every message: the first byte on the wire is the message type, then the body that
    /// each message writes in WriteBytes. The 4-byte length that frames a message on the socket is
    /// not part of these bytes.
    /// </summary>
    public abstract class CommsMsg : ICommsMsg
    {
        public CommsMsgType MsgType { get; private set; }

        protected CommsMsg(byte msgType)
        {
            MsgType = (CommsMsgType)msgType;
        }

        protected CommsMsg(CommsMsgType msgType)
            : this((byte)msgType)
        {
        }

        /// <summary>
        /// Reads the type byte, leaving the reader at the start of the body.
        /// </summary>
        protected CommsMsg(BinaryReader rdr)
        {
            MsgType = (CommsMsgType)rdr.ReadByte();
        }

        public byte[] GetAsBytes()
        {
            using (var ms = new MemoryStream())
            using (var writer = new BinaryWriter(ms))
            {
                WriteBytes(writer);
                writer.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes the common part of every message: the type byte.
        /// </summary>
        protected void BaseGetAsBytes(BinaryWriter writer)
        {
            writer.Write((byte)MsgType);
        }

        protected abstract void WriteBytes(BinaryWriter writer);
    }

    public interface ICommsMsg
    {
        CommsMsgType MsgType { get; }
        byte[] GetAsBytes();
    }

    public interface IClientToServerMsg : ICommsMsg
    {
    }

    public interface IServerToClientMsg : ICommsMsg
    {
    }
}
