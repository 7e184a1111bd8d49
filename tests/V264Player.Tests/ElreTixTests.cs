/*
 * Round-trips the ElreTix recording format through a temporary file. The file holds a header with
 * camera metadata, one video, audio and GPS block on tracks 1 to 3, and a footer naming the next
 * file. The test reads it forward, backward, by type and by track, and checks that a file that is
 * not a recording is refused. Dispose deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melledor.ElreTix;
using Xunit;

namespace V264Player.Tests
{
    public class ElreTixTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test writes to its own file named from
        /// a GUID.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "elretix_" + Guid.NewGuid().ToString("N") + ".vrec");

        public void Dispose()
        {
            if (File.Exists(_file)) File.Delete(_file);
        }

        private void WriteRecording()
        {
            var recording = new ElreTix();
            Assert.True(recording.CreateFile(_file, new List<MetadataItem> { new MetadataItem { Key = "Camera", Value = "Gate" } }));
            Assert.True(recording.WriteBlock(new VideoDataBlock(1, 0) { RawData = new byte[] { 1, 2, 3 }, IsKeyFrame = true }));
            Assert.True(recording.WriteBlock(new AudioDataBlock(2, 40) { RawData = new byte[] { 4, 5 } }));
            Assert.True(recording.WriteBlock(new GPSDataBlock(3, 80) { JsonGpsArrayChunk = "[{\"lat\":51.5}]" }));
            recording.WriteFileFooter("next.vrec", true);
        }

        [Fact]
        public void WritesARecordingAndReadsItForwardAndBackward()
        {
            WriteRecording();

            var recording = new ElreTix();
            Assert.True(recording.OpenFile(_file));
            // Passes for the file WriteRecording finished with WriteFileFooter.
            Assert.True(recording.WasFileClosedCorrectly());
            Assert.Equal("Gate", recording.HeaderBlock.MetaData.Find(m => m.Key == "Camera").Value);

            var video = Assert.IsType<VideoDataBlock>(recording.ReadNextBlock());
            Assert.Equal(new byte[] { 1, 2, 3 }, video.RawData);
            Assert.True(video.IsKeyFrame);
            Assert.Equal(new byte[] { 4, 5 }, Assert.IsType<AudioDataBlock>(recording.ReadNextBlock()).RawData);
            var gps = Assert.IsType<GPSDataBlock>(recording.ReadNextBlock());
            Assert.Equal("[{\"lat\":51.5}]", gps.JsonGpsArrayChunk);
            Assert.Equal(80, gps.TimeOffsetMS);
            Assert.Equal("next.vrec", Assert.IsType<FooterBlock>(recording.ReadNextBlock()).NextFile);

            // Read from past the footer, the audio filter skips back over the GPS block to the
            // audio block. The unfiltered read after it then returns the video block.
            Assert.Equal(enDataBlockTypes.audio, recording.ReadPreviousBlock(enDataBlockTypes.audio).Type);
            Assert.Equal(enDataBlockTypes.video, recording.ReadPreviousBlock().Type);
            Assert.Equal(3, recording.GetFirstBlockForTrack(3).Track);
            recording.CloseFile();
        }

        [Fact]
        public void RefusesAFileThatIsNotARecordingAndStopsAtTheEnd()
        {
            File.WriteAllText(_file, "not a recording file at all");
            var recording = new ElreTix();
            // A refused open leaves no file open, and ReadNextBlock returns null instead of
            // throwing.
            Assert.False(recording.OpenFile(_file));
            Assert.False(recording.IsFileOpen);
            Assert.Null(recording.ReadNextBlock());

            // The same instance is reused after the failed open. The read filtered to footer skips
            // ahead to it, and the next read finds nothing after it.
            WriteRecording();
            Assert.True(recording.OpenFile(_file));
            Assert.NotNull(recording.ReadNextBlock(enDataBlockTypes.footer));
            Assert.Null(recording.ReadNextBlock());
            recording.CloseFile();
        }
    }
}
