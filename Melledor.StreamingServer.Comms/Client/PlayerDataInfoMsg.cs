/*
 * Carries two unsigned 32-bit figures, LastIFrameMS then LastFPS, in big-endian order after the
 * common header. The message is marked for both directions, and either side uses this same layout.
 */
using System.IO;
using System.Net;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  public class PlayerDataInfoMsg : CommsMsg, IClientToServerMsg, IServerToClientMsg
  {
    public uint LastIFrameMS { get; private set; }
    public uint LastFPS { get; private set; }

    public PlayerDataInfoMsg(BinaryReader rdr)
      : base(rdr)
    {
      // The int round trip keeps the bit pattern, so the full uint range survives.
      this.LastIFrameMS = (uint)IPAddress.NetworkToHostOrder(rdr.ReadInt32());
      this.LastFPS = (uint)IPAddress.NetworkToHostOrder(rdr.ReadInt32());
    }

    public PlayerDataInfoMsg(uint lastIFrameMS, uint fps)
      : base((byte)ClientMsgType.PLAYER_DATA_INFO_MSG)
    {
      this.LastIFrameMS = lastIFrameMS;
      this.LastFPS = fps;
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
      // The write order must match the read order in the constructor above.
      writer.Write(IPAddress.HostToNetworkOrder((int)LastIFrameMS));
      writer.Write(IPAddress.HostToNetworkOrder((int)LastFPS));
    }

    public override string ToString()
    {
      return string.Format("PlayerDataInfoMsg: LastIFrameMS={0}, LastFPS={1}", this.LastIFrameMS, this.LastFPS);
    }
  }
}
