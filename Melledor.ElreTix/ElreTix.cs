/*
 * Reads and writes a recording file made of an ASCII identifier, a header block, a run of data
 * blocks and a footer block. Each block written by WriteBlock records the offset of the block
 * written before it. The blocks therefore form a backward chain that the ReadPrevious methods
 * follow, while the ReadNext methods walk forward from the stream position. The header stays in
 * memory while blocks are written, collecting end time, first offsets per type and track, and the
 * footer offset. It is written again over its old bytes on close. Each member takes one shared
 * lock, and nested calls re-enter it on the same thread.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Melledor.ElreTix
{
    public class ElreTix
    {
        /// <summary>
        /// Guards the stream and every offset field. Monitor locks are re-entrant, so methods can
        /// call each other while holding it.
        /// </summary>
        object _lockObject = new object();
        FileStream _fileStream = null;
        HeaderBlock _fileHeaderBlock = null;
        /// <summary>
        /// Start offset of the most recently written block; it becomes the previous-block link of
        /// the next write.
        /// </summary>
        Int64 _lastWriteBlockOffset = 0;
        /// <summary>
        /// Offset that ReadPreviousBlock reads next. After each read it holds the previous-block
        /// link of the block just read.
        /// </summary>
        Int64 _lastReadBlockOffset = 0;
        Int64 _headerWriteBlockOffset = 0;
        Int64 _footerWriteBlockOffset = 0;
        /// <summary>
        /// Holds the untyped block from the last read, not the typed copy handed to the caller.
        /// </summary>
        BaseDataBlock _lastReadBlock = null;

        public Boolean IsFileOpen 
        { 
            get 
            { 
                lock(_lockObject)
                {
                    try
                    {
                        if (_fileStream == null)
                            return false;

                        // After Close, a FileStream reports neither read nor write access.
                        if ((_fileStream.CanRead == false) && (_fileStream.CanWrite == false))
                            return false;
                            
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            } 
        }

        public HeaderBlock HeaderBlock
        {
            get
            {
                lock (_lockObject)
                {
                    return _fileHeaderBlock;
                }
            }
        }

        public Int64 LastReadBlockOffset
        {
            get
            {
                lock (_lockObject)
                {
                    return _lastReadBlockOffset;
                }
            }
        }

        public BaseDataBlock LastReadBlock
        {
            get
            {
                lock (_lockObject)
                {
                    return _lastReadBlock;
                }
            }
        }

        /// <summary>
        /// Returns false when an existing file cannot be deleted. On any later exception the partly
        /// made file is closed.
        /// </summary>
        public Boolean CreateFile(string filename, List<MetadataItem> metaData, int staticTrackCount = HeaderBlock.NUMBER_OF_STATIC_TRACKS)
        {
            lock (_lockObject)
            {
                try
                {
                    if (metaData == null)
                        metaData = new List<MetadataItem>();

                    // If there was already a file there, delete it
                    if (File.Exists(filename))
                    {
                        try
                        {
                            File.Delete(filename);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }

                    // Now Create the file
                    _fileStream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
                    if (_fileStream == null)
                        return false;

                    // First write out the file indentifier
                    byte[] asciiChars = Encoding.ASCII.GetBytes(HeaderBlock.HEADER_IDENTIFIER);
                    _fileStream.Write(asciiChars, 0, asciiChars.Length);

                    // Set initial offsets
                    _lastWriteBlockOffset = _fileStream.Position;
                    _lastReadBlockOffset = _fileStream.Position;
                    _headerWriteBlockOffset = _fileStream.Position;

                    HeaderBlock blockToWrite = new HeaderBlock(staticTrackCount);
                    blockToWrite.MetaData.AddRange(metaData);
                    // The header is written with previous offset 0, which ends the backward chain
                    // for ReadPreviousBlock.
                    blockToWrite.WriteData(_fileStream, 0);

                    // CloseFile writes this in-memory header back, with the end time, track
                    // offsets and footer offset gathered since creation.
                    _fileHeaderBlock = blockToWrite;

                    return true;
                }
                catch (Exception)
                {
                    // Something bad happened, so just close the file, and return failure
                    CloseFile();
                    return false;
                }
            }
        }

        /// <summary>
        /// Opens read-only, so CloseFile later skips the header rewrite.
        /// </summary>
        public Boolean OpenFile(string filename)
        {
            lock (_lockObject)
            {
                return OpenFileWithMode(filename, FileAccess.Read);
            }
        }

        private void ReadHeaderBlock()
        {
            lock (_lockObject)
            {
                // Both offsets are taken before ReadData moves the stream past the header.
                _lastReadBlockOffset = _fileStream.Position;
                _headerWriteBlockOffset = _fileStream.Position;
                _fileHeaderBlock = new HeaderBlock();
                _fileHeaderBlock.ReadData(_fileStream);
                _lastReadBlock = _fileHeaderBlock;
            }
        }

        /// <summary>
        /// Returns true only when the identifier matches and the header decodes. On any failure the
        /// stream is closed again.
        /// </summary>
        private Boolean OpenFileWithMode(string filename, FileAccess fileAccessMode)
        {
            lock (_lockObject)
            {
                try
                {
                    // Make sure the file exists
                    if (File.Exists(filename) == false)
                        return false;

                    // Create new file stream
                    _fileStream = new FileStream(filename, FileMode.Open, fileAccessMode);
                    if (_fileStream == null)
                        return false;

                    // First Make sure the file is valid
                    byte[] identifier = new byte[HeaderBlock.HEADER_IDENTIFIER.Length];
                    // A file shorter than the identifier leaves zero bytes in the buffer, so the
                    // comparison fails.
                    _fileStream.Read(identifier, 0, HeaderBlock.HEADER_IDENTIFIER.Length);
                    string id = Encoding.ASCII.GetString(identifier);
                    if (id != HeaderBlock.HEADER_IDENTIFIER)
                    {
                        CloseFile();
                        return false;
                    }

                    ReadHeaderBlock();

                    if (_fileHeaderBlock.IsValidData == false)
                    {
                        CloseFile();
                    }

                    return _fileHeaderBlock.IsValidData;
                }
                catch (Exception)
                {
                    // Something bad happened, so just close the file, and return failure
                    CloseFile();
                    return false;
                }
            }
        }

        /// <summary>
        /// Rewrites the header first, while the stream is still open, then clears every offset so a
        /// later open starts fresh.
        /// </summary>
        public void CloseFile()
        {
            lock (_lockObject)
            {
                try
                {
                    RewriteHeader();

                    _lastReadBlock = null;
                    _headerWriteBlockOffset = 0;
                    _footerWriteBlockOffset = 0;
                    _lastReadBlockOffset = 0;
                    _lastWriteBlockOffset = 0;
                    _fileHeaderBlock = null;
                    
                    if (_fileStream != null)
                    {
                        _fileStream.Close();
                        _fileStream.Dispose();
                        _fileStream = null;
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Writes at offset 12, over the existing header. The following blocks stay intact only
        /// while the encoded size is unchanged. The times and the filename field are fixed width,
        /// so the size changes only with the track count or the metadata.
        /// </summary>
        private void RewriteHeader()
        {
            lock (_lockObject)
            {
                // Write Header Block
                if ((_fileStream != null) && (_fileHeaderBlock != null) && (_fileStream.CanWrite == true))
                {
                    _fileStream.Seek(HeaderBlock.HEADER_IDENTIFIER.Length, SeekOrigin.Begin);
                    _fileHeaderBlock.WriteData(_fileStream, 0);
                }
            }
        }

        public void WriteFileFooter(string nextFile, Boolean closeFile)
        {
            lock (_lockObject)
            {
                try
                {
                    // The footer's time offset is the time elapsed since the header's start; for
                    // example, 90.5 s gives 90500 ms.
                    TimeSpan ts = (DateTime.Now - _fileHeaderBlock.StartTime);
                    FooterBlock footer = new FooterBlock((int)ts.TotalMilliseconds);
                    footer.NextFile = nextFile;
                    // WriteBlock stores the footer's offset in the in-memory header. It reaches
                    // disk only when CloseFile rewrites the header.
                    WriteBlock(footer);

                    if (closeFile == true)
                    {
                        CloseFile();
                    }
                }
                catch (Exception)
                {
                    CloseFile();
                    return;
                }
            }
        }

        /// <summary>
        /// Checks only the last bytes of the file. It relies on the footer being the final block
        /// and its payload ending with the footer identifier. The stream position is restored
        /// either way.
        /// </summary>
        public Boolean WasFileClosedCorrectly()
        {
            lock (_lockObject)
            {
                // Start of the header, used as the restore point if the current position cannot be
                // read.
                long filePosition = HeaderBlock.HEADER_IDENTIFIER.Length;
                try
                {
                    if (_fileStream == null)
                        return false;

                    filePosition = _fileStream.Position;
                    // A file shorter than the identifier makes this seek fail, which ends in the
                    // catch with false.
                    _fileStream.Seek(-FooterBlock.FOOTER_IDENTIFIER.Length, SeekOrigin.End);
                    byte[] identifier = new byte[FooterBlock.FOOTER_IDENTIFIER.Length];
                    _fileStream.Read(identifier, 0, FooterBlock.FOOTER_IDENTIFIER.Length);
                    string id = Encoding.ASCII.GetString(identifier);

                    _fileStream.Position = filePosition;

                    return (id == FooterBlock.FOOTER_IDENTIFIER);
                }
                catch (Exception)
                {
                    try { _fileStream.Position = filePosition; }
                    catch { }
                    return false;
                }
            }
        }

        /// <summary>
        /// Looks up the track in the header's table, ignoring the type, and reads the block at the
        /// first matching entry's offset. Returns null if the track has no entry.
        /// </summary>
        public BaseDataBlock GetFirstBlockForTrack(int track)
        {
            lock (_lockObject)
            {
                try
                {
                    if ((_fileStream == null) || (_fileHeaderBlock == null))
                        return null;

                    StaticTrackInfo[] staticInfo = _fileHeaderBlock.StaticTrackInfo;

                    for (int i = 0; i < staticInfo.Length; i++)
                    {
                        StaticTrackInfo info = staticInfo[i];
                        if (info.Track == track)
                        {
                            _fileStream.Seek(info.OffsetIntoFile, SeekOrigin.Begin);
                            return ReadNextBlock();
                        }
                    }

                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Appends the block at the current position and links it to the block written before it.
        /// Positions are read before WriteData runs, because writing advances the stream.
        /// </summary>
        public Boolean WriteBlock(BaseDataBlock block)
        {
            lock (_lockObject)
            {
                try
                {
                    if ((block == null) || (_fileStream == null))
                        return false;
                    
                    if (block.Type == enDataBlockTypes.footer)
                    {
                        _fileHeaderBlock.FooterBlockOffsetInFile = (UInt32)_fileStream.Position;
                    }

                    if (block.Type == enDataBlockTypes.header)
                    {
                        _headerWriteBlockOffset = _fileStream.Position;
                    }

                    if (block.Type == enDataBlockTypes.footer)
                    {
                        _footerWriteBlockOffset = _fileStream.Position;
                    }

                    long newOffset = _fileStream.Position;
                    // Points the back-reading offset at the block written before this one.
                    _lastReadBlockOffset = _lastWriteBlockOffset;

                    // Only the first block of each type and track pair gets a table entry; later
                    // ones are not recorded there.
                    StoreInitialOffsetPositionForStaticHeaderBlock(_fileStream.Position, block.Type, block.Track);

                    // Each data block moves the end time to its own offset; header and footer
                    // blocks leave it alone.
                    if ((block.Type != enDataBlockTypes.header) && (block.Type != enDataBlockTypes.footer))
                    {
                        UpdateEndTime(block.TimeOffsetMS);
                    }

                    // The link is the offset of the block written before this one. For the first
                    // data block after CreateFile, that is 12, the header.
                    block.WriteData(_fileStream, (UInt32)_lastWriteBlockOffset);

                    _lastWriteBlockOffset = newOffset;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private void UpdateEndTime(int timeOffsetMS)
        {
            lock (_lockObject)
            {
                if (_fileHeaderBlock != null)
                {
                    // A block at 90500 ms sets EndTime to StartTime plus 1 min 30.5 s, whatever
                    // earlier blocks set.
                    _fileHeaderBlock.EndTime = _fileHeaderBlock.StartTime + new TimeSpan(0, 0, 0, 0, timeOffsetMS);
                }
            }
        }

        /// <summary>
        /// Fills the slot after the last occupied entry, unless the type and track pair is already
        /// present. With (video, 1) and (audio, 2) in a six-slot table, a new (gps, 1) block finds
        /// slot 1 as the last occupied one and goes into slot 2. With all six occupied, nextSlot is
        /// 6 and nothing is stored.
        /// </summary>
        private void StoreInitialOffsetPositionForStaticHeaderBlock(long position, enDataBlockTypes type, byte track)
        {
            lock (_lockObject)
            {
                if ((type == enDataBlockTypes.header) || (type == enDataBlockTypes.footer) || (_fileHeaderBlock == null))
                    return;

                int slot = -1;
                int nextSlot;
                for (int i = 0; i < _fileHeaderBlock.StaticTrackInfo.Length; i++)
                {
                    StaticTrackInfo info = _fileHeaderBlock.StaticTrackInfo[i];
                    // A slot counts as occupied only when both track and type are non-zero, the
                    // same test NumberOfTracksUsed uses.
                    if (info.Track != 0 && info.Type != 0)
                        slot = i;
                    if (info.Track == track && info.Type == type)
                        return;
                }

                nextSlot = slot + 1;

                if ((nextSlot > -1) && (nextSlot < _fileHeaderBlock.StaticTrackInfo.Length))
                {
                    StaticTrackInfo info = _fileHeaderBlock.StaticTrackInfo[nextSlot];
                    info.Track = track;
                    info.Type = type;
                    info.OffsetIntoFile = (UInt32)position;
                    // StaticTrackInfo is a struct, so the changed copy must be stored back into
                    // the array.
                    _fileHeaderBlock.StaticTrackInfo[nextSlot] = info;
                }
            }
        }

        /// <summary>
        /// Opens a finished file for writing, reads its footer at the offset stored in the header,
        /// sets the next file name and writes the footer back in the same place. The footer payload
        /// is 267 bytes whatever the name, so it fits exactly.
        /// </summary>
        public Boolean UpdateFooterWithNextFileName(string filename, string nextFileName)
        {
            lock (_lockObject)
            {
                try
                {
                    // Open file for Reading and Writing
                    if (OpenFileWithMode(filename, FileAccess.ReadWrite) == false)
                        return false;

                    // Seek to the beginning of the footer
                    _fileStream.Seek(_fileHeaderBlock.FooterBlockOffsetInFile, SeekOrigin.Begin);

                    // Read the footer
                    FooterBlock footerBlock = ReadNextBlock() as FooterBlock;
                    if (footerBlock == null)
                    {
                        // Not the footer we were expecting
                        CloseFile();
                        return false;
                    }

                    // Change file to point to nextFileName
                    footerBlock.NextFile = nextFileName;

                    // Move to beginning of the footer again before writing
                    _fileStream.Seek(_fileHeaderBlock.FooterBlockOffsetInFile, SeekOrigin.Begin);

                    // Write the block again
                    _lastWriteBlockOffset = footerBlock.PreviousBlockOffsetInStream;
                    WriteBlock(footerBlock);

                    // close the file
                    CloseFile();

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets the previous file name on the header read during opening. The change reaches disk
        /// when CloseFile rewrites the header, and it fits because the name field is a fixed 260
        /// bytes.
        /// </summary>
        public Boolean UpdateHeaderWithPrevousFileName(string filename, string previousFileName)
        {
            lock (_lockObject)
            {
                try
                {
                    // Open file for Reading and Writing
                    if (OpenFileWithMode(filename, FileAccess.ReadWrite) == false)
                        return false;

                    _fileHeaderBlock.PreviousFilename = previousFileName;

                    CloseFile();

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces the header object with a fresh read and leaves the stream just after it, so the
        /// next ReadNextBlock returns the first data block.
        /// </summary>
        public void SeekToStartAndReadHeader()
        {
            lock (_lockObject)
            {
                try
                {
                    _fileStream.Seek(HeaderBlock.HEADER_IDENTIFIER.Length, SeekOrigin.Begin); // Move past file-type header
                    ReadHeaderBlock();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        public BaseDataBlock SeekToEndAndReadFooter()
        {
            lock (_lockObject)
            {
                try
                {
                    // If no footer offset was stored it is 0. ReadNextBlock then skips the
                    // identifier and returns the header block.
                    _fileStream.Seek(_fileHeaderBlock.FooterBlockOffsetInFile, SeekOrigin.Begin);
                    return ReadNextBlock();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        
        public BaseDataBlock ReadBlockFromOffset(Int64 offset)
        {
            lock (_lockObject)
            {
                try
                {
                    if ((_fileStream == null) || (_fileHeaderBlock == null))
                        return null;

                    _fileStream.Seek(offset, SeekOrigin.Begin);
                    return ReadNextBlock();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads the block at the current position and returns a typed block made from it. Returns
        /// null at end of file, on a failed read or for an unrecognised type.
        /// </summary>
        public BaseDataBlock ReadNextBlock()
        {
            lock (_lockObject)
            {
                try
                {
                    if ((_fileStream == null) || (_fileHeaderBlock == null))
                        return null;

                    // At position 0 the identifier is consumed first, so a read can start from the
                    // very beginning of the file.
                    if (_fileStream.Position == 0) // Move past file-type header
                    {
                        // Not disposed, because that would close the file stream.
                        BinaryReader reader = new BinaryReader(_fileStream);
                        byte[] fileType = reader.ReadBytes(HeaderBlock.HEADER_IDENTIFIER.Length);
                        if (Encoding.ASCII.GetString(fileType) != HeaderBlock.HEADER_IDENTIFIER)
                        {
                            _fileStream.Position = 0;
                            return null;
                        }
                    }

                    TimeSpan ts = (DateTime.Now - _fileHeaderBlock.StartTime);
                    BaseDataBlock dataBlock = new BaseDataBlock(0, ts.Milliseconds);
                    // At end of file the length read fails and the block keeps type unknown. The
                    // switch then returns null, which also ends the filtered loops below.
                    dataBlock.ReadData(_fileStream);
                    // Sets up ReadPreviousBlock so the next backward read goes to the block
                    // written before this one.
                    _lastReadBlockOffset = dataBlock.PreviousBlockOffsetInStream;
                    _lastReadBlock = dataBlock;

                    // Each typed constructor copies the raw fields and decodes the payload. A type
                    // byte outside the enum falls through to null.
                    switch (dataBlock.Type)
                    {
                        case enDataBlockTypes.header:
                            return (new HeaderBlock(dataBlock));
                        case enDataBlockTypes.footer:
                            return (new FooterBlock(dataBlock));
                        case enDataBlockTypes.video:
                            return (new VideoDataBlock(dataBlock));
                        case enDataBlockTypes.audio:
                            return (new AudioDataBlock(dataBlock));
                        case enDataBlockTypes.gps:
                            return (new GPSDataBlock(dataBlock));
                        case enDataBlockTypes.unknown:
                            return null;
                    }
                }
                catch (Exception)
                {
                }

                return null;
            }
        }

        /// <summary>
        /// Skips forward over other types and leaves the stream just after the returned block.
        /// </summary>
        public BaseDataBlock ReadNextBlock(enDataBlockTypes typeToGet)
        {
            lock (_lockObject)
            {
                try
                {
                    BaseDataBlock dataBlock = ReadNextBlock();
                    while (dataBlock != null)
                    {
                        if (dataBlock.Type == typeToGet)
                        {
                            return dataBlock;
                        }

                        dataBlock = ReadNextBlock();
                    }

                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds on the type filter and also requires the track; blocks of the right type on
        /// another track are skipped.
        /// </summary>
        public BaseDataBlock ReadNextBlock(enDataBlockTypes typeToGet, int track)
        {
            lock (_lockObject)
            {
                try
                {
                    BaseDataBlock dataBlock = ReadNextBlock(typeToGet);
                    while (dataBlock != null)
                    {
                        if ((dataBlock.Type == typeToGet) && (dataBlock.Track == track))
                        {
                            return dataBlock;
                        }

                        dataBlock = ReadNextBlock(typeToGet);
                    }

                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads the block whose offset the last read stored, that is, the one written before the
        /// last block read. After reading block C, calls return B, then A, then the header. The
        /// header's link of 0 makes the next call return null.
        /// </summary>
        public BaseDataBlock ReadPreviousBlock()
        {
            lock (_lockObject)
            {
                try
                {
                    if (_lastReadBlockOffset == 0)
                    {
                        _lastReadBlock = null;
                        return null;
                    }

                    _fileStream.Seek(_lastReadBlockOffset, SeekOrigin.Begin);
                    return ReadNextBlock();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Steps backward until a block of the requested type is found, and leaves the stream just
        /// after that block.
        /// </summary>
        public BaseDataBlock ReadPreviousBlock(enDataBlockTypes typeToGet)
        {
            lock (_lockObject)
            {
                try
                {
                    BaseDataBlock dataBlock = ReadPreviousBlock();
                    while (dataBlock != null)
                    {
                        if (dataBlock.Type == typeToGet)
                        {
                            return dataBlock;
                        }

                        dataBlock = ReadPreviousBlock();
                    }

                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds the track check on top of the backward type search.
        /// </summary>
        public BaseDataBlock ReadPreviousBlock(enDataBlockTypes typeToGet, int track)
        {
            lock (_lockObject)
            {
                try
                {
                    BaseDataBlock dataBlock = ReadPreviousBlock(typeToGet);
                    while (dataBlock != null)
                    {
                        if ((dataBlock.Type == typeToGet) && (dataBlock.Track == track))
                        {
                            return dataBlock;
                        }

                        dataBlock = ReadPreviousBlock(typeToGet);
                    }

                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }
}
