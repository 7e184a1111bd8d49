/*
 * Sets up the main window when it loads and handles its timers, paint events and video panel
 * events. FormMain_Load finds or creates the settings for the current host, port and user, builds
 * the live and historic event tables, and restores the saved window layout. It then handles
 * messages that were queued before the form existed, starts the asynchronous read, reopens the
 * saved stream URLs and additional screens, and starts the timers. Each timer handler that touches
 * controls first re-posts itself to the UI thread with BeginInvoke. Panel events lead to
 * UpdateActiveTreeNodes, which marks streaming nodes and stops playback that is no longer shown;
 * _additionalScreensLock guards the additional screen list wherever it is walked or changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Media;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.DirectX.DirectInput;
using Newtonsoft.Json.Linq;
using V264Player.Alerts;
using V264Player.Controls;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        /// <summary>
        /// Custom separator paint: fills the whole item with the gray theme colour and then draws a
        /// black line at half its height, from x = 30 to 4 pixels short of the right edge.
        /// </summary>
        private void mnuToolStripSeparator_Custom_Paint(object sender, PaintEventArgs e)
        {
            var item = (ToolStripSeparator)sender;
            e.Graphics.FillRectangle(new SolidBrush(Globals.Colours_Gray_Level_1), 0, 0, item.Width, item.Height);
            e.Graphics.DrawLine(new Pen(Color.Black), 30, item.Height / 2, item.Width - 4, item.Height / 2);
        }
        private void _formSetFormsTopmostTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Timers.Timer raises Elapsed on a pool thread, so the call is re-posted to the UI
            // thread and this call returns; the posted copy does the work.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_formSetFormsTopmostTimer_Elapsed(_formSetFormsTopmostTimer_Elapsed), new object[] { sender, e });           
                return;
            }

            // The same lock is taken in FormMain_Load when InitialFormBeingActivated is cleared,
            // so this check and that clearing never overlap.
            lock (Globals.InitialFormBeingActivatedLock)
            {
                Globals.IsApplicationTopMost = Globals.ApplicationIsActivated();

                //this is the initial form which remains top most
                if (Globals.IsApplicationTopMost)
                {
                    if (!_formDirectPlay.TopMost)
                    {
                        // Owner is cleared before TopMost is changed, so the direct play form's
                        // top-most state is set while it has no owner.
                        _formDirectPlay.Owner = null;
                        _formDirectPlay.TopMost = true;
                    }
                }
                else //{ NOT TOPMOST
                {
                    if (_formDirectPlay.TopMost)
                    {
                        // When the application loses focus, the direct play form is detached, made
                        // non-topmost and sent to the back, and only then re-owned by this form.
                        _formDirectPlay.Owner = null;
                        _formDirectPlay.TopMost = false;
                        _formDirectPlay.SendToBack();
                        _formDirectPlay.Owner = this;
                    }

                    // Only reached in the non-topmost branch, so this always passes false; each
                    // additional screen then runs its own check for camera moves.
                    multiVideoPanel.SetPlayersAllowCameraMove(Globals.IsApplicationTopMost);

                    lock (_additionalScreensLock)
                    {
                        foreach (FormAdditionalScreen form in _additionalScreens)
                        {
                            form.CheckTopmostForCameraMove();
                        }
                    }
                }
            }
        }

        private void MultiVideoPanel_PlayerStreamClosed(object sender, EventArgs e)
        {
            // Once closing has begun the tree and event views are left alone; otherwise the active
            // nodes are refreshed and _playerStreamJustClosed is raised for other code to read.
            if (_formClosing)
            {
                return;
            }

            UpdateActiveTreeNodes();
            UpdateUILiveEvents();

            _playerStreamJustClosed = true;
        }

        public void AdditionalScreen_PlayerCtrlDoubleClick(FormAdditionalScreen form)
        {
            // Double clicks on an additional screen's player are handled the same way as ones on
            // the main panel.
            MultiVideoPanel_PlayerCtrlDoubleClick();
        }

        private void MultiVideoPanel_PlayerCtrlDoubleClick()
        {
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();

            // After the tree and live events are refreshed, the layout of the main and additional
            // windows is saved, since a double click can change which player is shown.
            StoreMainWindowAndAdditionalDisplayParameters();
        }

        public void AdditionalScreen_MultiVideoPanel_UrlChanged(FormAdditionalScreen form, System.Object sender, System.EventArgs e)
        {
            // URL changes from an additional screen are handled the same way as changes on the
            // main panel.
            MultiVideoPanel_UrlChanged(sender, e);
        }

        private void MultiVideoPanel_UrlChanged(object sender, EventArgs e)
        {
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        private void UpdateActiveTreeNodes()
        {
            // Gets the nodes whose streams are shown in the main and additional panels; every
            // other node is marked as not streaming below.
            List<StreamTreeNode> visibleSelectedNodes = GetActiveStreamsFromPannels();

            //show active nodes
            foreach (object o in treeViewStreams.Nodes)
            {
                StreamTreeNode sn = o as StreamTreeNode;
                if (sn != null)
                {
                    if (visibleSelectedNodes.Contains(sn))
                    {
                        sn.StreamingNode = true;
                    }
                    else
                    {
                        sn.StreamingNode = false;
                    }
                }
            }

            //show active streams
            foreach (StreamTreeNode sn in _hiddenStreamNodes)
            {
                if (sn != null)
                {
                    if (visibleSelectedNodes.Contains(sn))
                    {
                        sn.StreamingNode = true;
                    }
                    else
                    {
                        sn.StreamingNode = false;
                    }
                }
            }

            // Forces a repaint so the changed StreamingNode flags are drawn.
            treeViewStreams.Invalidate();

            _formDirectPlay?.UpdateActiveTreeNodes(visibleSelectedNodes);


            // Runs last, so playback is stopped only after the new visible set has been worked
            // out; an empty list stops all of it.
            SendStopPlaybackForNonActiveStreams(visibleSelectedNodes);
        }

        /// <summary>
        /// Only AnalyticsCVBS and AnalyticsNETWORK have a software version other than a older server version of 2.x.x.x
        /// This calls checks a mid range streams version and returns true if it is playback over an analytics camera.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private bool HasNodeGotAdvancedPlayback(string stream)
        {
            StreamTreeNode treeNode = GetTreeNodeForStream(stream);

            if (treeNode == null || string.IsNullOrEmpty(treeNode.SoftwareVersion))
            {
                return false;
            }

            return (!treeNode.SoftwareVersion.All(ch => ch.Equals('.') || char.IsDigit(ch)));
        }

        /// <summary>
        /// Keeps _streamsThatHavePlaybackStarted in step with what is on screen. Each stream that
        /// is no longer shown gets a stop: a PTZ playback stop for nodes that
        /// HasNodeGotAdvancedPlayback accepts, or a SetPlaybackReqVB20MsgV2 stop request for the
        /// rest. The stream is then dropped from the list.
        /// </summary>
        private void SendStopPlaybackForNonActiveStreams(List<StreamTreeNode> streamNodes)
        {
            //kill any property streams
            if (streamNodes == null || streamNodes.Count == 0)
            {
                // With no visible nodes every started stream is stopped, and the whole list is
                // cleared after the loop rather than item by item.
                lock (_streamsThatHavePlaybackStarted)
                {
                    for (int pos = 0; pos < _streamsThatHavePlaybackStarted.Count; pos++)
                    {
                        string stream = _streamsThatHavePlaybackStarted[pos];

                        if (HasNodeGotAdvancedPlayback(stream))
                        {
                            OnPtzEvent(PtzCommand.PlayBack, (byte)PlaybackAction.Stop);
                        }
                        else
                        {
                            SendMessage(new Melledor.StreamingServer.Comms.Common.VB20.SetPlaybackReqVB20MsgV2(stream,
                                                                                                               Melledor.
                                                                                                                   StreamingServer
                                                                                                                   .Comms
                                                                                                                   .
                                                                                                                   Common.
                                                                                                                   VB20.
                                                                                                                   PlaybackMode.
                                                                                                                   Stop)); 
                        }
                    }
                                                                                                                              
                    _streamsThatHavePlaybackStarted.Clear();
                }

                return;
            }

            //kill any property streams
            lock (_streamsThatHavePlaybackStarted)
            {
                //send stop reqs for streams that are no long visible
                for (int pos = _streamsThatHavePlaybackStarted.Count - 1; pos > -1; pos--)
                {
                    string stream = _streamsThatHavePlaybackStarted[pos];

                    //look to see if stream is still visible
                    bool found = false;

                    foreach (var streamNode in streamNodes)
                    {
                        // Streams are matched on the node's Source string against the stored
                        // stream name.
                        if (streamNode.Source == stream)
                        {
                            found = true;
                            break;
                        }
                    }

                    //if its not visible then send the server a stop request for the stream
                    if (!found)
                    {
                        if (HasNodeGotAdvancedPlayback(stream))
                        {
                            OnPtzEvent(PtzCommand.PlayBack, (byte)PlaybackAction.Stop);
                        }
                        else
                        {
                            SendMessage(new Melledor.StreamingServer.Comms.Common.VB20.SetPlaybackReqVB20MsgV2(stream,
                                                                                                               Melledor.
                                                                                                                   StreamingServer
                                                                                                                   .Comms
                                                                                                                   .
                                                                                                                   Common.
                                                                                                                   VB20.
                                                                                                                   PlaybackMode.
                                                                                                                   Stop));
                        }

                        // RemoveAt runs only while pos is still a valid index of the list.
                        if (pos <= _streamsThatHavePlaybackStarted.Count - 1)
                        {
                            _streamsThatHavePlaybackStarted.RemoveAt(pos);
                        }
                    }
                }
            }
        }

        private void PtzControl_SliderSpeedChange(object sender, SliderSpeedEventArgs e)
        {
            // The lock keeps the additional screen list from being changed, for example by
            // AdditionalScreen_Closing, while every panel gets the new PTZ speed.
            lock (_additionalScreensLock)
            {
                multiVideoPanel.SetPTZSpeed(e.Speed);

                foreach (FormAdditionalScreen additionalScreen in _additionalScreens)
                {
                    additionalScreen.MultiVideoPanel.SetPTZSpeed(e.Speed);
                }
            }
        }

        private void _downloadAndPlay_Timer_Elapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_downloadAndPlay_Timer_Elapsed(_downloadAndPlay_Timer_Elapsed), new object[] { sender, e });
                return;
            }

            // The timer stops itself on its first tick, and the pending download-and-play fields
            // are reset to empty strings and -1.
            _downloadAndPlay_Timer.Stop();
            _downloadAndPlay_Stream = "";
            _downloadAndPlay_Source = "";
            _downloadAndPlay_Description = "";
            _downloadAndPlay_PreviousMinutes = -1;
        }

        private void _checkLatencyTimer_Elapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_checkLatencyTimer_Elapsed(_checkLatencyTimer_Elapsed), new object[] { sender, e });
                return;
            }

            // The flag is worked out under the lock, but the message box is shown after the lock
            // is released.
            bool showLatencyWarning = false;

            lock (_additionalScreensLock)
            {
                // The label shows "-" unless a tree node is selected and a panel was last
                // selected, in which case it shows that panel's selected player latency in
                // milliseconds.
                TreeNode selectedNode = treeViewStreams.SelectedNode;

                if (selectedNode == null)
                {
                    labelNodeLatency.Text = "-";
                }
                else
                {
                    if (_lastMultiPannelSelected == null)
                    {
                        labelNodeLatency.Text = "-";
                    }
                    else
                    {
                        labelNodeLatency.Text = _lastMultiPannelSelected.SelectedPlayerLatencyMS + "ms";
                    }
                }
                
                // Any panel, main or additional, whose greatest latency is above
                // MajorLatencyWarning raises the warning; the main panel is checked first and the
                // loop stops at the first match.
                int latLimit = Program.LocalSettings.MajorLatencyWarning;

                //if the main multipanel has latency above the trial off then tell the user
                if (multiVideoPanel.GreatestLatencyForControl() > latLimit)
                {
                    showLatencyWarning = true;
                }
                else
                {
                    //are any of the windows latency to high?
                    foreach (FormAdditionalScreen form in _additionalScreens)
                    {
                        if (form.MultiVideoPanel.GreatestLatencyForControl() > latLimit)
                        {
                            showLatencyWarning = true;
                            break;
                        }
                    }
                }
            }
            
            // The warning is shown once while latency stays high and is armed again only after a
            // tick with no panel over the limit.
            if (showLatencyWarning && !_latencyTooGreatMessageBeenShown)
            {
                _latencyTooGreatMessageBeenShown = true;
                // The timer is turned off while the modal box is open and back on after it closes.
                _checkLatencyTimer.Enabled = false;
                MyMessageBoxForm.Show(this, Properties.Resources.Not_enough_bandwidth, Properties.Resources.Network_Conjestion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _checkLatencyTimer.Enabled = true;
            }
            else if (!showLatencyWarning)
            {
                _latencyTooGreatMessageBeenShown = false;
            }

            // The cog shows when the licence has expired or expires in less than 30 days; for
            // example, an expiry date 29 days from now shows it and 31 days from now does not.
            bool showCog = Globals.LicenceExpireDate - DateTime.Now < new TimeSpan(30, 0, 0, 0);

            if (Globals.LicenceExpired | showCog)
            {
                toolTipMainForm.SetToolTip(bmpServer, string.Format("{0}: {1}", Properties.Resources.Server_Server_Licence_Expires, Globals.LicenceExpireDate.ToShortDateString()));
                bmpServer.Visible = true;

                // _serverBlueCog flips on each tick, so the icon switches between the plain and
                // the red image and appears to flash.
                if (!_serverBlueCog)
                {
                    bmpServer.BackgroundImage = Properties.Resources.stream_and_cog;
                    _serverBlueCog = true;
                }
                else
                {
                    bmpServer.BackgroundImage = Properties.Resources.stream_and_cog_red;
                    _serverBlueCog = false;
                }
            }
            else
            {
                bmpServer.Visible = false;
            }
        }

        private void UpdateLatencyPeriods()
        {
            lock (_additionalScreensLock)
            {
                // The main panel and every additional panel get the same InitialLatencyWarning
                // period; the timer above compares against the separate MajorLatencyWarning value.
                multiVideoPanel.SetLatencyPeriod(Program.LocalSettings.InitialLatencyWarning);

                foreach (FormAdditionalScreen additionalScreen in _additionalScreens)
                {
                    additionalScreen.MultiVideoPanel.SetLatencyPeriod(Program.LocalSettings.InitialLatencyWarning);
                }
            }
        }

        private void Splitter1_Paint(object sender, PaintEventArgs e)
        {
            // Draws a vertical dotted line (2 pixels on, 3 off) at x = 1 down the full height of
            // the splitter.
            if (!(sender is Splitter splitter))
            {
                return;
            }

            var pen = new Pen(Globals.Colours_Gray_Level_3) { Width = 1, DashCap = System.Drawing.Drawing2D.DashCap.Flat, DashPattern = new float[] { 2, 3 } };

            e.Graphics.DrawLine(pen, 1, 0, 1, splitter.Height);
        }
        
        private void SplitContainerFat_Paint(object sender, PaintEventArgs e)
        {
            var splitContainer = sender as SplitContainer;

            if (splitContainer == null)
            {
                return;
            }

            var pen = new Pen(Globals.Colours_Gray_Level_3) { Width = 1, DashCap = System.Drawing.Drawing2D.DashCap.Flat, DashPattern = new float[] { 2, 3 } };

            if (splitContainer.Orientation == Orientation.Horizontal)
            {
                // The dotted line runs through the middle of the splitter bar; for example, with
                // SplitterDistance 200 and SplitterWidth 6 it is drawn at 203, because integer
                // division gives 6 / 2 = 3.
                e.Graphics.DrawLine(pen, 0, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2, splitContainer.Width, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2);
            }
            else
            {
                // With vertical orientation the same middle offset is used as an x position and
                // the line runs top to bottom.
                e.Graphics.DrawLine(pen, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2, 0, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2, splitContainer.Height);
            }
        }

        private void SplitContainer1_Paint(object sender, PaintEventArgs e)
        {
            var splitContainer = sender as SplitContainer;

            if (splitContainer == null)
            {
                return;
            }

            // Same drawing as SplitContainerFat_Paint: a dotted line through the middle of the
            // splitter bar, across or down depending on orientation.
            var pen = new Pen(Globals.Colours_Gray_Level_3) { Width = 1, DashCap = System.Drawing.Drawing2D.DashCap.Flat, DashPattern = new float[] { 2, 3 } };

            if (splitContainer.Orientation == Orientation.Horizontal)
            {
                e.Graphics.DrawLine(pen, 0, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2, splitContainer.Width, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2);
            }
            else
            {
                e.Graphics.DrawLine(pen, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2, 0, splitContainer.SplitterDistance + splitContainer.SplitterWidth / 2, splitContainer.Height);
            }
        }
        
        private void _sortTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes the timer act as a one-shot, so each start gives a single sort.
            _sortTimer.Stop();
            DoTimerSort();
        }
        
        private void DoTimerSort()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_DoTimerSort(DoTimerSort));
                return;
            }

            // The scroll position and the selection are taken before sorting, because Sort
            // rebuilds the node order and can move both.
            System.Drawing.Point scrollPoint = GetTreeViewScrollPos(treeViewStreams);
            TreeNode selectedNode = treeViewStreams.SelectedNode;
                    
            treeViewStreams.BeginUpdate();
            treeViewStreams.Sort();

            treeViewStreams.EndUpdate();
            treeViewStreams.BeginUpdate();

            SetTreeViewScrollPos(treeViewStreams, scrollPoint, true);

            //we need to use the SendMessage version here as the SetScroll method does not work for TreeViews
            const int SB_THUMBPOSITION = 4;
            int dWordY = scrollPoint.Y;
            dWordY <<= 16;
            int lParam = SB_THUMBPOSITION | dWordY;
            // Builds the lParam by hand: the thumb position goes in the high word and
            // SB_THUMBPOSITION (4) in the low word. For example, Y = 10 gives 10 << 16 = 655360,
            // and 655360 | 4 = 655364.
            SendMessage(treeViewStreams.Handle, WM_VSCROLL, lParam, null);

            //3.5.17 - This prevents sorting from actually selecting the node, which was a nasty surprise for the user!

            _ignoreNodeSelection = true;

            // The selection is put back only if the sort changed it, and _ignoreNodeSelection is
            // raised around the change so code that checks it can tell this apart from a user
            // selection.
            if (treeViewStreams.SelectedNode != selectedNode)
            {
                treeViewStreams.SelectedNode = selectedNode;
            }
            
            _ignoreNodeSelection = false;

            treeViewStreams.EndUpdate();
        }
        
        public int MakeLParam(int LoWord, int HiWord)
        {
            // The shift binds tighter than the mask, and the mask binds tighter than the OR, so
            // the result is (HiWord << 16) | (LoWord & 0xffff); for example, MakeLParam(5, 3) =
            // 0x30005 = 196613.
            return HiWord << 16 | LoWord & 0xffff;
        }

        private System.Drawing.Point GetTreeViewScrollPos(TreeView treeView)
        {
            // Returns the native horizontal and vertical scroll positions as X and Y.
            return new System.Drawing.Point(GetScrollPos(treeView.Handle, SB_HORZ), GetScrollPos(treeView.Handle, SB_VERT));
        }

        private void SetTreeViewScrollPos(TreeView treeView, System.Drawing.Point scrollPosition, bool redraw)
        {
            SetScrollPos(treeView.Handle, SB_HORZ, scrollPosition.X, redraw);
            SetScrollPos(treeView.Handle, SB_VERT, scrollPosition.Y, redraw);
        }

        private Image GetGrayscaleImage(Image image)
        {
            // The clone gives a canvas with the source's size and format. The disabled-style
            // drawing is then painted over it at 0,0. Graphics.FromImage throws for indexed pixel
            // formats, so the source must not use one.
            var newImage = (Image)image.Clone();

            using (Graphics graphics = Graphics.FromImage(newImage))
            {
                System.Windows.Forms.ControlPaint.DrawImageDisabled(graphics, image, 0, 0, Color.Transparent);
            }

            return newImage;
        }

        private DataRow GenerateEventDataRow(DataTable dataTable, bool isLive, DateTime eventTime, Melledor.StreamingServer.Comms.Common.VB20.TriggeredEventTypes eventType, string streamName, string source, string information, string data, TimeSpan localOffsetToUTC, int dayLightSavingOffset, string eventTypeDesc, DateTime eventTimeInCurrentTimeZone, string infoDataDisplay, object tag, string sourceDesc)
        {
            // A null table gives null. Otherwise the row is created but not added, so the caller
            // must add it. The column-name indexer throws if any of the named columns is missing
            // from the table.
            if (dataTable == null)
            {
                return null;
            }

            DataRow row = dataTable.NewRow();

            row["IsLive"] = isLive;
            row["EventTime"] = eventTime;
            row["EventType"] = eventType;
            row["StreamName"] = streamName;
            row["Source"] = source;
            row["SourceDesc"] = sourceDesc;
            row["Information"] = information;
            row["Data"] = data;
            row["LocalOffsetToUTC"] = localOffsetToUTC;
            row["DayLightSavingOffset"] = dayLightSavingOffset;
            row["EventTypeDesc"] = eventTypeDesc;
            row["EventTimeInCurrentTimeZone"] = eventTimeInCurrentTimeZone;
            row["InfoDataDisplay"] = infoDataDisplay; 
            row["Tag"] = tag;

            return row;
        }

        //3.6.111 - now fires when the form is initiaed and then activated
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The DebugShowLocalTime setting makes the current-time-zone columns visible in the
            // live events, video, JPEG and GPS grids.
            if (Program.LocalSettings.DebugShowLocalTime)
            {
                _isUIDebug = true;

                dataGridViewLiveEvents.Columns["EventTimeInCurrentTimeZone"].Visible = true;
                dataGridViewVideoFiles.Columns["LocalTime"].Visible = true;
                dataGridViewJpgFiles.Columns["TimeInCurrentTimeZoneJPEG"].Visible = true;
                dataGridViewGPSFiles.Columns["TimeInCurrentTimeZoneGPS"].Visible = true;
            }

            // Raised for the length of the load and lowered on its last line.
            _isInFormLoadOrClose = true;

            _alertsSystem = new AlertsSystem(this);


            //get the curernt servers settings or create one
            lock (_additionalScreensLock)
            {
                bool foundServerSettings = false;

                //look for them
                foreach (ServerSetting ss in Program.LocalSettings.ServerSettings)
                {
                    if (ss.Host == _connectionProfile.Host && ss.Port == _connectionProfile.StreamPort && ss.User == _connectionProfile.Username)
                    {
                        _serverSettings = ss;
                        foundServerSettings = true;
                        break;
                    }
                }

                //if we didnt find the server settings then make some
                if (!foundServerSettings)
                {
                    // When there is no match, a new entry is created for this connection and added
                    // to the local settings list, so later reads of _serverSettings never find it
                    // null.
                    _serverSettings = new ServerSetting(_connectionProfile.Host, (int)_connectionProfile.StreamPort, _connectionProfile.Username);
                    Program.LocalSettings.ServerSettings.Add(_serverSettings);
                }
            }

            cmbSelectedCamera.CheckStateChanged += CmbSelectedCamera_CheckStateChanged;

            // Every PTZ control variant is placed where the standard PTZ control sits, so
            // whichever one is shown takes the same spot.
            canonMEControl1.Location = sonicPtzControl1.Location =
                ixnotroPtzControl1.Location = basicPtzControl.Location = ptzControl.Location;
            
            Icon = Branding.Resources.app;

            UpdateMainWindowText();

            // The quick-find handlers are called directly with nulls so their filters are applied
            // once before any text is typed.
            txbQuickFindEncoder_TextChanged(null, null);
            txbQuickSearchEvents_TextChanged(null, null);
            
            ResetPermissions();
            SwitchApplication();

            UpdatePtzUI(multiVideoPanel);

            SetPtzLockButton();

            // The live events table gets one column for each public property of DisplayEventData,
            // plus an object-typed Tag column. GenerateEventDataRow fills this Tag column.
            foreach (System.Reflection.PropertyInfo propInfo in typeof(DisplayEventData).GetProperties())
            {
                _alarmLiveEvents.Columns.Add(new DataColumn(propInfo.Name, propInfo.PropertyType));
            }
            
            _alarmLiveEvents.Columns.Add(new DataColumn("Tag", typeof(object)));

            bindingSourceLiveEvents.DataSource = new DataView(_alarmLiveEvents);
            // Detached first: Mono binds the columns only when the grid is given a new source, and the
            // designer gave it this one before it held a list.
            dataGridViewLiveEvents.DataSource = null;
            dataGridViewLiveEvents.DataSource = bindingSourceLiveEvents;
            // The timeline gets the same binding source as the grid, so both show the same
            // filtered and sorted view of the live events.
            controlEventsTimeline.SetBindingSource(bindingSourceLiveEvents, false, true);

            // The historic events table is built the same way as the live one, so rows have the
            // same shape in both.
            foreach (System.Reflection.PropertyInfo propInfo in typeof(DisplayEventData).GetProperties())
            {
                _historicEvents.Columns.Add(new DataColumn(propInfo.Name, propInfo.PropertyType));
            }

            _historicEvents.Columns.Add(new DataColumn("Tag", typeof(object)));

            bindingSourceEventHistory.DataSource = new DataView(_historicEvents);
            
            //3.6.15 - make sure the datafile display has been set
            toolStripComboDataFileVideoPlaySpeed.Items.AddRange(new object[]
            {
                "x1", "x2", "x4", "x8"
            });
            // Starts at x1 playback speed.
            toolStripComboDataFileVideoPlaySpeed.SelectedIndex = 0;

            // The map menu shows only when a non-empty map system is set.
            mapToolStripMenuItem.Visible = Program.LocalSettings.MapSystem != null && Program.LocalSettings.MapSystem.Length > 0;

            bool setUIFormDetails = false;

            // The saved main window layout is used only if its rectangle is still visible on one
            // of the screens, so a window saved on a monitor that has since been removed is not
            // placed off screen.
            if (!DesignMode && IsVisibleOnAnyScreen(new Rectangle(_serverSettings.MainScreen.Location, _serverSettings.MainScreen.SizeOfWindow)))
            {
                _lastWindowState = _serverSettings.MainScreen.WindowState;

                //set up the main form
                Location = _serverSettings.MainScreen.Location;
                Size = _serverSettings.MainScreen.SizeOfWindow;
                SetBoarderStyleOnCurrentStyle(_serverSettings.MainScreen.WindowState);
                WindowState = _serverSettings.MainScreen.WindowState;
                multiVideoPanel.IndexOfSingleDisplay = _serverSettings.MainScreen.IndexOfSingleDisplay;
                multiVideoPanel.DisplayModeLast = _serverSettings.MainScreen.DisplayModeLast;
                multiVideoPanel.DisplayMode = _serverSettings.MainScreen.DisplayMode;
                setUIFormDetails = true;
            }


            // A saved minimized state is not applied here, so this block never opens the window
            // minimized.
            if (_serverSettings.MainScreen.WindowState != FormWindowState.Minimized)
            {
                SetBoarderStyleOnCurrentStyle(_serverSettings.MainScreen.WindowState);
                WindowState = _serverSettings.MainScreen.WindowState;
            }

            //restore splitter positions
            if (setUIFormDetails)
            {
                // Zero or negative saved splitter values are skipped, leaving the designer
                // positions.
                if (_serverSettings.MainScreen.HorizontalSplitterPos > 0)
                {
                    splitContainer1.SplitterDistance = _serverSettings.MainScreen.HorizontalSplitterPos;
                }

                if (_serverSettings.MainScreen.VerticalSplitterPos > 0)
                {
                    splitContainer1.Width = _serverSettings.MainScreen.VerticalSplitterPos;
                }

                //5.0 restore event recording file view splitter position
                if (_serverSettings.MainScreen.EventRecordingSplitterPos > 0)
                {
                    splitContainerMultiViewEvents.SplitterDistance = _serverSettings.MainScreen.EventRecordingSplitterPos;
                }
            }

            // Called with nulls to apply the UI for the tab that is selected at start.
            tabControlMain_SelectedIndexChanged(null, null);

            //6.0 set up alarm timeouts
            _alertsSystem.HighlightVideoOnAlert = Program.LocalSettings.Alarms_HighlightVideoOnAlert;

            // The alert system's configuration is loaded after its highlight option is set.
            _alertsSystem.LoadUsersConfiguration();

            timerLicenceCheck.Enabled = true;

            labelUnavailable.Visible = false;
            
            timerSendKeepAlive.Enabled = true;

            //3.6.93 - since we already have messages queued up we need to initialise the lastmessage to now to stop the connection check warning happening
            _lastMessageReceived = DateTime.Now;

            timerCheckConnection.Enabled = true;
            
            //6.0.1 - renamed this to something that is more useful
            _applicationStartTimeUTC = DateTime.UtcNow;

            //first process any messages that were received 
            foreach (var message in _connectionContext.ReceivedMessages)
            {
                try
                {
                    ProcessMessage(message.GetAsBytes(), _connectionContext);
                }
                catch
                {
                }
            }

            if (_connectionContext != null)
            {
                // The asynchronous read starts only after the backlog is handled. It reads into
                // the header buffer or the message buffer, depending on Header, starting at Offset
                // and asking only for the bytes still missing. For example, an 8-byte header with
                // Offset 3 asks for 5 bytes. EndRead handles the completion.
                _connectionContext.Stream.BeginRead(_connectionContext.Header ? _connectionContext.HeaderBytes : _connectionContext.MessageBytes, _connectionContext.Offset, _connectionContext.Header ? _connectionContext.HeaderBytes.Length - _connectionContext.Offset : _connectionContext.MessageBytes.Length - _connectionContext.Offset, EndRead, _connectionContext);
            }

            if (!DesignMode && Program.LocalSettings.JoystickUse)
            {
                // The joystick is set up with the saved dead zone, zoom direction and interval,
                // and only then started.
                joystickControl.DeadZonePercent = Program.LocalSettings.JoystickDeadZonePercent;
                joystickControl.ReverseZoom = Program.LocalSettings.JoystickReverseZoom;
                joystickControl.Interval = Program.LocalSettings.JoystickInterval;
                joystickControl.Start();
            }

            //add in the ptz menu to the panel if not there
            splitter1_SplitterMoved(null, null);

            // The saved jump periods in seconds are cast straight to the enum, so each enum value
            // is taken as a number of seconds.
            _playbackJumpBackPeriod = (enPlaybackJumpPeriod)Program.LocalSettings.PlaybackJumpBackPeriodSeconds;
            _playbackJumpForwardPeriod = (enPlaybackJumpPeriod)Program.LocalSettings.PlaybackJumpForwardPeriodSeconds;

            //4.0
            SetupInitialToolTips();

            // The first sort is by status, in the direction held in _sortTreeStatusAscending, and
            // the flag records that the tree is not sorted by text.
            treeViewStreams.TreeViewNodeSorter = new NodeStatusSorter(_sortTreeStatusAscending);
            treeViewStreams.Sort();
            _sortTreeLastSortByText = false;

            //4.0 - work out the kbps rate
            long bitsPerSecondPerPanel = CalculateBitRateForSoftwareDecode();
            multiVideoPanel.SetSoftwareDecodeBitrateForThread(bitsPerSecondPerPanel);
            
            foreach (string url in _serverSettings.MainScreen.PlayerUrls)
            {
                // Each saved URL is reopened in the next free window of the main panel.
                multiVideoPanel.OpenInAvailableWindow(url, true);
            }

             //4.2.1 to get the border right
            V264Player.Controls.DisplayMode lastMode = multiVideoPanel.DisplayModeLast;
            // Setting DisplayMode to itself redraws the layout, and DisplayModeLast is saved
            // before and set back after because that assignment can overwrite it.
            multiVideoPanel.DisplayMode = multiVideoPanel.DisplayMode;
            multiVideoPanel.DisplayModeLast = lastMode;

            multiVideoPanel.SetPTZSpeed(ptzControl.Speed);

            // Additional screens open only after the main panel has its streams, PTZ speed and bit
            // rate.
            OpenAdditionalScreens();

            UpdateLatencyPeriods();

            //7.2.3
            StartPlaybackFromHtmlArgs();

            //set the settings for live events
            controlEventsTimeline.Settings = Program.LocalSettings.EventSettings;

            _checkLatencyTimer.Enabled = true;

            UpdateEventBasedControls(false);

            //3.6.8
            int splitterPos = splitContainerMultiViewEvents.Height - MAX_EVENT_TIMELINE_HEIGHT - 7;
            splitContainerMultiViewEvents.SplitterDistance = splitterPos;

            // The live events timer is started while _latestLiveEvents is locked.
            lock (_latestLiveEvents)
            {
                _processLiveEventsTimer.Start();
            }

            lock (Globals.InitialFormBeingActivatedLock)
            {
                // Cleared under the same lock the topmost timer uses.
                Globals.InitialFormBeingActivated = null;
            }

            BringToFront();
            // The cleanup and initial event timers start last, so their handlers run against a
            // fully loaded form.
            _formActivatedCleanupTimer.Start();

            _initalUpdateOfEventsTimer.Start();

            _isInFormLoadOrClose = false;
        }
        
        private void _initalUpdateOfEventsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stops itself, so the column sizing runs once after load.
            _initalUpdateOfEventsTimer.Stop();
            UpdateInitialEventsListSize();
        }
        
        private void UpdateInitialEventsListSize()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_UpdateInitialEventsListSize(UpdateInitialEventsListSize));
                return;
            }
            
            try
            {
                // Setting Fill and then None sizes the Data column once to fill the grid and then
                // keeps that width. A failure, for example a missing column, is ignored.
                dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
            catch
            {
            }
        }

        private List<StreamTreeNode> GetVisibleAndHiddenStreamNodes()
        {
            var allStreamNodes = new List<StreamTreeNode>();

            // Adds each top-level tree node followed by every hidden node; a top-level node that
            // is not a StreamTreeNode is added as null.
            foreach (var node in treeViewStreams.Nodes)
            {
                allStreamNodes.Add(node as StreamTreeNode);
            }

            allStreamNodes.AddRange(_hiddenStreamNodes);

            return allStreamNodes;
        }

        private List<DeviceStreamNamePair> GetAllStreamIds()
        {
            List<StreamTreeNode> streamNodes = GetVisibleAndHiddenStreamNodes();

            List<DeviceStreamNamePair> ret = null;

            // Returns null, not an empty list, when there are no nodes; otherwise returns one
            // device, name and GPS location entry for each node.
            if (streamNodes != null && streamNodes.Count > 0)
            {
                ret = new List<DeviceStreamNamePair>();

                foreach (var node in streamNodes)
                {
                    ret.Add(new DeviceStreamNamePair(node.Device, node.Text, node.GpsLocation));
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Start playing back a stream that was passed in as an arg from the browser
        /// </summary>
        private void StartPlaybackFromHtmlArgs()
        {
            // Runs once: the browser arguments are cleared at the end whether or not a stream was
            // found or started.
            if (_htmlStartArgs != null)
            {
                //first find the stream in the tree
                foreach (var node in GetVisibleAndHiddenStreamNodes())
                {
                    // Stream names are compared without regard to case, and only the first
                    // matching node is used.
                    if (node.Text.ToLower() == _htmlStartArgs.Stream.ToLower())
                    {
                        bool ok = StartPlayback(node, _htmlStartArgs.LocalTime, (byte)_htmlStartArgs.Camera);

                        //7.2.7 if the video is not playing then do so until the start fires, it should hit this too.
                        if (!ok)
                        {
                            // If playback did not start, the stream is opened in the first window
                            // and playback is tried once more; if that also fails, nothing is
                            // highlighted and sync playback is not started.
                            string streamUrl = CreateStreamUrl(node);

                            multiVideoPanel.OpenInFirstWindow(streamUrl);

                            ok = StartPlayback(node, _htmlStartArgs.LocalTime, (byte)_htmlStartArgs.Camera);
                        }

                        if (!ok)
                        {
                            break;
                        }

                        multiVideoPanel.Highlight(CreateStreamUrl(node));

                        // After the main stream starts, the streams synced to it are started at
                        // the same local time.
                        StartPlaybackForSyncStreams(_htmlStartArgs.LocalTime);
                        break;
                    }
                }

                //reset allow repaly
                _htmlStartArgs = null;
            }
        }
        
        private void SetupInitialToolTips()
        {
        }

        private void OpenAdditionalScreens()
        {
            lock (_additionalScreensLock)
            {
                //4.0 - work out the kbps rate
                long bitsPerSecondPerPanel = CalculateBitRateForSoftwareDecode();

                // One form is made for each saved screen entry. It is added to the list before
                // Show, so handlers reached while it shows can already find it. It gets the main
                // panel's PTZ speed and decode bit rate.
                foreach (AdditionalScreenInfo asi in _serverSettings.AdditionalScreensInfo)
                {
                    var form = new FormAdditionalScreen(asi, this, _connectionContext);
                    _additionalScreens.Add(form);
                    form.MultiVideoPanel.SetPTZSpeed(ptzControl.Speed);
                    form.MultiVideoPanel.SetSoftwareDecodeBitrateForThread(bitsPerSecondPerPanel);
                    form.Show();
                }
            }
        }

        private void OpenMapsFromServerSettings()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_OpenMapsFromServerSettings(OpenMapsFromServerSettings));
                return;
            }

            // Runs on the UI thread under the additional screens lock. Each saved map entry opens
            // a multi-map form, which is stored under the entry's ID and owned by this form.
            lock (_additionalScreensLock)
            {
                var gpsLocations = GetGpsLocationOfStreams();

                // ToList takes a copy, so the saved entries are walked from a snapshot rather than
                // from the live collection.
                foreach (var info in _serverSettings.MapInfos.ToList())
                {
                    var formMapMulti = new FormMapMulti(gpsLocations, true, info, false, this, GetAllStreamIds());
                    _formMaps.Add(info.ID, formMapMulti);
                    // As an owned top-level form, each map stays above the main form and closes
                    // with it; FormClosed is hooked so this form is told when a map closes.
                    formMapMulti.Owner = this;
                    formMapMulti.TopLevel = true;
                    formMapMulti.FormClosed += FormMap_FormClosed;

                    formMapMulti.Show();
                }
            }
        }

        public void AdditionalScreen_Closing(FormAdditionalScreen form)
        {
            lock (_additionalScreensLock)
            {
                // A null form is ignored; otherwise the form is removed from the list and the
                // window layout is saved while the lock is held.
                if (form == null)
                {
                    return;
                }

                _additionalScreens.Remove(form);

                StoreMainWindowAndAdditionalDisplayParameters();
            }

            // The active node refresh runs after the lock is released and, with the form gone, no
            // longer counts that screen's streams.
            UpdateActiveTreeNodes();
        }
    }
}
