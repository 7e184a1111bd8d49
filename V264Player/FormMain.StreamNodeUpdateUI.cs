namespace V264Player
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using Melledor.StreamingServer.Comms.Client;
  using Melledor.StreamingServer.Comms.Common;
  using Melledor.StreamingServer.Comms.Common.Passthrough;
  using Melledor.StreamingServer.Comms.Common.VB20;
  using V264Player.Alerts;
  using V264Player.Controls;
  using V264Player.Properties;
  internal partial class FormMain
  {
    //The method takes an alarmOutputStaus as an input and sets the text property of a labelAlarmOutputStatus based on the following conditions:
    //If alarmOutputStaus is AlarmOutputStatus.On (value = 1), the text is set to "I".
    //If alarmOutputStaus is AlarmOutputStatus.Off (value = 0), the text is set to "0".
    //If alarmOutputStaus is 255, the text is set to "-".

    private void StreamTreeNodeUpdateUI_AlarmOutputStatus(Label labelAlarmOutputStatus, AlarmOutputStatus alarmOutputStaus)
    {
      switch (alarmOutputStaus)
      {
        case AlarmOutputStatus.On:
          {
            labelAlarmOutputStatus.Text = "I";
            break;
          }
        case AlarmOutputStatus.Off:
          {
            labelAlarmOutputStatus.Text = "0";
            break;
          }
        case AlarmOutputStatus.NotApplicable:
          {
            labelAlarmOutputStatus.Text = "-";
            break;
          }
      }
    }
    //The method takes a streamTreeNode as an input and sets the text property of a labelAlarmEventStatus based on the following conditions:
    //If the streamTreeNode is null, the text property of labelAlarmEventStatus is set to "-" to indicate that there is no event status.
    //If the streamTreeNode.AlarmEventStatus is 1, the text is set to a resource value (V264Player.Properties.Resources.On), presumably indicating that the event is on.
    //If the streamTreeNode.AlarmEventStatus is 0, the text is set to another resource value (V264Player.Properties.Resources.Off), presumably indicating that the event is off.
    //If the streamTreeNode.AlarmEventStatus is 255, the text is set to "-" to indicate an unknown event status.

    private void StreamTreeNodeUpdateUI_AlarmEventStatus(StreamTreeNode streamTreeNode)
    {
      if (streamTreeNode == null)
      {
        this.labelAlarmEventStatus.Text = "-";
        return;
      }
      switch (streamTreeNode.AlarmEventStatus)
      {
        case AlarmEventStatus.Off:
          {
            this.labelAlarmEventStatus.Text = V264Player.Properties.Resources.Off;
            break;
          }
        case AlarmEventStatus.On:
          {
            this.labelAlarmEventStatus.Text = V264Player.Properties.Resources.On;
            break;
          }
        case AlarmEventStatus.All:
          {
            this.labelAlarmEventStatus.Text = "-";
            break;
          }
      }
    }

    //The method StreamTreeNodeUpdateUI_GPSStatus updates the UI elements related to GPS status based on the state of a given streamTreeNode. Here's a breakdown of how it works:
    //Create local copies of labelGPSStatus and linkLabelGPSStatus controls.
    //Check if the streamTreeNode is null or if the GPS status is null or empty.
    //If the conditions in step 2 are met, set the text of both labelGPSStatus and linkLabelGPSStatus to "-", making the labelGPSStatus visible and hiding the linkLabelGPSStatus.
    //If the conditions in step 2 are not met, proceed to update the GPS status and visibility.
    //Remove any invalid characters from the GPS status using a separate method called RemoveInvalidCharactersFromGPSring.
    //Set the text of both labelGPSStatus and linkLabelGPSStatus to the GPS status obtained from step 6.
    //Make labelGPSStatus visible only if the Globals.MapDemo string is empty, and make linkLabelGPSStatus visible if Globals.MapDemo is not empty.

    private void StreamTreeNodeUpdateUI_GPSStatus(StreamTreeNode streamTreeNode)
    {
      Label labelGPSStatus_local = this.labelGPSStatus;
      LinkLabel linkLabelGPSStatus_local = this.linkLabelGPSStatus;
      if (streamTreeNode == null || string.IsNullOrEmpty(streamTreeNode.GPSStatus))
      {
        labelGPSStatus_local.Text = (linkLabelGPSStatus_local.Text = "-");
        labelGPSStatus_local.Visible = true;
        linkLabelGPSStatus_local.Visible = false;
      }
      else
      {
        string gPSStatus = RemoveInvalidCharactersFromGPSring(streamTreeNode.GPSStatus);
        labelGPSStatus_local.Text = (linkLabelGPSStatus_local.Text = gPSStatus);
        // The link form is shown only when a map demo is configured. Otherwise the plain label is
        // shown, and both always carry the same text.
        labelGPSStatus_local.Visible = string.IsNullOrEmpty(Globals.MapDemo);
        linkLabelGPSStatus_local.Visible = !string.IsNullOrEmpty(Globals.MapDemo);
      }
    }
    //The RemoveInvalidCharactersFromGPSring method is a simple string manipulation utility that removes invalid characters from a GPS status string by replacing the "\n" (newline) and "\r" (carriage return) characters with empty strings. This can be useful when dealing with GPS data that may contain unwanted characters, which need to be removed before the data can be processed or displayed correctly.

    private string RemoveInvalidCharactersFromGPSring(string input)
    {
      return input.Replace("\n", "").Replace("\r", "");
    }

    //The StreamTreeNodeUpdateUI_EncoderCodec method updates the UI element with the codec information of an encoder stream based on its current status:
    //1. Check if the streamTreeNode is null or if the stream is not online. If either of these conditions is true, it sets the labelInfoCodec.Text to "-" and returns.
    //2. If the stream is online, it sets hasH265 to the result of calling multiVideoPanel.HasOpenPlayerWithURLH265Codec with the stream URL created using the CreateStreamUrl method.
    //3. If hasH265 is null, the method enters a lock on the _additionalScreensLock object.
    //4. Within the lock, it iterates over all _additionalScreens and sets temp to the result of calling MultiVideoPanel.HasOpenPlayerWithURLH265Codec with the stream URL.
    //5. If temp has a value, it assigns hasH265 to temp and exits the loop.
    //6. If hasH265 is still null, it sets the labelInfoCodec.Text to "Unknown (not streaming)" and returns.
    //7. If hasH265 has a value, it sets the labelInfoCodec.Text to either "H.265" if hasH265 is true or "H.264" if hasH265 is false.

    private void StreamTreeNodeUpdateUI_EncoderCodec(StreamTreeNode streamTreeNode)
    {
      if (streamTreeNode == null || !streamTreeNode.Online)
      {
        this.labelInfoCodec.Text = "-";
      }
      else
      {
        bool? hasH265 = default(bool?);
        var streamUrl = this.CreateStreamUrl(streamTreeNode);
        // A null result means no open player was found for this URL. In that case the additional
        // screens are searched under their lock, and the first one that knows the codec decides
        // the label.
        hasH265 = this.multiVideoPanel.HasOpenPlayerWithURLH265Codec(streamUrl);
        if (!hasH265.HasValue)
        {
          lock (this._additionalScreensLock)
          {
            bool? temp = default(bool?);
            foreach (FormAdditionalScreen screen in this._additionalScreens)
            {
              temp = screen.MultiVideoPanel.HasOpenPlayerWithURLH265Codec(streamUrl);
              if (temp.HasValue)
              {
                hasH265 = temp;
                break;
              }
            }
          }
        }
        if (!hasH265.HasValue)
        {
          this.labelInfoCodec.Text = V264Player.Properties.Resources.Unknown_not_streaming;
        }
        else
        {
          this.labelInfoCodec.Text = hasH265.Value ? V264Player.Properties.Resources.H265 : V264Player.Properties.Resources.H264;

        }
      }
    }

    private void StreamTreeNodeUpdateUI_EncryptionStatus(StreamTreeNode streamTreeNode)
    {
      // Any status other than NotApplicable is shown by its enum name, without translation.
      labelEncryptionStatus.Text = streamTreeNode == null || streamTreeNode.EncryptionStatus == EncryptionStatusEnum.NotApplicable ? "-" : streamTreeNode.EncryptionStatus.ToString();
    }


    private void StreamTreeNodeUpdateUI_HistoricEvents(StreamTreeNode streamTreeNode)
    {
      if (streamTreeNode == null || streamTreeNode.HistoricEvents == null)
      {
        this._historicEvents.Clear();
        this.bindingSourceEventHistory.Sort = "";
        this.controlEventsTimeline.SetHistoricEvents_StartEnd(DateTime.MinValue, DateTime.MaxValue);
      }
      else
      {
        // Binding is suspended and data loading is batched so the grid does not refresh for every
        // added row. Sorting is applied only after binding resumes.
        this.bindingSourceEventHistory.SuspendBinding();
        this._historicEvents.Clear();
        this._historicEvents.BeginLoadData();
        foreach (var e in streamTreeNode.HistoricEvents)
        {
          DataRow row = GenerateEventDataRow(this._historicEvents, true, e.EventTime, e.EventType, e.StreamName, e.Source, e.Information, e.Data, e.LocalOffsetToUTC, e.DayLightSavingOffset, e.EventTypeDesc, e.EventTimeInCurrentTimeZone, e.InfoDataDisplay, e, e.SourceDesc);
          this._historicEvents.Rows.Add(row);
        }
        this._historicEvents.EndLoadData();
        this.bindingSourceEventHistory.ResumeBinding();
        this.bindingSourceEventHistory.Sort = "EventTime DESC";
        this.controlEventsTimeline.SetHistoricEvents_StartEnd(streamTreeNode.HistoricEvents_StartRequest, streamTreeNode.HistoricEvents_EndRequest);
      }

      //Reset The Event History Timeline Control Settings If Any
      var nodeName = (streamTreeNode == null) ? "" : streamTreeNode.Text;
      // The timeline view is reset only when a different node, or no node, is selected. A refresh
      // of the same node keeps the current zoom and scroll.
      if (nodeName != this._lastNodeSelectedForHistoricEvents) this.controlEventsTimeline.ResetView();
      this._lastNodeSelectedForHistoricEvents = nodeName;

      if (!this.IsLiveEvents())
      {
        this.controlEventsTimeline.UpdateUIEvents();
        this.UpdateUILiveEvents();
      }
    }
    private void StreamTreeNodeUpdateUI_JpgDataFileList(StreamTreeNode streamTreeNode)
    {
      DataFileList jpgTimeFileList = ApplyCurrentSortAndFilter(streamTreeNode?.JpgDataFileList, this.bindingSourceJpgFiles);
      this.bindingSourceJpgFiles.DataSource = jpgTimeFileList;
      this.txtJPEGNoData.Visible = jpgTimeFileList == null || !(jpgTimeFileList.Count > 0);
      // All three list updates set the same video filter button's image. It shows green whenever a
      // file name filter is active.
      toolStripButtonDataFileVideoFilter.Image = _fileListFilter.Length > 0 ? global::V264Player.Properties.Resources.filter_green : global::V264Player.Properties.Resources.filter;
    }

    private void StreamTreeNodeUpdateUI_VideoDataFileList(StreamTreeNode streamTreeNode)
    {
      DataFileList videoDataFileList = ApplyCurrentSortAndFilter(streamTreeNode?.VideoDataFileList, this.bindingSourceVideoFiles);
      this.bindingSourceVideoFiles.DataSource = videoDataFileList;
      this.txtVideoNoData.Visible = videoDataFileList == null || !(videoDataFileList.Count > 0);
      toolStripButtonDataFileVideoFilter.Image = _fileListFilter.Length > 0 ? global::V264Player.Properties.Resources.filter_green : global::V264Player.Properties.Resources.filter;
    }

    private void StreamTreeNodeUpdateUI_GpsDataFileList(StreamTreeNode streamTreeNode)
    {
      DataFileList gpsTimeFileList = ApplyCurrentSortAndFilter(streamTreeNode?.GPSDataFileList, this.bindingSourceGPSFiles);
      this.bindingSourceGPSFiles.DataSource = gpsTimeFileList;
      this.txtGPSNoData.Visible = gpsTimeFileList == null || !(gpsTimeFileList.Count > 0);
      toolStripButtonDataFileVideoFilter.Image = _fileListFilter.Length > 0 ? global::V264Player.Properties.Resources.filter_green : global::V264Player.Properties.Resources.filter;
    }

    private void tabControlMain_Selected(object sender, TabControlEventArgs e)
    {
      if (e.TabPage == this.tabPTZ)
      {
        this.UpdatePtzUI(this._lastMultiPannelSelected);
        if (_lastMultiPannelSelected != null)
        {
          UpdatePresets(_lastMultiPannelSelected.Presets, _lastMultiPannelSelected.LastPreSetSent, _lastMultiPannelSelected.PtzCapabilities, true);
        }
      }
    }

    private List<StreamTreeNode> GetActiveStreamsFromPannels()
    {

      // Find Active Streams From Both Main And Additional Windows
      List<StreamTreeNode> activeStreams = new List<StreamTreeNode>();
      List<StreamTreeNode> _activeStreams = GetActiveStreamsFromPannel(multiVideoPanel);
      activeStreams.AddRange(_activeStreams);
      lock (_additionalScreensLock)
      {
        foreach (FormAdditionalScreen screen in this._additionalScreens)
        {
          _activeStreams = GetActiveStreamsFromPannel(screen.MultiVideoPanel);
          foreach (StreamTreeNode _streamTreeNode in _activeStreams)
          {
            // Streams shown in both the main window and an additional screen are listed only once.
            // The main panel's own list is not deduplicated.
            if (!activeStreams.Contains(_streamTreeNode))
            {
              activeStreams.Add(_streamTreeNode);
            }
          }
        }
      }
      return activeStreams;
    }

    protected List<StreamTreeNode> GetActiveStreamsFromPannel(MultiVideoPanel mvp)
    {
      List<StreamTreeNode> activeStreams = new List<StreamTreeNode>();
      List<string> urls = mvp.GetRunningPlayerUrls();

      foreach (string url in urls)
      {
        if (!String.IsNullOrEmpty(url) && Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
        {
          string source = Uri.UnescapeDataString((uri.PathAndQuery.StartsWith("/")) ? uri.PathAndQuery.Substring(1) : uri.PathAndQuery);
          var streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, source);
          if (streamTreeNode != null)
          {
            activeStreams.Add(streamTreeNode);
          }
        }
      }
      return activeStreams;
    }

    private void StreamTreeNodeUpdateUI_DataFileTabJpg(StreamTreeNode streamTreeNode)
    {
      bool isJpgDataFileTransfer_ReadyForNewTransfer = false;
      // JPEG files are enabled only when the node is online, the user has file access, the encoder
      // is JPGOverlay or SoftwareH264 (as the file-type box offers them), the card is operational,
      // JPEG data is present and no file operation form is open.
      if (streamTreeNode != null && streamTreeNode.Online && this._permissions.FileAccess 
        && (streamTreeNode.EncoderType == EncoderType.JPGOverlay || streamTreeNode.EncoderType == EncoderType.SoftwareH264)
        && streamTreeNode.CardStatus == CardStatus.Operational && streamTreeNode.JpgDataPresent && this._formFileOperations == null)
      {
        this.dataGridViewJpgFiles.Enabled = true;
        isJpgDataFileTransfer_ReadyForNewTransfer = true;
      }

      if (!isJpgDataFileTransfer_ReadyForNewTransfer)
      {
        this.dataGridViewJpgFiles.Enabled = false;
      }
    }

    private void StreamTreeNodeUpdateUI_DataFileTabVideo(StreamTreeNode streamTreeNode)
    {
      this.StreamTreeNodeUpdateUI_DataFileTabVideo_Internal(streamTreeNode);
      SetPtzLockButton();
    }

    private void StreamTreeNodeUpdateUI_DataFileTabVideo_Internal(StreamTreeNode streamTreeNode)
    {
      if (streamTreeNode != null && streamTreeNode.Online)
      {
        if (this._permissions.FileAccess && streamTreeNode.CardStatus == CardStatus.Operational && streamTreeNode.VideoDataPresent && this._formFileOperations == null)
        {
          int? currentlyDisplayedChannel = null;
          var selectedChannel = this._lastMultiPannelSelected?.StreamInputs?.FirstOrDefault(s => s.Selected);
          if (selectedChannel != null)
          {
            currentlyDisplayedChannel = selectedChannel.Id;
            var channelName = selectedChannel.Name;
          }
          else
          {
            var chsn = (streamTreeNode.ChannelStatusList.Count > 0) ? streamTreeNode.ChannelStatusList[0] : null;
            if (chsn != null)
            {
              currentlyDisplayedChannel = (int)chsn.Id;
              var channelName = chsn.Name;
            }
          }

          // Speed control, advanced playback and backward playback all depend on the same rule: an
          // IP encoder at version 3.7.12 or later.
          bool speedIn_v3flag = streamTreeNode.EncoderType == EncoderType.IP && streamTreeNode.Version >= new Version(3, 7, 12);
          bool advPlaybackControls = (streamTreeNode.EncoderType == EncoderType.IP && streamTreeNode.Version >= new Version(3, 7, 12));
          bool hasPlaybackBackwardsSupport = streamTreeNode.EncoderType == EncoderType.IP && streamTreeNode.Version >= new Version(3, 7, 12);

          toolStripButtonDataFileVideoList.Enabled = true;
          // Get follows the selection in the list of the file type shown.
          string shownFileType = toolStripComboBoxSelectFileType.SelectedItem as string;
          toolStripButtonDataFileVideoGet.Enabled = (shownFileType == "JPG" ? this.dataGridViewJpgFiles : shownFileType == "GPS" ? this.dataGridViewGPSFiles : this.dataGridViewVideoFiles).SelectedRows.Count > 0;
          toolStripButtonDataFileVideoFilter.Enabled = this.dataGridViewVideoFiles.Rows.Count > 0;
          this.toolStripButtonDataFileVideoDelete.Enabled = (this._permissions != null) && this._permissions.FileDelete;
          this.toolStripButtonDataFileVideoDeviceDelete.Enabled = (this._permissions != null) && this._permissions.FileDelete;

          bool selectedFileIsEncrypted = false;
          foreach (DataGridViewRow row in this.dataGridViewVideoFiles.SelectedRows)
          {
            DataFileListEntry recordingEntry = row.DataBoundItem as DataFileListEntry;
            // An encrypted file anywhere in the selection disables Play.
            if (DataFileListEntry.IsEncryptedFilename(recordingEntry?.Name))
            {
              selectedFileIsEncrypted = true;
              break;
            }
          }

          // Play needs exactly one selected, unencrypted file and either a panel already streaming
          // this node or a free window. The selected panel is dereferenced here without a null
          // check.
          this.toolStripButtonDataFileVideoPlay.Enabled = (streamTreeNode.EncoderType == EncoderType.Analog || streamTreeNode.EncoderType == EncoderType.IP)
            && this.dataGridViewVideoFiles.SelectedRows.Count.Equals(1) && !selectedFileIsEncrypted && ((this._lastMultiPannelSelected.IsStreamingUrl(CreateStreamUrl(streamTreeNode))) || (this._lastMultiPannelSelected.HasAvailableWindow()));

          if (this.toolStripButtonDataFileVideoPlay.Enabled)
          {
            if (speedIn_v3flag == false)
            {
              //Ensure normal speed setting
              this.toolStripComboDataFileVideoPlaySpeed.SelectedIndex = 0;
            }
            //Enable the speeds box on the download
            this.toolStripComboDataFileVideoPlaySpeed.Enabled = speedIn_v3flag;
            if (speedIn_v3flag)
            {
              this.toolStripComboDataFileVideoPlaySpeed.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
              this.toolStripComboDataFileVideoPlaySpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            }
          }
          else
          {
            this.toolStripComboDataFileVideoPlaySpeed.Enabled = false;
            this.toolStripComboDataFileVideoPlaySpeed.DropDownStyle = ComboBoxStyle.DropDownList;
          }
          this.dataGridViewVideoFiles.Enabled = true;
          return;
        }
      }

      this.toolStripButtonDataFileVideoList.Enabled = false;
      this.toolStripButtonDataFileVideoGet.Enabled = false;
      this.toolStripButtonDataFileVideoFilter.Enabled = false;
      this.toolStripButtonDataFileVideoDelete.Enabled = false;
      this.toolStripButtonDataFileVideoDeviceDelete.Enabled = false;
      this.dataGridViewVideoFiles.Enabled = false;
      this.toolStripButtonDataFileVideoPlay.Enabled = false;
      this.toolStripComboDataFileVideoPlaySpeed.Enabled = false;
      this.toolStripComboDataFileVideoPlaySpeed.DropDownStyle = ComboBoxStyle.DropDownList;
    }

    private void EnableAdvancedPlaybackControls(Boolean enable)
    {

      // The advanced buttons stay hidden whenever the All Recordings tab has been removed,
      // whatever the caller asks for.
      if (!tabControlMain.TabPages.Contains(this.tabPageAllRecordings))
      {
        enable = false;
      }

      this.btnAdvPlayBk_StepBack_Events.Visible = this.btnAdvPlayBk_StepBack.Visible = enable;
      this.btnAdvPlayBk_Rewd_Events.Visible = this.btnAdvPlayBk_Rewd.Visible = enable;
      this.btnAdvPlayBk_Play_Events.Visible = this.btnAdvPlayBk_Play.Visible = enable;
      this.btnAdvPlayBk_PlaybackSpeed_Faster_Events.Visible = this.btnAdvPlayBk_PlaybackSpeed_Faster.Visible = enable;
      this.btnAdvPlayBk_PlaybackSpeed_Slower_Events.Visible = this.btnAdvPlayBk_PlaybackSpeed_Slower.Visible = enable;
      this.btnAdvPlayBk_FastFwd_Events.Visible = this.btnAdvPlayBk_FastFwd.Visible = enable;
      this.btnAdvPlayBk_StepForward_Events.Visible = this.btnAdvPlayBk_StepForward.Visible = enable;

      this._formDirectPlay.EnableAdvancedPlaybackControls(enable);
    }
    private void StreamTreeNodeUpdateUI_EventHistoryTab(StreamTreeNode streamTreeNode)
    {
      this.StreamTreeNodeUpdateUI_EventHistoryTab_Internal(streamTreeNode);
      this.SetPtzLockButton();
    }
    private void StreamTreeNodeUpdateUI_EventHistoryTab_Internal(StreamTreeNode streamTreeNode)
    {
      if (streamTreeNode != null && streamTreeNode.Online)
      {
        if (streamTreeNode.EncoderType != EncoderType.IP)
        {
          if (streamTreeNode.EncoderType != EncoderType.Analog)
          {
          }
        }
      }
    }

    private void StreamTreeNodeUpdateUI_ChannelStatusList(StreamTreeNode streamTreeNode)
    {
      Melledor.StreamingServer.Comms.Common.VB20.ChannelStatus[] ch = null;
      if (streamTreeNode == null || streamTreeNode.ChannelStatusList == null)
      {
        ch = new Melledor.StreamingServer.Comms.Common.VB20.ChannelStatus[0];
      }
      else
      {
        // Without the RecordControl permission, an empty channel array is passed, so no recording
        // toggles are offered.
        ch = this._permissions.RecordControl ? streamTreeNode.ChannelStatusList.ToArray() : new Melledor.StreamingServer.Comms.Common.VB20.ChannelStatus[0];
      }
      StreamInput[] inp = null;
      if (streamTreeNode == null || streamTreeNode.ChannelStatusList == null)
      {
        inp = new StreamInput[0];
      }
      else
      {
        // Inputs come from the selected panel, which must not be null here when the node has a
        // channel list and the Input permission is granted.
        inp = this._permissions.Input ? (this._lastMultiPannelSelected).StreamInputs : new StreamInput[0];
      }

      this._channelInputStatus.SetInputData(ch, inp);

      // The handler is detached while the items are rebuilt, so setting SelectedItem or
      // SelectedIndex here does not count as a user camera change. It must be attached again on
      // every path through this block.
      this.cmbSelectedCamera.SelectedIndexChanged -= this.cmbSelectedCamera_SelectedIndexChanged;
      this.cmbSelectedCamera.Items.Clear();

      foreach (ChannelInputStatus.MyChannelStatus cstatus in this._channelInputStatus.ChannelStatusList)
      {
        CheckComboBoxItem checkItem = new CheckComboBoxItem(cstatus.Name, cstatus.ChannelRecordingStatus == ChannelRecordingStatus.On, cstatus.Selectable, cstatus.ChannelRecordingStatus != ChannelRecordingStatus.NotApplicable);
        checkItem.Tag = cstatus;//keep a record of the channel status in tag property
        this.cmbSelectedCamera.Items.Add(checkItem);
        if (cstatus.Selected)
        {
          this.cmbSelectedCamera.SelectedItem = checkItem;
        }
      }
      if (this.cmbSelectedCamera.SelectedItem == null)
      {
        if (this.cmbSelectedCamera.Items.Count > 0)
        {
          this.cmbSelectedCamera.SelectedIndex = 0;
        }
        else
        {
          this.cmbSelectedCamera.Text = V264Player.Properties.Resources.None_Available;
        }
      }
      this.cmbSelectedCamera.SelectedIndexChanged += this.cmbSelectedCamera_SelectedIndexChanged;

      GenerateAndUpdateCameraSelectionToolTip();

      UpdateDirectPlayDependingOnRecording();
      if (this._formDirectPlay.Visible)
      {
        DirectPlay();
      }
    }
    private void CmbSelectedCamera_CheckStateChanged(object sender, EventArgs e)
    {
      CheckComboBoxItem checkComboBoxItem = sender as CheckComboBoxItem;
      if (checkComboBoxItem == null)
      {
        return;
      }
      ChannelInputStatus.MyChannelStatus status = checkComboBoxItem.Tag as ChannelInputStatus.MyChannelStatus;
      // An engaged PTZ lock on the selected panel is re-sent before the recording change goes out.
      if (this._lastMultiPannelSelected?.PtzLockStatus == enPtzLockStatus.EngagedWithIt)
      {
        this._lastMultiPannelSelected?.SendPtzLockForSelectedPlayer();
      }
      var node = this.treeViewStreams.SelectedNode as StreamTreeNode;
      if (node != null && node.Online)
      {
        this.SendMessage(new SetVideoRecordingVB20MsgV3(node.Source, status.Id, checkComboBoxItem.CheckState));
        // The state is read from the channel status kept in the toggled item's tag.
        if (status.ChannelRecordingStatus == ChannelRecordingStatus.Off && !checkComboBoxItem.CheckState)
        {
          checkComboBoxItem.CheckStateChanging = false;
        }
      }
    }

    private DataFileList ApplyCurrentSortAndFilter(DataFileList dataFileList, BindingSource bindingSource)
    {
      if (dataFileList == null)
      {
        return null;
      }
      IEnumerable<DataFileListEntry> filteredList;
      if (!string.IsNullOrEmpty(this._fileListFilter))
      {
        // The filter is a case-sensitive substring match on the file name.
        filteredList = from x in (IEnumerable<DataFileListEntry>)dataFileList
                       where x.Name.Contains(this._fileListFilter)
                       select x;
      }
      else
      {
        IEnumerable<DataFileListEntry> enumerable = dataFileList;
        filteredList = enumerable;
      }
      // A new list is always returned, so sorting and filtering never change the node's own list.
      DataFileList dataFileList2 = new DataFileList(filteredList.ToList<DataFileListEntry>());
      if (bindingSource != null)
      {
        // The list keeps the grid's current sort column and direction. If the grid is unsorted, it
        // falls back to Name, descending.
        dataFileList2.Sort(bindingSource.IsSorted ? bindingSource.SortProperty?.Name : "Name", bindingSource.IsSorted ? bindingSource.SortDirection : ListSortDirection.Descending);
      }
      return dataFileList2;
    }

    private void UpdateMapGpsPositions(string stream, GpsLocation gpsLocation)
    {
      if (gpsLocation == null)
      {
        return;
      }
      // The map forms are walked under the additional-screens lock, which guards this collection
      // as well.
      lock (this._additionalScreensLock)
      {
        foreach (FormMapMulti formMapMulti in this._formMaps.Values)
        {
          formMapMulti.UpdateLocation(stream, gpsLocation.Lat, gpsLocation.Lng, gpsLocation.DateTime, true, this.GetAllStreamIds());
        }
      }
    }

    /// <summary>
    /// Fills lat, lng and dateTime from the first usable RMC or GGA sentence and returns true. On
    /// failure it returns false, with lat and lng at 0 and dateTime at DateTime.MinValue, and
    /// callers must check the return value rather than trust these values.
    /// </summary>
    private bool ParseGPSStatus(string gpsStatus, out decimal lat, out decimal lng, out DateTime dateTime)
    {
      lat = 0m;
      lng = 0m;
      dateTime = DateTime.MinValue;
      if (string.IsNullOrEmpty(gpsStatus))
      {
        return false;
      }
      // The sentences are split on newlines, empty lines are dropped, and the rest are sorted in
      // descending string order. Because "$GPRMC" sorts after "$GPGGA", an RMC sentence is tried
      // before a GGA sentence from the same status text.
      string[] gpsStatusQuery = (from d in gpsStatus.Split(new char[1]
      {
                '\n'
      }, StringSplitOptions.RemoveEmptyEntries)
                                 orderby d descending
                                 select d).ToArray();
      foreach (string gpsStatusQuerySplited in gpsStatusQuery)
      {
        if (gpsStatusQuerySplited.StartsWith("$GPRMC"))
        {
          string[] split = gpsStatusQuerySplited.Split(new char[1]
          {
                ','
          });
          decimal value;
          // The field count is checked before split[3] to split[9] are read, and both the A and V
          // status letters are accepted, so a fix flagged void is still parsed. The latitude must
          // parse with the invariant culture, so a comma decimal separator from the local culture
          // is never used.
          if (split.Length > 10 && (split[2] == "A" || split[2] == "V") && decimal.TryParse(split[3], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
          {
            // Converts the NMEA ddmm.mmmm form to decimal degrees: the integer part divided by 100
            // gives whole degrees, and the remainder modulo 100 gives minutes, which are scaled by
            // the constant. For example, 5130.5000 gives 51 degrees plus 30.5 minutes of fraction.
            lat = (decimal)((int)value / 100) + value % 100m / new decimal(60);
            if (split[4] == "S")
            {
              lat = 0m - lat;
            }
            if (decimal.TryParse(split[5], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
              lng = (decimal)((int)value / 100) + value % 100m / new decimal(60);
              if (split[6] == "W")
              {
                lng = 0m - lng;
              }
              // The RMC date in field 9 is ddMMyy and is placed before the first six characters of
              // the time field (HHmmss), dropping fractional seconds. For example, "150624" and
              // "123519.00" become "150624123519". The result is parsed as UTC.
              if (split[1].Length >= 6 && DateTime.TryParseExact(string.Format("{0}{1}", split[9], split[1].Substring(0, 6)), "ddMMyyHHmmss", null, DateTimeStyles.AdjustToUniversal, out dateTime))
              {
                return true;
              }
            }
          }
        }
        else if (gpsStatusQuerySplited.StartsWith("$GPGGA"))
        {
          string[] split = gpsStatusQuerySplited.Split(new char[1]
          {
                ','
          });
          // Field 6 of GGA is the fix quality, and "0" means no fix, so such a sentence is
          // skipped. The time field must have at least six characters before Substring(0, 6) is
          // called.
          if (split.Length > 6 && split[6] != "0" && split[1].Length >= 6)
          {
            string format = "{0}{1}";
            DateTime utcNow = DateTime.UtcNow;
            decimal value;
            // GGA carries no date, so today's UTC date is joined to the sentence time. A fix taken
            // just before midnight UTC but read after it gets the next day's date.
            if (DateTime.TryParseExact(string.Format(format, utcNow.ToString("yyMMdd"), split[1].Substring(0, 6)), "yyMMddHHmmss", null, DateTimeStyles.AdjustToUniversal, out dateTime) && decimal.TryParse(split[2], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
              lat = (decimal)((int)value / 100) + value % 100m / new decimal(60);
              if (split[3] == "S")
              {
                lat = 0m - lat;
              }
              if (decimal.TryParse(split[4], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
              {
                lng = (decimal)((int)value / 100) + value % 100m / new decimal(60);
                if (split[5] == "W")
                {
                  lng = 0m - lng;
                }
                // A GGA sentence returns true once latitude and longitude both parse, but an RMC
                // sentence also needs its date to parse. If the RMC date fails, the loop goes on
                // to later sentences.
                return true;
              }
            }
          }
        }
      }
      return false;
    }

    private bool GetTagByte(ToolStripMenuItem tsmi, out byte byteValue)
    {
      byteValue = 0;
      if (tsmi == null)
        return false;
      if (tsmi.Tag == null)
        return false;
      // The menu item's Tag holds the alarm output number as text. A missing or non-numeric tag,
      // or one outside 0 to 255, causes the click to be ignored.
      return byte.TryParse(tsmi.Tag.ToString(), out byteValue);
    }
    private void alarmOutputOnToolStripMenuItem_Click(object sender, EventArgs e)
    {
      byte id;
      if (GetTagByte(sender as ToolStripMenuItem, out id))
      {
        SendSetAlarmOutput(id, true);
      }
    }
    private void alarmOutputOnForToolStripMenuItem_Click(object sender, EventArgs e)
    {
      byte id;
      if (GetTagByte(sender as ToolStripMenuItem, out id))
      {
        SendSetAlarmOutput(id, true, true);
      }
    }
    private void alarmOutputOffToolStripMenuItem_Click(object sender, EventArgs e)
    {
      byte id;
      if (GetTagByte(sender as ToolStripMenuItem, out id))
      {
        SendSetAlarmOutput(id, false);
      }
    }

    private void SendSetAlarmOutput(byte id, bool on)
    {
      SendSetAlarmOutput(id, on, false);
    }

    private void SendSetAlarmOutput(byte id, bool on, bool getSecondsFromUser)
    {
      StreamTreeNode streamTreeNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
      if (streamTreeNode != null && streamTreeNode.Online)
      {
        var send = true;
        var seconds = 0u;
        if (getSecondsFromUser)
        {
          // This flag is set while the modal dialog is open and cleared afterwards. If ShowDialog
          // throws, it is not reset.
          this._dialogShown = true;
          using (var formSeconds = new FormInputSeconds())
          {
            formSeconds.TopMost = true;
            if (formSeconds.ShowDialog(this) == DialogResult.OK)
            {
              // The selection may have changed while the modal dialog was open. The seconds are
              // used only if the same node is still selected; otherwise nothing is sent, so the
              // command cannot reach a different encoder.
              if (this.treeViewStreams.SelectedNode == streamTreeNode)
              {
                seconds = formSeconds.Seconds;
              }
              else
              {
                send = false;
              }
            }
            else
            {
              send = false;
            }
          }
          this._dialogShown = false;
        }
        if (send)
        {
          var turnOff = false;
          switch(id)
          {
            case 1:
              {
                turnOff = streamTreeNode.AlarmOutputStatus1 == AlarmOutputStatus.On;
                break;
              }
            case 2:
              {
                turnOff = streamTreeNode.AlarmOutputStatus2 == AlarmOutputStatus.On;
                break;
              }
            case 3:
              {
                turnOff = streamTreeNode.AlarmOutputStatus3 == AlarmOutputStatus.On;
                break;
              }
            case 4:
              {
                turnOff = streamTreeNode.AlarmOutputStatus4 == AlarmOutputStatus.On;
                break;
              }
          }
          // Switching on is always sent. Switching off is sent only when the cached status for
          // outputs 1 to 4 is On. Any other id leaves turnOff false, so an off request for it is
          // never sent.
          if (on || (!on && turnOff))
          {
            // Encoders without multiple alarm outputs get the older message, which has no id, so
            // the chosen id is ignored for them.
            if (!streamTreeNode.SupportsMultipleAlarmOuts)
            {
              this.SendMessage(new SetAlarmOutputVB20MsgV2(streamTreeNode.Source, on, seconds));
            }
            else
            {
              this.SendMessage(new SetAlarmOutputVB20MsgV4(streamTreeNode.Source, id, on, seconds));
            }
          }
        }        
      }
    }

    private void liveAlarmEventsOnToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SendSetLiveAlarmEvents(true);
    }

    private void liveAlarmEventsOffToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SendSetLiveAlarmEvents(false);
    }

    private void SendSetLiveAlarmEvents(bool on)
    {
      StreamTreeNode streamTreeNode = this.treeViewStreams.SelectedNode as StreamTreeNode;
      if (streamTreeNode != null && streamTreeNode.Online)
      {
        this.SendMessage(new AlarmEventStatusVB20MsgV2(streamTreeNode.Source, on ? AlarmEventStatus.On : AlarmEventStatus.Off));
      }
    }
  }
}
