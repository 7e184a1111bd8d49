/*
 * Defines the encoder's status replies. Four of them carry a single string and derive from
 * TextVB20Msg, which reads and writes that string and leaves each subclass only a named getter and
 * its two constructors. The card status reply sends a state byte and four flags. The channel
 * status reply sends a one-byte count followed by an id, a name and a state for each camera input,
 * with ChannelStatus as its plain record.
 */
using System.Collections.Generic;
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>A reply whose body is one string.</summary>
    public abstract class TextVB20Msg : VB20Msg
    {
        /// <summary>
        /// It is protected so that each subclass can expose it under its own name, such as Status
        /// or Filename.
        /// </summary>
        protected string Text { get; private set; }

        protected TextVB20Msg(VB20Type vb20Type, byte version, string streamName, string text)
            : base(vb20Type, version, streamName)
        {
            Text = text;
        }

        protected TextVB20Msg(BinaryReader rdr)
            : base(rdr)
        {
            // A null string on the sending side comes back null, since it travels as length -1,
            // while an empty string comes back empty.
            Text = rdr.ReadText();
        }

        /// <summary>
        /// The body is one length-prefixed UTF-8 block and the subclasses add nothing, so "ok"
        /// gives 4 + 2 = 6 bytes after the header.
        /// </summary>
        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteText(Text);
        }
    }

    /// <summary>Encoder --&gt; client: the GPS receiver's status line.</summary>
    public class GPSStatusVB20MsgV2 : TextVB20Msg
    {
        public string Status => Text;
        public GPSStatusVB20MsgV2(string streamName, string status) : base(VB20Type.GPSStatusResponse, 2, streamName, status) { }
        public GPSStatusVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>
    /// Encoder to client: the software version string, carried as the single text body.
    /// </summary>
    public class SoftwareVersionVB20MsgV2 : TextVB20Msg
    {
        public string SoftwareVersion => Text;
        public SoftwareVersionVB20MsgV2(string streamName, string softwareVersion) : base(VB20Type.SoftwareVersionResponse, 2, streamName, softwareVersion) { }
        public SoftwareVersionVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>
    /// Encoder to client: the address as plain text. Nothing here parses or checks it.
    /// </summary>
    public class IPAddressVB20MsgV2 : TextVB20Msg
    {
        public string Address => Text;
        public IPAddressVB20MsgV2(string streamName, string address) : base(VB20Type.IPAddressResponse, 2, streamName, address) { }
        public IPAddressVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>Encoder --&gt; client: the file being played back.</summary>
    public class PlaybackFileVB20MsgV2 : TextVB20Msg
    {
        public string Filename => Text;
        public PlaybackFileVB20MsgV2(string streamName, string filename) : base(VB20Type.PlaybackFileResponse, 2, streamName, filename) { }
        public PlaybackFileVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>Encoder --&gt; client: the storage card's state and which kinds of data it holds.</summary>
    public class CardStatusVB20MsgV2 : VB20Msg
    {
        /// <summary>
        /// This goes on the wire as one byte, and a byte outside CardStatus still reads back as its
        /// number.
        /// </summary>
        public CardStatus CardStatus { get; private set; }
        public bool JpgDataPresent { get; private set; }
        public bool AudioDataPresent { get; private set; }
        public bool VideoDataPresent { get; private set; }
        public bool LogDataPresent { get; private set; }

        public CardStatusVB20MsgV2(string streamName, CardStatus cardStatus, bool jpgDataPresent, bool audioDataPresent, bool videoDataPresent, bool logDataPresent)
            : base(VB20Type.CardStatusResponse, 2, streamName)
        {
            CardStatus = cardStatus;
            JpgDataPresent = jpgDataPresent;
            AudioDataPresent = audioDataPresent;
            VideoDataPresent = videoDataPresent;
            LogDataPresent = logDataPresent;
        }

        public CardStatusVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            CardStatus = (CardStatus)rdr.ReadByte();
            JpgDataPresent = rdr.ReadBoolean();
            AudioDataPresent = rdr.ReadBoolean();
            VideoDataPresent = rdr.ReadBoolean();
            LogDataPresent = rdr.ReadBoolean();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            // The body is five bytes: the state, then the JPG, audio, video and log flags in that
            // order.
            writer.Write((byte)CardStatus);
            writer.Write(JpgDataPresent);
            writer.Write(AudioDataPresent);
            writer.Write(VideoDataPresent);
            writer.Write(LogDataPresent);
        }
    }

    /// <summary>One camera input of an encoder and its recording state.</summary>
    public class ChannelStatus
    {
        public byte Id { get; private set; }
        public string Name { get; private set; }
        public ChannelRecordingStatus ChannelRecordingStatus { get; private set; }

        public ChannelStatus(byte id, string name, ChannelRecordingStatus channelRecordingStatus)
        {
            Id = id;
            Name = name;
            ChannelRecordingStatus = channelRecordingStatus;
        }
    }

    /// <summary>Encoder --&gt; client: every camera input with its recording state.</summary>
    public class ChannelStatusVB20MsgV2 : VB20Msg
    {
        public List<ChannelStatus> ChannelStatusList { get; private set; }

        public ChannelStatusVB20MsgV2(string streamName, List<ChannelStatus> channelStatusList)
            : base(VB20Type.ChannelStatusResponse, 2, streamName)
        {
            ChannelStatusList = channelStatusList;
        }

        public ChannelStatusVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            // The count is a single unsigned byte, so 0 to 255 entries can be read, and the list
            // capacity is set to it up front.
            var count = rdr.ReadByte();
            ChannelStatusList = new List<ChannelStatus>(count);
            // Arguments are evaluated left to right, so each entry is read as id, name and then
            // state, matching WriteBody.
            for (var i = 0; i < count; i++)
                ChannelStatusList.Add(new ChannelStatus(rdr.ReadByte(), rdr.ReadText(), (ChannelRecordingStatus)rdr.ReadByte()));
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            // The count is one byte, so at most 255 channels.
            writer.Write((byte)ChannelStatusList.Count);
            // Each entry is a 1-byte id, a name block and a 1-byte state. For example, a channel
            // named "A" takes 1 + 5 + 1 = 7 bytes.
            foreach (var channel in ChannelStatusList)
            {
                writer.Write(channel.Id);
                writer.WriteText(channel.Name);
                writer.Write((byte)channel.ChannelRecordingStatus);
            }
        }
    }
}
