using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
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
                PlayerSession.WaitFor(() =>
                {
                    gate = tree.Nodes.Cast<TreeNode>().OfType<StreamTreeNode>().FirstOrDefault(n => n.Text == "Gate");
                    if (gate != null && tree.SelectedNode != gate) tree.SelectedNode = gate;
                    return gate != null && gate.Online && fileType.Items.Contains("Video");
                });
                // A file of three packets on the encoder.
                var onServer = session.Server.Config.FindStream("Gate").DataFiles.First(f => f.Name == "20261212_100000_CHANNEL1.264");
                onServer.Size = 10000;

                // The whole 12th, all cameras.
                using (Answer<FormDateTimeRangeSelector>(f =>
                {
                    PlayerSession.Field<MonthCalendar>(f, "monthCalendar").SetDate(new DateTime(2026, 12, 12));
                    PlayerSession.Field<ComboBox>(f, "cmbCameras").SelectedIndex = 0;
                }))
                    PlayerSession.Call(main, "toolStripButtonDataFileVideoList_Click", null, null);
                var grid = PlayerSession.Field<DataGridView>(main, "dataGridViewVideoFiles");
                PlayerSession.WaitFor(() => grid.Rows.Count == 3 && PlayerSession.Field<FormFileOperations>(main, "_formFileOperations") == null);
                // (Mono's grid painting can fault on rows replaced under it, so the tab is shown
                // only to read the list.)
                var tabs = PlayerSession.Field<TabControl>(main, "tabControlMain");
                tabs.SelectedTab = PlayerSession.Field<TabPage>(main, "tabPageAllRecordings");
                Assert.Equal(new[] { "CHANNEL1 09:00:00", "CHANNEL1 10:00:00", "CHANNEL2 10:00:00" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnVideoFile"].FormattedValue + " " + r.Cells["ColumnVideoDateTime"].FormattedValue).OrderBy(n => n));

                // The bytes are read when the download completes, before the program opens them in FormPlayback.
                byte[] downloaded = null;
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
                var row = grid.Rows.Cast<DataGridViewRow>().First(r => ((DataFileListEntry)r.DataBoundItem).Name == onServer.Name);
                grid.ClearSelection();
                row.Selected = true;
                tabs.SelectedIndex = 0;
                using (Answer<FormSelectionOfVideoJpegGpsDownload>())
                    PlayerSession.Call(main, "toolStripButtonDataFileVideoGet_Click", null, null);
                PlayerSession.WaitFor(() => PlayerSession.Field<FormFileOperations>(main, "_formFileOperations") == null);
                var sample = session.Server.SampleNals.SelectMany(n => n).ToArray();
                Assert.Equal(Enumerable.Range(0, 10000).Select(i => sample[i % sample.Length]).ToArray(), downloaded);
            });
        }
    }
}
