using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common;

namespace V264Player;
//////////////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////
// Events tab UI methods

internal partial class FormMain
{
    //////////////////////////////////////////////////////////////
    private bool IsStreamAlreadyOpen(string stream)
    {
        // The stream name is first turned into the URL or path the panels compare against. The
        // main panel is checked before any additional screen, and the first match returns true.
        var streamUrlOrPathToCheckFor = this.CreateStreamUrlFromStreamName(stream);
        if (this.multiVideoPanel.IsStreamingUrl(streamUrlOrPathToCheckFor))
        {
            return true;
        }

        // Search the additional panels
        lock (this._additionalScreensLock)
        {
            // The additional screens are walked while holding the lock, so the collection is only
            // read while no other holder of the same lock is using it.
            foreach (var screen in this._additionalScreens)
            {
                if (screen.MultiVideoPanel.IsStreamingUrl(streamUrlOrPathToCheckFor))
                {
                    return true;
                }
            }
        }

        return false;
    }

    //////////////////////////////////////////////////////////////
    /// <summary>
    /// Plays the selected event
    /// </summary>
    public void PlaySelectedEvent()
    {
        // Passes null for sender and args, which the handler never reads, so the toolbar button
        // and this public entry point behave the same.
        toolStripButtonLiveEventPlayEvent_Click(null, null);
    }

    //////////////////////////////////////////////////////////////
    private void toolStripButtonLiveEventPlayEvent_Click(object? sender, EventArgs? e)
    {
        // Player the selected event
        if (IsLiveEvents())
        {
            // Returns the selected live event's stream entries, one for the event itself plus one
            // for each attached event. An empty list means there is nothing to play.
            var encoderAndCamNumber = HasSelectedLiveEventGotAdditionalAttachedEvents();

            if (encoderAndCamNumber.Count == 0)
            {
                return;
            }

            // With a single candidate there is no choice to make. Playback starts on it and the
            // tree selection moves to that encoder's node when the node can be found.
            if (encoderAndCamNumber.Count == 1)
            {
                this.StartPlayLiveEventPlayback(encoderAndCamNumber[0].Stream);
                var node = this.FindStreamTreeNode(FindStreamBy.Text, encoderAndCamNumber[0].Stream);
                if (node != null)
                {
                    this.treeViewStreams.SelectedNode = node;
                }

                return;
            }

            // Do some there's multiple choices as to which stream to play, keep the current option if it's already open
            foreach (var nameAndNumber in encoderAndCamNumber)
            {
                // A candidate that is already showing in some panel is preferred, so the user's
                // current view is kept and not replaced by another encoder.
                if (this.IsStreamAlreadyOpen(nameAndNumber.Stream))
                {
                    this.StartPlayLiveEventPlayback(nameAndNumber.Stream);
                    var node = this.FindStreamTreeNode(FindStreamBy.Text, nameAndNumber.Stream);
                    if (node != null)
                    {
                        this.treeViewStreams.SelectedNode = node;
                    }

                    return;
                }
            }

            // None of them is open - use the first one
            this.StartPlayLiveEventPlayback(encoderAndCamNumber[0].Stream);
        }
        else
        {
            // The historic path needs a tree node that is a StreamTreeNode and exactly one
            // selected grid row. With no selection or with several selected rows nothing happens.
            var selectedStreamNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
            if (selectedStreamNode != null)
            {
                if (dataGridViewLiveEvents.SelectedRows.Count.Equals(1))
                {
                    var selectedRow = dataGridViewLiveEvents.SelectedRows[0];
                    if (selectedRow != null)
                    {
                        var rowData = selectedRow.DataBoundItem as DataRowView;
                        if (rowData == null)
                        {
                            return;
                        }

                        // The grid's bound DataRow keeps the event object in its "Tag" column. The
                        // "as" cast gives null if that column holds anything else.
                        var eventData = rowData.Row["Tag"] as DisplayEventData;
                        this.StartPlaybackFromHistoricEvent(eventData, selectedStreamNode);
                    }
                }
            }
        }
    }

