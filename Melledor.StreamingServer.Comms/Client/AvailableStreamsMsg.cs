/*
 * Carries a list of streams, each with a name, a source and an online flag, from server to client.
 * On the wire it is a byte count, then that many length-prefixed ASCII name/source pairs, then one
 * online byte per entry. Lists longer than 255 spill into a second block: a 32-bit count followed
 * by the same pairs-then-flags layout. The reading constructor looks for that block only when the
 * first count is exactly 255 and bytes remain. Writer and reader must keep the same field order,
 * since nothing in the stream marks where one block ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Mutable entry; the reading constructor creates each one with Online false and sets the flag in
  /// a later pass.
  /// </summary>
  public class StreamStatus
  {
    public StreamStatus(string name, string source, bool online)
    {
      Name = name;
      Source = source;
      Online = online;
    }
    public string Name { get; set; }
    public string Source { get; set; }
    public bool Online { get; set; }
  }

  public class AvailableStreamsMsg : CommsMsg, IServerToClientMsg
  {
    public List<StreamStatus> Streams { get; private set; }

    public AvailableStreamsMsg(List<StreamStatus> streams)
      : base((byte)ClientMsgType.AVAILABLE_STREAMS_MSG)
    {
      Streams = streams;
    }

    public AvailableStreamsMsg(BinaryReader rdr) : base(rdr)
    {
      Streams = new List<StreamStatus>();

      // A single byte caps this block at 255 entries; for example, 300 streams arrive as 255 here
      // plus 45 in the extra block.
      byte streamCount = rdr.ReadByte();
      for (byte i = 0; i < streamCount; i++)
      {
        // Each length is a 32-bit big-endian byte count, and the bytes are decoded as ASCII.
        var strLength = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
        var name = Encoding.ASCII.GetString(rdr.ReadBytes(strLength));

        var srcLength = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
        var source = Encoding.ASCII.GetString(rdr.ReadBytes(srcLength));
        
        Streams.Add(new StreamStatus(name, source, false));
      }

      // The online flags are read only if at least one byte per stream remains; otherwise every
      // entry keeps Online false.
      if (rdr.BaseStream.Position + streamCount <= rdr.BaseStream.Length)
      {
        for (int i = 0; i < streamCount; i++)
        {
          Streams[i].Online = rdr.ReadByte() > 0;
        }
      }

      // Extra streams
      if (streamCount == 255 && rdr.BaseStream.Position != rdr.BaseStream.Length)
      {
        // A failure while reading the extra block is swallowed, so entries added before it stay in
        // the list with Online false and construction still succeeds.
        try
        {
          // This count is read in BinaryWriter's native byte order with no network-order
          // conversion, matching how WriteBytes writes it.
          int extraStreams = rdr.ReadInt32();
          for (int i = 0; i < extraStreams; i++)
          {
            var strLength = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
            var name = Encoding.ASCII.GetString(rdr.ReadBytes(strLength));

            var srcLength = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
            var source = Encoding.ASCII.GetString(rdr.ReadBytes(srcLength));

            Streams.Add(new StreamStatus(name, source, false));
          }

          for (int i = 0; i < extraStreams; i++)
          {
            // Extra entries follow the first 255 in Streams, hence the offset.
            Streams[i + 255].Online = rdr.ReadByte() > 0;
          }
        }
        catch (Exception) { }
      }
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);

      // For 300 streams, extraStreams is 45 and streamCount is 255. For 255 or fewer, extraStreams
      // is 0 and no extra block is written, so a list of exactly 255 ends after its flags and the
      // reader skips the extra block.
      int extraStreams = 0;
      if (Streams.Count > 255)
      {
        extraStreams = Streams.Count - 255;
      }

      int streamCount = Streams.Count - extraStreams;

      writer.Write((byte)streamCount);
      for (var i = 0; i < streamCount; i++)
      {
        var stream = Streams[i];
        writer.Write(IPAddress.HostToNetworkOrder(stream.Name.Length));
        writer.Write(Encoding.ASCII.GetBytes(stream.Name));
        writer.Write(IPAddress.HostToNetworkOrder(stream.Source.Length));
        writer.Write(Encoding.ASCII.GetBytes(stream.Source));
      }

      for (var i = 0; i < streamCount; i++)
      {
        var stream = Streams[i];
        writer.Write((byte)(stream.Online ? 1 : 0));
      }

      if (extraStreams > 0)
      {
        // Written without HostToNetworkOrder, unlike the length fields; the reading constructor
        // depends on that.
        writer.Write(extraStreams);
        for (var i = 0; i < extraStreams; i++)
        {
          var stream = Streams[i + 255];
          writer.Write(IPAddress.HostToNetworkOrder(stream.Name.Length));
          writer.Write(Encoding.ASCII.GetBytes(stream.Name));
          writer.Write(IPAddress.HostToNetworkOrder(stream.Source.Length));
          writer.Write(Encoding.ASCII.GetBytes(stream.Source));
        }

        for (var i = 0; i < extraStreams; i++)
        {
          var stream = Streams[i + 255];
          writer.Write((byte)(stream.Online ? 1 : 0));
        }
      }
    }

    public override string ToString()
    {
      var result = new StringBuilder("AvailableStreamsMsg: Count=");
      result.Append(Streams.Count);
      foreach (var stream in Streams)
      {
        result.Append(", ");
        result.Append(stream.Name);
        result.Append("=");
        result.Append(stream.Online);
      }
      return result.ToString();
    }
  }
}
