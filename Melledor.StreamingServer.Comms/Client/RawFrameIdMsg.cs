/*
 * Gives the client the frame id that goes with a stream and timestamp: one stream id byte, then
 * the timestamp and the frame id as 32-bit big-endian values.
 */
using System.IO;
using System.Net;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  public class RawFrameIdMsg : CommsMsg, IServerToClientMsg
  {
    public RawFrameIdMsg(BinaryReader reader)
        : base(reader)
    {
      StreamId = reader.ReadByte();
      TimeStamp = (uint)IPAddress.NetworkToHostOrder(reader.ReadInt32());
      FrameId = IPAddress.NetworkToHostOrder(reader.ReadInt32());
    }

    public RawFrameIdMsg(byte streamId, uint timestamp, int frameId)
        : base((byte)ClientMsgType.RAW_FRAMEID_MSG)
    {
      StreamId = streamId;
      TimeStamp = timestamp;
      FrameId = frameId;
    }

    /// <summary>
    /// StreamId and FrameId can be changed after construction but TimeStamp cannot; WriteBytes
    /// sends the current values.
    /// </summary>
    public byte StreamId { get; set; }
    public uint TimeStamp { get; private set; }
    public int FrameId { get; set; }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
      writer.Write(StreamId);
      writer.Write(IPAddress.HostToNetworkOrder((int)TimeStamp));
      // FrameId is signed and sent as it is, so negative ids round-trip too.
      writer.Write(IPAddress.HostToNetworkOrder(FrameId));
    }

    public override string ToString()
    {
      return string.Format("RawFrameIdMsg: StreamId={0}, TimeStamp={1}, FrameId={2}",
        this.StreamId, this.TimeStamp, this.FrameId);
    }
  }
}
