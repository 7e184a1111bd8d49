/*
 * Carries one data packet for a stream from server to client: a stream id byte, a 32-bit timestamp
 * and a length-prefixed byte array, with the numbers in big-endian order.
 */
using System.IO;
using System.Net;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Server --&gt; Client
  /// </summary>
  public class PacketDataMsg : CommsMsg, IServerToClientMsg
  {
    public byte StreamId { get; private set; }
    public uint Timestamp { get; private set; }
    public byte[] Data { get; private set; }

    public PacketDataMsg(byte streamId, uint timestamp, byte[] data)
      : base((byte)ClientMsgType.PACKET_DATA_MSG)
    {
      StreamId = streamId;
      Data = data;
      Timestamp = timestamp;
    }

    public PacketDataMsg(BinaryReader rdr)
      : base(rdr)
    {
      StreamId = rdr.ReadByte();
      // The unsigned timestamp passes through an int cast that keeps its bits, so values above
      // int.MaxValue round-trip unchanged.
      Timestamp = (uint)IPAddress.NetworkToHostOrder(rdr.ReadInt32());
      var dataLen = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
      // If the buffer ends early, ReadBytes returns fewer bytes than dataLen instead of throwing.
      Data = rdr.ReadBytes(dataLen);
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
      writer.Write(StreamId);
      writer.Write(IPAddress.HostToNetworkOrder((int)Timestamp));
      writer.Write(IPAddress.HostToNetworkOrder(Data.Length));
      writer.Write(Data);
    }

    public override string ToString()
    {
      // The byte at index 4 is shown only when Data holds more than four bytes, which keeps the
      // index in range.
      return string.Format("PacketDataMsg: Stream={0}, Timestamp={1}, DataLen={2}{3}",
        StreamId, Timestamp, Data.Length, 
        Data.Length > 4 ? string.Format(" Type=0x{0:X}", Data[4]) : string.Empty);
    }
  }
}
