/*
 * Carries two playback timestamps, last received then last played, as unsigned 32-bit big-endian
 * values after the common header. The same layout is used whichever side sends it.
 */
using System.IO;
using System.Net;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Client --&gt; Server<br />
  /// Server --&gt; Client (for synchronisation of realtime clock)
  /// </summary>
  public class PlayerReportMsg : CommsMsg, IClientToServerMsg, IServerToClientMsg
  {
    public uint LastRecvTimestamp { get; private set; }
    public uint LastPlayedTimestamp { get; private set; }

    public PlayerReportMsg(BinaryReader rdr)
      : base(rdr)
    {
      // LastRecvTimestamp comes first on the wire, matching the order in WriteBytes.
      LastRecvTimestamp = (uint)IPAddress.NetworkToHostOrder(rdr.ReadInt32());
      LastPlayedTimestamp = (uint)IPAddress.NetworkToHostOrder(rdr.ReadInt32());
    }

    public PlayerReportMsg(uint lastReceivedTimestamp, uint lastPlayedTimestamp)
      : base((byte)ClientMsgType.PLAYER_REPORT_MSG)
    {
      LastRecvTimestamp = lastReceivedTimestamp;
      LastPlayedTimestamp = lastPlayedTimestamp;
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
      // Casting to int before the byte swap keeps the bits, so timestamps above int.MaxValue come
      // back unchanged.
      writer.Write(IPAddress.HostToNetworkOrder((int)LastRecvTimestamp));
      writer.Write(IPAddress.HostToNetworkOrder((int)LastPlayedTimestamp));
    }

    public override string ToString()
    {
      return string.Format("PlayerReportMsg: LastRecvTimestamp={0}, LastPlayedTimestamp={1}",
        LastRecvTimestamp, LastPlayedTimestamp);
    }
  }
}
