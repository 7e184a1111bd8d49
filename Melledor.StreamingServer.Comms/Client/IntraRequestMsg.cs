/*
 * Client-to-server request with no payload of its own: only the common header is written and read.
 */
using System.IO;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Client --&gt; Server
  /// </summary>
  public class IntraRequestMsg : CommsMsg, IClientToServerMsg
  {
    public IntraRequestMsg(BinaryReader rdr)
      : base(rdr)
    {
    }

    public IntraRequestMsg()
      : base((byte)ClientMsgType.INTRA_REQUEST_MSG)
    {
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
    }

    public override string ToString()
    {
      return "IntraRequestMsg";
    }
  }
}
