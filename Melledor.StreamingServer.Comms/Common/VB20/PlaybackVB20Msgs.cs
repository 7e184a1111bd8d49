/*
 * Defines three playback and recording requests from client to encoder, each with a sending
 * constructor, a reading constructor and a WriteBody that writes its fields in the reading order.
 * Their bodies are mostly single raw bytes written with BinaryWriter.Write, so byte order does not
 * apply to them; the start time is the one big-endian field.
 */
using System;
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>
    /// Client --&gt; encoder: start playback of a channel from a time at a speed of
    /// SpeedNumerator / SpeedDenominator, or stop, pause or resume it.
    /// </summary>
    public class SetPlaybackReqVB20MsgV2 : VB20Msg
    {
        public PlaybackMode PlaybackMode { get; private set; }
        public DateTime StartTime { get; private set; }
        public byte Channel { get; private set; }
        public byte SpeedNumerator { get; private set; }
        public byte SpeedDenominator { get; private set; }

        /// <summary>
        /// Used for stop, pause and resume. StartTime MinValue, channel 0 and speed 1/1 fill the
        /// unused fields, so the body still has its full 12 bytes: 1 + 8 + 3.
        /// </summary>
        public SetPlaybackReqVB20MsgV2(string streamName, PlaybackMode playbackMode)
            : this(streamName, playbackMode, DateTime.MinValue, 0, 1, 1)
        {
        }

        public SetPlaybackReqVB20MsgV2(string streamName, PlaybackMode playbackMode, DateTime startTime, byte channel, byte speedNumerator, byte speedDenominator)
            : base(VB20Type.SetPlaybackRequest, 2, streamName)
        {
            PlaybackMode = playbackMode;
            StartTime = startTime;
            Channel = channel;
            SpeedNumerator = speedNumerator;
            SpeedDenominator = speedDenominator;
        }

        /// <summary>
        /// The mode byte is cast without a check, so a byte outside PlaybackMode still reads back
        /// as its numeric value.
        /// </summary>
        public SetPlaybackReqVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            PlaybackMode = (PlaybackMode)rdr.ReadByte();
            StartTime = rdr.ReadTime();
            Channel = rdr.ReadByte();
            SpeedNumerator = rdr.ReadByte();
            SpeedDenominator = rdr.ReadByte();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)PlaybackMode);
            writer.WriteTime(StartTime);
            writer.Write(Channel);
            writer.Write(SpeedNumerator);
            writer.Write(SpeedDenominator);
        }
    }

    /// <summary>Client --&gt; encoder: pause, or jump Second seconds forward or back.</summary>
    public class AdvancedPlaybackVB20MsgV1 : VB20Msg
    {
        public AdvancedPlaybackMode AdvancedPlaybackMode { get; private set; }
        /// <summary>
        /// Neither constructor on the sending side sets this, so it stays 0 unless assigned before
        /// writing, and a Pause is sent with whatever value it holds.
        /// </summary>
        public byte Second { get; set; }

        public AdvancedPlaybackVB20MsgV1(string streamName, AdvancedPlaybackMode advancedPlaybackMode)
            : base(VB20Type.AdvancedPlaybackRequest, 1, streamName)
        {
            AdvancedPlaybackMode = advancedPlaybackMode;
        }

        public AdvancedPlaybackVB20MsgV1(BinaryReader rdr)
            : base(rdr)
        {
            AdvancedPlaybackMode = (AdvancedPlaybackMode)rdr.ReadByte();
            Second = rdr.ReadByte();
        }

        /// <summary>
        /// The body is two bytes, the mode and then Second, read back in that same order.
        /// </summary>
        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)AdvancedPlaybackMode);
            writer.Write(Second);
        }
    }

    /// <summary>Client --&gt; encoder: start or stop recording one channel.</summary>
    public class SetVideoRecordingVB20MsgV3 : VB20Msg
    {
        public byte ChannelId { get; private set; }
        public bool On { get; private set; }

        public SetVideoRecordingVB20MsgV3(string streamName, byte channelId, bool on)
            : base(VB20Type.SetVideoRecordingRequest, 3, streamName)
        {
            ChannelId = channelId;
            On = on;
        }

        public SetVideoRecordingVB20MsgV3(BinaryReader rdr)
            : base(rdr)
        {
            ChannelId = rdr.ReadByte();
            // ReadBoolean treats any nonzero byte as true, while Write(bool) always sends 1 or 0.
            On = rdr.ReadBoolean();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write(ChannelId);
            writer.Write(On);
        }
    }
}