    //////////////////////////////////////////////////////////////
    private void StartPlayLiveEventPlayback(string encoder)
    {
        // Only the first selected row is used, even when several rows are selected.
        if (dataGridViewLiveEvents.SelectedRows.Count == 0)
        {
            return;
        }

        // Get the data rows selected
        var selectedRow = dataGridViewLiveEvents.SelectedRows[0];
        if (selectedRow == null)
        {
            return;
        }

        var rowData = selectedRow.DataBoundItem as DataRowView;
        if (rowData == null)
        {
            return;
        }

        if (rowData.Row == null)
        {
            return;
        }

        // Stays null unless the selected event, or one of its attached events, was raised on the
        // requested encoder. That case is checked further down.
        DisplayEventData eventData = null;

        // Lets work out here what this selected event and the related events have
        // Figure out get eventdata for our selected encoder, assign to eventData
        var eventDataLiveOrNoAttached = rowData.Row["Tag"] as DisplayEventData;
        // The row's own event wins when its stream name matches. Otherwise the attached events in
        // Tag2 are searched in list order and the first EventAndLiveMessage whose DED has that
        // stream name is taken.
        if (eventDataLiveOrNoAttached.StreamName == encoder)
        {
            eventData = eventDataLiveOrNoAttached;
        }
        else if (eventDataLiveOrNoAttached.Tag2 != null)
        {
            var eventDatas = eventDataLiveOrNoAttached.Tag2 as List<object>;
            if (eventDatas != null)
            {
                for (var i = 0; i < eventDatas.Count; i++)
                {
                    var liveEventAndLiveMessage = eventDatas[i] as EventAndLiveMessage;
                    if (liveEventAndLiveMessage != null && liveEventAndLiveMessage.DED.StreamName == encoder)
                    {
                        eventData = liveEventAndLiveMessage.DED;
                        break;
                    }
                }
            }
        }

        // No event for this encoder means there is no time or channel to play from, so the method
        // stops here.
        if (eventData == null)
        {
            return;
        }

        // Start with the encoder the event was triggered on
        var encoderName = eventData.StreamName;

        var eventTime = eventData.EventTime;

        // Figure out the channel/camera status
        var eventSourceString = eventData.Source;
        // Channel 1 is the default. For camera-relative events it is overwritten by parsing
        // Source, and a Source that is not a number parses to 0 because TryParse sets its out
        // value to zero on failure.
        var channelIdNumber = 1;
        var isRelativeEvent = IsTriggeredEventTypeRelativeToCamera(eventData.EventType);
        if (isRelativeEvent)
        {
            // Fixed events can only be played back on the channel the event was triggered on.
            Int32.TryParse(eventSourceString, out channelIdNumber);
        }

        // Once we know the encoder is working out the stream
        var node = this.FindStreamTreeNode(FindStreamBy.Text, encoderName);
        // The encoder must be in the stream tree. If it is filtered out of the tree or missing, no
        // playback is started.
        if (node == null)
        {
            return;
        }

        // For events not tied to a camera, the first channel whose status is not
        // NotApplicable is used. If every channel is unavailable, the channel stays 1.
        if (!isRelativeEvent && node.ChannelStatusList != null)
        {
            // Search for the first available stream on this encoder to play back - choose that
            foreach (var channelStatus in node.ChannelStatusList)
            {
                if (!channelStatus.ChannelRecordingStatus.Equals(VB20.ChannelRecordingStatus.NotApplicable))
                {
                    channelIdNumber = channelStatus.Id;
                    break;
                }
            }
        }

        // The channel id is narrowed to a byte for StartPlayback. The synced streams are then
        // moved to the same event time so every linked view lines up.
        this.StartPlayback(node, eventTime, (byte)channelIdNumber, 1, 1);
        this.StartPlaybackForSyncStreams(eventTime);
        return;
    }

    //////////////////////////////////////////////////////////////
    private void toolStripButtonLiveEventStopPlaying_Click(object? sender, EventArgs? e)
    {
        this.StopPlayback();
    }

    //////////////////////////////////////////////////////////////
    private void toolStripComboBoxSelectFileType_SelectedIndexChanged(object? sender, EventArgs? e)
    {
        // The combo box is enabled only while it has items. Its selected text decides which of the
        // three file grids is shown, and any other text leaves all three hidden.
        toolStripComboBoxSelectFileType.Enabled = toolStripComboBoxSelectFileType.Items.Count > 0;
        var showVideo = false;
        var showJPG = false;
        var showGPS = false;
        var selectedType = toolStripComboBoxSelectFileType.SelectedItem as string;
        if (selectedType != null)
        {
            switch (selectedType)
            {
                case "Video":
                    showVideo = true;
                    break;
                case "JPG":
                    showJPG = true;
                    break;
                case "GPS":
                    showGPS = true;
                    break;
            }
        }

        // Only a non-empty selection is remembered, so clearing the combo keeps the last real file
        // type.
        if (!String.IsNullOrEmpty(selectedType))
        {
            this._lastFileTypeSelected = selectedType;
        }

        var staticSourceVideo = bindingSourceVideoFiles.DataSource as DataFileList;
        // The "no data" label for a type shows only when that type is selected and its bound
        // DataFileList is missing or empty. Example: Video selected with a list of 0 files shows
        // the label and also the empty grid.
        this.txtVideoNoData.Visible = (staticSourceVideo == null || staticSourceVideo.Count <= 0) && showVideo;
        this.dataGridViewVideoFiles.Visible = showVideo;
        toolStripButtonDataFileVideoPlay.Visible = showVideo;
        toolStripComboDataFileVideoPlaySpeed.Visible = showVideo;

        var staticSourceJpg = bindingSourceJpgFiles.DataSource as DataFileList;
        this.txtJPEGNoData.Visible = (staticSourceJpg == null || staticSourceJpg.Count <= 0) && showJPG;
        this.dataGridViewJpgFiles.Visible = showJPG;

        var staticSourceGps = bindingSourceGPSFiles.DataSource as DataFileList;
        this.txtGPSNoData.Visible = (staticSourceGps == null || staticSourceGps.Count <= 0) && showGPS;
        this.dataGridViewGPSFiles.Visible = showGPS;

        // These file toolbar buttons are shown for every file type, including when none is
        // selected.
        toolStripButtonDataFileVideoList.Visible = true;
        toolStripButtonDataFileVideoFilter.Visible = true;
        toolStripButtonDataFileVideoGet.Visible = true;
        toolStripButtonDataFileVideoDelete.Visible = true;
        toolStripButtonDataFileVideoDeviceDelete.Visible = true;
        StreamTreeNodeUpdateUI_DataFileTabVideo_Internal(treeViewStreams.SelectedNode as StreamTreeNode);

    }

