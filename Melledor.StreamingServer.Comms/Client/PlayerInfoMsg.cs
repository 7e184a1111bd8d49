/*
 * Sends a free-form info string from client to server as a 32-bit big-endian length followed by
 * its ASCII bytes.
 */
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Client --&gt; Server
  /// </summary>
  public class PlayerInfoMsg : CommsMsg, IClientToServerMsg
  {
    public string Info { get; private set; }

    public PlayerInfoMsg(BinaryReader rdr)
      : base(rdr)
    {
      var infoLen = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
      Info = Encoding.ASCII.GetString(rdr.ReadBytes(infoLen));
    }

    public PlayerInfoMsg(string info)
      : base((byte)ClientMsgType.PLAYER_INFO_MSG)
    {
      Info = info;
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
      // The prefix counts characters, which for ASCII text equals the byte count the reader passes
      // to ReadBytes.
      writer.Write(IPAddress.HostToNetworkOrder(Info.Length));
      writer.Write(Encoding.ASCII.GetBytes(Info));
    }

    public override string ToString()
    {
      return string.Format("PlayerInfoMsg: Info={0}", Info);
    }
  }
}
