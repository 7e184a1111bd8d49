using System.IO;
using Melledor.StreamingServer.Comms.Common.Passthrough;

namespace Melledor.StreamingServer.Comms.Common.PTT
{
    /// <summary>
    /// Server --&gt; Client: push-to-talk is available on the stream, with the speex codec (band
    /// mode) its audio uses.
    /// </summary>
    public class PTTInitMsg : CommsMsg, IServerToClientMsg
    {
        public byte Codec { get; private set; }

        public PTTInitMsg(byte codec) : base(CommsMsgType.PTTInit) { Codec = codec; }

        public PTTInitMsg(BinaryReader rdr) : base(rdr) { Codec = rdr.ReadByte(); }

        protected override void WriteBytes(BinaryWriter writer)
        {
            BaseGetAsBytes(writer);
            writer.Write(Codec);
        }
    }

    /// <summary>
    /// Client &lt;--&gt; Server: encoded audio; the body is the audio bytes to the end of the message.
    /// </summary>
    public class PTTDataMsg : CommsMsg, IClientToServerMsg, IServerToClientMsg
    {
        public byte[] Data { get; private set; }

        public PTTDataMsg(byte[] data) : base(CommsMsgType.PTTData) { Data = data; }

        public PTTDataMsg(BinaryReader rdr)
            : base(rdr)
        {
            Data = rdr.ReadBytes((int)(rdr.BaseStream.Length - rdr.BaseStream.Position));
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            BaseGetAsBytes(writer);
            if (Data != null) writer.Write(Data);
        }
    }

    /// <summary>
    /// Client --&gt; Server: asks to start (true) or stop (false) speaking.
    /// </summary>
    public class PTTRequestMsg : CommsMsg, IClientToServerMsg
    {
        public bool Start { get; private set; }

        public PTTRequestMsg(bool start) : base(CommsMsgType.PTTRequest) { Start = start; }

        public PTTRequestMsg(BinaryReader rdr) : base(rdr) { Start = rdr.ReadByte() != 0; }

        protected override void WriteBytes(BinaryWriter writer)
        {
            BaseGetAsBytes(writer);
            writer.Write((byte)(Start ? 1 : 0));
        }
    }

    /// <summary>
    /// Server --&gt; Client: the push-to-talk status of this client on the stream.
    /// </summary>
    public class PTTStatusMsg : CommsMsg, IServerToClientMsg
    {
        public PTTStatus Status { get; private set; }

        public PTTStatusMsg(PTTStatus status) : base(CommsMsgType.PTTStatus) { Status = status; }

        public PTTStatusMsg(BinaryReader rdr) : base(rdr) { Status = (PTTStatus)rdr.ReadByte(); }

        protected override void WriteBytes(BinaryWriter writer)
        {
            BaseGetAsBytes(writer);
            writer.Write((byte)Status);
        }
    }
}
