/*
 * Client-to-server request naming a source as an ASCII string, with a RequireStartStreaming flag.
 * After the base part comes one flag byte, then a big-endian 32-bit length, then the source bytes.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class StreamRequestMsg : CommsMsg, IClientToServerMsg
    {
        public bool RequireStartStreaming { get; private set; }
        public string Source { get; private set; }

        public StreamRequestMsg(BinaryReader rdr)
            : base(rdr)
        {
            // Only the value 1 counts as true, and WriteBytes writes 1 or 0.
            RequireStartStreaming = rdr.ReadByte() == 1;
            var length = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
            Source = Encoding.ASCII.GetString(rdr.ReadBytes(LimitToRemaining(rdr, length)));
        }

        /// <summary>
        /// A negative length throws InvalidDataException; otherwise the length is capped at the
        /// bytes left, so a truncated source comes back short rather than failing.
        /// </summary>
        private static int LimitToRemaining(BinaryReader rdr, int length)
        {
            if (length < 0)
                throw new InvalidDataException("Invalid source length.");
            long remaining = Math.Max(0L, rdr.BaseStream.Length - rdr.BaseStream.Position);
            return (int)Math.Min((long)length, remaining);
        }

        public StreamRequestMsg(string source, bool requireStartStreaming)
            : base((byte)ClientMsgType.STREAM_REQUEST_MSG)
        {
            Source = source;
            RequireStartStreaming = requireStartStreaming;
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);
            writer.Write((byte)(RequireStartStreaming ? 1 : 0));
            // Source must be non-null here, since its Length is read without a check.
            writer.Write(IPAddress.HostToNetworkOrder(Source.Length));
            writer.Write(Encoding.ASCII.GetBytes(Source));
        }

        public override string ToString()
        {
            return string.Format("StreamRequestMsg: Source={0}, RequireStartStreaming={1}", Source, RequireStartStreaming);
        }
    }
}
