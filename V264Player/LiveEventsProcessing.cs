/*
 * Downloads video for a list of selected events one at a time, with one FormFileOperations window
 * per event. StartProcessing advances an index, builds a time window around the event from Preroll
 * and Postroll, and optionally merges the next event of the same stream. It then shows the form
 * for a temporary StreamTreeNode. When that form closes, the handler disposes it and starts the
 * next event; after the last one, it stores the final video path and dialog result and raises
 * FinishedProcessing. Incoming file packets go to ProcessDownloadedFile, which writes them to a
 * temp file and copies the finished file on a background thread. SelectedEventData and
 * ConnectionProfile must be set before StartProcessing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.VB20;



namespace V264Player
{
    internal class LiveEventsProcessing : IMessageSender
    {
        /// <summary>
        /// _tempTreeNode and _fileOp hold the node and form for the event being downloaded; both
        /// are null between forms and after the last one.
        /// </summary>
        private StreamTreeNode _tempTreeNode;
        private FormFileOperations _fileOp;
        private bool _combine;

        public Form _mainForm;

        #region Properties

        public List<DisplayEventData> SelectedEventData { get; internal set; }
        public ConnectionProfile ConnectionProfile { get; internal set; }

        public ISendToClientFromForm MainFormInterface { get; internal set; }

        public string LastVideoFileDownloaded { get; set; }

        public DialogResult DialogResult { get; private set; }

        #region Preroll and Postroll access for media list event downloading

        int _preroll = 1;
        public int Preroll
        {
            get => _preroll;
            set => _preroll = value;
        }

        int _postroll = 1;
        public int Postroll
        {
            get => _postroll; 
            set => _postroll = value;
        }
        #endregion

        /// <summary>
        /// Combines consecutive events of the same stream into a single download.
        /// </summary>
        public bool Combine
        {
            get => _combine;
            set => _combine = value;
        }

        public event EventHandler<EventArgs> FinishedProcessing;


        bool _playVideoWhenFinishedDownload = true;
        public bool PlayVideoWhenFinishedDownload
        {
            get => _playVideoWhenFinishedDownload;
            set => _playVideoWhenFinishedDownload = value;
        }
        #endregion

        /// <summary>
        /// Starts at -1 because DownloadEventData increments before reading, so the first call
        /// handles entry 0. It never resets, so calling StartProcessing again after a finished run
        /// returns at once.
        /// </summary>
        private int _indexIntoSelectedData = -1;
        /// <summary>
        /// Class used to process either CSV or recording events and download the internal MP4 files.
        /// </summary>
        /// <param name="mainForm"></param>
        public LiveEventsProcessing(Form mainForm)
        {
            _mainForm = mainForm;
            // Stays Cancel until the final form closes and its result is copied here.
            DialogResult = DialogResult.Cancel;
            LastVideoFileDownloaded = "";
        }


        #region StreamTreeNode and VideoDataFileList
        public StreamTreeNode StreamTreeNode { get { return _tempTreeNode; } }
        /// <summary>
        /// Sets the _tempTreeNode VideoDataFileList - becaus this is where required
        /// </summary>
        public DataFileList VideoDataFileList
        {
            // Returns null when no event is in progress; the setter does nothing in that case.
            get => _tempTreeNode?.VideoDataFileList;
            internal set
            {
                if(_tempTreeNode != null)
                {
                    _tempTreeNode.VideoDataFileList = value;
                }
            }
        }
        #endregion

        #region Start Processing

        public void StartProcessing()
        {
            DownloadEventData();
        }
        #endregion

        #region Download Event Data

        private void DownloadEventData()
        {
            _indexIntoSelectedData++;

            // Past the end there is nothing left to download; FinishedProcessing is not raised
            // from this path.
            if (_indexIntoSelectedData < 0 || _indexIntoSelectedData >= SelectedEventData.Count)
            {
                return;
            }

            DisplayEventData displayEventData = SelectedEventData[_indexIntoSelectedData];

            DateTime start, end;

            // A roll of 0 means a fixed 10-second margin; any other value is a number of minutes.
            // For example, an event at 10:00:00 with Preroll 1 and Postroll 0 gives 09:59:00 to
            // 10:00:10.
            if (_preroll == 0)
            {
                start = new DateTime(displayEventData.EventTime.Ticks - new TimeSpan(0, 0, 10).Ticks);
            }
            else
            {
                start = new DateTime(displayEventData.EventTime.Ticks - new TimeSpan(0, _preroll, 0).Ticks);
            }

            if (_postroll == 0)
            {
                end = new DateTime(displayEventData.EventTime.Ticks + new TimeSpan(0, 0, 10).Ticks);
            }
            else
            {
                end = new DateTime(displayEventData.EventTime.Ticks + new TimeSpan(0, _postroll, 0).Ticks);
            }

            // Merges at most one following entry. When that entry has the same StreamName, the end
            // moves to its time plus the postroll, and the index skips past it. For example, two
            // events on one stream at 10:00 and 10:03 with Postroll 2 give one window ending at
            // 10:05. A third consecutive entry on that stream starts a new download.
            if (_combine)
            {
                if (_indexIntoSelectedData < SelectedEventData.Count - 1)
                {
                    DisplayEventData nextDisplayEventData = SelectedEventData[_indexIntoSelectedData + 1];
                    if (displayEventData.StreamName == nextDisplayEventData.StreamName)
                    {
                        // Combine next data
                         end = new DateTime(nextDisplayEventData.EventTime.Ticks + (_postroll == 0 ? new TimeSpan(0, 0, 10) : new TimeSpan(0, _postroll, 0)).Ticks);
                        _indexIntoSelectedData++;
                    }
                }
            }

            // A fresh node per event. ProcessDownloadedFile later reads its DataFileRequest to
            // match incoming packets.
            _tempTreeNode = new StreamTreeNode("temp", displayEventData.StreamName, false);

            DataFileType dataFileType = DataFileType.Mp4Video;
            int perRow = 1;
            // When Source is not an integer, TryParse writes 0 over the initial 1.
            int.TryParse(displayEventData.Source, out perRow);


            // The file list spans five extra minutes on each side of the point-of-interest window,
            // so a window of 09:59 to 10:01 lists files from 09:54 to 10:06.
            DateTime dataFileListStart = start.AddMinutes(-5);
            DateTime dataFileListEnd = end.AddMinutes(5);

            _fileOp = new FormFileOperations(this, this.ConnectionProfile.Name, _tempTreeNode, dataFileType, dataFileListStart, dataFileListEnd, perRow, false);

            _fileOp.PointOfInterestStart = start;   // This is changed after downloading
            _fileOp.PointOfInterestEnd = end;

            ShowFormFileOperations(_fileOp, _tempTreeNode);

            // Processes pending window messages so that the form shown above can paint before this
            // method returns.
            Application.DoEvents();
        }

        #endregion

        private void ShowFormFileOperations(FormFileOperations form, StreamTreeNode streamTreeNode)
        {
            form.FormClosed += FormFileOperations_FormClosed;
            // Centres the form over the main form. For example, main bounds of (100,100) with size
            // 800x600 and a 400x300 form place it at (300,250).
            form.Location = new System.Drawing.Point(_mainForm.Bounds.X + (_mainForm.Bounds.Width - form.Width) / 2, _mainForm.Bounds.Y + (_mainForm.Bounds.Height - form.Height) / 2);
            form.Show();
        }

        private void FormFileOperations_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ignores a close event that arrives when no form is tracked.
            if (_fileOp == null) return;

            // The result and video path are read before Dispose, and the fields are cleared so
            // that the next DownloadEventData starts without a leftover node or form.
            _fileOp.FormClosed -= FormFileOperations_FormClosed;
            var dlgResult = _fileOp.DialogResult;

            var videoFile = _fileOp.VideoFile;

            _fileOp.Dispose();
            _fileOp = null;
            _tempTreeNode = null;

            // Only the last form's VideoFile and DialogResult are kept; earlier ones are dropped.
            // FinishedProcessing is raised with a null sender and null arguments.
            if (_indexIntoSelectedData < SelectedEventData.Count - 1)
            {
                DownloadEventData();
            }
            else
            {
                LastVideoFileDownloaded = videoFile;
                DialogResult = dlgResult;
                FinishedProcessing?.Invoke(null, null);
            }
        }

        #region Process Downloaded File

        /// <summary>
        /// Handles one packet of the current event's file and ignores packets whose ID differs from
        /// the pending request. Packets must arrive in order from 0: packet 0 creates the temp
        /// file, later packets append to it, and the file is complete when PacketNumber + 1 equals
        /// PacketCount.
        /// </summary>
        internal void ProcessDownloadedFile(DataFileResVB20MsgV4 msg)
        {
            var req = _tempTreeNode.DataFileRequest;
            if (req == null || req.MsgId != msg.ID) return;

            var success = false;
            string error = null;
            if (!msg.FilenameValid)
            {
                error = string.Format(Properties.Resources.FileDownloadedFailed_FilenameInvalid_FormatString, req.DataFileListEntry.Name);
            }
            else if (msg.PacketNumber != req.ExpectedPacketNumber)
            {
                error = string.Format(Properties.Resources.FileDownloadedFailed_UnexpectedPacket_FormatString, req.DataFileListEntry.Name, req.ExpectedPacketNumber, msg.PacketNumber);
            }
            else
            {
                try
                {
                    switch (msg.PacketNumber)
                    {
                        case 0:
                            req.TempFileStream = System.IO.File.Create(req.TempFilePath);
                            req.TempFileStream.Write(msg.DataBytes, 0, msg.DataBytes.Length);
                            if (msg.PacketCount == 1)
                            {
                                success = true;
                            }
                            break;
                        default:
                            req.TempFileStream.Write(msg.DataBytes, 0, msg.DataBytes.Length);
                            if (msg.PacketCount == msg.PacketNumber + 1)
                            {
                                success = true;
                            }
                            break;
                    }
                    // Progress is (PacketNumber + 1) * 100 / PacketCount, capped at 100. For
                    // example, packet 1 of 5 gives 40, and a PacketCount of 0 reports 0.
                    req.ExpectedPacketNumber++;
                    if (success)
                        req.DownloadProgressPercent = 100;
                    else
                        req.DownloadProgressPercent = msg.PacketCount > 0 ? Math.Min(100, (int)(((msg.PacketNumber + 1) * 100.0f) / msg.PacketCount)) : 0;
                }
                catch (Exception ex)
                {
                    error = string.Format(Properties.Resources.FileDownloadFailed_ExceptionFileList_FormatString, req.DataFileListEntry.Name, ex.Message);
                }
            }

            // Any error stores its message, closes the partial stream, marks the request complete
            // and deletes the temp file.
            if (!string.IsNullOrEmpty(error))
            {
                req.Error = error;
                if (req.TempFileStream != null)
                {
                    try
                    {
                        req.TempFileStream.Close();
                    }
                    catch
                    {
                    }
                }
                req.Complete = true;
                try
                {
                    System.IO.File.Delete(req.TempFilePath);
                }
                catch
                {
                }
            }
            else if (success)
            {
                // The copy runs off this thread, and Complete is set only once the copy has ended.
                ThreadCopyDataFileRequest(req);
            }
        }


        /// <summary>
        /// Runs on a background thread, which does not keep the process alive. It closes the temp
        /// stream so all bytes are written and the file is released, creates the destination
        /// folder, and copies with overwrite. In every case it sets Complete and deletes the temp
        /// file; a copy failure is reported through Error.
        /// </summary>
        private void ThreadCopyDataFileRequest(DataFileRequest dataFileRequest)
        {
            var copyFileThread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(dataFileRequest.DownloadedFilePath));
                    if (dataFileRequest.TempFileStream != null)
                    {
                        try
                        {
                            dataFileRequest.TempFileStream.Close();
                        }
                        catch
                        {
                        }

                    }
                    System.IO.File.Copy(dataFileRequest.TempFilePath, dataFileRequest.DownloadedFilePath, true);
                }
                catch (Exception ex)
                {
                    dataFileRequest.Error = ex.Message;
                }
                finally
                {
                    try
                    {
                        dataFileRequest.Complete = true;
                    }
                    catch (Exception)
                    { }

                    try
                    {
                        System.IO.File.Delete(dataFileRequest.TempFilePath);
                    }
                    catch
                    {
                    }
                }
            }));
            copyFileThread.IsBackground = true;
            copyFileThread.Start();
        }


        #endregion

        #region IMessageSender
        /// <summary>
        /// Forwards outgoing messages to the main form through MainFormInterface.
        /// </summary>
        public bool SendMessage(IClientToServerMsg message)
        {
            var result = MainFormInterface?.SendMessageFromForm(message);
            return result.Value;
        }
        #endregion

        /// <summary>
        /// Forwards to the open FormFileOperations; between forms it does nothing.
        /// </summary>
        internal void NotifyError(string errorString)
        {
            _fileOp?.NotifyError(errorString);
        }

    }
}
