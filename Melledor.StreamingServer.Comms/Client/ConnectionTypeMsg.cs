/*
 * Sends the client's connection type to the server as a single byte after the common header.
 */
using System;
using System.IO;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Client --&gt; Server
  /// </summary>
  public class ConnectionTypeMsg : CommsMsg, IClientToServerMsg
  {
    public ConnectionType ConnectionType { get; private set; }

    public ConnectionTypeMsg(ConnectionType connectionType)
      : base((byte)ClientMsgType.CONNECTION_TYPE_MSG)
    {
      ConnectionType = connectionType;
    }

    public ConnectionTypeMsg(BinaryReader reader)
      : base(reader)
    {
      // Any byte value is accepted and cast without checking that it names a defined
      // ConnectionType.
      ConnectionType = (ConnectionType)reader.ReadByte();
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      BaseGetAsBytes(writer);
      // Only the low byte of the enum value is sent, so its values must stay within 0–255 to
      // round-trip.
      writer.Write((Byte)ConnectionType);
    }

    public override string ToString()
    {
      return string.Format("ConnectionTypeMsg: ConnectionType={0}", ConnectionType);
    }
  }

}
