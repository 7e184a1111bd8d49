/*
 * Covers the data-file features of the player. It lists and downloads recordings through the main
 * window against the session's server, plays a file to its end in FormPlayback, parses recording
 * file names and directory listings, and widens event times into download periods. The window
 * tests call private handlers and read private fields through PlayerSession. They answer dialogs
 * with Answer timers. Each timer is started before the handler that opens the dialog modally,
 * because that handler only returns once the timer has set the dialog's DialogResult. The parsing
 * tests call the code directly or by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.VB20;
using System.Windows.Forms;
using LibVLCSharp.Shared;
using LibVLCSharp.WinForms;
using Xunit;

namespace V264Player.Tests
{
    public class DataFilesTests
    {
        /// <summary>Closes the first open dialog of type T with OK, after letting the test set it up.</summary>
        private static Timer Answer<T>(Action<T> setUp = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Only a visible form counts, so a T instance that exists but is not yet shown is
                // left until a later tick.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Stopping first keeps a later tick from acting on the same dialog a second time
                // while it closes.
                timer.Stop();
                setUp?.Invoke(form);
                form.DialogResult = DialogResult.OK;
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void TheVideoListingOfADayShowsItsFilesAndADownloadIsReassembledFromPackets()
        {
            PlayerSession.Run(session =>
            {
                var main = session.Main;
                TreeView tree = PlayerSession.Field<TreeView>(main, "treeViewStreams");
                var fileType = PlayerSession.Field<ComboBox>(main, "toolStripComboBoxSelectFileType");
                StreamTreeNode gate = null;
                // The node is looked up again and reselected on every poll until it is selected.
                // The wait ends only when Gate is online and the file type combo offers Video, so
                // the listing below starts from a selected, ready encoder.
                PlayerSession.WaitFor(() =>
                {
                    gate = tree.Nodes.Cast<TreeNode>().OfType<StreamTreeNode>().FirstOrDefault(n => n.Text == "Gate");
                    if (gate != null && tree.SelectedNode != gate) tree.SelectedNode = gate;
                    return gate != null && gate.Online && fileType.Items.Contains("Video");
                });
                // A file of three packets on the encoder.
                var onServer = session.Server.Config.FindStream("Gate").DataFiles.First(f => f.Name == "20261212_100000_CHANNEL1.264");
                // The size set on the server's entry sets the length of the download, which is
                // compared byte for byte at the end of the test.
                onServer.Size = 10000;

                // The whole 12th, all cameras.
                using (Answer<FormDateTimeRangeSelector>(f =>
                {
                    PlayerSession.Field<MonthCalendar>(f, "monthCalendar").SetDate(new DateTime(2026, 12, 12));
                    PlayerSession.Field<ComboBox>(f, "cmbCameras").SelectedIndex = 0;
                }))
                    PlayerSession.Call(main, "toolStripButtonDataFileVideoList_Click", null, null);
                var grid = PlayerSession.Field<DataGridView>(main, "dataGridViewVideoFiles");
                // The listing has finished once the grid holds the day's three rows and
                // _formFileOperations is back to null, meaning the file operations window has
                // gone.
                PlayerSession.WaitFor(() => grid.Rows.Count == 3 && PlayerSession.Field<FormFileOperations>(main, "_formFileOperations") == null);
                // (Mono's grid painting can fault on rows replaced under it, so the tab is shown
                // only to read the list.)
                var tabs = PlayerSession.Field<TabControl>(main, "tabControlMain");
                tabs.SelectedTab = PlayerSession.Field<TabPage>(main, "tabPageAllRecordings");
                // Each row's name and time are joined into one string and the strings are sorted,
                // so the assertion does not depend on the grid's row order.
                Assert.Equal(new[] { "CHANNEL1 09:00:00", "CHANNEL1 10:00:00", "CHANNEL2 10:00:00" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnVideoFile"].FormattedValue + " " + r.Cells["ColumnVideoDateTime"].FormattedValue).OrderBy(n => n));

                // The bytes are read when the download completes, before the program opens them in FormPlayback.
                byte[] downloaded = null;
                // The handler must be attached before Get is clicked, so that it sees
                // DataFileRequest being set. On every later change of the request it reads the
                // file only once: when the request is complete, nothing has been read yet and
                // there is no error. It then deletes the file from the downloads folder.
                gate.PropertyChanged += (sender, e) =>
                {
                    var request = gate.DataFileRequest;
                    if (e.PropertyName == nameof(StreamTreeNode.DataFileRequest) && request != null)
                        request.PropertyChanged += (s2, e2) =>
                        {
                            if (!request.Complete || downloaded != null || request.Error != null) return;
                            downloaded = File.ReadAllBytes(request.DownloadedFilePath);
                            File.Delete(request.DownloadedFilePath);
                        };
                };
                // The row is found through its bound DataFileListEntry, and the selection is
                // cleared first so that Get fetches only this one file.
                var row = grid.Rows.Cast<DataGridViewRow>().First(r => ((DataFileListEntry)r.DataBoundItem).Name == onServer.Name);
                grid.ClearSelection();
                row.Selected = true;
                tabs.SelectedIndex = 0;
                using (Answer<FormSelectionOfVideoJpegGpsDownload>())
                    PlayerSession.Call(main, "toolStripButtonDataFileVideoGet_Click", null, null);
                PlayerSession.WaitFor(() => PlayerSession.Field<FormFileOperations>(main, "_formFileOperations") == null);
                // The expected bytes are the server's NAL samples flattened into one array and
                // repeated cyclically to 10000 bytes. For example, with a 4-byte sample, byte 5
                // would be sample[1].
                var sample = session.Server.SampleNals.SelectMany(n => n).ToArray();
                Assert.Equal(Enumerable.Range(0, 10000).Select(i => sample[i % sample.Length]).ToArray(), downloaded);

                // Only the software encoder offers JPG and GPS lists; their rows are picked and fetched
                // from their own grids, and Get follows the shown grid's selection.
                Assert.Equal(new object[] { "Video" }, fileType.Items.Cast<object>());
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Van");
                PlayerSession.WaitFor(() => fileType.Items.Count == 3);
                var get = PlayerSession.Field<Button>(main, "toolStripButtonDataFileVideoGet");
                // Each pass selects a file type, lists the 12th, waits for that grid's expected
                // row count (2 JPG files, 1 GPS file) and then downloads every row.
                foreach (var list in new[] { new { Index = 1, Grid = "dataGridViewJpgFiles", Rows = 2 }, new { Index = 2, Grid = "dataGridViewGPSFiles", Rows = 1 } })
                {
                    fileType.SelectedIndex = list.Index;
                    using (Answer<FormDateTimeRangeSelector>(f => PlayerSession.Field<MonthCalendar>(f, "monthCalendar").SetDate(new DateTime(2026, 12, 12))))
                        PlayerSession.Call(main, "toolStripButtonDataFileVideoList_Click", null, null);
                    var files = PlayerSession.Field<DataGridView>(main, list.Grid);
                    PlayerSession.WaitFor(() => files.Rows.Count == list.Rows && PlayerSession.Field<FormFileOperations>(main, "_formFileOperations") == null);
                    files.ClearSelection();
                    // With the selection cleared, the grid stays enabled but Get is disabled;
                    // selecting rows enables Get.
                    Assert.True(files.Enabled);
                    Assert.False(get.Enabled);
                    foreach (DataGridViewRow fileRow in files.Rows) fileRow.Selected = true;
                    Assert.True(get.Enabled);
                    var names = files.Rows.Cast<DataGridViewRow>().Select(r => Path.Combine(Globals.GetDownloadsFolder("Stand-in", "Van"), ((DataFileListEntry)r.DataBoundItem).Name)).ToList();
                    names.ForEach(File.Delete);
                    using (Answer<FormSelectionOfVideoJpegGpsDownload>())
                        PlayerSession.Call(main, "toolStripButtonDataFileVideoGet_Click", null, null);
                    PlayerSession.WaitFor(() => names.All(File.Exists));
                    names.ForEach(File.Delete);
                }
            });
        }

        [Fact]
        public void ARecordingPlayedToItsEndShowsStoppedAndPlaysAgain()
        {
            // The stand-in server's video sample: four frames, so it ends at once.
            string file = Path.Combine(Path.GetDirectoryName(PlayerSession.ServerConfig), "sample.264");
            Exception failure = null;
            // The window has a thread of its own, so a player that stops responding fails the test.
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    // Opened as the program opens a downloaded video.
                    var playback = new FormPlayback(file);
                    playback.Show();
                    var play = PlayerSession.Field<Button>(playback, "buttonPlayPause");
                    var view = PlayerSession.Field<VideoView>(playback, "videoView1");
                    // Stopped means all three at once: VLC reports Stopped, the play button is
                    // enabled again, and the start label reads 00:00:00.
                    Func<bool> stopped = () => view.MediaPlayer?.State == VLCState.Stopped && play.Enabled && PlayerSession.Field<Label>(playback, "labelStart").Text == "00:00:00";
                    PlayerSession.WaitFor(stopped);
                    int plays = 0;
                    // The handler counts Playing events from the click on. Waiting for exactly one
                    // play followed by the stopped state shows that the recording played again and
                    // ended again.
                    view.MediaPlayer.Playing += (sender, e) => plays++;
                    play.PerformClick();
                    PlayerSession.WaitFor(() => plays == 1 && stopped());
                    playback.Close();
                }
                catch (Exception ex) { failure = ex; }
            }) { IsBackground = true };
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000), "The playback window stopped responding.");
            if (failure != null) throw failure;
        }

        /// <summary>
        /// Builds a bare entry with a fixed type and zero time fields. It is used to check
        /// DisplaySize for a chosen size.
        /// </summary>
        private static DataFileListEntry Entry(string name, int size = 0)
        {
            return new DataFileListEntry(name, size, DateTime.MinValue, DataFileType.HDVideoDVRData, 0, TimeSpan.Zero);
        }

        /// <summary>
        /// Covers the forms the parser accepts and rejects. A day-first date, an archive name whose
        /// time is read as UTC (its channel name comes back as "UTC"), a CHANNEL number before a
        /// bracketed name and a .enc suffix, and a numeric channel followed by a name are all
        /// accepted. CHANNEL without a number, channel 300 (beyond a byte), a name with no channel,
        /// and a text file are refused, leaving the channel 0 and the name null.
        /// </summary>
        [Theory]
        [InlineData("12-12-2026_09-30-00.264", true, 0, null)]
        [InlineData("video_archive_2026-12-12_09-30-00.mp4", true, 0, "UTC")]
        [InlineData("20261212_093000_CHANNEL3(Front).264.enc", true, 3, null)]
        [InlineData("20261212_093000_4_Back_Door.264", true, 4, "Back_Door")]
        [InlineData("20261212_093000_CHANNEL(Front).264", false, 0, null)]
        [InlineData("20261212_093000_CHANNEL300.264", false, 0, null)]
        [InlineData("20261212_093000.264", false, 0, null)]
        [InlineData("notes.txt", false, 0, null)]
        public void RecordingFileNamesGiveTheirStartTimeAndChannel(string name, bool parsed, byte channel, string channelName)
        {
            Assert.Equal(parsed, DataFileListEntry.ParseRecordingFilename(name, out DateTime time, out byte id, out string idName));
            Assert.Equal(channel, id);
            Assert.Equal(channelName, idName);
            if (parsed)
                Assert.Equal(new DateTime(2026, 12, 12, 9, 30, 0), channelName == "UTC" ? time.ToUniversalTime() : time);
        }

        [Fact]
        public void AListingKeepsRecordingFilesWithTheirSizesAndAveragesSizesPerChannel()
        {
            // The listing parser uses no state of the window.
            var main = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
            // The lines are in ls -l form. Expected results: the directory line is dropped, the
            // line with a year instead of a time is kept with that year, and the lines with "big"
            // as the size or "later" as the time are dropped. The text file and the line with no
            // name are dropped, and a name containing a space is kept whole.
            var lines = new[]
            {
                "drwxr-xr-x 2 root root 4096 Dec 12 09:00 20261212_080000_CHANNEL1",
                "-rw-r--r-- 1 root root 2048 Dec 12 09:00 20261212_090000_CHANNEL1.264",
                "-rw-r--r-- 1 root root 4097 Dec 12 2025 20251212_100000_CHANNEL1.264",
                "-rw-r--r-- 1 root root 1000 Dec 12 10:00 20261212_100000_CHANNEL2.264",
                "-rw-r--r-- 1 root root 10 Dec 12 12:00 20261212_120000_4_Back Door.264",
                "-rw-r--r-- 1 root root big Dec 12 11:00 20261212_110000_CHANNEL1.264",
                "-rw-r--r-- 1 root root 99 Dec 12 later 20261212_110000_CHANNEL1.264",
                "-rw-r--r-- 1 root root 100 Dec 12 11:00 notes.txt",
                "-rw-r--r-- 1 root root 100 Dec 12 11:00",
            };
            // The third element stands for the method's out parameter. Invoke writes the averages
            // dictionary back into args[2].
            var args = new object[] { lines, DataFileType.HDVideoDVRData, null };
            var list = (DataFileList)typeof(FormMain).GetMethod("ParseDataFileList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, args);
            var averages = (Dictionary<int, FileSizes>)args[2];

            Assert.Equal(new[] { "20261212_090000_CHANNEL1.264", "20251212_100000_CHANNEL1.264", "20261212_100000_CHANNEL2.264", "20261212_120000_4_Back Door.264" }, list.Select(e => e.Name));
            Assert.Equal(new[] { 2048, 4097, 1000, 10 }, list.Select(e => e.Size));
            Assert.Equal(new DateTime(2025, 12, 12, 10, 0, 0), list[1].DateTime);
            // DisplaySize shows megabytes to one decimal place, so 10 bytes shows as 0.0 MB.
            Assert.Equal("0.0 MB", list[3].DisplaySize);
            Assert.Equal("5.0 MB", Entry("x", 5120000).DisplaySize);
            // The keys are channels 1, 2 and 4; channel 4 comes from the named file. Channel 1 has
            // 2048 and 4097 bytes: 6145 in total, and the average 6145 / 2 = 3072.5 is kept as
            // 3072.
            Assert.Equal(new[] { 1, 2, 4 }, averages.Keys.OrderBy(k => k));
            Assert.Equal(3072, averages[1].AverageSize);
            Assert.Equal(6145, averages[1].TotalFileSizes);
            Assert.Equal(1000, averages[2].AverageSize);
        }

        /// <summary>
        /// Keeps every message the events processing sends and reports each one as sent.
        /// </summary>
        private sealed class Sender : ISendToClientFromForm
        {
            public readonly List<IClientToServerMsg> Sent = new List<IClientToServerMsg>();
            public bool SendMessageFromForm(IClientToServerMsg message) { Sent.Add(message); return true; }
        }

        /// <summary>
        /// A VMD event from source "1" at the given time on 12 December 2026, on Gate unless
        /// another stream is named.
        /// </summary>
        private static DisplayEventData Event(int hour, int minute, string stream = "Gate")
        {
            return new DisplayEventData(false, new DateTime(2026, 12, 12, hour, minute, 0), TriggeredEventTypes.VMD, stream, "1", "", "", TimeSpan.Zero, 0, "");
        }

        /// <summary>
        /// In the first case, 12:00 less 1 minute and plus 2 minutes gives 11:59 to 12:02. Zero
        /// minutes gives 10 seconds on each side. When combining, Gate's 12:00 and 12:03 events
        /// merge into 11:58 to 12:04; Yard's 12:05 event stays out because it is on another stream.
        /// </summary>
        [Theory]
        [InlineData(1, 2, false, "11:59:00", "12:02:00")]
        [InlineData(0, 0, false, "11:59:50", "12:00:10")]
        [InlineData(2, 1, true, "11:58:00", "12:04:00")]
        public void AnEventsVideoPeriodIsItsTimeWidenedByPreAndPostRollInMinutesZeroMeaningTenSeconds(int preroll, int postroll, bool combine, string start, string end)
        {
            using (var owner = new Form())
            {
                var sender = new Sender();
                var processing = new LiveEventsProcessing(owner)
                {
                    SelectedEventData = new List<DisplayEventData> { Event(12, 0), Event(12, 3), Event(12, 5, "Yard") },
                    ConnectionProfile = new ConnectionProfile("Stand-in", "127.0.0.1", 1, "", "", false, false, false),
                    MainFormInterface = sender,
                    Preroll = preroll,
                    Postroll = postroll,
                    Combine = combine,
                };
                // Starting the processing opens a FormFileOperations held in _fileOp and sends one
                // listing request through MainFormInterface, which the test waits for before
                // reading the window's period.
                processing.StartProcessing();
                var files = PlayerSession.Field<FormFileOperations>(processing, "_fileOp");
                PlayerSession.WaitFor(() => sender.Sent.Count == 1);
                Assert.Equal(start, files.PointOfInterestStart.ToString("HH:mm:ss"));
                Assert.Equal(end, files.PointOfInterestEnd.ToString("HH:mm:ss"));
                // The listing asked for is of the event's stream.
                Assert.Equal("Gate", ((DataFileFullListingReqVB20MsgV2)sender.Sent[0]).StreamName);
                // Closing one window starts the next event's download.
                for (; files != null; files = PlayerSession.Field<FormFileOperations>(processing, "_fileOp"))
                    files.Close();
            }
        }
    }
}
