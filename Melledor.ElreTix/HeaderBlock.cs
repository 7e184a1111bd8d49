/*
 * Header block at the front of a recording file. It holds start and end times, the footer's
 * offset, the previous file's name, a table of first-block offsets per type and track, and
 * key/value metadata. The payload is laid out field by field in a fixed order that
 * InternalLoadFromRawData and WriteHeaderSpecificData both follow, so the two must change
 * together. Times and the filename field are fixed width, so the encoded size depends only on the
 * table length and the metadata.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Melledor.ElreTix
{
    public class HeaderBlock : BaseDataBlock
    {
        public const string HEADER_IDENTIFIER = "VRECH v1.0.0";
        /// <summary>
        /// Default table size, which CreateFile uses unless a count is given.
        /// </summary>
        public const int NUMBER_OF_STATIC_TRACKS = 6;

        /// <summary>
        /// Local times, converted to UTC on write and back to local on read.
        /// </summary>
        private DateTime _startTime = DateTime.Now;
        private DateTime _endTime = DateTime.Now;
        private UInt32 _footerBlockOffsetInFile;
        private string _previousFileName = "";
        private List<MetadataItem> _metaData = new List<MetadataItem>();
        private StaticTrackInfo[] _staticTrackInfo = new StaticTrackInfo[NUMBER_OF_STATIC_TRACKS];

        public HeaderBlock()
            : base(0, 0)
        {
            _dataBlockType = enDataBlockTypes.header;
        }

        /// <summary>
        /// Negative sizes become 0, giving an empty table in which no first-block offsets can be
        /// recorded.
        /// </summary>
        public HeaderBlock(int staticTrackSize = NUMBER_OF_STATIC_TRACKS)
            : base(0, 0)
        {
            _dataBlockType = enDataBlockTypes.header;
            if(staticTrackSize < 0)
            {
                staticTrackSize = 0;
            }
            _staticTrackInfo = new StaticTrackInfo[staticTrackSize];
        }

        /// <summary>
        /// ReadNextBlock uses this when it meets a header-type block.
        /// </summary>
        public HeaderBlock(BaseDataBlock baseSource)
            : base(0, 0)
        {
            _dataBlockType = enDataBlockTypes.header;
            SetDataFromBaseSource(baseSource);
            InternalLoadFromRawData();
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public UInt32 FooterBlockOffsetInFile
        {
            get { return _footerBlockOffsetInFile; }
            set { _footerBlockOffsetInFile = value; }
        }

        public string PreviousFilename
        {
            get { return _previousFileName; }
            set { _previousFileName = value; }
        }

        public List<MetadataItem> MetaData
        {
            get { return _metaData; }
        }

        public StaticTrackInfo[] StaticTrackInfo
        {
            get { return _staticTrackInfo; }
        }

        /// <summary>
        /// Counts entries whose track and type are both non-zero, so entries on track 0 are never
        /// counted.
        /// </summary>
        public int NumberOfTracksUsed
        {
            get {
                if (_staticTrackInfo == null)
                    return 0;
                 int count = 0;
                 for (int i = 0; i < _staticTrackInfo.Length; i++)
                 {
                    StaticTrackInfo info = _staticTrackInfo[i];
                    if (info.Track != 0 && info.Type != 0)
                        count += 1;
                 }
                 return count;
            }
        }

        /// <summary>
        /// Decoding stops at the first exception. Fields decoded before it keep their new values,
        /// and later ones keep their defaults.
        /// </summary>
        protected override void InternalLoadFromRawData()
        {
            try
            {
                using (var stream = new MemoryStream(_data, false))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        // Start Time
                        Byte[] dateArray = reader.ReadBytes(DATE_TIME_STRING_FORMAT.Length);
                        string date = Encoding.ASCII.GetString(dateArray);
                        var cultureInfo = CultureInfo.InvariantCulture;
                        // AssumeUniversal reads the text as UTC and returns it as local time,
                        // undoing the ToUniversalTime applied on write.
                        _startTime = DateTime.ParseExact(date, DATE_TIME_STRING_FORMAT, cultureInfo, DateTimeStyles.AssumeUniversal);

                        // End Time
                        dateArray = reader.ReadBytes(DATE_TIME_STRING_FORMAT.Length);
                        date = Encoding.ASCII.GetString(dateArray);
                        _endTime = DateTime.ParseExact(date, DATE_TIME_STRING_FORMAT, cultureInfo, DateTimeStyles.AssumeUniversal);

                        // Footer
                        _footerBlockOffsetInFile = reader.ReadUInt32();

                        // Previous filename
                        UInt16 fileNameLength = reader.ReadUInt16();
                        // The name field is always 260 bytes, and only the first fileNameLength
                        // are kept. A length over 260 throws in the copy and marks the block
                        // invalid.
                        Byte[] fileNameArray = reader.ReadBytes(MAX_FILENAME_LENGTH);
                        Byte[] goodFileNameArray = new Byte[fileNameLength];
                        Array.Copy(fileNameArray, goodFileNameArray, fileNameLength);
                        _previousFileName = Encoding.ASCII.GetString(goodFileNameArray);

                        // Static Track info
                        int staticTrackCount = reader.ReadInt32();
                        // Each entry takes 6 bytes (type, track, offset)
                        if (staticTrackCount < 0 || staticTrackCount > (stream.Length - stream.Position) / 6)
                        {
                            // Rejects a count that the remaining bytes cannot hold, before any
                            // array is made; with 40 bytes left, at most 6 entries fit.
                            _isValidData = false;
                            return;
                        }
                        _staticTrackInfo = new StaticTrackInfo[staticTrackCount];
                        for (int i = 0; i < staticTrackCount; i++)
                        {
                            _staticTrackInfo[i].Type = (enDataBlockTypes)reader.ReadByte();
                            _staticTrackInfo[i].Track = reader.ReadByte();
                            _staticTrackInfo[i].OffsetIntoFile = reader.ReadUInt32();
                        }

                        // MetaData
                        UInt16 metaDataItems = reader.ReadUInt16();
                        // Items are appended to the existing list, which is empty for a newly
                        // built header. A truncated item gives shorter strings, and a missing
                        // length field throws into the catch.
                        for (int i = 0; i < metaDataItems; i++)
                        {
                            MetadataItem item = new MetadataItem();

                            UInt16 keyLength = reader.ReadUInt16();
                            dateArray = reader.ReadBytes(keyLength);
                            item.Key = Encoding.ASCII.GetString(dateArray);

                            UInt16 valueLength = reader.ReadUInt16();
                            dateArray = reader.ReadBytes(valueLength);
                            item.Value = Encoding.ASCII.GetString(dateArray);

                            _metaData.Add(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                _isValidData = false;
            }
        }

        protected override void GenerateRawDataFromInternal()
        {
            using (var stream = new MemoryStream())
            {
                WriteHeaderSpecificData(stream);
                _data = stream.ToArray();
            }
        }

        /// <summary>
        /// Writes fields in exactly the order InternalLoadFromRawData reads them. With no metadata
        /// and 6 table entries, the payload is 23+23+4+2+260+4+36+2 = 354 bytes.
        /// </summary>
        private void WriteHeaderSpecificData(MemoryStream ms)
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                // Start Time
                DateTime time = _startTime.ToUniversalTime();
                var cultureInfo = CultureInfo.InvariantCulture;
                String formattedTime = time.ToString(DATE_TIME_STRING_FORMAT, cultureInfo);
                Byte[] asciiTime = Encoding.ASCII.GetBytes(formattedTime);
                writer.Write(asciiTime);
                // End Time
                time = _endTime.ToUniversalTime();
                formattedTime = time.ToString(DATE_TIME_STRING_FORMAT, cultureInfo);
                asciiTime = Encoding.ASCII.GetBytes(formattedTime);
                writer.Write(asciiTime);
                // Footer Block
                writer.Write(_footerBlockOffsetInFile);
                // Previous Filename
                writer.Write((UInt16)_previousFileName.Length);
                Byte[] asciiFileName = Encoding.ASCII.GetBytes(_previousFileName);
                Byte[] fileNameArray = new Byte[MAX_FILENAME_LENGTH];
                // A name over 260 characters makes this copy throw before any header bytes reach
                // the file.
                Array.Copy(asciiFileName, fileNameArray, _previousFileName.Length);
                writer.Write(fileNameArray);
                // Static track info
                writer.Write(_staticTrackInfo.Length);
                // The table's length goes first as a 4-byte count, then 6 bytes per entry, whether
                // the entry is used or empty.
                for (int i = 0; i < _staticTrackInfo.Length; i++)
                {
                    writer.Write((byte)_staticTrackInfo[i].Type);
                    writer.Write(_staticTrackInfo[i].Track);
                    writer.Write(_staticTrackInfo[i].OffsetIntoFile);
                }
                // Meta Data
                writer.Write((UInt16)_metaData.Count);
                // Key and value each carry a 2-byte length taken from the string's character
                // count.
                for (int i = 0; i < _metaData.Count; i++)
                {
                    MetadataItem item = _metaData[i];
                    // Key
                    writer.Write((UInt16)item.Key.Length);
                    Byte[] asciiData = Encoding.ASCII.GetBytes(item.Key);
                    writer.Write(asciiData);
                    // Value
                    writer.Write((UInt16)item.Value.Length);
                    asciiData = Encoding.ASCII.GetBytes(item.Value);
                    writer.Write(asciiData);
                }
            }
        }
    }
}
