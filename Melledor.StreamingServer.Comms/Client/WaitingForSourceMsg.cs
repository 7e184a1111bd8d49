/*
 * Server-to-client message with no fields of its own. Its constructors and WriteBytes all defer to
 * CommsMsg, so the WAITING_FOR_SOURCE_MSG type is its whole content.
 */
using System.IO;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class WaitingForSourceMsg : CommsMsg, IServerToClientMsg
    {
        public WaitingForSourceMsg()
            : base((byte)ClientMsgType.WAITING_FOR_SOURCE_MSG)
        {
        }

        public WaitingForSourceMsg(BinaryReader rdr)
            : base(rdr)
        {
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);
        }

        public override string ToString()
        {
            return string.Format("WaitingForSourceMsg");
        }
    }
}
