/*
 * Client-to-server message that wraps another pass-through message for a named stream. Its body is
 * the stream name in ASCII, a single zero byte, and then the wrapped bytes to the end of the
 * stream. The reader splits on the first zero byte, and the builder constructor requires the
 * wrapped bytes to start with the PASS_THROUGH_V2_MSG type byte.
 */
using System;
using System.IO;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class StreamPassthroughMsg : CommsMsg, IClientToServerMsg
    {
        public String StreamName { get; private set; }
        public byte[] PassThroughBytes { get; private set; }

        public StreamPassthroughMsg(BinaryReader rdr)
            : base(rdr)
        {
            // Everything after the base part is read at once, since the message has no length
            // fields.
            var rem = rdr.ReadBytes((int)(rdr.BaseStream.Length - rdr.BaseStream.Position));
            var nameLength = -1;
            for (int i = 0; i < rem.Length; i++)
            {
                if(rem[i].Equals((byte)0))
                {
                    nameLength = i;
                    break;
                }
            }
            // Both properties stay null unless the name is non-empty and at least one byte follows
            // the terminator. For "cam", a zero and five more bytes, nameLength is 3 and
            // PassThroughBytes gets the last 5 bytes. A body with no zero byte, or one starting
            // with zero, leaves both null.
            if (nameLength > 0 && rem.Length > nameLength + 1)
            {
                StreamName = Encoding.ASCII.GetString(rem, 0, nameLength);
                PassThroughBytes = new byte[rem.Length - (nameLength + 1)];
                Buffer.BlockCopy(rem, nameLength + 1, PassThroughBytes, 0, rem.Length - (nameLength + 1));
            }
        }

        public StreamPassthroughMsg(String streamName, byte[] passThroughBytes)
            : base((byte)ClientMsgType.STREAM_PASS_THROUGH_V2_MSG)
        {
            if (streamName == null) throw new ArgumentNullException("streamName");
            if (passThroughBytes == null) throw new ArgumentNullException("passThroughBytes");
            if (passThroughBytes.Length == 0) throw new ArgumentException("passThroughBytes");
            // The first wrapped byte must be the PASS_THROUGH_V2_MSG code (254), so only that kind
            // of message can be nested.
            if (passThroughBytes[0] != (byte)ClientMsgType.PASS_THROUGH_V2_MSG) throw new ArgumentException("passThroughBytes");
            StreamName = streamName;
            PassThroughBytes = passThroughBytes;
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);
            // A message decoded with null properties is written as the base part alone, which the
            // reader decodes back to null properties.
            if (StreamName != null)
            {
                writer.Write(Encoding.ASCII.GetBytes(StreamName));
                writer.Write((byte)0);
                if (PassThroughBytes != null)
                {
                    writer.Write(PassThroughBytes);
                }
            }
        }

        public override string ToString()
        {
            return $"StreamPassthroughMsg: StreamName={StreamName}, PassthroughByteCount = {(PassThroughBytes != null ? PassThroughBytes.Length : 0)}";
        }
    }
}
