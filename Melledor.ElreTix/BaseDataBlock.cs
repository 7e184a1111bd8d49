/*
 * Holds the prefix and raw payload that the block kinds share, and moves them to and from a
 * stream. ReadData parses the prefix and payload, then calls InternalLoadFromRawData so a subclass
 * can decode its fields. WriteData first calls GenerateRawDataFromInternal so a subclass can
 * encode those fields, then writes prefix and payload. Typed blocks are made from a generically
 * read block through SetDataFromBaseSource.
 */
using System;
using System.IO;

namespace Melledor.ElreTix
{
    /// <summary>
    /// Stored as one byte in each block prefix. A new block starts as unknown and stays so if a
    /// read fails before the type byte.
    /// </summary>
    public enum enDataBlockTypes
    {
        unknown = -1,
        header = 1,  
        footer = 2,  
        video = 3,
        audio = 4,
        gps = 5,
    }

    /// <summary>
    /// Marks where the first block of a type and track sits in the file. Track and Type both 0 mark
    /// an empty entry.
    /// </summary>
    public struct StaticTrackInfo
    {
        public enDataBlockTypes Type;
        public byte Track;
        public UInt32 OffsetIntoFile;
    }

    public class BaseDataBlock
    {
        protected const string DATE_TIME_STRING_FORMAT = "yyyy-MM-ddTHH:mm:ss.fff";
        protected const int MAX_FILENAME_LENGTH = 260;

        /// <summary>
        /// Counts the 11 prefix bytes that follow the length field, plus the payload.
        /// </summary>
        protected int _length = 0;
        /// <summary>
        /// Offset of the block written before this one; 0 ends the backward chain.
        /// </summary>
        protected UInt32 _previousBlockOffsetInStream = 0;
        protected byte _track = 0;
        protected int _timeOffsetMS = 0;
        protected byte _isKeyFrame = 0;               // 1 Byte to check for frame keyframe

        protected Boolean _isValidData = true;

        protected enDataBlockTypes _dataBlockType = enDataBlockTypes.unknown;
        protected byte[] _data = new byte[0];

        public BaseDataBlock(byte track, int timeOffsetMS)
        {
            _track = track;
            _timeOffsetMS = timeOffsetMS;
        }

        public int Length
        {
            get { return _length; }
        }

        public int TimeOffsetMS
        {
            get { return _timeOffsetMS; }
        }

        public enDataBlockTypes Type
        {
            get { return _dataBlockType; }
        }

        public byte Track
        {
            get { return _track; }
        }

        public Int64 PreviousBlockOffsetInStream
        {
            get { return _previousBlockOffsetInStream; }
        }

        public byte[] RawData
        {
            get { return _data; }
            set { _data = value; }
        }

        public Boolean IsKeyFrame
        {
            get { return (_isKeyFrame > 0) ? true : false; }
            set { _isKeyFrame = (value == true) ? (byte)1 : (byte)0; }
        }

        public void SetDataFromBaseSource(BaseDataBlock source)
        {
            if (source == null)
                return;

            // The payload array is shared with the source, not duplicated.
            _data = source._data;
            _dataBlockType = source._dataBlockType;
            _isValidData = source._isValidData;
            _length = source._length;
            _previousBlockOffsetInStream = source._previousBlockOffsetInStream;
            _track = source._track;
            _timeOffsetMS = source.TimeOffsetMS;
            _isKeyFrame = source._isKeyFrame;
        }

        public void ReadData(Stream stream)
        {
            _isValidData = true;
            try
            {
                // Not disposed, because disposing a BinaryReader closes the stream it wraps.
                BinaryReader reader = new BinaryReader(stream);

                _length = reader.ReadInt32();
                _dataBlockType = (enDataBlockTypes)reader.ReadByte();
                _track = reader.ReadByte();
                _timeOffsetMS = reader.ReadInt32();
                _isKeyFrame = reader.ReadByte();
                _previousBlockOffsetInStream = reader.ReadUInt32();
                // A stored length of 111 leaves 100 payload bytes. A length below 11 gives a
                // negative count that ReadBytes rejects, which ends in the catch.
                int dataLength = _length - 11;
                if (stream.CanSeek && dataLength > 0)
                {
                    // Clamped to the bytes left, so a truncated block yields a shorter payload
                    // instead of failing.
                    dataLength = (int)Math.Min(dataLength, Math.Max(0, stream.Length - stream.Position));
                }
                _data = reader.ReadBytes(dataLength);

                InternalLoadFromRawData();

            }
            catch (Exception)
            {
                _isValidData = false;
            }
        }

        public void WriteData(Stream stream, UInt32 previousFileOffset)
        {
            BinaryWriter writer = new BinaryWriter(stream);

            GenerateRawDataFromInternal();

            // A 267-byte payload stores 278 here, and the whole block takes 282 bytes once the
            // length field is counted.
            _length = _data.Length + 11;
            _previousBlockOffsetInStream = previousFileOffset;

            writer.Write(_length);
            writer.Write((byte)_dataBlockType);
            writer.Write(_track);
            writer.Write(_timeOffsetMS);
            writer.Write(_isKeyFrame);
            writer.Write(_previousBlockOffsetInStream);
            writer.Write(_data);
        }

        public Boolean IsValidData
        {
            get { return _isValidData; }
        }

        protected virtual void InternalLoadFromRawData()
        {
        }

        protected virtual void GenerateRawDataFromInternal()
        {

        }

    }
}
