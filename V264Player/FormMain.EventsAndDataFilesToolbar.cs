/*
 * Handles the main form's event list and the toolbars for the recorded data file grids: selecting
 * events, clearing events, starting playback from a historic event, parsing device file listings,
 * colouring file size cells, and acting on the toolbar buttons. Selecting a row in the events grid
 * updates the timeline control's selection. In live mode, clicking an already selected row does
 * not deselect it at once; it stores the row in _eventClickRow and arms _eventsCellClickTimer,
 * whose handler later removes the event and clears _inEventSelection. The file toolbar handlers
 * read toolStripComboBoxSelectFileType, where index 0 means video, 1 means Jpg and 2 means GPS, to
 * choose the grid, binding source and DataFileType they work on. CellFormatting colours size cells
 * by comparing them with per-channel FileSizes averages stored on the selected stream node, which
 * are the same shape of dictionary that ParseDataFileList builds.
 */
#define AddingAdditionalPlayers
#define LAYOUT_FIX
#define TOUCH_SCROLL
#define REQUIRE_CONFIRMATION
#define TIMER_REFRESH_STILLTHERE
#define NEW_MEDIAPLAYER_COORDINATES

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

using V264Player.Alerts;
using V264Player.Properties;

using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.VB20;
using Melledor.StreamingServer.Comms.Client;

using Newtonsoft.Json;
using LibVLCSharp.Shared;

namespace V264Player
{
    partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        /// <summary>
        /// Copies the selection state of one events grid row into the timeline control.
        /// _inEventSelection stays true while this runs. _eventSelectionRowHitTest chooses between
        /// two paths: a normal selection sync, or the handling of a click on a row that was already
        /// selected. With Ctrl held, the row's event is added to the timeline's current selection;
        /// without it, the row's event replaces that selection.
        /// </summary>
        private void UpdateRowSelection(int rowIndex, bool isCtrlPressed)
        {
            // A negative index, such as a click on a column header, leaves all selection state
            // unchanged.
            if (rowIndex < 0)
            {
                return;
            }

            // Set before the lock and cleared only at the end or in the timer handler, so other
            // handlers can tell that a selection change is in progress.
            _inEventSelection = true;
            // Taking the _latestLiveEvents lock stops the live events from changing while the grid
            // row and its bound data are read.
            lock (_latestLiveEvents)
            {
                bool isLiveEvents = this.IsLiveEvents();

                System.Windows.Forms.DataGridViewRow dataGridViewRow = dataGridViewLiveEvents.Rows[rowIndex];
                if (null != dataGridViewRow)
                {
                    // When the flag is clear, this is an ordinary selection change. When it is
                    // set, the user clicked a row that is already selected, and the else branch
                    // handles that case.
                    if (!_eventSelectionRowHitTest)
                    {
                        DataRowView dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
                        if (dataRowView != null)
                        {
                            // The DisplayEventData object is stored in the last column of the
                            // bound DataRow. If that column holds something else, the 'as' cast
                            // gives null, and a null entry is what gets added to the selection.
                            DisplayEventData v264eData = dataRowView.Row.ItemArray[dataRowView.Row.ItemArray.Length - 1] as DisplayEventData;

                            List<DisplayEventData> selectedEvents = controlEventsTimeline.GetSelectedEvents();
                            // A plain click starts the selection again from empty. A Ctrl click
                            // keeps the events already selected and adds this one.
                            if (!isCtrlPressed)
                            {
                                selectedEvents.Clear();
                            }
                            // The event is added only if the grid still shows the row as selected,
                            // so a Ctrl click that deselects a row removes its event from the
                            // timeline selection.
                            if (dataGridViewRow.Selected)
                            {
                                selectedEvents.Add(v264eData);
                            }
                            controlEventsTimeline.SetSelectedEvents(selectedEvents);
                            controlEventsTimeline.ForcePaint();

                            // Live events carry a StreamName column. The matching stream tree node
                            // is looked up by its text and made current, so the tree follows the
                            // selected event.
                            if (isLiveEvents)
                            {
                                StreamTreeNode treeNode = this.FindStreamTreeNode(FindStreamBy.Text, (string)dataRowView.Row["StreamName"]);
                                this.treeViewStreams.SelectedNode = treeNode;
                            }
                        }
                    }
                    else
                    {
                        // In live mode the deselection is put off. _eventsCellClickTimer_Elapsed
                        // removes the event from the selection once the timer fires.
                        if (isLiveEvents)
                        {
                            _eventClickRow = dataGridViewRow;
                            // The delay is the system double-click time plus 200 ms. For example,
                            // with a double-click time of 500 ms the timer waits 700 ms, so the
                            // deselection runs only after any double click has had time to
                            // complete.
                            _eventsCellClickTimer.Interval = SystemInformation.DoubleClickTime + 200;
                            _eventsCellClickTimer.Enabled = true;
                            // This early return skips the reset of _inEventSelection and the
                            // UpdateEventBasedControls call below. The timer handler does both
                            // when it runs.
                            return;
                        }
                        else
                        {
                            // When the events are not live, the clicked row is deselected at once.
                            // The timeline is then either repainted or cleared, depending on
                            // whether any events are still selected.
                            dataGridViewRow.Selected = false;
                            if (this.IsAnyEventsSelected())
                            {
                                controlEventsTimeline.ForcePaint();
                            }
                            else
                            {
                                controlEventsTimeline.ClearSelection();
                            }
                        }
                    }
                }

            }

            // This runs on every path except the deferred live click, and brings the
            // event-dependent controls up to date with the new selection.
            _inEventSelection = false;
            this.UpdateEventBasedControls(false);   //+v3.0.6.B
        }