    //////////////////////////////////////////////////////////////
    /// <summary>
    /// This is for the last minute of live video files
    /// </summary>
    private void toolStripButtonDownloadLastMinute_Click(object? sender, EventArgs? e)
    {
        // Only one file-operations window may exist. The field is assigned when the window is
        // created, so any further click returns here while it is still set.
        if (this._formFileOperations != null)
        {
            return;
        }

        var encoder = this.treeViewStreams.SelectedNode as StreamTreeNode;
        if (encoder == null)
        {
            return;
        }

        int? selectedCamera = null;
        if (this._lastMultiPannelSelected != null)
        {
            // Select the first selected stream in the multipannel - only the first
            selectedCamera = this._lastMultiPannelSelected.StreamInputs?.FirstOrDefault(s => s.Selected)?.Id;
        }

        // With no selected panel input, the encoder's first channel is used whatever its recording
        // status. An encoder with no channels leaves selectedCamera empty and nothing is
        // requested.
        if (!selectedCamera.HasValue)
        {
            if (encoder.ChannelStatusList.Count > 0)
            {
                selectedCamera = encoder.ChannelStatusList[0].Id;
            }
        }

        if (selectedCamera.HasValue)
        {
            // Worked example: at 10:15:42.300 the start is now minus 102 seconds, 10:14:00.300,
            // and the end is 10:15:00.300. The sub-second part of now is kept in both ends.
            var now = DateTime.Now;
            // The window ends at the start of the current minute and begins
            // 60 seconds before that, so the partly recorded current
            // minute is never requested.
            this.ShowFormFileOperations(this._formFileOperations = new FormFileOperations(this, this._connectionProfile.Name, encoder, VB20.DataFileType.Video, now.AddSeconds(-(60 + now.Second)), now.AddSeconds(-now.Second), selectedCamera.Value), encoder);
        }
    }

    //////////////////////////////////////////////////////////////
    /// <summary>
    /// This is for the last 3 minutes of live video
    /// </summary>
    private void toolStripButtonDownloadLastThreeMinutes_Click(object? sender, EventArgs? e)
    {
        if (this._formFileOperations != null)
        {
            return;
        }

        var encoder = this.treeViewStreams.SelectedNode as StreamTreeNode;
        if (encoder == null)
        {
            return;
        }

        int? selectedCamera = null;
        if (this._lastMultiPannelSelected != null)
        {
            // Select the first selected stream in the multipannel - only the first
            selectedCamera = this._lastMultiPannelSelected.StreamInputs?.FirstOrDefault(s => s.Selected)?.Id;
        }

        if (!selectedCamera.HasValue)
        {
            if (encoder.ChannelStatusList.Count > 0)
            {
                selectedCamera = encoder.ChannelStatusList[0].Id;
            }
        }

        if (selectedCamera.HasValue)
        {
            var now = DateTime.Now;
            // Same calculation as the one-minute button with 180 seconds. Example: at 10:15:42 the
            // window runs from 10:12:00 to 10:15:00, excluding the current minute.
            this.ShowFormFileOperations(this._formFileOperations = new FormFileOperations(this, this._connectionProfile.Name, encoder, VB20.DataFileType.Video, now.AddSeconds(-(180 + now.Second)), now.AddSeconds(-now.Second), selectedCamera.Value), encoder);
        }
    }

    //////////////////////////////////////////////////////////////
    /// <summary>
    /// Last X minutes of video - uses the form to request a start date
    /// </summary>
    private void toolStripButtonDownloadXMinutes_Click(object? sender, EventArgs? e)
    {
        if (this._formFileOperations != null)
        {
            return;
        }

        var encoder = this.treeViewStreams.SelectedNode as StreamTreeNode;
        if (encoder == null)
        {
            return;
        }

        // Unlike the fixed-length buttons, this one needs a selected multi-video panel and has no
        // fallback to the encoder's first channel.
        var multiPannel = this._lastMultiPannelSelected;
        if (multiPannel == null)
        {
            return;
        }

        // Builds the choices offered in the dialog from the encoder's channel statuses and the
        // panel's inputs. An empty result means there is nothing to pick, so the dialog is not
        // shown.
        var streamInputs = this.CreateMergedStreamInputList(encoder.ChannelStatusList, multiPannel.StreamInputs);

        if (streamInputs.Count.Equals(0))
        {
            return;
        }

        try
        {
            // _dialogShown is raised before the modal dialog opens and lowered on both OK and
            // cancel.
            this._dialogShown = true;
            this._formPlaybackSelect = new FormPlaybackSelect(encoder.Source, streamInputs);
            this._formPlaybackSelect.TopMost = true;
            var results = this._formPlaybackSelect.ShowDialog(this);
            if (results.Equals(DialogResult.OK))
            {
                this._dialogShown = false;
                // Download the live video file from the device
                this.ShowFormFileOperations(this._formFileOperations = new FormFileOperations(this, this._connectionProfile.Name, encoder, VB20.DataFileType.Video, this._formPlaybackSelect.Start, this._formPlaybackSelect.Start.AddMinutes(this._formPlaybackSelect.Minutes), this._formPlaybackSelect.StreamInput.Id), encoder);
            }
            else
            {
                this._dialogShown = false;
            }
        }
        finally
        {
            // The dialog is disposed and the field cleared in finally, so a later click always
            // creates a fresh FormPlaybackSelect.
            if (this._formPlaybackSelect != null)
            {
                this._formPlaybackSelect.Dispose();
                this._formPlaybackSelect = null;
            }
        }
    }

