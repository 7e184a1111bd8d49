/*
 * Handles the main window's playback commands, data-file browsing and deletion, event export, map
 * windows, joystick pan-tilt-zoom control and connection alerts. Most actions start from the
 * StreamTreeNode selected in treeViewStreams, build a message for that node's Source and pass it
 * to SendMessage. Secondary windows are held in fields (_formFileOperations, _formPlayback,
 * _formMaps) that are set when the window opens and cleared or pruned in its FormClosed handler.
 * Other handlers read these fields, so only one file-operations window can exist at a time and the
 * GPS grid stays disabled while it is open. Connect and disconnect alerts can arrive off the UI
 * thread and reach the live-event queue through BeginInvoke and a lock.
 */
using Microsoft.DirectX.DirectInput;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using V264Player.Alerts;
using V264Player.Controls;
using V264Player.Controls.Joystick;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        #region Private Worker Threads

        #region PlaybackJumpBack

        private void PlaybackJumpBack()
        {
            // Jump-back needs a selected stream; with no stream node selected, nothing is sent.
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode == null)
                return;
            // The configured jump period is turned into whole seconds and carried in the message's
            // single-byte Second field.
            int timeForJumpBackInSeconds = (int)_playbackJumpBackPeriod;
            // FixedPeriodBackward tells the device to rewind playback of this stream by Second
            // seconds from its current position.
            AdvancedPlaybackVB20MsgV1 msg = new AdvancedPlaybackVB20MsgV1(treeNode.Source, AdvancedPlaybackMode.FixedPeriodBackward) { Second = (byte)timeForJumpBackInSeconds };
            SendMessage(msg);
        }

        #endregion
        #region PlaybackJumpForward

        private void PlaybackJumpForward()
        {
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode == null)
                return;
            int timeForJumpForwardInSeconds = (int)_playbackJumpForwardPeriod;
            // Mirrors PlaybackJumpBack, except that FixedPeriodForward moves playback ahead by the
            // configured forward period.
            AdvancedPlaybackVB20MsgV1 msg = new AdvancedPlaybackVB20MsgV1(treeNode.Source, AdvancedPlaybackMode.FixedPeriodForward) { Second = (byte)timeForJumpForwardInSeconds };
            SendMessage(msg);
        }

        #endregion
        #region PlaybackPause

        private void PlaybackPause()
        {
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode == null)
                return;
            // Pause needs no arguments beyond the stream source and the mode.
            AdvancedPlaybackVB20MsgV1 msg = new AdvancedPlaybackVB20MsgV1(treeNode.Source, AdvancedPlaybackMode.Pause);
            SendMessage(msg);
        }

        #endregion

        #endregion

        #region Datafiles tab

        #region ShowDataFiles

        private void ShowDataFiles(DataFileType dataFileType)
        {
            try
            {
                // Only one file-operations window may be open. While _formFileOperations is set, a
                // second request does nothing, so the user must close the first window.
                if (_formFileOperations != null)
                    return;

                StreamTreeNode streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;
                if (streamTreeNode == null)
                    return;
                // Each new browse starts with no channel filter. SelectFileListFilter may set one
                // later.
                _fileListFilter = string.Empty;
                // _dialogShown marks that a modal dialog is up. It is lowered on both the OK and
                // cancel branches below.
                _dialogShown = true;
                _formDatePicker = new FormDateTimeRangeSelector(streamTreeNode.Source, true, V264Player.Properties.Resources.fileplayback);
                _formDatePicker.TopMost = true;
                // Each channel status of the stream is wrapped as MyChannelStatus so the
                // date-range picker can list it as a camera choice.
                List<ChannelInputStatus.MyChannelStatus> myChannelStatusList = new List<ChannelInputStatus.MyChannelStatus>();
                foreach (var channelStatus in streamTreeNode.ChannelStatusList)
                {
                    myChannelStatusList.Add(new ChannelInputStatus.MyChannelStatus(channelStatus));
                }
                ChannelInputStatus.MyChannelStatus myChannelStatus = null;
                // The camera already picked in cmbSelectedCamera becomes the picker's preselected
                // camera. If nothing is picked, or the item has no MyChannelStatus tag, null is
                // passed.
                CheckComboBoxItem item = cmbSelectedCamera.SelectedItem as CheckComboBoxItem;
                if (item != null)
                {
                    myChannelStatus = item.Tag as ChannelInputStatus.MyChannelStatus;
                }
                _formDatePicker.SetCameras(myChannelStatusList, myChannelStatus);
                if (_formDatePicker.ShowDialog(this).Equals(DialogResult.OK))
                {
                    _dialogShown = false;
                    // Only the cached list for the requested type is cleared, so the new window
                    // fills it fresh for the chosen range. Other DataFileType values clear nothing
                    // here.
                    switch (dataFileType)
                    {
                        case DataFileType.Images:
                            streamTreeNode.JpgDataFileList.Clear();
                            break;
                        case DataFileType.Recordings:
                            streamTreeNode.VideoDataFileList.Clear();
                            break;
                        case DataFileType.GpsLog:
                            streamTreeNode.GPSDataFileList.Clear();
                            break;
                    }
                    // Camera 0 is sent when the picker returns no camera, for example when the
                    // user leaves the camera choice empty.
                    int cameraNumber = 0;
                    if (_formDatePicker.Camera.HasValue)
                    {
                        cameraNumber = _formDatePicker.Camera.Value;
                    }
                    // The new window is stored in _formFileOperations before it is shown. The
                    // early return above and the GPS tab check rely on this field being non-null.
                    ShowFormFileOperations(_formFileOperations = new FormFileOperations(this, _connectionProfile.Name, streamTreeNode, dataFileType, _formDatePicker.Start, _formDatePicker.End, cameraNumber, true), streamTreeNode);
                }
                else
                {
                    _dialogShown = false;
                }
            }
            finally
            {
                // Runs even if the dialog or form construction throws, so the picker is always
                // disposed and the field never keeps a disposed form.
                if (_formDatePicker != null)
                {
                    _formDatePicker.Dispose();
                    _formDatePicker = null;
                }
            }
        }

        #endregion
        #region ShowFormFileOperations

        private void ShowFormFileOperations(FormFileOperations form, StreamTreeNode streamTreeNode)
        {
            form.FormClosed += FormFileOperations_FormClosed;
            // Centres the window over the main form's bounds. For example, Bounds.X 100 and Width
            // 800 with a form 400 wide gives x = 100 + (800 - 400) / 2 = 300.
            form.Location = new Point(Bounds.X + ((Bounds.Width - form.Width) / 2), Bounds.Y + ((Bounds.Height - form.Height) / 2));
            form.Show();
            // The tabs are refreshed after _formFileOperations is set. At this point
            // StreamTreeNodeUpdateUI_DataFileTabGps sees an open window and disables the GPS grid.
            StreamTreeNodeUpdateUI_DataFileTabVideo(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabJpg(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabGps(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(streamTreeNode);
        }

        #endregion
        #region SendCurrentStreamFileDeleteRequest

        /// <summary>
        /// Deletes the given grid rows from the device for the selected stream. It removes from the
        /// binding source only the entries whose delete message was sent successfully.
        /// </summary>
        private void SendCurrentStreamFileDeleteRequest(System.Collections.ICollection dataGridViewRows, BindingSource bindingSource, DataFileType dataFileType)
        {
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode != null && dataGridViewRows.Count > 0)
            {
                // The prompt uses the plural format string with the count when more than one row
                // is selected. Cancel (Button3) is the default, so only an explicit Yes deletes
                // anything.
                if (MyMessageBoxForm.Show(this, dataGridViewRows.Count > 1 ? string.Format(Properties.Resources.Are_you_sure_you_want_to_delete_these_entries_from_the_device_FormatString, dataGridViewRows.Count) : V264Player.Properties.Resources.Are_you_sure_you_want_to_delete_this_entry_from_the_device,
                    V264Player.Properties.Resources.DeviceEntries, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
                {
                    List<object> objectsToRemove = new List<object>();
                    foreach (DataGridViewRow row in dataGridViewRows)
                    {
                        object objectToRemove = null;
                        string fileToDelete = null;
                        // Every listed file type shares the same handling. A row whose bound item
                        // is not a DataFileListEntry leaves fileToDelete null and is skipped.
                        switch (dataFileType)
                        {
                            case DataFileType.Images:
                            case DataFileType.Files:
                            case DataFileType.Logs:
                            case DataFileType.Recordings:
                            case DataFileType.GpsLog:
                                DataFileListEntry file = row.DataBoundItem as DataFileListEntry;
                                if (file != null)
                                {
                                    objectToRemove = file;
                                    fileToDelete = file.Name;
                                }
                                break;
                        }
                        if (!string.IsNullOrEmpty(fileToDelete))
                        {
                            // One delete request is sent per file. If a send fails, that entry
                            // stays in the list, so the grid still matches what the device was
                            // asked to delete.
                            if (SendMessage(new DataFileDeleteReqVB20MsgV2(treeNode.Source, dataFileType, fileToDelete)))
                            {
                                objectsToRemove.Add(objectToRemove);
                            }
                        }
                    }
                    // Removal runs only after the loop, so the binding source and any grid bound
                    // to it do not change while the rows are still being enumerated.
                    foreach (object objectToRemove in objectsToRemove)
                    {
                        bindingSource.Remove(objectToRemove);
                    }
                }
            }
        }

        #endregion
        #region SendCurrentStreamFileDeleteAllRequest

        private void SendCurrentStreamFileDeleteAllRequest(BindingSource bindingSource, DataFileType dataFileType)
        {
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode != null)
            {
                // The enum name, lower-cased, is inserted into the confirmation text. For example,
                // DataFileType.Recordings reads as "recordings".
                if (MyMessageBoxForm.Show(this, string.Format(Properties.Resources.Are_you_sure_you_want_to_delete_all_entries_from_this_device_FormatString, dataFileType.ToString().ToLower()),
                    V264Player.Properties.Resources.DeviceEntries, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
                {
                    // The name "*" asks the device to delete every file of this type. The local
                    // list is cleared only if that request was sent.
                    if (SendMessage(new DataFileDeleteReqVB20MsgV2(treeNode.Source, dataFileType, "*")))
                    {
                        bindingSource.Clear();
                    }
                }
            }
        }

        #endregion

        #region DataFileTab JPG Selection Events

        #region dataGridViewJpgFiles_SelectionChanged

        private void dataGridViewJpgFiles_SelectionChanged(object sender, EventArgs e)
        {
            // A selection change refreshes this tab's own controls and then the combined
            // video/JPG/GPS state, which depends on all three grids.
            StreamTreeNodeUpdateUI_DataFileTabJpg(treeViewStreams.SelectedNode as StreamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(treeViewStreams.SelectedNode as StreamTreeNode);
        }

        #endregion

        #endregion

        #region DataFileTab Video Selection Events

        #region dataGridViewVideoFiles_SelectionChanged
        private void dataGridViewVideoFiles_SelectionChanged(object sender, EventArgs e)
        {
            StreamTreeNodeUpdateUI_DataFileTabVideo(treeViewStreams.SelectedNode as StreamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(treeViewStreams.SelectedNode as StreamTreeNode);
        }

        #endregion

        #endregion

        #region DataFileTab GPS Selection Events

        #region dataGridViewGPSFiles_SelectionChanged

        private void dataGridViewGPSFiles_SelectionChanged(object sender, EventArgs e)
        {
            StreamTreeNodeUpdateUI_DataFileTabGps(treeViewStreams.SelectedNode as StreamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(treeViewStreams.SelectedNode as StreamTreeNode);
        }

        #endregion

        #endregion

        #region allFilesToolStripMenuItem Event

        private void allFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode != null && treeNode.Online)
            {
                // The configuration dialog opens only when the request for the configuration file
                // was sent. This lets the reply reach the dialog through _formConfigAll.
                if (SendMessage(new GetConfigFileReqVB20MsgV2(treeNode.Source, ConfigFileType.Configuration)))
                {
                    _dialogShown = true;
                    // The dialog is held in _formConfigAll while it is modal and set back to null
                    // after disposal, so other code can tell whether it is open.
                    using (_formConfigAll = new FormConfigAll(this, treeNode.Source))
                    {
                        _formConfigAll.TopMost = true;
                        _formConfigAll.ShowDialog(this);
                    }
                    _formConfigAll = null;
                    _dialogShown = false;
                }
            }
        }
        #endregion

        #endregion

        #region LiveEvents and HistoricEvents tabs

        #region toolStripButtonLiveEventSave

        private void toolStripButtonLiveEventSave_Click(object sender, EventArgs e)
        {
            // Live events are exported from the DataView behind bindingSourceLiveEvents. Historic
            // events are exported from the selected stream's HistoricEvents list.
            if (IsLiveEvents())
            {
                DataView dataView = bindingSourceLiveEvents.DataSource as DataView;
                if (dataView != null && dataView.Count > 0)
                {
                    List<string[]> eventsToExport = new List<string[]>();
                    for (int i = 0; i < dataView.Count; i++)
                    {
                        TriggeredEventTypes eventType;
                        // The EventType column is parsed case-insensitively into
                        // TriggeredEventTypes so the enum name is written. Enum.TryParse also
                        // accepts numeric text, so a stored "3" is written as the name of value 3.
                        // Text that does not parse is written unchanged.
                        eventsToExport.Add(new string[] { dataView[i]["EventTime"].ToString(), dataView[i]["StreamName"].ToString(), Enum.TryParse<TriggeredEventTypes>(dataView[i]["EventType"].ToString(), true, out eventType) ? eventType.ToString() : dataView[i]["EventType"].ToString(), dataView[i]["Source"].ToString(), dataView[i]["Information"].ToString(), dataView[i]["Data"].ToString() });
                    }
                    // The default file name carries the local export time, for example
                    // Live_Events_2024_01_31__14_05_09.txt.
                    ExportEvents(eventsToExport, string.Format("Live_Events_{0}.txt", DateTime.Now.ToString("yyyy_MM_dd__HH_mm_ss")));
                }
            }
            else
            {
                StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
                if (treeNode != null)
                {
                    SortableBindingList<DisplayEventData> displayEventDates = treeNode.HistoricEvents;
                    if (displayEventDates != null && displayEventDates.Count > 0)
                    {
                        List<string[]> eventsToExport = new List<string[]>();
                        foreach (DisplayEventData displayEventData in displayEventDates)
                        {
                            // The stream column is taken from the tree node's Source, because
                            // historic entries belong to the selected stream only.
                            eventsToExport.Add(new string[] { displayEventData.EventTime.ToString(), treeNode.Source, displayEventData.EventType.ToString(), displayEventData.Source, displayEventData.Information, displayEventData.Data });
                        }
                        // The timestamp in the file name comes from the last entry of the list, at
                        // index Count - 1.
                        DateTime firstTime = displayEventDates[displayEventDates.Count - 1].EventTime; 
                        ExportEvents(eventsToExport, string.Format("{0}_Events_{1}.txt", treeNode.Text, firstTime.ToString("yyyy_MM_dd__HH_mm_ss")));
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per event, with fields joined by "|", into a uniquely named temporary
        /// file. It then asks for a destination and moves the temporary file there.
        /// </summary>
        private void ExportEvents(List<string[]> items, string intialFileName)
        {
            string tempFile = null;
            try
            {
                if (items != null && items.Count > 0)
                {
                    // A GUID name in the application data folder keeps the temporary file from
                    // clashing with earlier or parallel exports.
                    tempFile = Path.Combine(Globals.ApplicationDataFolder, Guid.NewGuid().ToString());
                    using (StreamWriter sw = new StreamWriter(tempFile))
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            for (int j = 0; j < items[i].Length; j++)
                            {
                                sw.Write(items[i][j]);
                                // A newline follows the last field and "|" follows every other
                                // field. For example, {"a","b","c"} becomes a|b|c.
                                if (j == items[i].Length - 1)
                                    sw.WriteLine();
                                else
                                    sw.Write("|");
                            }
                        }
                    }
                    string fileName = GetSaveFileName(intialFileName);
                    if (fileName != null)
                    {
                        // File.Move fails when the target exists, so a file the user chose to
                        // overwrite in the save dialog is deleted first.
                        if (File.Exists(fileName))
                            File.Delete(fileName);
                        File.Move(tempFile, fileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in writing, deleting or moving is reported to the user with the
                // exception message and is not rethrown.
                MyMessageBoxForm.Show(this, string.Format(Properties.Resources.Error_saving_file_FormatString, Environment.NewLine, ex.Message), V264Player.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Removes the temporary file when it was not moved, for example when the save
                // dialog was cancelled or the move failed. With a null path, File.Exists returns
                // false, so an early exit skips this.
                if (File.Exists(tempFile))
                {
                    try
                    {
                        // A failure to delete the leftover temporary file is ignored, so it cannot
                        // hide the outcome of the export.
                        File.Delete(tempFile);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is not confirmed with OK.
        /// </summary>
        private string GetSaveFileName(string initialName)
        {
            string result = null;
            using (SaveFileDialog saveFile = new SaveFileDialog())
            {
                saveFile.RestoreDirectory = false;
                // The dialog opens in the save location from local settings. With RestoreDirectory
                // false, the folder the user browses to is not reset after the dialog closes.
                saveFile.InitialDirectory = Program.LocalSettings.SaveLocation;
                saveFile.FileName = initialName;
                saveFile.Filter = Properties.Resources.Text_files_Filter;
                // The owner passed to ShowDialog is a new TopMost form, so the dialog is placed
                // above other topmost windows.
                if (saveFile.ShowDialog(new Form() { TopMost = true }) == DialogResult.OK)
                {
                    result = saveFile.FileName;
                }
            }
            return result;
        }

        #endregion

        #endregion

        #region Map tab

        #region     linkLabelGPSStatus_Click

        private void linkLabelGPSStatus_Click(object sender, EventArgs e)
        {
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode == null)
                return;
            // A map pin needs a position, so a stream that has not reported GPS yet does not open
            // a map.
            if (treeNode.GpsLocation == null)
                return;
            CreateSinglePinMapIfRequired(treeNode.Text, treeNode.GpsLocation);
        }
        /// <summary>
        /// Reuses the single-pin map already open for this stream, or creates one. In either case
        /// it then moves that stream's pin to the given position.
        /// </summary>
        private void CreateSinglePinMapIfRequired(string streamId, GpsLocation gpsLocation)
        {

            // _additionalScreensLock guards _formMaps and the map settings. FormMap_FormClosed
            // takes the same lock when it prunes MapInfos.
            lock (_additionalScreensLock)
            {
                FormMapMulti mapSinglePin = null;
                foreach (FormMapMulti formMapMulti in _formMaps.Values)
                {
                    // A map counts as this stream's single-pin map when its SinglePinMapStream
                    // equals the stream id. At most one such map is reused because the search
                    // stops at the first match.
                    if (formMapMulti.SinglePinMapStream == streamId)
                    {
                        mapSinglePin = formMapMulti;
                        break;
                    }
                }
                if (mapSinglePin == null)
                {
                    List<GPSLocation> gpsLocationOfStreams = GetGpsLocationOfStreams();
                    MapInfo mapInfo = new MapInfo();
                    mapInfo.IsPinned = false;
                    // The new map gets a pin for every stream, but only the pin whose ID matches
                    // this stream is checked.
                    mapInfo.MapPinInformation = GenerateMapPinInfoFromStreams();
                    foreach (MapPinInfo sPI in mapInfo.MapPinInformation)
                    {
                        if (sPI.ID == streamId)
                        {
                            sPI.Checked = true;
                            break;
                        }
                    }
                    mapSinglePin = new FormMapMulti(gpsLocationOfStreams, true, mapInfo, false, this, GetAllStreamIds());
                    // The map is registered under its MapInfo ID so CloseFormMaps can find it and
                    // FormMap_FormClosed can remove it.
                    _formMaps.Add(mapInfo.ID, mapSinglePin);
                    mapSinglePin.Owner = this;
                    mapSinglePin.TopLevel = true;
                    // The close handler removes the map from _formMaps and disposes it.
                    mapSinglePin.FormClosed += FormMap_FormClosed;
                    mapSinglePin.Show();
                }
                // GetAllStreamIds is passed again so the map can compare its pins against the
                // current set of streams.
                mapSinglePin.UpdateLocation(streamId, gpsLocation.Lat, gpsLocation.Lng, gpsLocation.DateTime, false, GetAllStreamIds());
            }
        }
        private void CloseFormMaps()
        {
            // The keys are copied to an array first because closing a map runs FormMap_FormClosed,
            // which removes its entry from _formMaps. Enumerating the live key collection at that
            // point would fail.
            foreach (Guid id in _formMaps.Keys.ToArray())
            {
                Form form = _formMaps[id];
                if (form != null)
                {
                    form.Close();
                }
            }
        }
        #endregion

        #region GetGpsLocationOfStreams

        private List<GPSLocation> GetGpsLocationOfStreams()
        {
            List<GPSLocation> locations = new List<GPSLocation>();
            // Every stream, visible or hidden, gets one entry, so the list lines up with the pins
            // from GenerateMapPinInfoFromStreams.
            foreach (StreamTreeNode treeNode in GetVisibleAndHiddenStreamNodes())
            {
                if (treeNode != null)
                {
                    if (treeNode.GpsLocation != null)
                    {
                        GPSLocation gpsLocation = new GPSLocation(treeNode.GpsLocation.Lat, treeNode.GpsLocation.Lng, treeNode.GpsLocation.DateTime, treeNode.Text, true);
                        locations.Add(gpsLocation);
                    }
                    else
                    {
                        // A stream with no position gets latitude 0, longitude 0,
                        // DateTime.MinValue and a false flag, so it still appears in the list.
                        GPSLocation gpsLocation = new GPSLocation(0M, 0M, DateTime.MinValue, treeNode.Text, false);
                        locations.Add(gpsLocation);
                    }
                }
            }
            return locations;
        }
        #endregion

        #region GenerateMapPinInfoFromStreams

        private List<MapPinInfo> GenerateMapPinInfoFromStreams()
        {
            List<MapPinInfo> mapPinInfo = new List<MapPinInfo>();
            foreach (StreamTreeNode treeNode in GetVisibleAndHiddenStreamNodes())
            {
                if (treeNode != null)
                {
                    // Each stream starts as an unchecked blue pin named by its node text. Callers
                    // then check the pins they want to show.
                    MapPinInfo info = new MapPinInfo(treeNode.Text, false, MarkerColours.Blue);
                    mapPinInfo.Add(info);
                }
            }
            return mapPinInfo;
        }
        #endregion

        #region FormMap_FormClosed

        private void FormMap_FormClosed(object sender, FormClosedEventArgs e)
        {
            IFormMap formMap = sender as IFormMap;
            if (formMap != null)
            {
                // The map leaves _formMaps on every close, including during shutdown.
                _formMaps.Remove(formMap.FormGuid);
                // While the main form is closing, the map's MapInfo is kept in the server
                // settings. Only a map closed by the user removes its entry, and the settings are
                // then stored again.
                if (!_formClosing)
                {
                    FormMapMulti mapMulti = formMap as FormMapMulti;
                    lock (_additionalScreensLock)
                    {
                        for (int i = 0; i < _serverSettings.MapInfos.Count; i++)
                        {
                            MapInfo mapInfo = _serverSettings.MapInfos[i];
                            // The map's settings entry is matched by CurrentSettings.ID. Only the
                            // first matching entry is removed.
                            if (mapMulti != null && mapMulti.CurrentSettings.ID == mapInfo.ID)
                            {
                                _serverSettings.MapInfos.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    StoreMainWindowAndAdditionalDisplayParameters();
                }
                Form form = formMap as Form;
                if (form != null)
                {
                    // The handler unsubscribes before Dispose, so the closed form holds no
                    // reference back to the main form.
                    form.FormClosed -= FormMap_FormClosed;
                    form.Dispose();
                }
            }
        }
        #endregion

        #endregion

        #region Joystick and Ptz Control Pannel

        #region joystickControl_ButtonDown

        private void joystickControl_ButtonDown(object sender, IntEventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                // Any joystick button moves the focus to the next player window of the last
                // selected multi-view panel. Nothing happens if no panel has been selected.
                _lastMultiPannelSelected.SelectNextPlayerWindow();
            }
        }
        #endregion
        #region joystickControl_ButtonUp
        private void joystickControl_ButtonUp(object sender, IntEventArgs e)
        {
        }
        #endregion
        #region joystickControl_Connected
        private void joystickControl_Connected(object sender, EventArgs e)
        {
        }
        #endregion
        #region joystickControl_Disconnected
        private void joystickControl_Disconnected(object sender, EventArgs e)
        {
        }
        #endregion
        #region joystickControl_PanTilt
        private void joystickControl_PanTilt(object sender, PanTiltEventArgs e)
        {
            // Speeds are the absolute axis values scaled by the configured percentage. For
            // example, a pan of -80 at 50 percent gives arg1 = 40 and a pan-left command.
            byte arg1 = (byte)(Math.Abs(e.Pan) * Program.LocalSettings.JoystickSpeedPercent / 100);
            byte arg2 = (byte)(Math.Abs(e.Tilt) * Program.LocalSettings.JoystickSpeedPercent / 100);
            PtzCommand request = PtzCommand.Stop;
            if (e.Pan == 0)
            {
                if (e.Tilt == 0)
                {
                    request = PtzCommand.Stop;
                }
                else
                {
                    //Pan is zero and tilt is not 0
                    //Speed should be tilt speed for both commands
                    byte temp = arg1;
                    // With pan at 0, arg1 is the pan speed 0. The swap moves the tilt speed into
                    // arg1 and leaves arg2 at 0. For example, tilt 60 at 100 percent sends TiltUp
                    // with 60 and 0.
                    arg1 = arg2;
                    arg2 = temp;
                    request = e.Tilt > 0 ? PtzCommand.TiltUp : PtzCommand.TiltDown;
                }
            }
            else
            {
                //Pan is not zero
                if (e.Pan > 0)
                {
                    //Pan is positive
                    request = e.Tilt > 0 ? PtzCommand.PanTiltRightUp : e.Tilt < 0 ? PtzCommand.PanTiltRightDown : PtzCommand.PanRight;
                }
                else
                {
                    //Pan is negative
                    request = e.Tilt > 0 ? PtzCommand.PanTiltLeftUp : e.Tilt < 0 ? PtzCommand.PanTiltLeftDown : PtzCommand.PanLeft;
                }
            }
            // Stop is also sent through the capability check. A centred stick reaches the camera
            // only if the camera reports the Stop capability.
            ValidateAndSendPtzCommand(request, arg1, arg2);
        }
        #endregion
        #region joystickControl_Zoom
        private void joystickControl_Zoom(object sender, ZoomEventArgs e)
        {
            // Only zoom speed is used; arg2 stays 0. A positive Zoom zooms in, a negative one
            // zooms out, and 0 sends Stop.
            byte arg1 = (byte)(Math.Abs(e.Zoom) * Program.LocalSettings.JoystickSpeedPercent / 100);
            byte arg2 = 0;
            PtzCommand request = e.Zoom > 0 ? PtzCommand.ZoomIn : e.Zoom < 0 ? PtzCommand.ZoomOut : PtzCommand.Stop;
            ValidateAndSendPtzCommand(request, arg1, arg2);
        }
        #endregion
        #region ValidateAndSendPtzCommand
        /// <summary>
        /// Sends the command to the last selected panel only if that panel's camera reports the
        /// matching capability bit. Otherwise, or with no panel or no capabilities, the command is
        /// dropped.
        /// </summary>
        private void ValidateAndSendPtzCommand(PtzCommand command, byte arg1, byte arg2)
        {
            PtzCapabilities capabilities = _lastMultiPannelSelected?.PtzCapabilities;
            if (capabilities == null)
            {
                return;
            }
            PtzCapabilityFlags flags = capabilities.CapabilityFlags;
            PtzCapabilityFlags flag = PtzCapabilityFlags.None;
            switch (command)
            {
                case PtzCommand.TiltUp:
                    flag = PtzCapabilityFlags.TiltUp;
                    break;
                case PtzCommand.TiltDown:
                    flag = PtzCapabilityFlags.TiltDown;
                    break;
                case PtzCommand.PanLeft:
                    flag = PtzCapabilityFlags.PanLeft;
                    break;
                case PtzCommand.PanRight:
                    flag = PtzCapabilityFlags.PanRight;
                    break;
                case PtzCommand.PanTiltLeftUp:
                    flag = PtzCapabilityFlags.PanTilttLeftUp;
                    break;
                case PtzCommand.PanTiltLeftDown:
                    flag = PtzCapabilityFlags.PanTiltLeftDown;
                    break;
                case PtzCommand.PanTiltRightUp:
                    flag = PtzCapabilityFlags.PanTiltRighttUp;
                    break;
                case PtzCommand.PanTiltRightDown:
                    flag = PtzCapabilityFlags.PanTiltRighttDown;
                    break;
                case PtzCommand.ZoomIn:
                    flag = PtzCapabilityFlags.ZoomIn;
                    break;
                case PtzCommand.ZoomOut:
                    flag = PtzCapabilityFlags.ZoomOut;
                    break;
                case PtzCommand.Stop:
                    flag = PtzCapabilityFlags.Stop;
                    break;
            }
            // A command with no mapped flag stays at None and is never sent. For a mapped command,
            // the bitwise AND is non-zero only when the camera lists that capability.
            if (flag != PtzCapabilityFlags.None && (flags & flag) > 0)
            {
                _lastMultiPannelSelected?.SendPtzCommand(command, arg1, arg2);
            }
        }
        #endregion

        #endregion

        #region File operations filtering (e.g. by camera)

        /// <summary>
        /// Collects the channel names found in recording file names. Each non-empty name appears
        /// once, in the order first seen, and names that ParseRecordingFilename cannot read are
        /// skipped.
        /// </summary>
        private List<string> GetFilterList(DataFileList dataFileList)
        {
            List<string> filterArray = new List<string>();
            if (dataFileList != null)
            {
                foreach (DataFileListEntry item in dataFileList)
                {
                    DateTime timeStamp;
                    byte cameraNumber;
                    string channelName;

                    if (DataFileListEntry.ParseRecordingFilename(item.Name, out timeStamp, out cameraNumber, out channelName))
                    {
                        if (!string.IsNullOrEmpty(channelName) && !filterArray.Contains(channelName))
                        {
                            filterArray.Add(channelName);
                        }
                    }
                }
            }
            return filterArray;
        }

        /// <summary>
        /// Returns true and stores the chosen filter in _fileListFilter only when the user confirms
        /// with OK. On cancel, the current filter is left as it was.
        /// </summary>
        private bool SelectFileListFilter(List<string> channelNames)
        {
            using (FormSelectFilter formSelectFilter = new FormSelectFilter())
            {
                formSelectFilter.AvailableFilters = channelNames;
                formSelectFilter.TopMost = true;
                if (formSelectFilter.ShowDialog() == DialogResult.OK)
                {
                    _fileListFilter = formSelectFilter.SelectedFilter;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Datafiles tab

        #region StreamTreeNodeUpdateUI_DataFileTabGps

        private void StreamTreeNodeUpdateUI_DataFileTabGps(StreamTreeNode streamTreeNode)
        {
            // The GPS grid is enabled only when all of these hold: the stream is online, the user
            // has file access, the encoder is the _Medialooks type at version 3.7.12 or later, and
            // no file-operations window is open.
            if (streamTreeNode != null && streamTreeNode.Online && _permissions.FileAccess && streamTreeNode.EncoderType == EncoderType._Medialooks && streamTreeNode.Version >= new Version(3, 7, 12) && _formFileOperations == null)
            {
                dataGridViewGPSFiles.Enabled = true;
            }
            else
            {
                dataGridViewGPSFiles.Enabled = false;
            }
        }

        #endregion

        #region StreamTreeNodeUpdateUI_PlaybackFile

        /// <summary>
        /// Selects, in the video file grid, the row whose name equals the stream's current playback
        /// file. Only the first match is selected, and the position is unchanged when no row
        /// matches.
        /// </summary>
        private void StreamTreeNodeUpdateUI_PlaybackFile(StreamTreeNode streamTreeNode)
        {
            if (streamTreeNode != null)
            {
                for (int i = 0; i < bindingSourceVideoFiles.Count; i++)
                {
                    DataFileListEntry fileListEntry = bindingSourceVideoFiles.List[i] as DataFileListEntry;
                    if (fileListEntry != null && fileListEntry.Name == streamTreeNode.PlaybackFile)
                    {
                        bindingSourceVideoFiles.Position = i;
                        break;
                    }
                }
            }
        }

        #endregion

        #region buttonPlaybackLast1_Click
        private void buttonPlaybackLast1_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region buttonPlaybackLast3_Click
        private void buttonPlaybackLast3_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region buttonPlaybackSelect_Click
        private void buttonPlaybackSelect_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region CreateMergedStreamInputList

        /// <summary>
        /// Merges stream inputs and channel statuses into one list keyed by byte id, returned in
        /// ascending id order.
        /// </summary>
        private List<StreamInput> CreateMergedStreamInputList(List<ChannelStatus> channelStatusList, StreamInput[] streamInputs)
        {
            SortedList<byte, StreamInput> sortedList = new SortedList<byte, StreamInput>();
            if (streamInputs != null)
            {
                // On a duplicate id, the first stream input is kept. Stream inputs are added
                // before channel statuses, so they win over a channel status with the same id.
                foreach (StreamInput streamInput in streamInputs)
                {
                    if (!sortedList.ContainsKey((byte)streamInput.Id))
                        sortedList.Add((byte)streamInput.Id, streamInput);
                }
            }
            if (channelStatusList != null)
            {
                foreach (ChannelStatus channelStatus in channelStatusList)
                {
                    if (!sortedList.ContainsKey(channelStatus.Id))
                        sortedList.Add(channelStatus.Id, new StreamInput(channelStatus.Id, channelStatus.Name, false));
                }
            }
            return new List<StreamInput>(sortedList.Values);
        }

        #endregion

        #region FormFileOperations_FormClosed

        private void FormFileOperations_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormFileOperations form = sender as FormFileOperations;
            if (form == null)
                return;
            // The handler detaches itself first, so a form that was not the tracked one is still
            // released.
            form.FormClosed -= FormFileOperations_FormClosed;
            if (form == _formFileOperations)
            {
                // A playback window opens only for a confirmed dialog whose video file exists on
                // disk. An open player is reused through FileReady, so at most one FormPlayback is
                // tracked.
                if (_formFileOperations.DialogResult == DialogResult.OK && File.Exists(_formFileOperations.VideoFile))
                {
                    if (_formPlayback == null)
                    {
                        _formPlayback = new FormPlayback(_formFileOperations.VideoFile);
                        _formPlayback.FormClosed += FormPlayback_FormClosed;
                        _formPlayback.Show(this);
                    }
                    else
                    {
                        _formPlayback.FileReady(_formFileOperations.VideoFile);
                    }
                }
                // Clearing the field ends the single-window block in ShowDataFiles. The tab
                // refresh that follows can then enable the GPS grid again.
                _formFileOperations = null;
                StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
                StreamTreeNodeUpdateUI_DataFileTabVideo(treeNode);
                StreamTreeNodeUpdateUI_DataFileTabJpg(treeNode);
                StreamTreeNodeUpdateUI_DataFileTabGps(treeNode);
                StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(treeNode);
            }
        }

        #endregion
        #region FormPlayback_FormClosed

        private void FormPlayback_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormPlayback form = sender as FormPlayback;
            if (form == null)
                return;
            form.FormClosed -= FormPlayback_FormClosed;
            // The field is cleared only for the tracked player, so the next video opens in a new
            // window.
            if (form == _formPlayback)
            {
                _formPlayback = null;
            }
        }

        #endregion

        #endregion

        #region alarmConfigurationToolStripMenuItem_Click
        private void alarmConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StreamTreeNode treeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (treeNode != null)
            {
                // Gets the alert settings for this device on the current host and edits them in a
                // modal dialog.
                EncoderAlertSettings eas = _alertsSystem.GetEncoder(_connectionProfile.Host, treeNode.Device);
                FormAlertsEncoder formAlertsEncoder = new FormAlertsEncoder(eas) { Owner = this, TopMost = true };
                if (formAlertsEncoder.ShowDialog() == DialogResult.OK)
                {
                    // On OK, the edited settings are written back and saved.
                    _alertsSystem.UpdateEncoder(_connectionProfile.Host, eas);
                    _alertsSystem.SaveUsersConfiguration();
                }
                else
                {
                    // On any other result, the saved user configuration is reloaded, so edits the
                    // dialog may have made to the settings object are not kept.
                    _alertsSystem.LoadUsersConfiguration();
                }
            }
        }
        #endregion

        #region Alerts from V264Player sent to main UI

        private void Alerts_StreamChange(StreamTreeNode streamTreeNode, bool online)
        {
            if (streamTreeNode == null) return;

            DateTime utcTimestamp = DateTime.UtcNow;
            // Maps online to the encoder-connect alert type and offline to encoder-disconnect,
            // then passes the device, host and stream URL to the alert system.
            V264Player.Alerts.alertEventType eventType = online ? alertEventType.encoderConnect : alertEventType.encoderDisconnect;
            DisplayEventData displayEventData = new DisplayEventData(true, utcTimestamp, (TriggeredEventTypes)eventType, streamTreeNode.Name, "0", "", "", TimeSpan.Zero, 0, GetSourceDisplayForEvent(streamTreeNode.Name, "0", (TriggeredEventTypes)eventType));
            displayEventData.CurrentUTC = utcTimestamp;
            _alertsSystem.ProcessAlert(_connectionProfile.Host, streamTreeNode.Device, eventType, CreateStreamUrl(streamTreeNode), null);
        }
        public void AddConnectDisconnectToLiveEventsUI(EventData eventToPlay, bool alerted)
        {
            // The method may be called from another thread. It re-posts itself to the UI thread
            // with BeginInvoke, which returns at once, and the UI-thread call does the work.
            if (InvokeRequired)
            {
                BeginInvoke(new Del_AddConnectDisconnectToLiveEventsUI(AddConnectDisconnectToLiveEventsUI), new object[] { eventToPlay, alerted });
                return;
            }
            if (eventToPlay == null)
                return;
            // The event type comes from the alert setting's event value, cast to
            // TriggeredEventTypes. The stream name is the event's encoder, and the source display
            // is built from the same pair.
            DisplayEventData data = new DisplayEventData(true, eventToPlay.EventTime, (TriggeredEventTypes)eventToPlay.AlertSetting.EventType.Event, eventToPlay.Encoder, "", "", "", System.TimeSpan.Zero, 0, GetSourceDisplayForEvent(eventToPlay.Encoder, "", (TriggeredEventTypes)eventToPlay.AlertSetting.EventType.Event));
            data.UpdateAlertedEvent(alerted);
            data.CurrentUTC = System.DateTime.UtcNow;
            StreamTreeNode node = GetTreeNodeForStream(data.StreamName);
            // An empty device id is used when no tree node matches the stream name.
            string deviceId = node == null ? "" : node.Device;
            // _latestLiveEvents is locked while enqueuing. The queue pairs the display data with a
            // TriggeredEventVB20MsgV1 carrying the same time and type, plus the device id.
            lock (_latestLiveEvents)
            {
                TriggeredEventVB20MsgV1 trigger = new TriggeredEventVB20MsgV1(data.EventTime, data.EventType, "", "", "", "", 0);
                _latestLiveEvents.Enqueue(new EventAndLiveMessage(data, trigger, deviceId));
            }
            // After queuing, the live-events background colour is refreshed so the new event is
            // reflected in the UI.
            UpdateLiveEventsBackgroundColour();
        }
        #endregion
    }
}
