/*
 * Carries an XML text from server to client as a 32-bit big-endian byte length followed by its
 * ASCII bytes.
 */
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Server --&gt; Client msg specifying the server configuration
  /// </summary>
  public class ConfigUpdateMsg : CommsMsg, IServerToClientMsg
  {
    public string Xml { get; private set; }

    public ConfigUpdateMsg(string xml)
      : base((byte)ClientMsgType.CONFIG_UPDATE_MSG)
    {
      Xml = xml;
    }

    public ConfigUpdateMsg(BinaryReader reader) : base(reader)
    {
      Xml = Encoding.ASCII.GetString(reader.ReadBytes(
        IPAddress.NetworkToHostOrder(reader.ReadInt32())));
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      BaseGetAsBytes(writer);
      // Null and empty both go out as length 0, so a null Xml comes back as an empty string on the
      // reading side.
      if (string.IsNullOrEmpty(Xml))
      {
        writer.Write(IPAddress.HostToNetworkOrder(0));
        return;
      }
      writer.Write(IPAddress.HostToNetworkOrder(Xml.Length));
      writer.Write(Encoding.ASCII.GetBytes(Xml));
    }

    public override string ToString()
    {
      return string.Format("ConfigUpdateMsg: Xml={0}", Xml);
    }
  }
}
