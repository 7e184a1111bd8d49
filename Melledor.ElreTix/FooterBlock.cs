/*
 * Footer block that closes a recording file. Its payload is a 2-byte name length, a fixed 260-byte
 * field with the next file's name in ASCII and zero padding, then the 5-byte footer identifier:
 * 267 bytes in all. Because the identifier comes last, a reader can check the file's last bytes
 * for a proper close.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;

namespace Melledor.ElreTix
{
    public class FooterBlock : BaseDataBlock
    {
        public const string FOOTER_IDENTIFIER = "VRECF";

        private string _nextFileName = "";

        public FooterBlock(int timeOffsetMS)
            : base(0, timeOffsetMS)
        {
            _dataBlockType = enDataBlockTypes.footer;
        }

        /// <summary>
        /// The footer type and the track given here are both replaced by the source's values during
        /// the copy.
        /// </summary>
        public FooterBlock(BaseDataBlock baseSource)
            : base(0, baseSource == null ? 0 : baseSource.TimeOffsetMS)
        {
            _dataBlockType = enDataBlockTypes.footer;
            SetDataFromBaseSource(baseSource);
            InternalLoadFromRawData();
        }

        public String NextFile
        {
            get { return _nextFileName; }
            set { _nextFileName = value; }
        }

        protected override void InternalLoadFromRawData()
        {
            try
            {
                using (var stream = new MemoryStream(_data, false))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        // A stored length above 260, or a payload cut short, makes the copy throw,
                        // and the catch marks the block invalid.
                        UInt16 size = reader.ReadUInt16();
                        Byte[] fileNameArray = reader.ReadBytes(MAX_FILENAME_LENGTH);
                        Byte[] goodFileNameArray = new Byte[size];
                        Array.Copy(fileNameArray, goodFileNameArray, size);
                        _nextFileName = Encoding.ASCII.GetString(goodFileNameArray);

                        // Read Identifier to validate file
                        Byte[] identifier = reader.ReadBytes(FOOTER_IDENTIFIER.Length);
                        // A wrong identifier marks the block invalid but keeps the name already
                        // decoded.
                        if (Encoding.ASCII.GetString(identifier) != FOOTER_IDENTIFIER)
                        {
                            _isValidData = false;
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
                WriteFooterSpecificData(stream);
                // ToArray still works after disposing the writer has closed the MemoryStream.
                _data = stream.ToArray();
            }
        }

        private void WriteFooterSpecificData(MemoryStream ms)
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                // A 9-character name is written as length 9, with the name in the first 9 bytes of
                // the field and zeros after it. A name longer than 260 characters makes Array.Copy
                // throw, which leaves WriteData before anything is written.
                writer.Write((UInt16)_nextFileName.Length);
                Byte[] asciiNextFileName = Encoding.ASCII.GetBytes(_nextFileName);
                Byte[] nextFileNameArray = new Byte[MAX_FILENAME_LENGTH];
                Array.Copy(asciiNextFileName, nextFileNameArray, _nextFileName.Length);
                writer.Write(nextFileNameArray);
                Byte[] asciiIdentifier = Encoding.ASCII.GetBytes(FOOTER_IDENTIFIER);
                writer.Write(asciiIdentifier);
            }
        }
    }
}
