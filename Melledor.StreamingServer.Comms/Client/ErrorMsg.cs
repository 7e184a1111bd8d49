/*
 * Sends an error code and its text from server to client: the code as a 32-bit big-endian int,
 * then a length-prefixed ASCII message. The sending side derives the text from the code, while the
 * receiving side keeps whatever text arrives.
 */
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Server --&gt; Client
  /// </summary>
  public class ErrorMsg : CommsMsg, IServerToClientMsg
  {
    public string Msg { get; private set; }
    public ErrorMsgCodes ErrorCode { get; private set; }

    public ErrorMsg(ErrorMsgCodes errorCode)
      : base((byte)ClientMsgType.ERROR_MSG)
    {
      ErrorCode = errorCode;
      // The text is fixed here, and both properties have private setters, so they stay consistent
      // for messages built on this side.
      Msg = ErrorcodeToString(errorCode);
    }

    public ErrorMsg(BinaryReader rdr)
      : base(rdr)
    {
      ErrorCode = (ErrorMsgCodes)IPAddress.NetworkToHostOrder(rdr.ReadInt32());
      var msgLen = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
      Msg = Encoding.ASCII.GetString(rdr.ReadBytes(msgLen));
    }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
      writer.Write(IPAddress.HostToNetworkOrder((int)ErrorCode));
      writer.Write(IPAddress.HostToNetworkOrder(Msg.Length));
      writer.Write(Encoding.ASCII.GetBytes(Msg));
    }

    public override string ToString()
    {
      // Only the code is shown, not the text.
      return string.Format("ErrorMsg: ErrorCode={0}", ErrorCode);
    }

    /// <summary>
    /// Any code without a case here maps to "Unknown Error".
    /// </summary>
    private static string ErrorcodeToString(ErrorMsgCodes code)
    {
      var msg = "Unknown Error";

      switch (code)
      {
        case ErrorMsgCodes.AuthFailed:
          msg = "Authentication Failed";
          break;
        case ErrorMsgCodes.SourceConnectRefused:
          msg = "Source connection refused";
          break;
        case ErrorMsgCodes.SourceDoesNotExist:
          msg = "Source does not exist";
          break;

        case ErrorMsgCodes.InvalidLicence:
          msg = "Invalid licence";
          break;
      }

      return msg;
    }
  }
}