    //////////////////////////////////////////////////////////////
    private void splitContainerMultiViewEvents_SplitterMoved(object? sender, SplitterEventArgs? e)
    {
        this.EventsSplitterMoved();
    }

    //////////////////////////////////////////////////////////////
    private void splitContainerMultiViewEvents_MouseUp(object? sender, MouseEventArgs? e)
    {
        // After the splitter is released, focus goes back to the main tab control.
        this.tabControlMain.Select();
    }

    //////////////////////////////////////////////////////////////
    private void dataGridViewLiveEvents_Sorted(object? sender, EventArgs? e)
    {
        // The rows are refreshed before scrolling, because sorting changes row positions and the
        // selected row's index is only correct afterwards.
        this.ReupdateEventRows();

        this.ResetEventScrollToSelectedItem();
    }

    //////////////////////////////////////////////////////////////
    private void ResetEventScrollToSelectedItem()
    {
        var selected = this.dataGridViewLiveEvents.SelectedRows;

        if (selected.Count > 0)     // <try and work out which event to start with>
        {
            // Scrolls so the first selected row becomes the top visible row of the events grid.
            // Update forces an immediate repaint.
            this.dataGridViewLiveEvents.FirstDisplayedScrollingRowIndex = selected[0].Index;
            this.dataGridViewLiveEvents.Update();
        }
    }

    //////////////////////////////////////////////////////////////
    private void dataGridViewVideoFiles_Sorted(object? sender, EventArgs? e)
    {
        if (this.dataGridViewVideoFiles.Rows.Count > 0)
        {
            // After a sort the current cell is cleared and then set to the first cell of the top
            // row, so the grid's current position starts at the top of the new order.
            this.dataGridViewVideoFiles.CurrentCell = null;
            this.dataGridViewVideoFiles.CurrentCell = this.dataGridViewVideoFiles.Rows[0].Cells[0];
        }
    }

    //////////////////////////////////////////////////////////////
    private bool CanWePlayOrDownloadSelectedEvent()
    {
        var selectedEvent = this.controlEventsTimeline.GetLastSelectedEvent();
        // An event can be played or downloaded only if the check on the event passes and the
        // timeline's popup event selector is not open.
        return this.CanWePlayOrDownloadEvent(selectedEvent) && !this.controlEventsTimeline.IsPopupEventSelectorVisible();
    }

    //////////////////////////////////////////////////////////////
    public bool CanWePlayOrDownloadEvent(DisplayEventData eventData)
    {
        if (eventData == null)
        {
            return false;
        }

        // The encoder is looked up by Source here, while the play paths above look nodes up by
        // Text.
        var node = this.FindStreamTreeNode(FindStreamBy.Source, eventData.StreamName);

        if (node == null)
        {
            return false;
        }

        var cameraNumOut = -1;
        // If Source is not numeric, TryParse resets the value to 0, so the -1 start value is
        // overwritten. Such an event then matches a camera with id 0 if one exists.
        Int32.TryParse(eventData.Source, out cameraNumOut);

        // The loop walks an array copy of the channel list, not the list itself.
        var cameraList = node.ChannelStatusList.ToArray();
        foreach (var camera in cameraList)
        {
            if (camera.Id == cameraNumOut)
            {
                // Only a camera whose status is not NotApplicable can be played or
                // downloaded. An unknown camera id returns false.
                return !camera.ChannelRecordingStatus.Equals(VB20.ChannelRecordingStatus.NotApplicable);
            }
        }

        return false;
    }

