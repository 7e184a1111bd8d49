/*
 * Client-to-server message with no fields of its own. Its constructors and WriteBytes all defer to
 * CommsMsg, so the STREAMS_DESCRIBE_MSG type is all it conveys.
 */
using System.IO;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class StreamsDescribeMsg : CommsMsg, IClientToServerMsg
    {
        public StreamsDescribeMsg(BinaryReader rdr)
            : base(rdr)
        {
        }

        public StreamsDescribeMsg()
            : base((byte)ClientMsgType.STREAMS_DESCRIBE_MSG)
        {
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);
        }

        public override string ToString()
        {
            return string.Format("StreamsDescribeMsg");
        }
    }
}
