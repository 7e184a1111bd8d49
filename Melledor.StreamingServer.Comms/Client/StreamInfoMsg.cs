/*
 * Server-to-client message describing a set of streams as video and audio entries. After the base
 * part comes a one-byte entry count. Each entry starts with a stream-type byte and a stream id
 * byte. Video entries then carry four big-endian 32-bit values (data type, width, height, frame
 * interval in ms), and audio entries carry only the data type. The reader builds VideoStreamInfo
 * or AudioStreamInfo objects from this layout, and WriteBytes emits the same layout from them.
 */
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class StreamInfoMsg : CommsMsg, IServerToClientMsg
    {
        public StreamInfo[] StreamInfos { get; private set; }

        public StreamInfoMsg(StreamInfo[] streams)
            : base((byte)ClientMsgType.STREAM_INFO_MSG)
        {
            StreamInfos = streams;
        }

        public StreamInfoMsg(BinaryReader rdr)
            : base(rdr)
        {
            var numOfStreamInfos = rdr.ReadByte();
            StreamInfos = new StreamInfo[numOfStreamInfos];
            for (byte i = 0; i < numOfStreamInfos; i++)
            {
                // The type byte comes before the id byte, and both sides must keep this order.
                var streamType = (StreamType)rdr.ReadByte();
                var streamId = rdr.ReadByte();
                // Only the value 2 selects the video layout; any other type byte, including
                // unknown ones, is read as audio. A video entry therefore takes 18 bytes (1+1+4*4)
                // and an audio entry 6.
                if (streamType == StreamType.Video)
                {
                    var dataType = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
                    var width = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
                    var height = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
                    var frameMs = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
                    StreamInfos[i] = new VideoStreamInfo(streamId, dataType, width, height, frameMs);
                }
                else
                {
                    var dataType = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
                    StreamInfos[i] = new AudioStreamInfo(streamId, dataType);
                }
            }
        }

        /// <summary>
        /// These byte values exist only on the wire; the StreamInfo objects record the kind by
        /// their class instead.
        /// </summary>
        private enum StreamType : byte
        {
            Audio = 1,
            Video = 2,
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);

            // The count is one byte, matching the reader, so the array is expected to hold no more
            // than 255 entries.
            writer.Write((byte)StreamInfos.Length);

            foreach (var item in StreamInfos)
            {
                // Any item that is not a VideoStreamInfo is cast to AudioStreamInfo, so every
                // entry must be one of the two subclasses; a plain StreamInfo makes the cast
                // throw.
                if (item is VideoStreamInfo)
                {
                    var video = (VideoStreamInfo)item;
                    writer.Write((byte)StreamType.Video);
                    writer.Write(item.StreamId);
                    writer.Write(IPAddress.HostToNetworkOrder(video.DataType));
                    writer.Write(IPAddress.HostToNetworkOrder(video.Width));
                    writer.Write(IPAddress.HostToNetworkOrder(video.Height));
                    writer.Write(IPAddress.HostToNetworkOrder(video.FrameIntervalMs));
                }
                else
                {
                    var audio = (AudioStreamInfo)item;
                    writer.Write((byte)StreamType.Audio);
                    writer.Write(item.StreamId);
                    writer.Write(IPAddress.HostToNetworkOrder(audio.DataType));
                }
            }
        }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append("StreamInfoMsg: Streams=");
            result.Append(StreamInfos.Length);
            // Neither AudioStreamInfo nor StreamInfo overrides ToString, so audio entries appear
            // here as their full type name.
            foreach (var item in StreamInfos)
            {
                result.Append(", ");
                result.Append(item.ToString());
            }

            return result.ToString();
        }
    }

    /// <summary>
    /// Base for entries in a StreamInfoMsg, holding the stream id and an integer data type that
    /// this message passes through without interpreting.
    /// </summary>
    public class StreamInfo
    {
        public byte StreamId { get; private set; }
        public int DataType { get; private set; }

        public StreamInfo(byte streamId, int dataType)
        {
            StreamId = streamId;
            DataType = dataType;
        }
    }

    /// <summary>
    /// Video entry. FrameIntervalMs is the interval between frames in milliseconds, so 40
    /// corresponds to 25 frames per second.
    /// </summary>
    public class VideoStreamInfo : StreamInfo
    {
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int FrameIntervalMs { get; private set; }

        public VideoStreamInfo(byte streamId, int dataType, int width, int height, int frameIntervalMs)
            : base(streamId, dataType)
        {
            Width = width;
            Height = height;
            FrameIntervalMs = frameIntervalMs;
        }

        public override string ToString()
        {
            return string.Format("VideoStreamInfo: StreamId={0}, DataType={1}, {2}x{3} {4}ms",
                StreamId, DataType, Width, Height, FrameIntervalMs);
        }
    }

    /// <summary>
    /// Audio entry with nothing beyond the base id and data type.
    /// </summary>
    public class AudioStreamInfo : StreamInfo
    {
        public AudioStreamInfo(byte streamId, int dataType)
            : base(streamId, dataType)
        {
        }
    }
}