    private void UpdateEventBasedControls(bool isHistoricDataPropertyChange = false)
    {
        // The whole refresh runs under the lock on _latestLiveEvents, so it is serialised with any
        // other code that locks the same list. Layout is suspended until the end to avoid repeated
        // relayouts.
        lock (this._latestLiveEvents)
        {
            this.dataGridViewLiveEvents.SuspendLayout();
            var selectedNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
            var isLive = this.IsLiveEvents();

            // The Stream column is shown only in live mode, where rows can come from different
            // encoders.
            this.dataGridViewLiveEvents.Columns["Stream"].Visible = isLive;

            if (isLive)
            {
                var hasRows = this.bindingSourceLiveEvents.Count > 0;
                // Play and download are offered only when the bound source has rows and the
                // timeline's last selected event passes the play/download check.
                this.controlEventsTimeline.SetPlayEventVisible = hasRows && this.CanWePlayOrDownloadSelectedEvent();

                this.contextEventsDeleteSelectedEvent.Image = Properties.Resources.delete_selected;
                this.contextEventsDeleteAllEvents.Image = Properties.Resources.delete_all;

                this.contextEventsDeleteSelectedEvent.Text = Properties.Resources.ClearSelected;
                this.contextEventsDeleteAllEvents.Text = Properties.Resources.ClearAll;

                this.contextEventsDeleteSelectedEvent.Enabled = true;
                this.contextEventsDeleteAllEvents.Enabled = true;

                this.controlEventsTimeline.SetDownloadEventVisible = hasRows && this.CanWePlayOrDownloadSelectedEvent();

                this.UpdateLiveEventsBackgroundColour();
                var timeSuffix = Properties.Resources.Live;
                // The time header reads "Time - Live" until any event is selected, then "Time -
                // Paused". Both words come from resources.
                if (this.IsAnyEventsSelected())
                {
                    timeSuffix = Properties.Resources.Paused;
                }

                this.dataGridViewLiveEvents.Columns[0].HeaderCell.Value = String.Format("{0} - {1}", Properties.Resources.Time, timeSuffix);
                this.dataGridViewLiveEvents.Columns[0].HeaderCell.ToolTipText = Properties.Resources.Time_Local_To_Device;
                this.SetEventColumnWidth(true);
            }
            else
            {
                // Only a change to the historic data clears the event selection. Other refreshes
                // in historic mode keep it.
                if (isHistoricDataPropertyChange)
                {
                    this.UnselectAllEvents();
                }

                var hasRows = this.bindingSourceEventHistory.Count > 0;
                this.controlEventsTimeline.SetPlayEventVisible = hasRows && this.CanWePlayOrDownloadSelectedEvent();
                this.contextEventsDeleteSelectedEvent.Image = Properties.Resources.harddisk_18_18_selected;
                this.contextEventsDeleteAllEvents.Image = Properties.Resources.harddisk_18_18;

                this.contextEventsDeleteSelectedEvent.Text = Properties.Resources.DeleteSelected;
                this.contextEventsDeleteAllEvents.Text = Properties.Resources.DeleteAll;

                // In historic mode the context items delete stored files, so their enabled state
                // follows the FileDelete permission. In live mode they only clear the list and are
                // always enabled.
                this.contextEventsDeleteSelectedEvent.Enabled = (bool)this._permissions?.FileDelete;
                this.contextEventsDeleteAllEvents.Enabled = (bool)this._permissions?.FileDelete;
                this.controlEventsTimeline.SetDownloadEventVisible = hasRows && this.CanWePlayOrDownloadSelectedEvent();

                this.UpdateLiveEventsBackgroundColour();

                var timeSuffix = String.Format("{0} - ", Properties.Resources.Time);

                // The historic header shows the first historic event's date in yyyy-MM-dd form, or
                // the generic Historic text when the node has no historic events.
                if (selectedNode == null || selectedNode.HistoricEvents == null || selectedNode.HistoricEvents.Count == 0)
                {
                    timeSuffix += Properties.Resources.Historic;
                }
                else
                {
                    timeSuffix += selectedNode.HistoricEvents[0].EventTime.ToString("yyyy-MM-dd");
                }

                this.dataGridViewLiveEvents.Columns[0].HeaderCell.Value = timeSuffix;
                this.dataGridViewLiveEvents.Columns[0].HeaderCell.ToolTipText = Properties.Resources.Time_Local_To_Device;
                this.SetEventColumnWidth(false);
            }

            this.dataGridViewLiveEvents.ResumeLayout(true);
        }
    }

