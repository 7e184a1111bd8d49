/*
 * Defines the data file messages between client and encoder: requests that name a file kind and a
 * string, count and listing replies, and file replies in two versions. The three request classes
 * share DataFileTextVB20Msg, which writes the kind byte and the text and exposes the text under a
 * name that fits each request. DataFileReqVB20MsgV4 extends that body with an id. A version 3
 * reply holds a whole file in one block, while version 4 sends it as packets, each tagged with its
 * number and the total count. Each reader constructor must read fields in the order its WriteBody
 * writes them.
 */
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>A request naming a kind of data file and one string (a filter or a file name).</summary>
    public abstract class DataFileTextVB20Msg : VB20Msg
    {
        public DataFileType DataFileType { get; private set; }
        /// <summary>
        /// Protected; the subclasses expose it read-only as Filter or Filename.
        /// </summary>
        protected string Text { get; private set; }

        protected DataFileTextVB20Msg(VB20Type vb20Type, byte version, string streamName, DataFileType dataFileType, string text)
            : base(vb20Type, version, streamName)
        {
            DataFileType = dataFileType;
            Text = text;
        }

        protected DataFileTextVB20Msg(BinaryReader rdr)
            : base(rdr)
        {
            DataFileType = (DataFileType)rdr.ReadByte();
            // The text follows the kind byte. Subclasses that add fields read them after this
            // constructor returns, so their fields always sit after the text on the wire.
            Text = rdr.ReadText();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)DataFileType);
            writer.WriteText(Text);
        }
    }

    /// <summary>Client --&gt; encoder: list the files of this kind that match the filter (null for all).</summary>
    public class DataFileFullListingReqVB20MsgV2 : DataFileTextVB20Msg
    {
        public string Filter => Text;
        public DataFileFullListingReqVB20MsgV2(string streamName, DataFileType dataFileType, string filter) : base(VB20Type.DataFileFullListingRequest, 2, streamName, dataFileType, filter) { }
        public DataFileFullListingReqVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>Client --&gt; encoder: delete this file, or every file of the kind for "*".</summary>
    public class DataFileDeleteReqVB20MsgV2 : DataFileTextVB20Msg
    {
        public string Filename => Text;
        public DataFileDeleteReqVB20MsgV2(string streamName, DataFileType dataFileType, string filename) : base(VB20Type.DataFileDeleteRequest, 2, streamName, dataFileType, filename) { }
        public DataFileDeleteReqVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>
    /// Client --&gt; encoder: send this file in packets; the replies carry the same ID.
    /// </summary>
    public class DataFileReqVB20MsgV4 : DataFileTextVB20Msg
    {
        public string Filename => Text;
        /// <summary>
        /// A ushort, so ids cannot go above 65535; it is written after the shared body.
        /// </summary>
        public ushort ID { get; private set; }

        public DataFileReqVB20MsgV4(string streamName, DataFileType dataFileType, string filename, ushort id)
            : base(VB20Type.DataFileRequest, 4, streamName, dataFileType, filename)
        {
            ID = id;
        }

        public DataFileReqVB20MsgV4(BinaryReader rdr)
            : base(rdr)
        {
            // Runs after the base constructor has read the kind and text, which matches WriteBody
            // below calling base.WriteBody before writing the id.
            ID = rdr.ReadUShort();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            // Must stay first: dropping it, or moving it after the id, would shift every field the
            // reader constructor expects.
            base.WriteBody(writer);
            writer.WriteUShort(ID);
        }
    }

    /// <summary>Encoder --&gt; client: the number of files of a kind.</summary>
    public class DataFileCountResVB20MsgV2 : VB20Msg
    {
        public DataFileType DataFileType { get; private set; }
        public int Count { get; private set; }

        public DataFileCountResVB20MsgV2(string streamName, DataFileType dataFileType, int count)
            : base(VB20Type.DataFileCountResponse, 2, streamName)
        {
            DataFileType = dataFileType;
            Count = count;
        }

        public DataFileCountResVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            DataFileType = (DataFileType)rdr.ReadByte();
            Count = rdr.ReadInt();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)DataFileType);
            writer.WriteInt(Count);
        }
    }

    /// <summary>Encoder --&gt; client: one directory-listing line per file.</summary>
    public class DataFileFullListingResVB20MsgV2 : VB20Msg
    {
        public DataFileType DataFileType { get; private set; }
        public string[] FileListing { get; private set; }

        public DataFileFullListingResVB20MsgV2(string streamName, DataFileType dataFileType, string[] fileListing)
            : this(2, streamName, dataFileType, fileListing)
        {
        }

        /// <summary>
        /// Protected so the version 4 subclass can reuse these fields and WriteBody with a
        /// different version number; the public constructor passes 2.
        /// </summary>
        protected DataFileFullListingResVB20MsgV2(byte version, string streamName, DataFileType dataFileType, string[] fileListing)
            : base(VB20Type.DataFileFullListingResponse, version, streamName)
        {
            DataFileType = dataFileType;
            FileListing = fileListing;
        }

        public DataFileFullListingResVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            DataFileType = (DataFileType)rdr.ReadByte();
            // The count prefix sizes the array before the lines are read, so the lines must follow
            // it directly. A negative count throws OverflowException here, and a count of 0 gives
            // an empty listing.
            FileListing = new string[rdr.ReadInt()];
            for (var i = 0; i < FileListing.Length; i++)
                FileListing[i] = rdr.ReadText();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)DataFileType);
            writer.WriteInt(FileListing.Length);
            foreach (var line in FileListing)
                writer.WriteText(line);
        }
    }

    /// <summary>The same listing as version 2, sent by newer encoders.</summary>
    public class DataFileFullListingResVB20MsgV4 : DataFileFullListingResVB20MsgV2
    {
        public DataFileFullListingResVB20MsgV4(string streamName, DataFileType dataFileType, string[] fileListing) : base(4, streamName, dataFileType, fileListing) { }
        /// <summary>
        /// Parses with the version 2 reader constructor, so the two versions have an identical body
        /// and differ only in the header's version number.
        /// </summary>
        public DataFileFullListingResVB20MsgV4(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>Encoder --&gt; client: a whole file in one message (older encoders).</summary>
    public class DataFileResVB20MsgV3 : VB20Msg
    {
        public ushort ID { get; private set; }
        public bool ChecksumValid { get; private set; }
        /// <summary>
        /// A second flag from the encoder, read right after ChecksumValid; the class does not look
        /// at either flag.
        /// </summary>
        public bool FileNameValid { get; private set; }
        public byte[] DataFile { get; private set; }

        public DataFileResVB20MsgV3(string streamName, ushort id, bool checksumValid, bool fileNameValid, byte[] dataFile)
            : base(VB20Type.DataFileResponse, 3, streamName)
        {
            ID = id;
            ChecksumValid = checksumValid;
            FileNameValid = fileNameValid;
            DataFile = dataFile;
        }

        public DataFileResVB20MsgV3(BinaryReader rdr)
            : base(rdr)
        {
            ID = rdr.ReadUShort();
            ChecksumValid = rdr.ReadBoolean();
            FileNameValid = rdr.ReadBoolean();
            DataFile = rdr.ReadBlock();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteUShort(ID);
            writer.Write(ChecksumValid);
            writer.Write(FileNameValid);
            writer.WriteBlock(DataFile);
        }
    }

    /// <summary>
    /// Encoder --&gt; client: one packet of a file; PacketNumber counts from 0 to PacketCount - 1.
    /// </summary>
    public class DataFileResVB20MsgV4 : VB20Msg
    {
        public ushort ID { get; private set; }
        public bool FilenameValid { get; private set; }
        /// <summary>
        /// Example: a file sent in three packets arrives with PacketNumber 0, 1 and 2, each with
        /// PacketCount 3. Nothing here checks that the number is below the count.
        /// </summary>
        public uint PacketNumber { get; private set; }
        public uint PacketCount { get; private set; }
        public byte[] DataBytes { get; private set; }

        public DataFileResVB20MsgV4(string streamName, ushort id, bool filenameValid, uint packetNumber, uint packetCount, byte[] dataBytes)
            : base(VB20Type.DataFileResponse, 4, streamName)
        {
            ID = id;
            FilenameValid = filenameValid;
            PacketNumber = packetNumber;
            PacketCount = packetCount;
            DataBytes = dataBytes;
        }

        public DataFileResVB20MsgV4(BinaryReader rdr)
            : base(rdr)
        {
            // The fixed-size fields come first and the variable-length data block comes last, as
            // WriteBody writes them.
            ID = rdr.ReadUShort();
            FilenameValid = rdr.ReadBoolean();
            PacketNumber = rdr.ReadUInt();
            PacketCount = rdr.ReadUInt();
            DataBytes = rdr.ReadBlock();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteUShort(ID);
            writer.Write(FilenameValid);
            writer.WriteUInt(PacketNumber);
            writer.WriteUInt(PacketCount);
            // DataBytes goes through the WriteBlock extension, which is the counterpart of the
            // ReadBlock call in the reader constructor.
            writer.WriteBlock(DataBytes);
        }
    }
}
