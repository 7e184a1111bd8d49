using System;
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.AlertServer
{
    /// <summary>
    /// Server --&gt; Client: a message from the alert server. The player does not read its
    /// contents, so the body is kept as the bytes after the type byte.
    /// </summary>
    public class AlertServerMsg : CommsMsg, IServerToClientMsg
    {
        public byte[] Data { get; private set; }

        public AlertServerMsg(byte[] data) : base(CommsMsgType.AlertServer) { Data = data; }

        /// <summary>
        /// Builds the message from a whole buffer (type byte first); null for a null or empty buffer.
        /// </summary>
        public static AlertServerMsg Create(byte[] b)
        {
            if (b == null || b.Length == 0) return null;
            var data = new byte[b.Length - 1];
            Buffer.BlockCopy(b, 1, data, 0, data.Length);
            return new AlertServerMsg(data);
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            BaseGetAsBytes(writer);
            if (Data != null) writer.Write(Data);
        }
    }
}
