/*
 * Carries every VB20 message. The abstract VB20Msg writes and reads the shared header of VB20
 * type, version and stream name, then calls WriteBody for each subclass's own fields. On receipt,
 * ClientCreate checks the first three bytes, looks up the type and version pair in a fixed table
 * of reader constructors, and runs the chosen one over the whole buffer, so the base constructors
 * read the header again before the subclass reads its body. VB20Io holds the field encodings that
 * both sides use, built on BinaryReader and BinaryWriter with byte-order swaps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>
    /// A message to or from an encoder, carried through the streaming server. After the type byte:
    /// the VB20Type byte, the version byte, the stream name, then the body each message writes in
    /// WriteBody. The same classes are read at both ends.
    /// </summary>
    public abstract class VB20Msg : CommsMsg, IClientToServerMsg, IServerToClientMsg
    {
        public VB20Type VB20Type { get; private set; }
        public byte Version { get; private set; }
        public string StreamName { get; private set; }

        protected VB20Msg(VB20Type vb20Type, byte version, string streamName)
            : base(CommsMsgType.VideoBlogger20)
        {
            VB20Type = vb20Type;
            Version = version;
            StreamName = streamName;
        }

        /// <summary>
        /// It reads in the order WriteBytes writes: the base part, the VB20 type byte, the version
        /// byte and the stream name block. This leaves the reader at the start of the subclass
        /// body.
        /// </summary>
        protected VB20Msg(BinaryReader rdr)
            : base(rdr)
        {
            VB20Type = (VB20Type)rdr.ReadByte();
            Version = rdr.ReadByte();
            StreamName = rdr.ReadText();
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            BaseGetAsBytes(writer);
            writer.Write((byte)VB20Type);
            writer.Write(Version);
            writer.WriteText(StreamName);
            WriteBody(writer);
        }

        /// <summary>Messages that carry only the stream name write nothing more.</summary>
        protected virtual void WriteBody(BinaryWriter writer)
        {
        }

        /// <summary>
        /// The table is keyed by type and version together, so one type can map to several classes,
        /// such as DataFileResponse versions 3 and 4. A pair not listed here makes ClientCreate
        /// return null, so a new message class also needs an entry.
        /// </summary>
        private static readonly Dictionary<(VB20Type, byte), Func<BinaryReader, VB20Msg>> Readers =
            new Dictionary<(VB20Type, byte), Func<BinaryReader, VB20Msg>>
            {
                { (VB20Type.GetConfigFileRequest, 2), r => new GetConfigFileReqVB20MsgV2(r) },
                { (VB20Type.GetConfigFileResponse, 2), r => new GetConfigFileResVB20MsgV2(r) },
                { (VB20Type.SetConfigFileRequest, 2), r => new SetConfigFileReqVB20MsgV2(r) },
                { (VB20Type.SetConfigAsDefaultRequest, 2), r => new SetConfigAsDefaultVB20MsgV2(r) },
                { (VB20Type.RestoreDefaultConfigRequest, 2), r => new RestoreDefaultConfigVB20MsgV2(r) },
                { (VB20Type.RemoteResetRequest, 2), r => new RemoteResetVB20MsgV2(r) },
                { (VB20Type.EjectCardRequest, 2), r => new EjectCardVB20MsgV2(r) },
                { (VB20Type.CardStatusResponse, 2), r => new CardStatusVB20MsgV2(r) },
                { (VB20Type.GPSStatusResponse, 2), r => new GPSStatusVB20MsgV2(r) },
                { (VB20Type.SoftwareVersionResponse, 2), r => new SoftwareVersionVB20MsgV2(r) },
                { (VB20Type.IPAddressResponse, 2), r => new IPAddressVB20MsgV2(r) },
                { (VB20Type.ChannelStatusResponse, 2), r => new ChannelStatusVB20MsgV2(r) },
                { (VB20Type.PlaybackFileResponse, 2), r => new PlaybackFileVB20MsgV2(r) },
                { (VB20Type.DataFileCountResponse, 2), r => new DataFileCountResVB20MsgV2(r) },
                { (VB20Type.DataFileFullListingRequest, 2), r => new DataFileFullListingReqVB20MsgV2(r) },
                { (VB20Type.DataFileFullListingResponse, 2), r => new DataFileFullListingResVB20MsgV2(r) },
                { (VB20Type.DataFileFullListingResponse, 4), r => new DataFileFullListingResVB20MsgV4(r) },
                { (VB20Type.DataFileRequest, 4), r => new DataFileReqVB20MsgV4(r) },
                { (VB20Type.DataFileResponse, 3), r => new DataFileResVB20MsgV3(r) },
                { (VB20Type.DataFileResponse, 4), r => new DataFileResVB20MsgV4(r) },
                { (VB20Type.DataFileDeleteRequest, 2), r => new DataFileDeleteReqVB20MsgV2(r) },
                { (VB20Type.AlarmInputStatusResponse, 2), r => new AlarmInputStatusVB20MsgV2(r) },
                { (VB20Type.AlarmInputStatusResponse, 4), r => new AlarmInputStatusVB20MsgV4(r) },
                { (VB20Type.AlarmOutputStatusResponse, 2), r => new AlarmOutputStatusVB20MsgV2(r) },
                { (VB20Type.AlarmOutputStatusResponse, 4), r => new AlarmOutputStatusVB20MsgV4(r) },
                { (VB20Type.AlarmInputEventReport, 2), r => new AlarmEventStatusVB20MsgV2(r) },
                { (VB20Type.AlarmEventReport, 2), r => new AlarmEventVB20MsgV2(r) },
                { (VB20Type.SetAlarmOutputRequest, 2), r => new SetAlarmOutputVB20MsgV2(r) },
                { (VB20Type.SetAlarmOutputRequest, 4), r => new SetAlarmOutputVB20MsgV4(r) },
                { (VB20Type.SetPlaybackRequest, 2), r => new SetPlaybackReqVB20MsgV2(r) },
                { (VB20Type.AdvancedPlaybackRequest, 1), r => new AdvancedPlaybackVB20MsgV1(r) },
                { (VB20Type.SetVideoRecordingRequest, 3), r => new SetVideoRecordingVB20MsgV3(r) },
                { (VB20Type.TriggeredEventResponse, 1), r => new TriggeredEventVB20MsgV1(r) },
                { (VB20Type.AddBookmarkRequest, 1), r => new AddBookmarkVB20MsgV1(r) },
                { (VB20Type.DeleteTriggeredEventsRequest, 1), r => new DeleteTriggeredEventsVB20MsgV1(r) },
                { (VB20Type.HistoricEventsRequest, 1), r => new HistoricEventsReqVB20MsgV1(r) },
                { (VB20Type.HistoricEventsResponse, 1), r => new HistoricEventsResVB20MsgV1(r) },
            };

        /// <summary>
        /// Builds the typed message from a whole buffer, type byte first. Returns null for a buffer
        /// that is not a VB20 message, an unknown VB20 type or version, and a short buffer.
        /// </summary>
        public static VB20Msg ClientCreate(byte[] b)
        {
            Func<BinaryReader, VB20Msg> read;
            // Byte 0 must be the comms type, byte 1 the VB20Type and byte 2 the version. The
            // length check guards only these three reads.
            if (b == null || b.Length < 3 || b[0] != (byte)CommsMsgType.VideoBlogger20 ||
                !Readers.TryGetValue(((VB20Type)b[1], b[2]), out read))
                return null;
            // A buffer of exactly three bytes passes the lookup, but reading the stream name's
            // four-byte length then runs off the end, ReadInt32 raises EndOfStreamException, and
            // the result is null.
            try
            {
                // The reader starts at byte 0, not 3, because the chosen constructor reads the
                // header again through the base constructors. Disposing the reader also closes the
                // MemoryStream.
                using (var rdr = new BinaryReader(new MemoryStream(b)))
                    return read(rdr);
            }
            catch (EndOfStreamException)
            {
                // Only EndOfStreamException is caught. It covers both a read past the end and a
                // block length that overruns the buffer in ReadBlock.
                return null;
            }
        }
    }

    /// <summary>
    /// Field encodings shared by the VB20 messages: big-endian numbers, strings and byte arrays
    /// after a big-endian length (-1 for null), times and spans as ticks.
    /// </summary>
    internal static class VB20Io
    {
        /// <summary>
        /// HostToNetworkOrder swaps the bytes on a little-endian host and BinaryWriter writes
        /// little-endian, so the result is big-endian: 1 goes out as 00 00 00 01.
        /// </summary>
        public static void WriteInt(this BinaryWriter w, int value) => w.Write(IPAddress.HostToNetworkOrder(value));
        public static int ReadInt(this BinaryReader r) => IPAddress.NetworkToHostOrder(r.ReadInt32());
        public static void WriteUShort(this BinaryWriter w, ushort value) => w.Write(IPAddress.HostToNetworkOrder((short)value));
        /// <summary>
        /// The ushort travels as a short: 65535 becomes -1 and is written FF FF, and the cast back
        /// restores 65535.
        /// </summary>
        public static ushort ReadUShort(this BinaryReader r) => (ushort)IPAddress.NetworkToHostOrder(r.ReadInt16());
        public static void WriteUInt(this BinaryWriter w, uint value) => w.WriteInt((int)value);
        /// <summary>
        /// The value keeps the same bit pattern as an int, so 4294967295 goes through as -1 and
        /// comes back unchanged.
        /// </summary>
        public static uint ReadUInt(this BinaryReader r) => (uint)r.ReadInt();
        public static void WriteTime(this BinaryWriter w, DateTime value) => w.Write(IPAddress.HostToNetworkOrder(value.Ticks));
        /// <summary>
        /// Only the ticks are sent, so the original Kind is lost and the value comes back
        /// Unspecified.
        /// </summary>
        public static DateTime ReadTime(this BinaryReader r) => new DateTime(IPAddress.NetworkToHostOrder(r.ReadInt64()));
        public static void WriteSpan(this BinaryWriter w, TimeSpan value) => w.Write(IPAddress.HostToNetworkOrder(value.Ticks));
        public static TimeSpan ReadSpan(this BinaryReader r) => new TimeSpan(IPAddress.NetworkToHostOrder(r.ReadInt64()));
        // Event types go as one signed byte.
        public static void WriteEventType(this BinaryWriter w, TriggeredEventTypes value) => w.Write((byte)value);
        /// <summary>
        /// Reading through sbyte restores negatives: RecordingState (-4) is written as byte 252 and
        /// read back as -4. Only values from -128 to 127 round-trip.
        /// </summary>
        public static TriggeredEventTypes ReadEventType(this BinaryReader r) => (TriggeredEventTypes)(sbyte)r.ReadByte();

        public static void WriteEventTypes(this BinaryWriter w, List<TriggeredEventTypes> value)
        {
            // The count is a four-byte big-endian int, followed by one byte per type.
            w.WriteInt(value.Count);
            foreach (var eventType in value)
                w.WriteEventType(eventType);
        }

        public static List<TriggeredEventTypes> ReadEventTypes(this BinaryReader r)
        {
            var value = new List<TriggeredEventTypes>();
            // A zero or negative count gives an empty list rather than an error.
            for (var count = r.ReadInt(); count > 0; count--)
                value.Add(r.ReadEventType());
            return value;
        }

        /// <summary>
        /// A null string is written as length -1 with no bytes, and an empty string as length 0, so
        /// the reader can tell them apart. The length counts UTF-8 bytes, not characters.
        /// </summary>
        public static void WriteText(this BinaryWriter w, string value) => w.WriteBlock(value == null ? null : Encoding.UTF8.GetBytes(value));

        public static string ReadText(this BinaryReader r)
        {
            var bytes = r.ReadBlock();
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public static void WriteBlock(this BinaryWriter w, byte[] value)
        {
            w.WriteInt(value == null ? -1 : value.Length);
            if (value != null)
                w.Write(value);
        }

        /// <summary>A length beyond the end of the buffer counts as a short buffer.</summary>
        public static byte[] ReadBlock(this BinaryReader r)
        {
            var len = r.ReadInt();
            // Any negative length, not only -1, is read as null.
            if (len < 0)
                return null;
            // BinaryReader.ReadBytes returns a shorter array at the end of the stream instead of
            // throwing, so without this check a bad length would quietly give a cut-short block.
            // For example, a length of 10 with 6 bytes left throws here. The check relies on a
            // seekable stream, which the MemoryStream from ClientCreate is.
            if (len > r.BaseStream.Length - r.BaseStream.Position)
                throw new EndOfStreamException();
            return r.ReadBytes(len);
        }
    }
}
