/*
 * GPS block whose payload is a 4-byte byte count followed by that many ASCII bytes of text. The
 * text is decoded when the block is built from a read block and encoded again when it is written.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.CompilerServices;

namespace Melledor.ElreTix
{
    public class GPSDataBlock : BaseDataBlock
    {
        private String _jsonGpsArrayChunk = "";

        public GPSDataBlock(byte track, int timeOffsetMS)
            : base(track, timeOffsetMS)
        {
            _dataBlockType = enDataBlockTypes.gps;
        }

        public GPSDataBlock(BaseDataBlock baseSource)
            : base(baseSource == null ? (byte)0 : baseSource.Track, baseSource == null ? 0 : baseSource.TimeOffsetMS)
        {
            SetDataFromBaseSource(baseSource);
            InternalLoadFromRawData();
        }

        public String JsonGpsArrayChunk
        {
            get { return _jsonGpsArrayChunk; }
            set { _jsonGpsArrayChunk = value; }
        }

        /// <summary>
        /// Has no catch of its own. A payload under 4 bytes or a negative count throws out of the
        /// constructor, and ReadNextBlock's catch turns that into null.
        /// </summary>
        protected override void InternalLoadFromRawData()
        {
            using (var stream = new MemoryStream(_data, false))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    Int32 size = reader.ReadInt32();
                    // The count is clamped to the bytes present; a count of 500 with 200 bytes
                    // left reads 200.
                    Byte[] gpsChunkArray = reader.ReadBytes((int)Math.Min(size, stream.Length - stream.Position));
                    _jsonGpsArrayChunk = Encoding.ASCII.GetString(gpsChunkArray);
                }
            }
        }

        protected override void GenerateRawDataFromInternal()
        {
            using (var stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    Byte[] asciiEncodingArray = Encoding.ASCII.GetBytes(_jsonGpsArrayChunk);
                    // The prefix counts encoded bytes, not characters.
                    writer.Write(asciiEncodingArray.Length);
                    writer.Write(asciiEncodingArray);
                    _data = stream.ToArray();
                }
            }
        }
    }
}
