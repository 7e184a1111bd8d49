/*
 * Turns a received byte array into the matching message object, choosing the type from the first
 * byte and passing a reader over the whole buffer to that type's reading constructor. Passthrough,
 * VB20 and alert-server messages instead get the raw array through their own static factories. An
 * unrecognised type byte gives a null result. Any exception while decoding is logged with a hex
 * dump of the input and also gives null, so callers must check for null rather than catch
 * exceptions.
 */
using System;
using System.IO;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.AlertServer;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.PTT;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace Melledor.StreamingServer.Comms.Client
{
  public class ClientMsg
  {
    /// <summary>
    /// Private constructor, so the class is used only through the static Create.
    /// </summary>
    private ClientMsg() { }

    public static CommsMsg Create(byte[] b)
    {
      CommsMsg msg = null;
      try
      {
        // A null or empty array throws here and lands in the catch below.
        var msgType = (ClientMsgType) b[0];
        // The reader starts at offset 0, so each reading constructor begins at the type byte, not
        // just after it.
        using (var ms = new MemoryStream(b))
        using (var rdr = new BinaryReader(ms))
        {
          switch (msgType)
          {
            case ClientMsgType.PLAYER_INFO_MSG:
              msg = new PlayerInfoMsg(rdr);
              break;
            case ClientMsgType.STREAM_REQUEST_MSG:
              msg = new StreamRequestMsg(rdr);
              break;
            case ClientMsgType.ERROR_MSG:
              msg = new ErrorMsg(rdr);
              break;
            case ClientMsgType.SI_INIT_MSG:
              msg = new SIInitMsg(rdr);
              break;
            case ClientMsgType.PLAYER_REPORT_MSG:
              msg = new PlayerReportMsg(rdr);
              break;
            case ClientMsgType.PACKET_DATA_MSG:
              msg = new PacketDataMsg(rdr);
              break;
            case ClientMsgType.WAITING_FOR_SOURCE_MSG:
              // This message has no fields to read, so the reader is not passed.
              msg = new WaitingForSourceMsg();
              break;
            case ClientMsgType.STREAM_INFO_MSG:
              msg = new StreamInfoMsg(rdr);
              break;
            case ClientMsgType.START_STREAMING_MSG:
              msg = new StartStreamingMsg(rdr);
              break;
            case ClientMsgType.STOP_STREAMING_MSG:
              msg = new StopStreamingMsg(rdr);
              break;
            case ClientMsgType.AUTHENTICATE_MSG:
              msg = new AuthenticateMsg(rdr);
              break;
            case ClientMsgType.STREAMS_DESCRIBE_MSG:
              msg = new StreamsDescribeMsg(rdr);
              break;
            case ClientMsgType.AVAILABLE_STREAMS_MSG:
              msg = new AvailableStreamsMsg(rdr);
              break;
            case ClientMsgType.INTRA_REQUEST_MSG:
              msg = new IntraRequestMsg(rdr);
              break;
            case ClientMsgType.RAW_FRAMEID_MSG:
              msg = new RawFrameIdMsg(rdr);
              break;
            case ClientMsgType.PERMISSIONS_MSG:
              msg = new PermissionsMsg(rdr);
              break;
            case ClientMsgType.CONNECTION_TYPE_MSG:
              msg = new ConnectionTypeMsg(rdr);
              break;
            case ClientMsgType.CONFIG_UPDATE_MSG:
              msg = new ConfigUpdateMsg(rdr);
              break;
            case ClientMsgType.SET_DYNAMIC_STREAM_MSG:
              msg = new SetDynamicStreamMsg(rdr);
              break;
            case ClientMsgType.PTT_INIT_MSG:
              msg = new PTTInitMsg(rdr);
              break;
            case ClientMsgType.PTT_DATA_MSG:
              msg = new PTTDataMsg(rdr);
              break;
            case ClientMsgType.PTT_REQUEST_MSG:
              msg = new PTTRequestMsg(rdr);
              break;
            case ClientMsgType.PTT_STATUS_MSG:
              msg = new PTTStatusMsg(rdr);
              break;
            case ClientMsgType.STREAM_PASS_THROUGH_V2_MSG:
              msg = new StreamPassthroughMsg(rdr);
              break;
            case ClientMsgType.PASS_THROUGH_V2_MSG:
              // These three parse from the raw array rather than from the shared reader.
              msg = PassthroughMsg.ClientCreate(b);
              break;
            case ClientMsgType.VB20_MSG:
              msg = VB20Msg.ClientCreate(b);
              break;
            case ClientMsgType.ALERT_SERVER_MSG:
              msg = AlertServerMsg.Create(b);
              break;

            case ClientMsgType.SERVER_INFO_MSG:
              msg = new ServerInformationMsg(rdr);
              break;
            case ClientMsgType.PLAYER_DATA_INFO_MSG:
              msg = new PlayerDataInfoMsg(rdr);
              break;
            // An unknown type byte falls through with msg still null, and nothing is logged for
            // it.
            default:
              break;
          }
        }
      }
      catch (Exception ex)
      {
        // Truncated input ends up here, for example as an end-of-stream error from ReadInt32; the
        // log line carries the exception text and the bytes in dashed hex form.
        System.Diagnostics.Trace.TraceError("ClientMsg.Create failed: {0}{1}{2}", 
          ex.Message, Environment.NewLine, b == null? "(null)":BitConverter.ToString(b));
        msg = null;
      }
      return msg;
    }

  }
}