        private new delegate void Del_eventsCellClickTimer_Elapsed(object sender, ElapsedEventArgs e);
        /// <summary>
        /// Completes a deferred deselection from UpdateRowSelection. The System.Timers timer raises
        /// this on a worker thread, so the call is first sent on to the UI thread with BeginInvoke
        /// and then handled there.
        /// </summary>
        private void _eventsCellClickTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Controls may only be touched on the thread that created them. The method queues
            // itself on the form's thread with the same arguments and returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new V264Player.FormMain.Del_eventsCellClickTimer_Elapsed(_eventsCellClickTimer_Elapsed), new object[] { sender, e });
                return;
            }

            // Turning the timer off first makes each arming of the timer produce only one
            // deselection.
            _eventsCellClickTimer.Enabled = false;

            if (_eventClickRow != null)
            {
                DataRowView dataRowView = _eventClickRow.DataBoundItem as DataRowView;
                if (dataRowView != null)
                {
                    DisplayEventData v264eData = dataRowView.Row.ItemArray[dataRowView.Row.ItemArray.Length - 1] as DisplayEventData;
                    if (v264eData != null)
                    {
                        List<DisplayEventData> selectedEvents = controlEventsTimeline.GetSelectedEvents();
                        // The event is removed only if it is still in the timeline selection. The
                        // selection is written back either way, so the timeline and the grid stay
                        // consistent.
                        if (selectedEvents.Contains(v264eData))
                        {
                            selectedEvents.Remove(v264eData);
                        }
                        controlEventsTimeline.SetSelectedEvents(selectedEvents);
                    }
                }
                // Deselecting the grid row matches the removal from the timeline.
                _eventClickRow.Selected = false;
            }
            // Clearing the stored row and the selection flag closes the deferred path that
            // UpdateRowSelection left open.
            _eventClickRow = null;

            // The flag is reset and the controls are refreshed here, because UpdateRowSelection
            // returned early without doing either.
            _inEventSelection = false;
            this.UpdateEventBasedControls(false);   //+v3.0.6.B

            if (this.IsAnyEventsSelected())
            {
                controlEventsTimeline.ForcePaint();
            }
            else
            {
                controlEventsTimeline.ClearSelection();
            }
        }

        /// <summary>
        /// The same button works in two ways. In live mode it only empties the local live events
        /// table. For historic events it asks for confirmation, then sends a delete message for the
        /// selected stream's source, and empties the local history table only if sending succeeded.
        /// </summary>
        private void toolStripButtonClearLiveEvents_Click(object sender, EventArgs e)
        {
            if (this.IsLiveEvents())
            {
                // The same _latestLiveEvents lock as in UpdateRowSelection guards _alarmLiveEvents
                // while it is emptied.
                lock (_latestLiveEvents)
                {
                    _alarmLiveEvents.Clear();
                    // AcceptChanges commits the cleared state, so the removed rows do not remain
                    // as pending deletions in the DataTable.
                    _alarmLiveEvents.AcceptChanges();
                }
                this.UpdateEventBasedControls(false);
            }
            else
            {
                // Historic events belong to the stream node selected in the tree. With no
                // StreamTreeNode selected, the button does nothing.
                StreamTreeNode streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;
                if (streamTreeNode != null)
                {
                    string allEntryTypeString = string.Format(Resources.Are_you_sure_you_want_to_delete_all_event_entries_from_this_device);
                    if (MyMessageBoxForm.Show(this, allEntryTypeString, Resources.EventEntries, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3) == System.Windows.Forms.DialogResult.Yes)
                    {
                        //Delete all Events
                        List<TriggeredEventTypes> eventTypes = new List<TriggeredEventTypes>();
                        // The event type list is sent empty. The message also carries the current
                        // time and the node's Source.
                        DeleteTriggeredEventsVB20MsgV1 deleteTriggeredEventsVB0MsgV1 = new DeleteTriggeredEventsVB20MsgV1(DateTime.Now, eventTypes, streamTreeNode.Source, 22);
                        
                        // The local history is cleared only when SendMessage reports success. If
                        // sending fails, the grid keeps its rows.
                        if (this.SendMessage(deleteTriggeredEventsVB0MsgV1))
                        {
                            // The binding source's DataSource is expected to be a DataView. Any
                            // other type gives null here, and nothing is cleared.
                            DataTable allEvents = (bindingSourceEventHistory.DataSource as DataView)?.Table;
                            if (allEvents != null)
                            {
                                allEvents.Clear();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for exactly five event types: the four NTEN01 alarm inputs and alarm output
        /// 1. StartPlaybackFromHistoricEvent uses this to decide whether Source holds recording
        /// channel numbers.
        /// </summary>
        private bool IsTriggeredEventTypeRelativeToCamera(TriggeredEventTypes eventType)
        {
            if (eventType == TriggeredEventTypes.NTEN01_AlarmInNo1
            || eventType == TriggeredEventTypes.NTEN01_AlarmInNo2
            || eventType == TriggeredEventTypes.NTEN01_AlarmInNo3
            || eventType == TriggeredEventTypes.NTEN01_AlarmInNo4
            || eventType == TriggeredEventTypes.NTEN01_AlarmOutNo1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts playback at the time of a historic event, together with the sync streams. The
        /// Source field chooses the recording channel: it is ignored for events not tied to a
        /// camera, which always play channel A, and for camera events it is parsed as a comma
        /// separated list of channels.
        /// </summary>
        private void StartPlaybackFromHistoricEvent(DisplayEventData displayEventData, StreamTreeNode treeNode)
        {
            if (displayEventData != null && treeNode != null)
            {
                // NONE and any value ordered below it have no recording to play.
                if (displayEventData.EventType <= TriggeredEventTypes.NONE)
                {
                    return;
                }
                // An empty Source means there is no channel information, so nothing is played.
                if (displayEventData.Source.Length > 0)
                {
                    // Events not tied to a camera play from JpegChannels.ChannelA whatever Source
                    // contains.
                    if (!this.IsTriggeredEventTypeRelativeToCamera(displayEventData.EventType))
                    {
                        this.StartPlayback(treeNode, displayEventData.EventTime, (int)JpegChannels.ChannelA);
                        this.StartPlaybackForSyncStreams(displayEventData.EventTime);
                    }
                    else
                    {
                        //Presume camera related event, so may have been recorded on Jpeg channel A, or B or C
                        string[] splitted = displayEventData.Source.Split(new char[] { ',' });
                        // A single entry such as "2" starts playback on channel 2 directly. A
                        // single entry that is not a number starts nothing.
                        if (splitted.Length == 1)
                        {
                            int jpegChannel = 0;
                            if (int.TryParse(splitted[0], out jpegChannel))
                            {
                                this.StartPlayback(treeNode, displayEventData.EventTime, (byte)jpegChannel);
                                this.StartPlaybackForSyncStreams(displayEventData.EventTime);
                            }
                        }
                        else if (splitted.Length > 1)
                        {
                            // Entries that are not numbers are dropped. For example, "1,x,3"
                            // offers channels 1 and 3.
                            List<int> jpegChannels = new List<int>();
                            for (int i = 0; i < splitted.Length; i++)
                            {
                                int jpegChannel = 0;
                                if (int.TryParse(splitted[i], out jpegChannel))
                                {
                                    jpegChannels.Add(jpegChannel);
                                }
                            }
                            using (FormChannelSelection fcs = new FormChannelSelection())
                            {
                                fcs.Owner = this;
                                fcs.SetChannels(jpegChannels);
                                fcs.TopMost = true;		//+v3.1.25
                                // Playback starts only when the user confirms a channel in the
                                // dialog. Cancelling starts nothing, and the using block disposes
                                // the dialog either way.
                                if (fcs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    this.StartPlayback(treeNode, displayEventData.EventTime, (byte)fcs.SelectedChannel);
                                    this.StartPlaybackForSyncStreams(displayEventData.EventTime);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the text lines of a device file listing into a DataFileList and returns, through
        /// averageSize, the total, count and average file size for each recording channel. Each
        /// line is split on spaces into at most nine fields: field 4 is the size, field 8 is the
        /// filename, and fields 6 and 7 hold either date parts or, for GPS lines, a frame count and
        /// a duration.
        /// </summary>
        private DataFileList ParseDataFileList(string[] files, DataFileType dataFileType, out Dictionary<int, FileSizes> averageSize)
        {
            averageSize = new Dictionary<int, FileSizes>();
            int currentYear = DateTime.Now.Year;
            DataFileList dataFileList = new DataFileList();
            if (files != null)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    // Leading and trailing spaces are trimmed, so the directory check below tests
                    // the first real character.
                    string fileDataString = files[i].Trim();

                    if (fileDataString.StartsWith("d", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //Its a directory, don't process
                        continue;
                    }

                    // Limiting the split to nine parts keeps any spaces inside the filename in the
                    // last field. Because empty entries are removed, runs of spaces between
                    // columns act as one separator.
                    string[] stringSplitter2 = fileDataString.Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);

                    int fileSize = 0;
                    // A line that does not split into exactly nine fields, or whose field 4 is not
                    // an integer, is skipped.
                    if (stringSplitter2.Length == 9 && int.TryParse(stringSplitter2[4], out fileSize))
                    {
                        int month;
                        if (!(int.TryParse(stringSplitter2[6], out month) || month <= 0 || month >= 32))
                        {
                            continue;
                        }

                        int year;
                        // A field 7 such as "14:05" is a time of day, not a year.
                        if (stringSplitter2[7].Contains(":"))	//Its a time, so refers to the current year
                        {
                            if (!int.TryParse(stringSplitter2[3], out year))			//may be "rw-r--r--"
                            {
                                year = currentYear;
                            }
                        }
                        else
                        {
                            // A field 7 that is neither a time nor an integer makes the line
                            // invalid, and it is skipped.
                            if (!int.TryParse(stringSplitter2[7], out year))
                            {
                                continue;
                            }
                        }
                        
                        DateTime dateTime;
                        byte channelNo;
                        string uncompressedFilename;
                        string filename = stringSplitter2[8];
                        // The listing is only used to check that the line is valid. The timestamp
                        // and channel come from the recording filename, and files whose names do
                        // not parse are neither listed nor counted in the averages.
                        if (DataFileListEntry.ParseRecordingFilename(filename, out dateTime, out channelNo, out uncompressedFilename))
                        {
                            // A line whose field 0 is exactly "!" is a GPS entry. For these, field
                            // 6 is read as the frame count and field 7 as a duration. Other files
                            // keep zero frames and a zero duration.
                            int numberOfFrames = 0;
                            int parsedHour = 0;
                            int parsedMinute = 0;
                            //For GPS files, try to parse number of frames and duration in its additional fields
                            if (stringSplitter2[0] == "!")  //GPS file
                            {
                                //Parse number of Frames
                                int.TryParse(stringSplitter2[6], out numberOfFrames);
                                //Parse duration
                                if (stringSplitter2[7].Contains(":"))
                                {
                                    // A duration of "1:30" gives 1 hour and 30 minutes. A field
                                    // that fails to parse leaves that part at zero.
                                    string[] timeSplitter = stringSplitter2[7].Split(new char[] { ':' });
                                    if (timeSplitter.Length > 0)
                                    {
                                        int.TryParse(timeSplitter[0], out parsedHour);
                                    }
                                    if (timeSplitter.Length > 1)
                                    {
                                        int.TryParse(timeSplitter[1], out parsedMinute);
                                    }
                                }
                                else
                                {
                                    // A field 7 with no colon is read as whole hours, so "2" gives
                                    // a duration of 2 hours.
                                    int.TryParse(stringSplitter2[7], out parsedHour);
                                }
                            }

                            // The entry's time comes from the parsed filename, and its type is the
                            // dataFileType passed in by the caller.
                            dataFileList.Add(new DataFileListEntry(filename, fileSize, dateTime, dataFileType, numberOfFrames, new TimeSpan(parsedHour, parsedMinute, 0)));
                            // The first file on a channel creates that channel's FileSizes. Each
                            // later file adds its size and raises the count.
                            if (!averageSize.ContainsKey(channelNo))
                            {
                                averageSize[channelNo] = new FileSizes();
                            }
                            averageSize[channelNo].TotalFileSizes += fileSize;
                            averageSize[channelNo].NumberOfFiles++;
                        }
                    }
                }
            }

            // Averages are worked out only after every line has been read. For example, three
            // files on channel 1 totalling 3,000,000 bytes give an average of 1,000,000. Integer
            // division drops any remainder.
            foreach (int key in averageSize.Keys)
            {
                FileSizes fileSize = averageSize[key];
                if (fileSize.NumberOfFiles > 0)
                {
                    fileSize.AverageSize = (int)(fileSize.TotalFileSizes / fileSize.NumberOfFiles);
                }
            }

            return dataFileList;
        }

        private void DataGridViewFiles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event at all stops the grid from showing its default error dialog.
            // Every data error is marked as cancelled and otherwise ignored.
            e.Cancel = true;
        }

        /// <summary>
        /// Formats the cells of the three file grids. Size cells are shown in kilobytes, and when
        /// highlighting is turned on they are coloured small, medium or large against the average
        /// size for the file's recording channel. Every non-null cell also gets a tooltip with the
        /// file's name.
        /// </summary>
        private void DataGridViewFiles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Any exception raised while formatting is caught and ignored, so the cell is drawn
            // with whatever value and style it has at that point.
            try
            {
                bool formatFileSize = false;
                StreamTreeNode streamTreeNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
                Dictionary<int, FileSizes> averageSize = null;

                // The grid that raised the event chooses both the size column to look for and the
                // stream node's per-type dictionary of averages.
                if (sender == this.dataGridViewJpgFiles)
                {
                    formatFileSize = dataGridViewJpgFiles.Columns[e.ColumnIndex] == ColumnJpgSize;
                    if (streamTreeNode != null)
                    {
                        averageSize = streamTreeNode.AverageJpgFileSize;
                    }
                }
                else if (sender == this.dataGridViewVideoFiles)
                {
                    formatFileSize = dataGridViewVideoFiles.Columns[e.ColumnIndex] == ColumnVideoSize;
                    if (streamTreeNode != null)
                    {
                        averageSize = streamTreeNode.AverageVideoFileSize;
                    }
                }
                else if (sender == this.dataGridViewGPSFiles)
                {
                    formatFileSize = dataGridViewGPSFiles.Columns[e.ColumnIndex] == ColumnGpsSize;
                    if (streamTreeNode != null)
                    {
                        averageSize = streamTreeNode.AverageGpsFileSize;
                    }
                }

                // The settings hold whole percentages, so a value of 50 becomes a factor of 0.5.
                float fileSizeLowerPercent = ((float)Program.LocalSettings.AverageFileSizeLowerPercentage / 100);
                float fileSizeUpperPercent = ((float)Program.LocalSettings.AverageFileSizeUpperPercentage / 100);

                int datasrecordingChannel = -1;
                // A size cell whose value is already text containing "MB" is handled separately.
                // Its size is taken from the bound entry rather than from the text.
                bool isFileSizeSection = formatFileSize && e.Value.GetType() == typeof(string) && ((string)e.Value).Contains("MB");
                if (e.Value is int || isFileSizeSection)
                {
                    int convertedValue = 0;
                    // A cell whose value is an int is formatted using that number directly.
                    if (!isFileSizeSection)
                    {
                        convertedValue = (int)e.Value;
                    }
                    else
                    {
                        DataFileListEntry dataFileListEntry = null;
                        if (sender == this.dataGridViewVideoFiles)
                        {
                            // The bound entry is read by row index from the binding source that
                            // belongs to the sending grid.
                            dataFileListEntry = bindingSourceVideoFiles.List[e.RowIndex] as DataFileListEntry;
                        }
                        if (sender == this.dataGridViewJpgFiles)
                        {
                            dataFileListEntry = bindingSourceJpgFiles.List[e.RowIndex] as DataFileListEntry;
                        }
                        if (sender == this.dataGridViewGPSFiles)
                        {
                            dataFileListEntry = bindingSourceGPSFiles.List[e.RowIndex] as DataFileListEntry;
                        }
                        if (dataFileListEntry != null)
                        {
                            convertedValue = dataFileListEntry.Size;
                            DateTime timestamp;
                            byte channelNo;
                            string uncompressedFilename;
                            // datasrecordingChannel stays at -1 when the filename does not parse,
                            // so only files with a parsed channel can match a channel's average
                            // below.
                            if (DataFileListEntry.ParseRecordingFilename(dataFileListEntry.Name, out timestamp, out channelNo, out uncompressedFilename))
                            {
                                datasrecordingChannel = channelNo;
                            }
                        }
                        else
                        {
                            // With no bound entry, the MB text is turned back into a number. For
                            // example, "1.5 MB" becomes 1536.
                            convertedValue = (int)(double.Parse(((string)e.Value).Replace("MB", "").Trim()) * 1024);
                        }
                    }

                    if (formatFileSize)
                    {
                        // The value is rounded up to whole kilobytes. For example, 123456 / 1024 =
                        // 120.56, which becomes 121.
                        double kbValue = Math.Ceiling((convertedValue) / 1024.0);
                        if (!isFileSizeSection)
                        {
                            // Only int values are replaced with KB text. For example, 1234567 is
                            // shown as "1,206 KB". Cells that already show MB keep their text.
                            e.Value = string.Format("{0:#,#0} KB", kbValue);
                        }
                    }

                    //Highlight file sizes
                    FileSizes fileSizes = null;
                    if (averageSize.ContainsKey(datasrecordingChannel))
                    {
                        fileSizes = averageSize[datasrecordingChannel];
                    }
                    // The colour is set only when highlighting is turned on and an average exists
                    // for the row's channel. Otherwise the cell keeps its default style.
                    if (Program.LocalSettings.HighlightFileSizes && fileSizes != null)
                    {
                        Color sizeColor;
                        // The two thresholds split sizes into three bands. For example, with an
                        // average of 1,000,000 and factors of 0.5 and 1.5, values below 500,000
                        // are small, values from 500,000 up to 1,499,999 are medium, and 1,500,000
                        // or more are large.
                        int lowerFileSize = (int)(fileSizes.AverageSize * fileSizeLowerPercent);
                        int upperFileSize = (int)(fileSizes.AverageSize * fileSizeUpperPercent);
                        if (convertedValue < lowerFileSize)
                        {
                            sizeColor = Program.LocalSettings.FileSizeSmallColor;
                        }
                        else if (convertedValue >= lowerFileSize && convertedValue < upperFileSize)
                        {
                            sizeColor = Program.LocalSettings.FileSizeMediumColor;
                        }
                        else	//>= upperFileSize
                        {
                            sizeColor = Program.LocalSettings.FileSizeLargeColor;
                        }

                        // On dark themes, 80 is taken off each colour channel and the result is
                        // clamped to the range 0 to 255. For example, (255, 200, 60) becomes (175,
                        // 120, 0). The same 80 also serves as the brightness limit when the text
                        // colour is chosen.
                        int fileSizeColorAdjustment = 80;
                        if (Globals.IsDarkTheme)
                        {
                            //Need to desaturate
                            sizeColor = Color.FromArgb
                            (
                                GetValidColourValue(sizeColor.R - fileSizeColorAdjustment),
                                GetValidColourValue(sizeColor.G - fileSizeColorAdjustment),
                                GetValidColourValue(sizeColor.B - fileSizeColorAdjustment)
                            );
                        }

                        e.CellStyle.BackColor = sizeColor;
                        // This is a weighted brightness, (3R + 4G + B) / 8. For (175, 120, 0) it
                        // is 1005 >> 3 = 125, which is above 80, so the text is black. Darker
                        // backgrounds get white text.
                        int avg = (sizeColor.R + sizeColor.R + sizeColor.R + sizeColor.B + sizeColor.G + sizeColor.G + sizeColor.G + sizeColor.G) >> 3;
                        e.CellStyle.ForeColor = avg > fileSizeColorAdjustment ? Color.Black : Color.White;
                    }
                }

                // The tooltip shows the full file name of the bound entry on every cell in the
                // row, whichever column is being formatted.
                if (e.Value != null)
                {
                    if (sender == this.dataGridViewVideoFiles)
                    {
                        DataFileListEntry dataFileListEntry = dataGridViewVideoFiles.Rows[e.RowIndex].DataBoundItem as DataFileListEntry;
                        DataGridViewCell dataGridViewCell = dataGridViewVideoFiles.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (dataFileListEntry != null)
                        {
                            dataGridViewCell.ToolTipText = dataFileListEntry.Name;
                        }
                    }
                    else if (sender == this.dataGridViewJpgFiles)
                    {
                        DataFileListEntry dataFileListEntry = dataGridViewJpgFiles.Rows[e.RowIndex].DataBoundItem as DataFileListEntry;
                        DataGridViewCell dataGridViewCell = dataGridViewJpgFiles.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (dataFileListEntry != null)
                        {
                            dataGridViewCell.ToolTipText = dataFileListEntry.Name;
                        }
                    }
                    else if (sender == this.dataGridViewGPSFiles)
                    {
                        DataFileListEntry dataFileListEntry = dataGridViewGPSFiles.Rows[e.RowIndex].DataBoundItem as DataFileListEntry;
                        DataGridViewCell dataGridViewCell = dataGridViewGPSFiles.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (dataFileListEntry != null)
                        {
                            dataGridViewCell.ToolTipText = dataFileListEntry.Name;
                        }
                    }
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Clamps a colour channel value into the range 0 to 255 that Color.FromArgb accepts. For
        /// example, 40 - 80 = -40 becomes 0, and 300 becomes 255.
        /// </summary>
        private int GetValidColourValue(int inputColour)
        {
            if (inputColour > 255)
            {
                inputColour = 255;
            }
            if (inputColour < 0)
            {
                inputColour = 0;
            }
            return inputColour;
        }

        private void toolStripButtonDataFileJpgList_Click(object sender, EventArgs e)
        {
            this.ShowDataFiles(DataFileType.Jpg);
        }

        /// <summary>
        /// Shows the file list for the type chosen in the combo box. An index outside 0 to 2,
        /// including -1 when nothing is selected, does nothing.
        /// </summary>
        private void toolStripButtonDataFileVideoList_Click(object sender, EventArgs e)
        {
            switch (this.toolStripComboBoxSelectFileType.SelectedIndex)
            {
                case 0:		//Video Files
                    this.ShowDataFiles(DataFileType.DataFiles);
                    break;
                case 1:		//Jpg Files
                    this.ShowDataFiles(DataFileType.Jpg);
                    break;
                case 2:		//Gps Files
                    this.ShowDataFiles(DataFileType.RecordingDataFiles);
                    break;
            }
        }

        /// <summary>
        /// Applies the user's filter to the selected stream's list of the chosen type. The matching
        /// grid is refreshed only when FilterDataFileList returns true, and nothing happens when no
        /// stream node is selected.
        /// </summary>
        private void toolStripButtonDataFileVideoFilter_Click(object sender, EventArgs e)
        {
            StreamTreeNode streamTreeNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
            if (streamTreeNode != null)
            {
                switch (this.toolStripComboBoxSelectFileType.SelectedIndex)
                {
                    case 0:	//Video Files
                        if (this.FilterDataFileList(streamTreeNode.VideoDataFileList))
                        {
                            this.StreamTreeNodeUpdateUI_VideoDataFileList(streamTreeNode);
                        }
                        break;
                    case 1:	//Jpg Files
                        if (this.FilterDataFileList(streamTreeNode.JpgDataFileList))
                        {
                            this.StreamTreeNodeUpdateUI_JpgDataFileList(streamTreeNode);
                        }
                        break;
                    case 2:	//Gps Files
                        if (FilterDataFileList(streamTreeNode.GPSDataFileList))
                        {
                            this.StreamTreeNodeUpdateUI_GpsDataFileList(streamTreeNode);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Downloads the selected files of the chosen type. An options dialog first decides whether
        /// to include the GPS files and, for more than one video file, whether to stitch them
        /// together. After that, either DownloadAndStitchVideo runs or a FormFileOperations window
        /// opens with the selected entries in grid order.
        /// </summary>
        private void toolStripButtonDataFileVideoGet_Click(object sender, EventArgs e)
        {
            // Only one file operations window can be open at a time. _formFileOperations is
            // assigned when a window is opened, so while it is set the button does nothing.
            if (_formFileOperations != null)
            {
                return;
            }

            StreamTreeNode streamTreeNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
            if (streamTreeNode != null)
            {
                // The option to include GPS files is offered only for VHost encoders at version
                // 3.7.12 or later, and only when the combo box has a "GPS" item.
                bool includeGPSFileEnabled = streamTreeNode.EncoderType == EncoderType.VHost && streamTreeNode.Version >= new Version(3, 7, 12) && this.toolStripComboBoxSelectFileType.Items.Contains("GPS");
                
                //Check if any selected file is encrypted
                bool selectedFilesAreAllEncrypted = false;
                // This scans only the video grid, whatever file type is chosen, and sets the flag
                // as soon as any selected row's filename counts as encrypted.
                foreach (System.Windows.Forms.DataGridViewRow row in dataGridViewVideoFiles.SelectedRows)
                {
                    var dataFileListEntry = row.DataBoundItem as DataFileListEntry;
                    if (DataFileListEntry.IsEncryptedFilename(dataFileListEntry?.Name))
                    {
                        selectedFilesAreAllEncrypted = true;
                        break;
                    }
                }
                
                // With no row selected in the grid for the chosen type, no dialog is shown.
                switch (this.toolStripComboBoxSelectFileType.SelectedIndex)
                {
                    case 0:		//Video Files
                        if (dataGridViewVideoFiles.SelectedRows.Count <= 0)
                        {
                            return;
                        }
                        break;
                    case 1:		//Jpg Files
                        if (dataGridViewJpgFiles.SelectedRows.Count <= 0)
                        {
                            return;
                        }
                        break;
                    case 2:		//Gps Files
                        if (dataGridViewGPSFiles.SelectedRows.Count <= 0)
                        {
                            return;
                        }
                        break;
                }

                // Stitching is offered only for more than one selected video row, and then only if
                // downloads are decrypted or no selected file is encrypted.
                bool stitchFilesEnabled = dataGridViewVideoFiles.SelectedRows.Count > 1 && (Program.LocalSettings.DecryptDownloadedFiles || !selectedFilesAreAllEncrypted);
                
                //Proceed
                FormSelectionOfVideoJpegGpsDownload fsvjgd = new FormSelectionOfVideoJpegGpsDownload();
                fsvjgd.Owner = this;
                fsvjgd.FileType = (string)this.toolStripComboBoxSelectFileType.SelectedItem;
                switch (this.toolStripComboBoxSelectFileType.SelectedIndex)
                {
                    case 0:     //Video Files
                        fsvjgd.IncludeGPSFileEnabled = includeGPSFileEnabled;
                        fsvjgd.IncludeGPSFileChecked = false;
                        // The stitch option is set only when more than one video row is selected.
                        // For a single file it stays at the dialog's default.
                        if (dataGridViewVideoFiles.SelectedRows.Count > 1)
                        {
                            fsvjgd.StitchFilesEnabled = stitchFilesEnabled;
                            fsvjgd.StitchFilesChecked = false;
                        }
                        break;
                    case 1:     //Jpg Files
                        break;
                    case 2:     //Gps Files
                        break;
                }

                fsvjgd.TopMost = true;
                if (fsvjgd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    switch (this.toolStripComboBoxSelectFileType.SelectedIndex)
                    {
                        case 0:     //Video Files
                            {
                                if (dataGridViewVideoFiles.SelectedRows.Count >= 1)
                                {
                                    // The stitch path checks channels and sequence itself before
                                    // opening the operations window. The plain download passes the
                                    // selection straight to FormFileOperations.
                                    if (fsvjgd.StitchFilesChecked)
                                    {
                                        DownloadAndStitchVideo(streamTreeNode, fsvjgd.IncludeGPSFileChecked);
                                    }
                                    else
                                    {
                                        // SelectedRows does not keep display order, so the rows
                                        // are sorted by their index in the grid. Bound items that
                                        // are not DataFileListEntry are dropped by OfType.
                                        this.ShowFormFileOperations(_formFileOperations = new FormFileOperations(this, _connectionProfile.Name, streamTreeNode,
                                                                                                           new DataFileList(new System.Collections.Generic.List<DataFileListEntry>(dataGridViewVideoFiles.SelectedRows.OfType<System.Windows.Forms.DataGridViewRow>().OrderBy(x => this.dataGridViewVideoFiles.Rows.IndexOf(x)).Select(x => x.DataBoundItem).OfType<DataFileListEntry>()))
                                                                                                           , fsvjgd.IncludeGPSFileChecked, Program.LocalSettings.DecryptDownloadedFiles)
                                                                                                           , streamTreeNode
                                                                                                          );
                                    }
                                }
                            }
                            break;
                        case 1:     //Jpg Files
                            {
                                if (dataGridViewJpgFiles.SelectedRows.Count >= 1)
                                {
                                    this.ShowFormFileOperations(_formFileOperations = new FormFileOperations(this, _connectionProfile.Name, streamTreeNode,
                                                                                                       new DataFileList(new System.Collections.Generic.List<DataFileListEntry>(dataGridViewJpgFiles.SelectedRows.OfType<System.Windows.Forms.DataGridViewRow>().OrderBy(x => this.dataGridViewJpgFiles.Rows.IndexOf(x)).Select(x => x.DataBoundItem).OfType<DataFileListEntry>()))
                                                                                                       , false, Program.LocalSettings.DecryptDownloadedFiles)
                                                                                                       , streamTreeNode
                                                                                                      );
                                }
                            }
                            break;
                        case 2:     //Gps Files
                            {
                                if (dataGridViewGPSFiles.SelectedRows.Count >= 1)
                                {
                                    this.ShowFormFileOperations(_formFileOperations = new FormFileOperations(this, _connectionProfile.Name, streamTreeNode,
                                                                                                       new DataFileList(new System.Collections.Generic.List<DataFileListEntry>(dataGridViewGPSFiles.SelectedRows.OfType<System.Windows.Forms.DataGridViewRow>().OrderBy(x => this.dataGridViewGPSFiles.Rows.IndexOf(x)).Select(x => x.DataBoundItem).OfType<DataFileListEntry>()))
                                                                                                       , false, Program.LocalSettings.DecryptDownloadedFiles)
                                                                                                       , streamTreeNode
                                                                                                      );
                                }
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Checks the selected video files before stitching them. Within the range from the first
        /// to the last selected file, sorted by name, all selected files must share one recording
        /// channel. An unselected file on the first file's channel inside that range triggers a
        /// warning about sequence, which the user may accept or cancel.
        /// </summary>
        private void DownloadAndStitchVideo(StreamTreeNode streamTreeNode, bool includeGPSFile)
        {
            // Sorting by name puts the rows in recording order, provided the filenames sort by
            // time. firstIndex and lastIndex refer to this sorted list, not to the grid.
            List<DataGridViewRow> allOrderedRows = dataGridViewVideoFiles.Rows.OfType<DataGridViewRow>().OrderBy(x => ((DataFileListEntry)x.DataBoundItem).Name).ToList();

            //Determine if we are to select all from first selected entry until the last selected entry
            int firstIndex = allOrderedRows.IndexOf(allOrderedRows.FirstOrDefault(x => x.Selected));
            int lastIndex = allOrderedRows.LastIndexOf(allOrderedRows.LastOrDefault(x => x.Selected));
            // -1 means no row is selected, so there is nothing to stitch.
            if (firstIndex == -1 || lastIndex == -1)
            {
                return;
            }

            //Determine if the selection is far apart
            HashSet<byte> recordingChannels = new HashSet<byte>();
            int recordingChannel = 0;
            bool isSequenceAsSelected = true;
            // The filename is parsed before row.Selected is tested, so videoChannel is set for
            // unselected rows as well. That lets gaps on the same channel be found. For example, A
            // (ch1, selected), B (ch1, not selected), C (ch1, selected) counts as out of sequence,
            // while B on ch2 would not.
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                System.Windows.Forms.DataGridViewRow row = allOrderedRows[i];
                var dataFileListEntry = row.DataBoundItem as DataFileListEntry;
                DateTime videoTimestamp;
                byte videoChannel;
                string uncompressedFilename;
                
                // A second distinct channel among the selected rows stops the whole operation
                // after the message, whichever button the user presses.
                if (DataFileListEntry.ParseRecordingFilename(dataFileListEntry?.Name, out videoTimestamp, out videoChannel, out uncompressedFilename)
                    && row.Selected)
                {
                    recordingChannels.Add(videoChannel);
                    if (recordingChannels.Count > 1)
                    {
                        MyMessageBoxForm.Show(this, Resources.You_cannot_stitch_together_video_files_from_different_channels, Properties.Resources.Multiple_channels_detected, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // The row at firstIndex is always selected, so its channel is the reference for
                // the gap check.
                if (i == firstIndex)
                {
                    recordingChannel = videoChannel;
                }
                else if (videoChannel == recordingChannel && !row.Selected)
                {
                    isSequenceAsSelected = false;
                }
            }

            // Cancelling the warning aborts. OK goes on with only the selected files, so the gaps
            // stay out of the result.
            if (!isSequenceAsSelected)
            {
                if (MyMessageBoxForm.Show(this, Resources.Selected_data_not_in_sequence + "\r\n" + Resources.Are_you_sure_you_want_to_proceed, Resources.Data_sequencing, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // The same grid-order collection is used as in the plain download, so the files are
            // handed over in display order.
            DataFileList selectedVideoFiles = new DataFileList(new System.Collections.Generic.List<DataFileListEntry>(dataGridViewVideoFiles.SelectedRows.OfType<System.Windows.Forms.DataGridViewRow>().OrderBy(x => this.dataGridViewVideoFiles.Rows.IndexOf(x)).Select(x => x.DataBoundItem).OfType<DataFileListEntry>()));
            this.ShowFormFileOperations(_formFileOperations = new FormFileOperations(this, _connectionProfile.Name, streamTreeNode,
                                                               selectedVideoFiles
                                                               , includeGPSFile, true, true)
                                                               , streamTreeNode
                                              );
        }

        /// <summary>
        /// Deletes the selected rows of the grid for the chosen type, passing that grid's binding
        /// source and its DataFileType.
        /// </summary>
        private void toolStripButtonDataFileVideoDelete_Click(object sender, EventArgs e)
        {
            switch (this.toolStripComboBoxSelectFileType.SelectedIndex)
            {
                case 0:		//Video Files
                    SendCurrentStreamFileDeleteRequest(dataGridViewVideoFiles.SelectedRows, this.bindingSourceVideoFiles, DataFileType.DataFiles);
                    break;
                case 1:		//Jpg Files
                    SendCurrentStreamFileDeleteRequest(dataGridViewJpgFiles.SelectedRows, this.bindingSourceJpgFiles, DataFileType.Jpg);
                    break;
                case 2:		//Gps Files
                    SendCurrentStreamFileDeleteRequest(dataGridViewGPSFiles.SelectedRows, this.bindingSourceGPSFiles, DataFileType.RecordingDataFiles);
                    break;
            }
        }

        /// <summary>
        /// Requests deletion of every file of the chosen type on the device, passing only the
        /// binding source and the type, with no selection.
        /// </summary>
        private void toolStripButtonDataFileVideoDeviceDelete_Click(object sender, EventArgs e)
        {
            switch (this.toolStripComboBoxSelectFileType.SelectedIndex)
            {
                case 0:		//Video Files
                    SendCurrentStreamFileDeleteAllRequest(this.bindingSourceVideoFiles, DataFileType.DataFiles);
                    break;
                case 1:		//Jpg Files
                    SendCurrentStreamFileDeleteAllRequest(this.bindingSourceJpgFiles, DataFileType.Jpg);
                    break;
                case 2:		//Gps Files
                    SendCurrentStreamFileDeleteAllRequest(this.bindingSourceGPSFiles, DataFileType.RecordingDataFiles);
                    break;
            }
        }

        private void toolStripButtonDataFileVideoPlay_Click(object sender, EventArgs e)
        {
            StartVideoFilePlayback();
        }

        private void toolStripButtonDataFileVideoPlayStop_Click(object sender, EventArgs e)
        {
            StopPlayback();
        }

        private void toolStripButtonDataFileVideoJumpBack_Click(object sender, EventArgs e)
        {
            PlaybackJumpBack();
        }

        private void toolStripButtonDataFileVideoJumpForward_Click(object sender, EventArgs e)
        {
            PlaybackJumpForward();
        }

        private void toolStripButtonDataFileVideoPause_Click(object sender, EventArgs e)
        {
            PlaybackPause();
        }

        /// <summary>
        /// Returns false for a null list without showing the filter. Otherwise it returns whatever
        /// SelectFileListFilter returns for the filter list built from the file list.
        /// </summary>
        private bool FilterDataFileList(DataFileList dataFileList)
        {
            return (dataFileList != null && this.SelectFileListFilter(GetFilterList(dataFileList)));
        }
        /// <summary>
        /// Plays the video grid's current entry, not the whole selection, starting at the time and
        /// on the recording channel parsed from its filename, and also starts the sync streams at
        /// that time. Without a selected stream node or a current entry, nothing happens.
        /// </summary>
        private void StartVideoFilePlayback()
        {
            StreamTreeNode streamTreeNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
            if (streamTreeNode == null)
            {
                return;
            }
            DataFileListEntry dataFileListEntry = this.bindingSourceVideoFiles.Current as DataFileListEntry;
            if (dataFileListEntry == null)
            {
                return;
            }
            DateTime timestamp;
            byte recordingChannel;
            string videoFilename;
            // A filename that does not parse starts nothing.
            if (DataFileListEntry.ParseRecordingFilename(dataFileListEntry.Name, out timestamp, out recordingChannel, out videoFilename))
            {
                // The speed is 2 raised to the combo box index: index 0 gives 1, 1 gives 2 and 2
                // gives 4. An index of -1 when nothing is selected is treated as 0, so the speed
                // is 1.
                StartPlayback(streamTreeNode, timestamp, recordingChannel, (byte)(1 << (this.toolStripComboDataFileVideoPlaySpeed.SelectedIndex > 0 ? this.toolStripComboDataFileVideoPlaySpeed.SelectedIndex : 0)), (byte)MediaPlaybackDirection.Forward);
                this.StartPlaybackForSyncStreams(timestamp);
            }
        }
    }
}
