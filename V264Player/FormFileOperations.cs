/*
 * The window runs one request at a time and keeps it in StreamTreeNode.DataFileRequest, which both
 * the reply handlers and this form read. The two public constructors share the private one: one
 * fills the queue at once, the other leaves it empty for the listing reply to fill. OnShown either
 * starts the queue or sends a listing request and waits for the node's list property to change.
 * Each finished file posts back to the UI thread, is decrypted if asked, and starts the next one.
 * NotifyError and OnFormClosed end the run, and closing detaches every handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    /// <summary>
    /// Downloads data files from an encoder one at a time, showing the progress. Given a period
    /// instead of files, it first asks for the file listing and keeps the files of the camera that
    /// cover the point of interest; with listOnly it puts those in the stream node's list and
    /// closes. The replies reach StreamTreeNode.DataFileRequest through FormMain or
    /// LiveEventsProcessing. DialogResult is OK when everything asked for was done.
    /// </summary>
    internal partial class FormFileOperations : Form
    {
        private readonly IMessageSender _messageSender;
        private readonly string _serverName;
        /// <summary>
        /// Files still to fetch, in order; StartNextDownload takes one per completed file.
        /// </summary>
        private readonly Queue<DataFileListEntry> _downloads = new Queue<DataFileListEntry>();
        /// <summary>
        /// Set only by the period constructor; OnShown uses it to ask for a listing before any
        /// download.
        /// </summary>
        private readonly bool _listing;
        private readonly bool _listOnly;
        private readonly bool _decrypt;
        /// <summary>
        /// 0 keeps every channel.
        /// </summary>
        private readonly int _camera;
        private readonly DataFileType _dataFileType;
        /// <summary>
        /// Counts files started, not finished; added to the queue length it gives the total shown
        /// in the status text.
        /// </summary>
        private int _downloadCount;
        /// <summary>
        /// Asked for once and reused for later files; cleared when decryption throws.
        /// </summary>
        private string _passPhrase;
        /// <summary>
        /// A message box runs its own message loop, so another queued NotifyError could run while
        /// one is open; this keeps it to one box.
        /// </summary>
        private bool _dialogShow;

        /// <summary>
        /// Queues the files in list order, with any matching GPS files after all of them.
        /// </summary>
        public FormFileOperations(IMessageSender messageSender, string serverName, StreamTreeNode streamTreeNode, DataFileList dataFileList, bool includeGPSFile, bool decrypt, bool stitchFiles = false)
            : this(messageSender, serverName, streamTreeNode)
        {
            _decrypt = decrypt;
            foreach (DataFileListEntry entry in dataFileList)
            {
                _downloads.Enqueue(entry);
            }
            // A video's GPS log is the listed GPS file with the same start time. Joining
            // (stitchFiles) needs a muxer the player does not have, so the files stay separate.
            if (includeGPSFile && streamTreeNode.GPSDataFileList != null)
            {
                foreach (DataFileListEntry gps in streamTreeNode.GPSDataFileList.Where(g => dataFileList.Any(v => v.DateTime == g.DateTime)))
                    _downloads.Enqueue(gps);
            }
        }

        /// <summary>
        /// Leaves the queue empty; the files are chosen when the listing reply arrives.
        /// </summary>
        public FormFileOperations(IMessageSender messageSender, string serverName, StreamTreeNode streamTreeNode, DataFileType dataFileType, DateTime start, DateTime end, int camera, bool listOnly = false)
            : this(messageSender, serverName, streamTreeNode)
        {
            _listing = true;
            _listOnly = listOnly;
            _dataFileType = dataFileType;
            _camera = camera;
            PointOfInterestStart = start;
            PointOfInterestEnd = end;
        }

        private FormFileOperations(IMessageSender messageSender, string serverName, StreamTreeNode streamTreeNode)
        {
            InitializeComponent();
            _messageSender = messageSender;
            _serverName = serverName;
            StreamTreeNode = streamTreeNode;
            Text = string.Format("{0} - {1}", streamTreeNode.Source, Properties.Resources.FileDownLoad);
        }

        public StreamTreeNode StreamTreeNode { get; private set; }

        public DateTime PointOfInterestStart { get; set; }

        public DateTime PointOfInterestEnd { get; set; }

        /// <summary>
        /// The first video file downloaded (decrypted when asked), or null.
        /// </summary>
        public string VideoFile { get; private set; }

        /// <summary>
        /// Safe to call off the UI thread because the work is posted. The IsDisposed check drops
        /// calls that run after the window has closed.
        /// </summary>
        public void NotifyError(string errorString)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                if (_dialogShow || IsDisposed)
                    return;
                _dialogShow = true;
                MyMessageBoxForm.Show(this, errorString, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _dialogShow = false;
                DialogResult = DialogResult.Abort;
                Close();
            }));
        }

        /// <summary>
        /// Work starts only once the window is shown, so the handlers have a window handle to post
        /// to.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!_listing)
            {
                StartNextDownload();
                return;
            }
            labelStatus.Text = Properties.Resources.FileDownLoad + "...";
            // Subscribed before the request is sent, so a fast reply is not missed.
            StreamTreeNode.PropertyChanged += StreamTreeNode_PropertyChanged;
            if (!_messageSender.SendMessage(new DataFileFullListingReqVB20MsgV2(StreamTreeNode.Source, _dataFileType, null)))
                NotifyError(Properties.Resources.Connection_Lost);
        }

        private void StreamTreeNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any of the three lists counts as the reply, whichever type was requested. Controls
            // are only touched after the call is posted to the UI thread.
            if (e.PropertyName != nameof(StreamTreeNode.VideoDataFileList) && e.PropertyName != nameof(StreamTreeNode.JpgDataFileList) && e.PropertyName != nameof(StreamTreeNode.GPSDataFileList))
                return;
            BeginInvoke((MethodInvoker)(() => ListingReceived(e.PropertyName)));
        }

        private void ListingReceived(string propertyName)
        {
            if (IsDisposed)
                return;
            // Detached first, so only the first listing is handled, and setting a list below does
            // not re-enter.
            StreamTreeNode.PropertyChanged -= StreamTreeNode_PropertyChanged;
            var list = propertyName == nameof(StreamTreeNode.JpgDataFileList) ? StreamTreeNode.JpgDataFileList
                : propertyName == nameof(StreamTreeNode.GPSDataFileList) ? StreamTreeNode.GPSDataFileList : StreamTreeNode.VideoDataFileList;

            // Files are named by their start time, so the last file starting at or before the point
            // of interest is the one holding its beginning.
            var entries = list.Where(x => _camera == 0 || !DataFileListEntry.ParseRecordingFilename(x.Name, out _, out byte channel, out _) || channel == 0 || channel == _camera)
                .OrderBy(x => x.TimeInCurrentTimeZone).ToList();
            // Example: files at 10:00, 10:10, 10:20 and 10:30, with a period of 10:15 to 10:25,
            // give first = 10:10 and selected = 10:10 and 10:20. With no file at or before the
            // start, first is null and only files inside the period are kept. The camera filter
            // also keeps names that do not parse or have channel 0.
            var first = entries.LastOrDefault(x => x.TimeInCurrentTimeZone <= PointOfInterestStart);
            var selected = entries.Where(x => x == first || (x.TimeInCurrentTimeZone > PointOfInterestStart && x.TimeInCurrentTimeZone <= PointOfInterestEnd)).ToList();

            // The node's list is replaced by the selection, even an empty one, and the window
            // closes with OK.
            if (_listOnly)
            {
                var selectedList = new DataFileList(selected);
                if (list == StreamTreeNode.JpgDataFileList)
                    StreamTreeNode.JpgDataFileList = selectedList;
                else if (list == StreamTreeNode.GPSDataFileList)
                    StreamTreeNode.GPSDataFileList = selectedList;
                else
                    StreamTreeNode.VideoDataFileList = selectedList;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            if (selected.Count == 0)
            {
                NotifyError(Properties.Resources.NoFilesToDownload);
                return;
            }
            selected.ForEach(_downloads.Enqueue);
            StartNextDownload();
        }

        /// <summary>
        /// An empty queue means every file finished, so the window closes with OK.
        /// </summary>
        private void StartNextDownload()
        {
            if (_downloads.Count == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            DataFileListEntry entry = _downloads.Dequeue();
            _downloadCount++;
            // Example: for the third of five files, the count is 3 and the queue holds 2 after the
            // dequeue, so the text reads "name (3/5)".
            labelStatus.Text = string.Format("{0} ({1}/{2})", entry.Name, _downloadCount, _downloadCount + _downloads.Count);
            progressBar.Value = 0;

            var request = new DataFileRequest(entry, Path.Combine(Globals.GetDownloadsFolder(_serverName, StreamTreeNode.Source), entry.Name));
            request.PropertyChanged += DataFileRequest_PropertyChanged;
            // This is the only active request; the completion handler ignores any request that is
            // not in this slot.
            StreamTreeNode.DataFileRequest = request;
            if (!_messageSender.SendMessage(new DataFileReqVB20MsgV4(StreamTreeNode.Source, entry.DataFileType, entry.Name, request.MsgId)))
                NotifyError(Properties.Resources.Connection_Lost);
        }

        /// <summary>
        /// Raised on the UI thread by FormMain and on a copy thread by LiveEventsProcessing.
        /// </summary>
        private void DataFileRequest_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var request = (DataFileRequest)sender;
            // Checked before posting, because BeginInvoke on a disposed form throws.
            if (IsDisposed)
                return;
            BeginInvoke((MethodInvoker)(() =>
            {
                // Checked again because the window may close, or the slot may change, before the
                // post runs.
                if (IsDisposed || request != StreamTreeNode.DataFileRequest)
                    return;
                // Keeps the bar within 0 to 100; for example 120 shows as 100 and -5 as 0.
                progressBar.Value = Math.Max(0, Math.Min(100, request.DownloadProgressPercent));
                if (!request.Complete)
                    return;
                // The handler is detached and the slot cleared before anything else, so later
                // notifications for this request do nothing.
                request.PropertyChanged -= DataFileRequest_PropertyChanged;
                StreamTreeNode.DataFileRequest = null;
                if (!string.IsNullOrEmpty(request.Error))
                {
                    NotifyError(request.Error);
                    return;
                }
                string file = request.DownloadedFilePath;
                // Only names marked as encrypted are decrypted. On a false return TryDecrypt has
                // already closed the window or posted an error, so the queue stops here.
                if (_decrypt && DataFileListEntry.IsEncryptedFilename(file) && !TryDecrypt(request, out file))
                    return;
                // Only the first HD video is kept; later ones do not replace it.
                if (VideoFile == null && request.DataFileListEntry.DataFileType == DataFileType.HDVideoDVRData)
                    VideoFile = file;
                StartNextDownload();
            }));
        }

        /// <summary>
        /// file is set to the decrypted path even when false is returned.
        /// </summary>
        private bool TryDecrypt(DataFileRequest request, out string file)
        {
            file = request.DecryptedFilePath;
            try
            {
                if (_passPhrase == null)
                {
                    using (var form = new FormInputBox(Properties.Resources.PleaseEnterPassPhraseToUnlock))
                    {
                        form.TopMost = true;
                        // Declining the prompt closes with Cancel and drops the files still
                        // queued.
                        if (form.ShowDialog(this) != DialogResult.OK)
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return false;
                        }
                        _passPhrase = form.Value;
                    }
                }
                PgpHelper.Decrypt(Globals.Keys, _passPhrase, request.DownloadedFilePath, file);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the prompt or from decryption clears the stored pass phrase
                // and ends the run through NotifyError.
                _passPhrase = null;
                NotifyError(ex.Message);
                return false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Shown modeless, so the button's DialogResult alone does not close the window.
            Close();
        }

        /// <summary>
        /// This runs on every close path: OK, Abort, Cancel and the window's close box. Removing a
        /// handler that was never added has no effect.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            StreamTreeNode.PropertyChanged -= StreamTreeNode_PropertyChanged;
            // Replies to a download still running are dropped from now on.
            if (StreamTreeNode.DataFileRequest != null)
            {
                StreamTreeNode.DataFileRequest.PropertyChanged -= DataFileRequest_PropertyChanged;
                StreamTreeNode.DataFileRequest = null;
            }
            base.OnFormClosed(e);
        }
    }
}
