/*
 * Handles the stream tree's context menus and the events grid of the main form. Most stream
 * actions take the selected StreamTreeNode from treeViewStreams and act only when it is online.
 * They send a request through SendMessage, whose bool result decides whether any follow-up window
 * or prompt appears. The config, VMD and PTZ actions open a modal window kept in a field while
 * _dialogShown is true, and dispose it in a finally block. The grid handlers keep
 * _selectedEventRows in step with the grid's selection under a lock on _latestLiveEvents.
 * StartPlayback finds or opens a video window for a stream before asking the unit to play back,
 * and records the stream in _streamsThatHavePlaybackStarted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Xml.Serialization;
using System.IO;

using DirectShowLib;


using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.VB20;

using NAudio.Wave;

using V264Player.Controls;


using V264Player.Properties;
using LibVLCSharp.Shared;


using System.Net.Sockets;
using System.ComponentModel;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Microsoft.DirectX.DirectInput;
using V264Player.Alerts;

namespace V264Player
{
    partial class FormMain : IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        #region Stream context menu

        /// <summary>
        /// Ejects the selected unit's storage card. This needs three things: the unit is online,
        /// its CardStatus is Mounted, and the user answers Yes.
        /// </summary>
        private void ejectCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (streamTreeNode == null || !streamTreeNode.Online) return;

            // Any card state other than Mounted returns silently without a prompt.
            if (streamTreeNode.CardStatus != CardStatus.Mounted) return;

            // The third button of YesNoCancel, Cancel, is passed as the default. Anything but Yes
            // leaves the card alone.
            if (MyMessageBoxForm.Show(this, V264Player.Properties.Resources.AreYouSureYouWantToEjectStoreageDevice, V264Player.Properties.Resources.EjectStoreageDevice, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) != DialogResult.Yes) return;

            // The request names the unit by its Source string, as every message in this file does.
            SendMessage(new EjectCardVB20MsgV2(streamTreeNode.Source));
        }

        /// <summary>
        /// Asks the selected online unit to reset, after a Yes/No confirmation.
        /// </summary>
        private void remoteResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (streamTreeNode == null || !streamTreeNode.Online) return;

            if (MyMessageBoxForm.Show(this, V264Player.Properties.Resources.Are_you_sure_you_want_to_reset_this_unit, V264Player.Properties.Resources.ResetUnit, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            SendMessage(new RemoteResetVB20MsgV2(streamTreeNode.Source));
        }

        /// <summary>
        /// Sends the set-as-default request without asking the user first.
        /// </summary>
        private void setCurrentAsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (streamTreeNode != null)
            {
                if (streamTreeNode == null || !streamTreeNode.Online) return;

                SendMessage(new SetConfigAsDefaultVB20MsgV2(streamTreeNode.Source));
            }
        }

        /// <summary>
        /// Restores the unit's default configuration. The reset prompt only appears once the
        /// restore request has been sent.
        /// </summary>
        private void restoreDefaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (streamTreeNode == null || !streamTreeNode.Online) return;

            // If SendMessage returns false, no prompt is shown and no reset is sent.
            if (SendMessage(new RestoreDefaultConfigVB20MsgV2(streamTreeNode.Source)))
            {
                //File was sent off so lets check if the user wants to reset or not

                if (MyMessageBoxForm.Show(this, V264Player.Properties.Resources.The_unit_requires_a_reset_before_your_configuration_changes_take_effect + "\n\n" + V264Player.Properties.Resources.Do_you_want_to_reset_the_unit_now, V264Player.Properties.Resources.Reset_Required, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
                {
                    //Reset straight away so lets do the message

                    SendMessage(new RemoteResetVB20MsgV2(streamTreeNode.Source));
                }
            }
        }

        #endregion

        #region Config context menu

        /// <summary>
        /// Each Get handler passes a fixed ConfigFileType to GetCurrentStreamConfigFile, which does
        /// the work.
        /// </summary>
        private void getServerConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetCurrentStreamConfigFile(ConfigFileType.Server);
        }

        private void getOperatorConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetCurrentStreamConfigFile(ConfigFileType.Operator);
        }

        private void getProfilesConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetCurrentStreamConfigFile(ConfigFileType.Profiles);
        }

        private void getInterfaceConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetCurrentStreamConfigFile(ConfigFileType.Interface);
        }

        private void getRecordConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetCurrentStreamConfigFile(ConfigFileType.Record);
        }

        /// <summary>
        /// The Motion menu item asks for ConfigFileType.Alarm.
        /// </summary>
        private void getMotionConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetCurrentStreamConfigFile(ConfigFileType.Alarm);
        }

        private void getIPCameraConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetCurrentStreamConfigFile(ConfigFileType.Ipcam);
        }

        /// <summary>
        /// Sends the get-config request first. FormConfig is created and shown modally only if that
        /// send succeeded. _dialogShown is true while the window is open.
        /// </summary>
        private void GetCurrentStreamConfigFile(ConfigFileType configFileType)
        {
            try
            {
                var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

                // Nothing happens for a non-stream node, no selection, or an offline unit. The
                // finally block still runs and finds _formConfig null.
                if (streamTreeNode != null && streamTreeNode.Online)
                {
                    if (SendMessage(new GetConfigFileReqVB20MsgV2(streamTreeNode.Source, configFileType)))
                    {
                        _dialogShown = true;
                        // The window is held in the _formConfig field, not a local, so the finally
                        // block can dispose it through that field.
                        _formConfig = new FormConfig(this, streamTreeNode.Source, configFileType);
                        _formConfig.TopMost = true;
                        // ShowDialog blocks here until the user closes the window. The next line
                        // then clears _dialogShown.
                        _formConfig.ShowDialog(this);
                        _dialogShown = false;
                    }
                }
            }
            finally
            {
                // The window is disposed and the field cleared on every exit, including when an
                // exception leaves the try block.
                if (_formConfig != null)
                {
                    _formConfig.Dispose();
                    _formConfig = null;
                }
            }
        }

        /// <summary>
        /// Each Set handler passes a fixed ConfigFileType to SetCurrentStreamConfigFile. The Motion
        /// item again maps to Alarm.
        /// </summary>
        private void setServerConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCurrentStreamConfigFile(ConfigFileType.Server);
        }

        private void setOperatorConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCurrentStreamConfigFile(ConfigFileType.Operator);
        }

        private void setProfilesConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCurrentStreamConfigFile(ConfigFileType.Profiles);
        }

        private void setInterfaceConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCurrentStreamConfigFile(ConfigFileType.Interface);
        }

        private void setRecordConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCurrentStreamConfigFile(ConfigFileType.Record);
        }

        private void setMotionConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCurrentStreamConfigFile(ConfigFileType.Alarm);
        }

        private void setIPCameraConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCurrentStreamConfigFile(ConfigFileType.Ipcam);
        }


        /// <summary>
        /// Lets the user pick a local file and uploads its bytes as the given config type. The
        /// dialog suggests the lower-cased type name, so ConfigFileType.Record gives "record.conf".
        /// </summary>
        private void SetCurrentStreamConfigFile(ConfigFileType configFile)
        {
            var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (streamTreeNode != null && streamTreeNode.Online)
            {
                // _dialogShown is set before the file dialog opens. Both the OK branch and the
                // else branch clear it.
                _dialogShown = true;

                using (var openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.FileName = string.Format("{0}.conf", configFile.ToString().ToLower());
                    // The filter comes from a resource format string, filled with the same
                    // lower-cased type name.
                    openFileDialog.Filter = string.Format(Properties.Resources.ConfigFile_FormatString, configFile.ToString().ToLower());

                    // The owner is a new TopMost form, so the file dialog opens above other
                    // top-most windows.
                    if (openFileDialog.ShowDialog(new Form() { TopMost = true }).Equals(DialogResult.OK))
                    {
                        _dialogShown = false;
                        if (!string.IsNullOrEmpty(openFileDialog.FileName))
                        {
                            // The selection and online state are checked again after the dialog
                            // closes. The user may pick another node, or the unit may go offline,
                            // while the dialog is open. The file goes only to the node that was
                            // selected when the dialog opened.
                            if (treeViewStreams.SelectedNode == streamTreeNode && streamTreeNode.Online)
                            {
                                // The whole file is read into memory and sent in a single message.
                                SendMessage(new SetConfigFileReqVB20MsgV2(streamTreeNode.Source, configFile, File.ReadAllBytes(openFileDialog.FileName)));
                            }
                        }
                    }
                    else
                    {
                        _dialogShown = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clicking an already checked encryption item sends nothing. Only a change of state sends
        /// a request.
        /// </summary>
        private void encryptionOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (encryptionOnToolStripMenuItem.Checked) return;

            SendSetEncryptionOnOff(true);
        }

        private void encryptionOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (encryptionOffToolStripMenuItem.Checked) return;

            SendSetEncryptionOnOff(false);
        }

        /// <summary>
        /// Turns the bool into EncryptionOn or EncryptionOff and sends it to the selected online
        /// unit, with an empty string as the third argument.
        /// </summary>
        private void SendSetEncryptionOnOff(bool encryptionOn)
        {
            StreamTreeNode selectedStreamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (selectedStreamTreeNode != null && selectedStreamTreeNode.Online)
            {
                SendMessage(new EncryptionStatusOrSetMsgV2(selectedStreamTreeNode.Source, encryptionOn ? EncryptionStatusEnum.EncryptionOn : EncryptionStatusEnum.EncryptionOff, string.Empty));
            }
        }

        /// <summary>
        /// The VMD config is requested first. The VMD window opens only if that request was sent.
        /// </summary>
        private void motionDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This follows the same request-then-show pattern as GetCurrentStreamConfigFile, using
            // the VMDR0240 config type and FormVMD.
            try
            {
                //Get the current stream config file and then if we are successful we show the vmd form

                var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

                if (streamTreeNode != null && streamTreeNode.Online)
                {
                    if (SendMessage(new GetConfigFileReqVB20MsgV2(streamTreeNode.Source, ConfigFileType.VMDR0240)))
                    {
                        _dialogShown = true;

                        _formVMD = new FormVMD(this, streamTreeNode.Source);
                        _formVMD.TopMost = true;
                        _formVMD.ShowDialog(this);
                        _dialogShown = false;
                    }
                }
            }
            catch
            {
                // Any exception from the send or from the window is handled as a lost connection
                // via OnDisconnected. The finally block still disposes the window afterwards.
                OnDisconnected();
                return;
            }
            finally
            {
                if (_formVMD != null)
                {
                    _formVMD.Dispose();
                    _formVMD = null;
                }
            }
        }

        /// <summary>
        /// Opens the PTZ window modally for the selected online unit. Unlike the VMD and config
        /// windows, the window is shown whatever happens to the config request.
        /// </summary>
        private void ptzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

                if (streamTreeNode != null && streamTreeNode.Online)
                {
                    // The PTZ window fills itself from the PTZ config file, asked for once the window
                    // has loaded: under Mono, showing a window already handles the queued replies.
                    {
                        _dialogShown = true;

                        _formPTZConfig = new FormPTZConfig(this, streamTreeNode.Source);
                        // The lambda captures the node selected at open time, so the request
                        // targets that unit even if the tree selection changes. The result of
                        // SendMessage is ignored here.
                        _formPTZConfig.Load += (s, a) => SendMessage(new GetConfigFileReqVB20MsgV2(streamTreeNode.Source, ConfigFileType.PTZ));
                        _formPTZConfig.TopMost = true;
                        _formPTZConfig.ShowDialog(this);
                        _dialogShown = false;
                    }
                }
            }
            finally
            {
                // The PTZ window is disposed and the field cleared whether ShowDialog returns
                // normally or throws.
                if (_formPTZConfig != null)
                {
                    _formPTZConfig.Dispose();
                    _formPTZConfig = null;
                }
            }
        }

        #endregion

        private void bindingSourceEvents_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking an event starts playback of it. First, a pending single-click timer is
        /// stopped and its row and selection state are cleared.
        /// </summary>
        private void dataGridViewEvents_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_eventsCellClickTimer.Enabled)
            {
                _eventsCellClickTimer.Enabled = false;

                _eventClickRow = null;
                _inEventSelection = false;
            }

            DataRowView dataRowView = null;

            List<StreamCameraNumber> streamCameraNumbersContainingStream = null;

            // Takes the same lock as the other events-grid handlers in this file, which all touch
            // _selectedEventRows or the grid rows.
            lock (_latestLiveEvents)
            {
                // A row or column index of -1 means a header cell, which is ignored.
                if (e.RowIndex != -1 && e.ColumnIndex != -1)
                {
                    DataGridViewRow dataGridViewRow = dataGridViewLiveEvents.Rows[e.RowIndex];

                    if (dataGridViewRow != null && dataGridViewRow.DataBoundItem is DataRowView)
                    {
                        // The event is read from the Current item of the active binding source,
                        // not from e.RowIndex. Only the live view also collects the other streams
                        // attached to the event.
                        if (IsLiveEvents())
                        {
                            dataRowView = bindingSourceLiveEvents.Current as DataRowView;
                            streamCameraNumbersContainingStream = HasSelectedLiveEventGotAdditionalAttachedEvents();
                        }
                        else
                        {
                            dataRowView = bindingSourceEventHistory.Current as DataRowView;
                        }
                        if (dataRowView != null && dataRowView.Row != null)
                        {
                            // The event object is stored in the bound row's "Tag" column.
                            DisplayEventData displayEventData = dataRowView.Row["Tag"] as DisplayEventData;

                            string streamName = displayEventData.StreamName;
                            string serverCameraNum = displayEventData.Source;

                            int cameraNumber = 1;

                            // int.TryParse sets its output to 0 when it fails, so the initial
                            // value of 1 does not survive a bad Source. "3" gives 3, but a
                            // non-numeric Source gives camera 0.
                            int.TryParse(serverCameraNum, out cameraNumber);

                            // When more than one stream carries the event, the first one already
                            // open in a video window is used. If none is open, the event's own
                            // stream and camera are kept.
                            if (streamCameraNumbersContainingStream != null && streamCameraNumbersContainingStream.Count > 1)
                            {
                                foreach (var scn in streamCameraNumbersContainingStream)
                                {
                                    if (IsStreamAlreadyOpen(scn.Stream))
                                    {
                                        streamName = scn.Stream;
                                        cameraNumber = scn.CameraNumber;
                                        break;
                                    }
                                }
                            }

                            // The tree node is looked up by its displayed text. If no node has
                            // that name, the method returns without calling
                            // UpdateEventBasedControls.
                            var streamTreeNode = FindStreamTreeNode(FindStreamBy.Text, streamName);

                            if (streamTreeNode == null) return;

                            DateTime eventDateTimeLocal = displayEventData.EventTime;

                            // Only events with a non-negative EventType start playback. Playback
                            // runs at normal speed (1/1), then the node is selected and the
                            // synchronised streams start from the same time.
                            if (displayEventData.EventType >= 0)
                            {
                                StartPlayback(streamTreeNode, eventDateTimeLocal, (byte)cameraNumber, 1, 1);
                                treeViewStreams.SelectedNode = streamTreeNode;
                                StartPlaybackForSyncStreams(eventDateTimeLocal);
                            }
                        }

                        // Runs for any data-bound row that reaches this point, even when no
                        // playback was started.
                        UpdateEventBasedControls(false);
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that plays back at normal speed, with 1 as both numerator and
        /// denominator.
        /// </summary>
        private bool StartPlayback(StreamTreeNode streamTreeNode, DateTime dateTime, byte channelId)
        {
            return StartPlayback(streamTreeNode, dateTime, channelId, 1, 1);
        }

        /// <summary>
        /// Chooses a window for the stream and then sends the playback request. Windows are tried
        /// in this order: a window already showing this stream URL anywhere; a free window in the
        /// main panel; the main panel's first window when it is in Display_1 mode; a free window on
        /// an additional screen. Returns false if the node is null, no window was found, or the
        /// send failed.
        /// </summary>
        private bool StartPlayback(StreamTreeNode streamTreeNode, DateTime dateTime, byte channelId, byte speedNumerator, byte speedDenominator)
        {
            bool retVal = false;

            if (streamTreeNode != null)
            {
                string streamUrl = CreateStreamUrl(streamTreeNode);

                bool streamingUrlFound = multiVideoPanel.IsStreamingUrl(streamUrl);

                if (!streamingUrlFound)
                {
                    // The additional screens collection is only walked while holding
                    // _additionalScreensLock.
                    lock (_additionalScreensLock)
                    {
                        foreach (var additionalScreen in _additionalScreens)
                        {
                            streamingUrlFound = additionalScreen.MultiVideoPanel.IsStreamingUrl(streamUrl);
                            if (streamingUrlFound) break;
                        }
                    }
                }

                //Is the stream live on any open window in the main window or additional screens?

                if (streamingUrlFound)
                {
                    retVal = true;
                }
                else if (multiVideoPanel.HasAvailableWindow())
                {
                    //If the main is displayMode 1 window and it has targets available take it there

                    if (multiVideoPanel.OpenInAvailableWindow(streamUrl, false))
                    {
                        retVal = true;
                    }
                }
                else if (multiVideoPanel.DisplayMode == DisplayMode.Display_1)
                {
                    //No targets in the main window so lets just launch to the main window

                    multiVideoPanel.OpenInFirstWindow(streamUrl);
                    retVal = true;
                }
                else
                {
                    //If we have no targets in the mainwindow and the main window is not display mode 1

                    lock (_additionalScreensLock)
                    {
                        foreach (var additionalScreen in _additionalScreens)
                        {
                            if (additionalScreen.MultiVideoPanel.HasAvailableWindow())
                            {
                                if (additionalScreen.MultiVideoPanel.OpenInAvailableWindow(streamUrl, false))
                                {
                                    retVal = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (retVal)
                {
                    // retVal is replaced by the send result. The speed is passed as a fraction,
                    // for example 1 and 1 for normal speed.
                    retVal = SendMessage(new SetPlaybackReqVB20MsgV2(streamTreeNode.Source, PlaybackMode.Start, dateTime, channelId, speedNumerator, speedDenominator));

                    if (retVal)
                    {
                        // The stream is recorded as playing back only after the request was sent.
                        SetStreamInPlayback(streamTreeNode.Source);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Uses the list as a set: the Contains check stops duplicates. Add, query and remove all
        /// lock on the list itself.
        /// </summary>
        private void SetStreamInPlayback(string streamName)
        {
            lock (_streamsThatHavePlaybackStarted)
            {
                if (!_streamsThatHavePlaybackStarted.Contains(streamName))
                {
                    _streamsThatHavePlaybackStarted.Add(streamName);
                }
            }
        }

        private bool HasStreamStartedPlayback(string streamName)
        {
            lock (_streamsThatHavePlaybackStarted)
            {
                return _streamsThatHavePlaybackStarted.Contains(streamName);
            }
        }

        /// <summary>
        /// Removing a name that is not in the list does nothing.
        /// </summary>
        private void RemoveStreamInPlayback(string streamName)
        {
            lock (_streamsThatHavePlaybackStarted)
            {
                if (_streamsThatHavePlaybackStarted.Contains(streamName))
                {
                    _streamsThatHavePlaybackStarted.Remove(streamName);
                }
            }
        }

        /// <summary>
        /// Stops playback of the selected node, not of a particular stream. The node leaves the
        /// playback list only if the stop request was sent.
        /// </summary>
        private void StopPlayback()
        {
            StreamTreeNode selectedStreamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (selectedStreamTreeNode != null && selectedStreamTreeNode.Online)
            {
                if (SendMessage(new SetPlaybackReqVB20MsgV2(selectedStreamTreeNode.Source, PlaybackMode.Stop)))
                {
                    RemoveStreamInPlayback(selectedStreamTreeNode.Source);
                }
            }
        }

        /// <summary>
        /// Pausing sends a request but leaves the stream in the playback list.
        /// </summary>
        private void PausePlayback()
        {
            StreamTreeNode selectedStreamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

            if (selectedStreamTreeNode != null && selectedStreamTreeNode.Online)
            {
                SendMessage(new SetPlaybackReqVB20MsgV2(selectedStreamTreeNode.Source, PlaybackMode.Pause));
            }
        }

        /// <summary>
        /// Sorts by one column but may show the sort arrow on another. The live events grid sorts
        /// by column 1 and puts the glyph on column 0. Calls from other threads are queued to the
        /// UI thread with BeginInvoke and return before the sort runs.
        /// </summary>
        private void SafeSortOnColumn(DataGridView dgv, DataGridViewColumn dgvc, ListSortDirection lsd, DataGridViewColumn dgvcToSetGlypth, SortOrder sd)
        {
            if (dgv == null || dgv == null) return;

            if (InvokeRequired)
            {
                BeginInvoke(new Del_SafeSortOnColumn(SafeSortOnColumn), dgv, dgvc, lsd, dgvcToSetGlypth, sd);
            }
            else
            {
                dgv.Sort(dgvc, lsd);
                dgvcToSetGlypth.HeaderCell.SortGlyphDirection = sd;
            }
        }

        /// <summary>
        /// Adds an encoder name to a menu unless an item with exactly the same Text already exists.
        /// The comparison is ordinal and case-sensitive. Entries that are not ToolStripItems are
        /// skipped in the check.
        /// </summary>
        private void AddEncoderToList(ToolStripItemCollection tsic, string encoder)
        {
            if (tsic == null) return;

            bool shouldAddEncoder = true;

            foreach (var t in tsic)
            {
                var toolStripItem = t as ToolStripItem;
                if (toolStripItem != null && toolStripItem.Text == encoder)
                {
                    shouldAddEncoder = false;
                    break;
                }
            }

            if (shouldAddEncoder)
            {
                // New entries are blue and open downloadToolStripMenuItem_Click when clicked.
                var encoderToolStripItem = tsic.Add(encoder);
                if (encoderToolStripItem != null)
                {
                    encoderToolStripItem.ForeColor = Color.Blue;
                    encoderToolStripItem.Click += downloadToolStripMenuItem_Click;
                }
            }
        }

        /// <summary>
        /// Records the selection state before a click is acted on. A header press saves the current
        /// SortedColumn, which dataGridViewLiveEvents_CellClick reads to decide how the date sort
        /// toggles.
        /// </summary>
        private void dataGridViewEvents_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            lock (_latestLiveEvents)
            {
                if (e.RowIndex == -1)
                {
                    //Store away the column clicked if its a header cell in anticipation of a column move event which would stop the last click detection

                    _lastClickedEventsColumn = dataGridViewLiveEvents.SortedColumn;

                    ClearAndAddSelectedEventRows();
                }
                else if (e.Button == MouseButtons.Right && e.RowIndex != -1 && e.ColumnIndex != -1)
                {
                    // A right click rebuilds _selectedEventRows from the grid's selected rows,
                    // noting whether the clicked row is among them.
                    _eventSelectionRowHitTest = false;
                    _selectedEventRows.Clear();

                    bool hasClickedRowBeenAdded = false;

                    foreach (DataGridViewRow dgvr in dataGridViewLiveEvents.SelectedRows)
                    {
                        DataRow dataRow = ((DataRowView)dgvr.DataBoundItem).Row;
                        // The event object is read from the last item of the bound row's
                        // ItemArray. Every grid handler here uses the same lookup.
                        DisplayEventData ded = dataRow.ItemArray[dataRow.ItemArray.Length - 1] as DisplayEventData;

                        _selectedEventRows.Add(ded);

                        if (dgvr.Index == e.RowIndex)
                        {
                            hasClickedRowBeenAdded = true;
                        }
                    }

                    if (!hasClickedRowBeenAdded)
                    {
                        //We have a right click outside of the currently selected rows so clear the eventrows and just add this clicked row

                        dataGridViewLiveEvents.CurrentCell = dataGridViewLiveEvents.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        _selectedEventRows.Clear();

                        DataRow dataRow = ((DataRowView)dataGridViewLiveEvents.Rows[e.RowIndex].DataBoundItem).Row;
                        DisplayEventData ded = dataRow.ItemArray[dataRow.ItemArray.Length - 1] as DisplayEventData;

                        _selectedEventRows.Add(ded);
                    }

                    // The timeline is given the same selection that the right click settled on.
                    controlEventsTimeline.SetSelectedEvents(_selectedEventRows);

                    List<StreamCameraNumber> streamCameraNumbersContainingStream = HasSelectedLiveEventGotAdditionalAttachedEvents();

                    List<string> encoders = new List<string>();

                    // The names of the streams carrying the event become the entries of the play
                    // menu.
                    foreach (var streamCameraNumber in streamCameraNumbersContainingStream)
                    {
                        encoders.Add(streamCameraNumber.Stream);
                    }

                    GeneratePlayContextMenuAndShow(encoders);
                }
                else if (e.Button == MouseButtons.Left && e.RowIndex != -1 && e.ColumnIndex != -1)
                {
                    DataGridViewRow dgvr = dataGridViewLiveEvents.Rows[e.RowIndex];
                    if (dgvr != null)
                    {
                        // Stores whether the pressed row was already selected, before the mouse-up
                        // changes it.
                        _eventSelectionRowHitTest = dgvr.Selected;
                    }
                    else
                    {
                        _eventSelectionRowHitTest = false;
                    }
                    _selectedEventRows.Clear();

                    //Add all back in except this one which will be decided upon at CellMouse Up

                    foreach (DataGridViewRow changedRow in dataGridViewLiveEvents.SelectedRows)
                    {
                        DataRow dataRow = ((DataRowView)changedRow.DataBoundItem).Row;
                        DisplayEventData ded = dataRow.ItemArray[dataRow.ItemArray.Length - 1] as DisplayEventData;

                        if (changedRow.Index != e.RowIndex)
                        {
                            _selectedEventRows.Add(ded);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a play menu at the cursor, but only when more than one stream carries the event.
        /// With one or none, nothing is shown and the menu keeps its old items.
        /// </summary>
        private void GeneratePlayContextMenuAndShow(List<string> encoders)
        {
            if (encoders != null && encoders.Count > 1)
            {
                // Old items are removed first, so each showing lists only the current streams.
                contextEventsStreamSelection.Items.Clear();

                foreach (var encoder in encoders)
                {
                    var tooltipStripItem = contextEventsStreamSelection.Items.Add(encoder);
                    tooltipStripItem.ForeColor = Color.Blue;
                    tooltipStripItem.Click += PlayEvent_Click;
                    // The tooltip joins the localized play text and the encoder name with one
                    // space.
                    tooltipStripItem.ToolTipText = string.Format("{0} {1}", Properties.Resources.play_text, encoder);
                }

                contextEventsStreamSelection.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Rebuilds _selectedEventRows from the grid's currently selected rows. Calls from other
        /// threads are queued to the UI thread.
        /// </summary>
        private void ClearAndAddSelectedEventRows()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Del_ClearAndAddSelectedEventRows(ClearAndAddSelectedEventRows));
            }
            else
            {
                lock (_latestLiveEvents)
                {
                    _selectedEventRows.Clear();

                    foreach (DataGridViewRow changedRow in dataGridViewLiveEvents.SelectedRows)
                    {
                        DataRow dataRow = ((DataRowView)changedRow.DataBoundItem).Row;
                        DisplayEventData ded = dataRow.ItemArray[dataRow.ItemArray.Length - 1] as DisplayEventData;

                        _selectedEventRows.Add(ded);
                    }
                }
            }
        }

        /// <summary>
        /// Does the opposite of ClearAndAddSelectedEventRows: it applies _selectedEventRows back
        /// onto the grid, selecting exactly the rows whose event object is in the list. It then
        /// refreshes the row colours.
        /// </summary>
        private void ReupdateEventRows()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Del_ReupdateEventRows(ReupdateEventRows));
            }
            else
            {
                lock (_latestLiveEvents)
                {
                    for (int index = 0; index < dataGridViewLiveEvents.Rows.Count; index++)
                    {
                        try
                        {
                            DataGridViewRow dataGridViewRow = dataGridViewLiveEvents.Rows[index];

                            DataRow dataRow = ((DataRowView)dataGridViewRow.DataBoundItem).Row;
                            DisplayEventData ded = dataRow.ItemArray[dataRow.ItemArray.Length - 1] as DisplayEventData;

                            if (_selectedEventRows.Contains(ded))
                            {
                                dataGridViewRow.Selected = true;
                            }
                            else
                            {
                                dataGridViewRow.Selected = false;
                            }
                        }
                        catch (Exception)
                        {
                            //a dataGridView change has occured

                            break;
                        }
                    }

                    UpdateLiveEventsBackgroundColour();
                }
            }
        }

        /// <summary>
        /// In the live view, every row gets a darker background whenever any event is selected.
        /// Alerted events get orange text and other events near-white, for both normal and selected
        /// cells. The history view only resets the grid's default background.
        /// </summary>
        private void UpdateLiveEventsBackgroundColour()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Del_UpdateLiveEventsBackgroundColour(UpdateLiveEventsBackgroundColour));
            }
            else
            {
                if (IsLiveEvents())
                {
                    dataGridViewLiveEvents.RowsDefaultCellStyle.BackColor = IsAnyEventsSelected() ? Globals.Colours_Gray_Level_3_DataGrid : Globals.Colours_Gray_Level_1;

                    lock (_latestLiveEvents)
                    {
                        for (int index = 0; index < dataGridViewLiveEvents.Rows.Count; index++)
                        {
                            try
                            {
                                DataGridViewRow dataGridViewRow = dataGridViewLiveEvents.Rows[index];

                                // IsAnyEventsSelected is asked again for each row, so all rows get
                                // the same background.
                                dataGridViewRow.DefaultCellStyle.BackColor = IsAnyEventsSelected() ? Globals.Colours_Gray_Level_3_DataGrid : Globals.Colours_Gray_Level_1;

                                    DataRow dataRow = ((DataRowView)dataGridViewRow.DataBoundItem).Row;
                                DisplayEventData ded = dataRow.ItemArray[dataRow.ItemArray.Length - 1] as DisplayEventData;

                                Color foreColour = Globals.Colours_NearWhite;
                                if (ded.AlertedEvent)
                                {
                                    foreColour = Color.Orange;
                                }

                                foreach (var item in dataGridViewRow.Cells)
                                {
                                    var cell = item as DataGridViewCell;
                                    if (cell != null)
                                    {
                                        cell.Style.ForeColor = foreColour;
                                    }

                                    cell.Style.SelectionForeColor = foreColour;
                                }
                            }
                            catch (Exception)
                            {
                                //Protect against a collection changed exception

                                return;
                            }
                        }
                    }
                }
                else
                {
                    dataGridViewLiveEvents.RowsDefaultCellStyle.BackColor = Globals.Colours_Gray_Level_1;
                }
            }
        }

        /// <summary>
        /// Finds the grid row bound to this exact DataRow instance and returns its Selected state.
        /// Returns false for null, when no row matches, or when reading the grid throws.
        /// </summary>
        public bool IsDataRowSelected(DataRow dataRow)
        {
            if (dataRow == null) return false;

            lock (_latestLiveEvents)
            {
                for (int index = 0; index < dataGridViewLiveEvents.Rows.Count; index++)
                {
                    try
                    {
                        DataGridViewRow dataGridViewRow = dataGridViewLiveEvents.Rows[index];

                        DataRow gridDataRow = ((DataRowView)dataGridViewRow.DataBoundItem).Row;

                        if (dataRow == gridDataRow)
                        {
                            return dataGridViewRow.Selected;
                        }
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A click on the column 0 header flips the date sort: column 1 is sorted and the arrow is
        /// shown on column 0. If the column saved at mouse-down was neither of these two, the order
        /// is reset to Descending. So after sorting by column 3, clicking column 0 gives descending
        /// dates, whatever the last date order was.
        /// </summary>
        private void dataGridViewLiveEvents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
            {
                // The lock is taken on a new thread, so the click handler returns without waiting
                // for it. SafeSortOnColumn then hands the sort back to the UI thread.
                Thread thd = new Thread(() =>
                {
                    lock (_latestLiveEvents)
                    {
                        var filterCol = dataGridViewLiveEvents.Columns[0];
                        var dateCol = dataGridViewLiveEvents.Columns[1];

                        SortOrder soEvents = SortOrder.Ascending;

                        if (_lsdEventsTimeDate == ListSortDirection.Ascending)
                        {
                            _lsdEventsTimeDate = ListSortDirection.Descending;
                            soEvents = SortOrder.Descending;
                        }
                        else
                        {
                            _lsdEventsTimeDate = ListSortDirection.Ascending;
                            soEvents = SortOrder.Ascending;
                        }
                        if (_lastClickedEventsColumn != filterCol && _lastClickedEventsColumn != dateCol)
                        {
                            _lsdEventsTimeDate = ListSortDirection.Descending;
                            soEvents = SortOrder.Descending;
                        }

                        SafeSortOnColumn(dataGridViewLiveEvents, dateCol, _lsdEventsTimeDate, filterCol, soEvents);
                    }
                });
                thd.Start();
            }
            else if (e.RowIndex == -1 && e.ColumnIndex > 1)
            {
                var thisCol = dataGridViewLiveEvents.SortedColumn;

                if (thisCol == null || thisCol != dataGridViewLiveEvents.Columns[e.ColumnIndex])
                {
                    Thread thd = new Thread(() =>
                    {
                        lock (_latestLiveEvents)
                        {
                            SafeSortOnColumn(dataGridViewLiveEvents, dataGridViewLiveEvents.Columns[e.ColumnIndex], ListSortDirection.Descending, dataGridViewLiveEvents.Columns[e.ColumnIndex], SortOrder.Descending);
                        }
                    });
                    thd.Start();
                }
            }

            // Header clicks end here. A cell click updates the row selection, passing whether Ctrl
            // is held.
            if (e.RowIndex < 0) return;

            UpdateRowSelection(e.RowIndex, Control.ModifierKeys.HasFlag(Keys.Control));
        }
    }
}
