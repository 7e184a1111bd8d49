/*
 * Client-to-server STOP_STREAMING_MSG with no body of its own. Both constructors and WriteBytes
 * defer entirely to CommsMsg, so the message type set by the parameterless constructor is its
 * whole content.
 */
using System;
using System.IO;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class StopStreamingMsg : CommsMsg, IClientToServerMsg
    {
        public StopStreamingMsg(BinaryReader rdr)
            : base(rdr)
        {
        }

        public StopStreamingMsg()
            : base((byte)ClientMsgType.STOP_STREAMING_MSG)
        {
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);
        }

        public override string ToString()
        {
            return String.Format("StopStreamingMsg");
        }
    }
}