    //////////////////////////////////////////////////////////////
    private void SetEventColumnWidth(bool isLive)
    {
        // Nothing is changed if the grid has no ColumnDate column.
        var col = this.dataGridViewLiveEvents.Columns["ColumnDate"];
        if (col == null)
        {
            return;
        }

        // If we're showing the local device datetime then we need to make the column smaller as it's HH:MM:SS.mmm
        if (isLive)
        {
            // The date column is 120 pixels wide in live mode and 135 in historic mode. The width
            // is only set, and the Data column only re-fitted, when the width actually changes.
            if (col.Width != 120)
            {
                col.Width = 120;
                // Switching Data to Fill and straight back to None makes it take the space left
                // once, then keep that width fixed.
                this.dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
        }
        else
        {
            if (col.Width != 135)
            {
                col.Width = 135;
                this.dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
        }
    }

    //////////////////////////////////////////////////////////////
    private void chkLocalDeviceTime_CheckedChanged(object? sender, EventArgs? e)
    {
        // Toggle the visibility of the columns - one of them is local time and the other is device time
        var localTime = this.chkLocalDeviceTime.Checked;
        // Exactly one of the two time columns is visible at a time. Checked shows local time and
        // unchecked shows device time, and the icon and tooltip follow.
        this.dataGridViewLiveEvents.Columns["EventTimeInCurrentTimeZone"].Visible = localTime;
        this.dataGridViewLiveEvents.Columns["ColumnDate"].Visible = !localTime;
        if (localTime)
        {
            this.chkLocalDeviceTime.Image = Properties.Resources.eventTimeLocal;
            this.toolTipMainForm.SetToolTip(this.chkLocalDeviceTime, Properties.Resources.Local_Time);
        }
        else
        {
            this.chkLocalDeviceTime.Image = Properties.Resources.eventTimeDevice;
            this.toolTipMainForm.SetToolTip(this.chkLocalDeviceTime, Properties.Resources.Device_Time);
        }
    }

    //////////////////////////////////////////////////////////////
    private void chkLocalDeviceTime_Playback_CheckedChanged(object? sender, EventArgs? e)
    {
        // Toggle the visibility of the columns - one of them is local time and the other is device time
        var localTime = this.chkLocalDeviceTime_Playback.Checked;
        // Same switch as the events grid, applied to the LocalTime and DeviceTime columns of the
        // video files grid.
        this.dataGridViewVideoFiles.Columns["LocalTime"].Visible = localTime;
        this.dataGridViewVideoFiles.Columns["DeviceTime"].Visible = !localTime;
        if (localTime)
        {
            this.chkLocalDeviceTime_Playback.Image = Properties.Resources.eventTimeLocal;
            this.toolTipMainForm.SetToolTip(this.chkLocalDeviceTime_Playback, Properties.Resources.Local_Time);
        }
        else
        {
            this.chkLocalDeviceTime_Playback.Image = Properties.Resources.eventTimeDevice;
            this.toolTipMainForm.SetToolTip(this.chkLocalDeviceTime_Playback, Properties.Resources.Device_Time);
        }
    }

    //////////////////////////////////////////////////////////////
    private void dataGridViewVideoFiles_CellClick(object? sender, DataGridViewCellEventArgs? e)
    {
        // This is needed to perform sorting on MS Windows 7
        if (e.RowIndex == -1 && e.ColumnIndex == 2)
        {
            // A header click on column 2 starts a new thread that flips the stored direction and
            // sorts by the date column (3) and the time column (2). Example: a stored Ascending
            // direction becomes Descending, so the first click after an ascending sort sorts
            // descending.
            Thread t = new Thread(new ThreadStart(() =>
            {
                var time = this.dataGridViewVideoFiles.Columns[2];
                var date = this.dataGridViewVideoFiles.Columns[3];

                var sortOrder = SortOrder.Ascending;
                if (this._lsdMediaDataTimeDate == ListSortDirection.Ascending)
                {
                    this._lsdMediaDataTimeDate = ListSortDirection.Descending;
                    sortOrder = SortOrder.Descending;
                }
                else
                {
                    this._lsdMediaDataTimeDate = ListSortDirection.Ascending;
                    sortOrder = SortOrder.Ascending;
                }

                this.SafeSortOnColumn(this.dataGridViewVideoFiles, date, this._lsdMediaDataTimeDate, time, sortOrder);
            }));

            t.Start();
        }
    }

    //////////////////////////////////////////////////////////////
    private void dataGridViewJpgFiles_CellClick(object? sender, DataGridViewCellEventArgs? e)
    {
        // This is needed to perform sorting on MS Windows 7
        if (e.RowIndex == -1 && e.ColumnIndex == 1)
        {
            // The JPG grid uses the same scheme with the time column at index 1 and the date
            // column at index 2, and keeps its own direction in _lsdJpegDataTimeDate.
            Thread t = new Thread(new ThreadStart(() =>
            {
                var time = this.dataGridViewJpgFiles.Columns[1];
                var date = this.dataGridViewJpgFiles.Columns[2];

                var sortOrder = SortOrder.Ascending;
                if (this._lsdJpegDataTimeDate == ListSortDirection.Ascending)
                {
                    this._lsdJpegDataTimeDate = ListSortDirection.Descending;
                    sortOrder = SortOrder.Descending;
                }
                else
                {
                    this._lsdJpegDataTimeDate = ListSortDirection.Ascending;
                    sortOrder = SortOrder.Ascending;
                }

                this.SafeSortOnColumn(this.dataGridViewJpgFiles, date, this._lsdJpegDataTimeDate, time, sortOrder);
            }));

            t.Start();
        }
    }

    //////////////////////////////////////////////////////////////
    private void dataGridViewGPSFiles_CellClick(object? sender, DataGridViewCellEventArgs? e)
    {
        // This is needed to perform sorting on MS Windows 7
        if (e.RowIndex == -1 && e.ColumnIndex == 1)
        {
            // The GPS grid uses the same layout as the JPG grid, time at 1 and date at 2, and
            // keeps its own direction in _lsdGpsDataTimeDate.
            Thread t = new Thread(new ThreadStart(() =>
            {
                var time = this.dataGridViewGPSFiles.Columns[1];
                var date = this.dataGridViewGPSFiles.Columns[2];

                var sortOrder = SortOrder.Ascending;
                if (this._lsdGpsDataTimeDate == ListSortDirection.Ascending)
                {
                    this._lsdGpsDataTimeDate = ListSortDirection.Descending;
                    sortOrder = SortOrder.Descending;
                }
                else
                {
                    this._lsdGpsDataTimeDate = ListSortDirection.Ascending;
                    sortOrder = SortOrder.Ascending;
                }

                this.SafeSortOnColumn(this.dataGridViewGPSFiles, date, this._lsdGpsDataTimeDate, time, sortOrder);
            }));

            t.Start();
        }
    }

    //////////////////////////////////////////////////////////////
    /// Download the video that was triggered by the event(s) selected
    private void downloadToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        // oneEncoderOnly stays true unless some selected event carries at least one attached
        // EventAndLiveMessage. The names list collects every distinct encoder seen, from the
        // selected rows and from their attachments.
        var oneEncoderOnly = true;
        List<string> encoderNamesWithSelectedEvents = new List<string>();

        foreach (var eventRow in this._selectedEventRows)
        {
            if (!encoderNamesWithSelectedEvents.Contains(eventRow.StreamName))
            {
                encoderNamesWithSelectedEvents.Add(eventRow.StreamName);
            }

            if (eventRow.Tag2 != null)
            {
                var eventDatas = eventRow.Tag2 as List<object>;
                if (eventDatas != null)
                {
                    for (var i = 0; i < eventDatas.Count; i++)
                    {
                        {
                            // Add to the encoder names
                            var liveEventAndLiveMessage = eventDatas[i] as EventAndLiveMessage;
                            if (liveEventAndLiveMessage != null)
                            {
                                if (!encoderNamesWithSelectedEvents.Contains(liveEventAndLiveMessage.DED.StreamName))
                                {
                                    encoderNamesWithSelectedEvents.Add(liveEventAndLiveMessage.DED.StreamName);
                                }

                                oneEncoderOnly = false;
                            }
                        }
                    }
                }
            }
        }

        // Worked example: two selected rows on encoders B and A, with no attachments, give [A, B]
        // with oneEncoderOnly true, so the list is cleared below. One row on A with an attachment
        // on C gives [A, C], which is kept. A single row on A gives [A], which is also kept.
        encoderNamesWithSelectedEvents.Sort();

        if (oneEncoderOnly && encoderNamesWithSelectedEvents.Count > 1)
        {
            // Only triggering on ourselves, clear the list
            encoderNamesWithSelectedEvents.Clear();
        }

        // A post-roll of -1 sends DownloadAndPlayVideo down the dialog path, where the user
        // chooses pre-roll, post-roll and the other options.
        this.DownloadAndPlayVideo(this._selectedEventRows, false, -1, encoderNamesWithSelectedEvents);
    }

    private delegate void Del_DownloadAndPlayVideo(List<DisplayEventData> events, bool setPostRollToZero, int numberOfPostRollMinutes, List<string>? encoders);
    private void DownloadAndPlayVideo(List<DisplayEventData> events, bool setPostRollToZero, int numberOfPostRollMinutes, List<string>? encoders)
    {
        // Calls from other threads are re-posted to the UI thread with BeginInvoke and return at
        // once. The work then runs later on the UI thread with the same arguments.
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new Del_DownloadAndPlayVideo(this.DownloadAndPlayVideo), new object[] { events, setPostRollToZero, numberOfPostRollMinutes, encoders });
            return;
        }

        // A negative post-roll means "ask the user". A zero or positive value skips the dialog and
        // uses a fixed setup: one minute of pre-roll, the given post-roll, combined output and
        // playback when finished.
        if (numberOfPostRollMinutes < 0)
        {
            var formSelectPrePostRoll = new FormSelectPrePostRoll();
            formSelectPrePostRoll.Owner = this;
            formSelectPrePostRoll.SelectedEventData = events;
            formSelectPrePostRoll.PostRollToZero = setPostRollToZero;
            formSelectPrePostRoll.TopMost = true;
            formSelectPrePostRoll.Encoders = encoders;
            if (formSelectPrePostRoll.ShowDialog() == DialogResult.OK)
            {
                // Each accepted request creates a new processor and stores it in the shared field,
                // replacing any earlier one. The completion handler is attached before
                // StartProcessing so it is in place if completion is raised during that call.
                this._liveEventsProcessing = new LiveEventsProcessing(this);
                this._liveEventsProcessing.SelectedEventData = formSelectPrePostRoll.SelectedEventData;
                this._liveEventsProcessing.ConnectionProfile = this._connectionProfile;
                this._liveEventsProcessing.MainFormInterface = this;
                this._liveEventsProcessing.Preroll = formSelectPrePostRoll.Preroll;
                this._liveEventsProcessing.Postroll = formSelectPrePostRoll.Postroll;
                this._liveEventsProcessing.Combine = formSelectPrePostRoll.Combine;
                this._liveEventsProcessing.PlayVideoWhenFinishedDownload = formSelectPrePostRoll.PlayVideoWhenFinishedDownload;
                this._liveEventsProcessing.FinishedProcessing += this._liveEventsProcessing_FinishedProcessing;
                this._liveEventsProcessing.StartProcessing();
            }
        }
        else
        {
            this._liveEventsProcessing = new LiveEventsProcessing(this);
            this._liveEventsProcessing.SelectedEventData = events;
            this._liveEventsProcessing.ConnectionProfile = this._connectionProfile;
            this._liveEventsProcessing.MainFormInterface = this;
            this._liveEventsProcessing.Preroll = 1;
            this._liveEventsProcessing.Postroll = numberOfPostRollMinutes;
            this._liveEventsProcessing.Combine = true;
            this._liveEventsProcessing.PlayVideoWhenFinishedDownload = true;
            this._liveEventsProcessing.FinishedProcessing += this._liveEventsProcessing_FinishedProcessing;
            this._liveEventsProcessing.StartProcessing();
        }
    }

    //////////////////////////////////////////////////////////////
    private void _liveEventsProcessing_FinishedProcessing(object? sender, EventArgs e)
    {
        // Open the Video File?
        if (this._liveEventsProcessing.PlayVideoWhenFinishedDownload && this._liveEventsProcessing.LastVideoFileDownloaded != String.Empty && File.Exists(this._liveEventsProcessing.LastVideoFileDownloaded))
        {
            // Two ways of opening in player
            if (this._formPlayback == null)
            {
                // Don't have a player yet
                this._formPlayback = new FormPlayback(this._liveEventsProcessing.LastVideoFileDownloaded);
                // Subscribed so the form can react when the playback window it opened is closed.
                this._formPlayback.FormClosed += this.FormPlayback_FormClosed;
                this._formPlayback.Show(this);
            }
            else
            {
                // When a playback window already exists, the downloaded file is handed to it and
                // no second window is opened.
                this._formPlayback.FileReady(this._liveEventsProcessing.LastVideoFileDownloaded);
            }
        }

        // The processor field is cleared only after the file has been handled, because the checks
        // above read the downloaded file path from it.
        this._liveEventsProcessing = null;
    }

    //////////////////////////////////////////////////////////////
    public bool SendMessageFromForm(IClientToServerMsg message)
    {
        // Exposes the form's own SendMessage to callers that only hold the form, returning its
        // result unchanged.
        return this.SendMessage(message);
    }

    //////////////////////////////////////////////////////////////
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        return base.ProcessCmdKey(ref msg, keyData);
    }

    //////////////////////////////////////////////////////////////
    /// <summary>
    /// Encoder search
    /// </summary>
    private void txbQuickFindEncoder_TextChanged(object? sender, EventArgs? e)
    {
        // The search is lowercased and compared with each lowercased node text, so matching
        // ignores case. An empty search matches every node, because every string contains the
        // empty string.
        var search = this.txbQuickFindEncoder.Text.ToLower();

        // Pull all nodes that don't match the search string out of the view and hide them in a list
        this.treeViewStreams.BeginUpdate();

        // Remove visible nodes that  don't match the search string
        var newlyHiddenNodes = new List<StreamTreeNode>();
        // Walking backwards lets nodes be removed without shifting the ones not yet visited.
        // Inserting at index 0 keeps the hidden nodes in their tree order. Example: Alpha, Beta,
        // Gamma searched with "al" hides Beta and Gamma.
        for (var i = this.treeViewStreams.Nodes.Count - 1; i > -1; i--)
        {
            var node = this.treeViewStreams.Nodes[i];
            if (!node.Text.ToLower().Contains(search))
            {
                newlyHiddenNodes.Insert(0, node as StreamTreeNode);
                this.treeViewStreams.Nodes.Remove(node);
            }
        }

        // Add encoders that match the search - previously hidden
        var revealNodes = new List<StreamTreeNode>();
        // Previously hidden nodes come back if they match the new text, or all of them when the
        // text is empty. The nodes hidden in this same call are added only after this loop, so
        // they are not rechecked at once.
        for (var i = this._hiddenStreamNodes.Count - 1; i > -1; i--)
        {
            // Show whats already in the list or we're starting a new search
            var node = this._hiddenStreamNodes[i];
            if (node.Text.ToLower().Contains(search) || search.Length == 0)
            {
                revealNodes.Insert(0, node);
                this._hiddenStreamNodes.Remove(node);
            }
        }

        this._hiddenStreamNodes.AddRange(newlyHiddenNodes);
        this.treeViewStreams.Nodes.AddRange(revealNodes.ToArray());

        // Restored nodes are appended at the end of the tree, so sorting puts them back among the
        // visible nodes.
        this.treeViewStreams.Sort();

        // If removing nodes left the tree with no selection, the selection is taken from the node
        // matching the selected video panels.
        if (this.treeViewStreams.SelectedNode == null)
        {
            this.treeViewStreams.SelectedNode = this.GetTreeViewNodeFromSelectedPannels();
        }

        var selectedNodeWithStreams = this.treeViewStreams.SelectedNode as StreamTreeNode;
        // When there is still no selected stream node, the channel status area is refreshed with
        // null.
        if (selectedNodeWithStreams == null)
        {
            this.StreamTreeNodeUpdateUI_ChannelStatusList(selectedNodeWithStreams);
        }

        selectedNodeWithStreams?.EnsureVisible();

        this.treeViewStreams.EndUpdate();

        // A non-empty search shows the cross icon on the button, and an empty search shows the
        // magnifier.
        if (search.Length > 0)
        {
            this.btnCancelEncoderSearch.BackgroundImage = Properties.Resources.cross;
        }
        else
        {
            this.btnCancelEncoderSearch.BackgroundImage = Properties.Resources.magnifier_small;
        }
    }

    //////////////////////////////////////////////////////////////
    private void btnCancelEncoderSearch_Click(object? sender, EventArgs? e)
    {
        // Clearing the text raises TextChanged when the box was not already empty, and the empty
        // search then restores every hidden encoder.
        this.txbQuickFindEncoder.Text = "";
    }

    //////////////////////////////////////////////////////////////
    public StreamTreeNode? GetTreeViewNodeFromSelectedPannels()
    {
        // The main panel is checked first. The additional screens are then checked in order under
        // their lock, and the first node found is returned, or null if none is found.
        var selectedNodeWithStreams = this.GetTreeViewNodeFromSelectedPannel(this.multiVideoPanel);

        if (selectedNodeWithStreams != null)
        {
            return selectedNodeWithStreams;
        }

        lock (this._additionalScreensLock)
        {
            foreach (var screen in this._additionalScreens)
            {
                selectedNodeWithStreams = this.GetTreeViewNodeFromSelectedPannel(screen.MultiVideoPanel);

                if (selectedNodeWithStreams != null)
                {
                    return selectedNodeWithStreams;
                }
            }
        }

        return null;
    }
}
