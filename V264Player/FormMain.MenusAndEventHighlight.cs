/*
 * Drives the main form's alert highlighting, clears event lists, handles the view and sort menus,
 * and keeps the camera-selection controls in step. HighlightStreamBoarder can be called from any
 * thread and moves itself onto the UI thread. It adds or refreshes an entry in _highLightStreams
 * and enables _highlightEventAlertSystemTimer. Each timer tick calls DoHighLightEvent, which
 * alternates a red and an orange phase on the alert icon, the grid header, tree nodes, video
 * panels and map forms. Entries are cleared once HIGHLIGHT_EVENT_TOTAL_PERIOD_SECONDS pass, unless
 * stream alarms are set to latch. Wherever both locks are held, _highlightLock is taken before
 * _additionalScreensLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using System.Windows.Forms;
using V264Player.Alerts;
using V264Player.Controls;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        /// <summary>
        /// Turns an event source into display text. For camera-relative event types whose source
        /// parses as an integer, it returns the Name of the channel with that Id on the stream
        /// found by name. Otherwise it returns the source unchanged. Example: source "2" and a
        /// channel with Id 2 named "Gate" give "Gate", while source "Gate" fails to parse and is
        /// returned as is.
        /// </summary>
        private string GetSourceDisplayForEvent(string streamName, string source, TriggeredEventTypes eventType)
        {
            try
            {
                // Sources of event types that are not camera-relative are never mapped to a
                // channel name.
                if (IsTriggeredEventTypeRelativeToCamera(eventType) == false)
                {
                    return source;
                }

                int channelId = 1;
                // A non-numeric source is returned untouched; the initial value of channelId only
                // matters if parsing succeeds, which overwrites it.
                if (Int32.TryParse(source, out channelId) == false)
                {
                    return source;
                }


                // The lookup here is by the node's Text, whereas the highlight code below looks
                // streams up by Source.
                var streamNode = FindStreamTreeNode(FormMain.FindStreamBy.Text, streamName);
                if (streamNode != null)
                {
                    var channelStatusList = streamNode.ChannelStatusList;
                    if (channelStatusList != null)
                    {
                        // The first channel with a matching Id wins. If none matches, control
                        // falls through to return the raw source.
                        foreach (var channelStatus in channelStatusList)
                        {
                            if (channelStatus.Id == channelId)
                            {
                                return channelStatus.Name;
                            }
                        }
                    }
                }

                return source;
            }
            catch (Exception)
            {
                // Any failure during the lookup falls back to the raw source, so a display string
                // is always produced.
                return source;
            }

        }
        /// <summary>
        /// The Elapsed handler only delegates; DoHighLightEvent itself moves onto the UI thread
        /// when needed.
        /// </summary>
        private void _highlightEventAlertSystemTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DoHighLightEvent();
        }
        /// <summary>
        /// Runs one flash step. Each call paints either the red phase (mode 0) or the orange phase
        /// (mode 1), then applies expiry. Expiry happens once for all entries when the whole period
        /// since the last alert has passed, and per entry for each one older than the period. Tree
        /// nodes, the main and additional video panels, and every map form receive the same mode.
        /// </summary>
        private void DoHighLightEvent()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without blocking the caller. Everything below
                // touches controls, so it must run on the UI thread.
                BeginInvoke(new Del_DoHighLightEvent(DoHighLightEvent));
                return;
            }

            bmpLiveAlert.Visible = true;
            // The setting is read once per tick, so every stream in this step is treated alike.
            bool highlightVMDPanels = Program.LocalSettings.Alarms_HighlightVideoOnAlert;

            // The flag flips on every call, which produces the flash. When true, the code paints
            // red with mode 0 and sets the flag false; the next tick paints orange with mode 1 and
            // sets it back to true.
            if (_highlightPrimaryBitmap)
            {

                if (Program.LocalSettings.DarkTheme)
                {
                    bmpLiveAlert.BackgroundImage = Properties.Resources.live_events_red_dark;
                }
                else
                {
                    bmpLiveAlert.BackgroundImage = Properties.Resources.live_events_red;
                }

                // The grid header colour is changed only while the live-events view is showing.
                if (IsLiveEvents())
                {
                    dataGridViewLiveEvents.ColumnHeadersDefaultCellStyle.BackColor = Color.Red;
                }

                // _highlightLock guards _highLightStreams, which HighlightStreamBoarder changes at
                // the same time as these ticks run.
                lock (_highlightLock)
                {
                    // Every highlighted stream is collected, including those with no tree node, so
                    // map forms receive the full list.
                    var paintedStreams = new List<string>();

                    for (var index = 0; index < _highLightStreams.Count; index++)
                    {
                        // Streams are matched by Source, which is the last URL segment stored by
                        // HighlightStreamBoarder.
                        var node = FindStreamTreeNode(FindStreamBy.Source, _highLightStreams[index].Stream);
                        if (node != null)
                        {
                            node.HightLightMode = 0;

                            // Video panel borders follow the flash only when
                            // Alarms_HighlightVideoOnAlert is on; the tree node is always updated.
                            if (highlightVMDPanels)
                            {
                                multiVideoPanel.HightLightMode(_highLightStreams[index].Stream, 0);
                                lock (_additionalScreensLock)
                                {
                                    foreach (var additionalScreen in _additionalScreens)
                                    {
                                        additionalScreen.MultiVideoPanel.HightLightMode(_highLightStreams[index].Stream, 0);
                                    }
                                }
                            }
                        }
                        paintedStreams.Add(_highLightStreams[index].Stream);
                    }

                    // _formMaps is read under _additionalScreensLock, the same lock
                    // mapToolStripMenuItem_Click holds when adding to it.
                    lock (_additionalScreensLock)
                    {
                        foreach (var additionalScreenMarker in _formMaps.Values)
                        {
                            additionalScreenMarker.UpdateHighlight(paintedStreams, 0);
                        }
                    }

                }
                // Setting the flag false makes the next tick take the orange branch.
                _highlightPrimaryBitmap = false;
            }
            else
            {
                if (Program.LocalSettings.DarkTheme)
                {
                    bmpLiveAlert.BackgroundImage = Properties.Resources.live_events_orange__dark;
                }
                else
                {
                    bmpLiveAlert.BackgroundImage = Properties.Resources.live_events_orange;
                }

                if (IsLiveEvents())
                {
                    dataGridViewLiveEvents.ColumnHeadersDefaultCellStyle.BackColor = Color.Orange;
                }

                // Same steps as the red branch, but with mode 1.
                lock (_highlightLock)
                {
                    var paintedStreams = new List<string>();
                    for (var index = 0; index < _highLightStreams.Count; index++)
                    {
                        var t = _highLightStreams[index];
                        var node = FindStreamTreeNode(FindStreamBy.Source, t.Stream);
                        if (node != null)
                        {
                            node.HightLightMode = 1;
                            if (highlightVMDPanels)
                            {
                                multiVideoPanel.HightLightMode(t.Stream, 1);
                                lock (_additionalScreensLock)
                                {
                                    foreach (var additionalScreen in _additionalScreens)
                                    {
                                        additionalScreen.MultiVideoPanel.HightLightMode(t.Stream, 1);
                                    }
                                }
                            }
                        }
                        paintedStreams.Add(_highLightStreams[index].Stream);

                    }
                    lock (_additionalScreensLock)
                    {
                        foreach (var additionalScreenMarker in _formMaps.Values)
                        {
                            additionalScreenMarker.UpdateHighlight(paintedStreams, 1);
                        }
                    }

                }
                // Setting the flag true makes the next tick take the red branch again.
                _highlightPrimaryBitmap = true;
            }

            // When latching is on, tree nodes keep their highlight and entries stay in the list
            // after the period ends.
            bool latchStreamAlarm = Program.LocalSettings.Alarms_AlarmsLatchStreamNode;

            // One timestamp serves both expiry checks, so they agree within this tick.
            var currentTime = DateTime.UtcNow;
            // _startOfHighlight is reset by every HighlightStreamBoarder call. Example: with a 10
            // second period and the last alert at 12:00:00, a tick at 12:00:11 clears everything,
            // while any new alert before then postpones this step.
            if (currentTime - _startOfHighlight > new TimeSpan(0, 0, HIGHLIGHT_EVENT_TOTAL_PERIOD_SECONDS))
            {
                // With latching on, the timer is not stopped here.
                if (latchStreamAlarm == false)
                {
                    _highlightEventAlertSystemTimer.Enabled = false;
                }
                // The icon is hidden and the header is reset to neutral gray whether or not
                // latching is on.
                bmpLiveAlert.Visible = false;
                dataGridViewLiveEvents.ColumnHeadersDefaultCellStyle.BackColor = Globals.Colours_Gray_Level_2;
                lock (_highlightLock)
                {
                    var paintedStreams = new List<string>();
                    foreach (var t in _highLightStreams)
                    {

                        var node = FindStreamTreeNode(FindStreamBy.Source, t.Stream);
                        if (node != null)
                        {
                            if (latchStreamAlarm == false)
                            {
                                node.HightLightMode = -1;
                            }
                            // Video panel borders are cleared even when latching is on, and
                            // regardless of the highlight-video setting; only the tree node
                            // honours the latch.
                            multiVideoPanel.HightLightMode(t.Stream, -1);
                            lock (_additionalScreensLock)
                            {
                                foreach (var additionalScreen in _additionalScreens)
                                {
                                    additionalScreen.MultiVideoPanel.HightLightMode(t.Stream, -1);
                                }
                            }
                        }
                        paintedStreams.Add(t.Stream);
                    }
                    // Without latching, the whole list is dropped at once.
                    if (latchStreamAlarm == false)
                    {
                        _highLightStreams.Clear();
                    }

                    // The timer stops once no entries remain. With latching on, a non-empty list
                    // keeps it running, so the next tick paints a phase again.
                    if (_highLightStreams.Count == 0)
                    {
                        _highlightEventAlertSystemTimer.Enabled = false;
                    }

                    // With latching on, map forms keep their highlight.
                    if (latchStreamAlarm == false)
                    {
                        lock (_additionalScreensLock)
                        {
                            foreach (var additionalScreenMarker in _formMaps.Values)
                            {
                                additionalScreenMarker.UpdateHighlight(paintedStreams, -1);
                            }
                        }
                    }

                }
            }

            // Entries also expire one by one even while new alerts keep the overall period open.
            // The loop runs backwards so RemoveAt does not skip elements. Example: with a 10
            // second period, A created at 0s and B at 8s, a tick at 11s removes A and keeps B,
            // because _startOfHighlight is 8s.
            lock (_highlightLock)
            {
                var paintedStreams = new List<string>();
                for (var index = _highLightStreams.Count - 1; index > -1; index--)
                {
                    var t = _highLightStreams[index];
                    if (currentTime - t.CreatedUtc > new TimeSpan(0, 0, HIGHLIGHT_EVENT_TOTAL_PERIOD_SECONDS))
                    {
                        var node = FindStreamTreeNode(FindStreamBy.Source, t.Stream);
                        if (node != null)
                        {
                            if (latchStreamAlarm == false)
                            {
                                node.HightLightMode = -1;
                            }
                            multiVideoPanel.HightLightMode(t.Stream, -1);
                            lock (_additionalScreensLock)
                            {
                                foreach (var additionalScreen in _additionalScreens)
                                {
                                    additionalScreen.MultiVideoPanel.HightLightMode(t.Stream, -1);
                                }
                            }
                        }
                        // Latched entries stay in the list, so the next tick paints them again.
                        if (latchStreamAlarm == false)
                        {
                            _highLightStreams.RemoveAt(index);
                        }
                        paintedStreams.Add(t.Stream);
                    }
                }

                // Without latching, map forms get -1 for the expired streams; with latching on,
                // their markers are left as they are.
                if (latchStreamAlarm == false)
                {
                    lock (_additionalScreensLock)
                    {
                        foreach (var additionalScreenMarker in _formMaps.Values)
                        {
                            additionalScreenMarker.UpdateHighlight(paintedStreams, -1);
                        }
                    }
                }
            }
        }

        public void HighlightStreamBoarder(string streamUrl, bool highlightWindow, bool openWindowIfNotVisible)
        {
            if (InvokeRequired)
            {
                // The arguments are passed through so that the call repeated on the UI thread sees
                // the same values.
                BeginInvoke(new Del_HighlightStreamBoarder(HighlightStreamBoarder), new object[] {streamUrl, highlightWindow, openWindowIfNotVisible});
                return;
            }

            // This resets the overall expiry window that DoHighLightEvent measures against.
            _startOfHighlight = DateTime.UtcNow;


            // Null becomes "". Split always returns at least one element, so strStream ends up as
            // the last segment, or "" for an empty URL.
            var strStream = streamUrl ?? "";
            var streams = strStream.Split('/');
            strStream = "";
            if (streams.Length > 0)
            {
                strStream = streams[streams.Length - 1];
            }

            var startEventTimer = false;
            lock (_highlightLock)
            {
                var found = false;
                // Every entry for the same stream has its timestamp refreshed, and no duplicate is
                // added.
                foreach (var item in _highLightStreams)
                {
                    if (item.Stream == strStream)
                    {
                        item.CreatedUtc = _startOfHighlight;
                        found = true;
                    }
                }
                if (found == false)
                {
                    var hls = new HighlightStream();
                    hls.Stream = strStream;
                    hls.CreatedUtc = _startOfHighlight;
                    _highLightStreams.Add(hls);
                }
            }

            // The previous Enabled state is captured before enabling the timer, so the check below
            // knows whether ticks were already running.
            startEventTimer = _highlightEventAlertSystemTimer.Enabled;
            _highlightEventAlertSystemTimer.Enabled = true;
            // An empty or null URL still records a "" entry and enables the timer. It skips
            // opening a window, the immediate paint and the colour update.
            if ((streamUrl == null) || (streamUrl.Length == 0))
            {
                return;
            }

            // The code first checks whether the URL is playing in the main panel or on any
            // additional screen. Only if it is not playing anywhere does it open the URL: in the
            // main panel when that has a free window, otherwise on the first additional screen
            // with one. If none has a free window, nothing is opened.
            if (openWindowIfNotVisible)
            {
                lock (_additionalScreensLock)
                {
                    var isStreaming = multiVideoPanel.IsStreamingUrl(streamUrl);
                    if (isStreaming == false)
                    {
                        foreach (var additionalScreen in _additionalScreens)
                        {
                            if (additionalScreen.MultiVideoPanel.IsStreamingUrl(streamUrl))
                            {
                                isStreaming = true;
                                break;
                            }
                        }
                    }

                    if (isStreaming == false)
                    {
                        if (multiVideoPanel.HasAvailableWindow())
                        {
                            multiVideoPanel.OpenInAvailableWindow(streamUrl, false);
                        }
                        else
                        {
                            foreach (var additionalScreen in _additionalScreens)
                            {
                                if (additionalScreen.MultiVideoPanel.HasAvailableWindow())
                                {
                                    additionalScreen.MultiVideoPanel.OpenInAvailableWindow(streamUrl, false);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // When the timer was idle, the first phase is painted at once rather than waiting for
            // the first Elapsed.
            if (startEventTimer == false)
            {
                DoHighLightEvent();
            }

            UpdateLiveEventsBackgroundColour();
        }

        /// <summary>
        /// In the live-events view, this removes the selected rows from _alarmLiveEvents locally.
        /// In the history view, it asks for confirmation and sends the selected device a request to
        /// delete events up to the newest selected event time. The local history table is cleared
        /// only if SendMessage returns true.
        /// </summary>
        private void toolStripButtonClearSelectedLiveEvents_Click(object sender, EventArgs e)
        {
            if (IsLiveEvents())
            {
                lock (_latestLiveEvents)
                {
                    DataGridViewSelectedRowCollection datagridViewRows = dataGridViewLiveEvents.SelectedRows;
                    // Returning here also skips the UpdateEventBasedControls call at the end of
                    // the method.
                    if (datagridViewRows == null || datagridViewRows.Count == 0) return;

                    // SuspendLayout is paired with ResumeLayout below, so the grid lays out once
                    // after all removals.
                    dataGridViewLiveEvents.SuspendLayout();

                    // Keep track of all rows to be removed, and remove them after iterating over the selected rows collection.
                    List<DataRow> rowsToBeRemoved = new List<DataRow>();

                    foreach (var viewRow in datagridViewRows)
                    {
                        var dataGridViewRow = viewRow as DataGridViewRow;
                        if (dataGridViewRow != null)
                        {
                            // Only grid rows bound to a DataRowView with a row contribute; any
                            // others are ignored.
                            var dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
                            if (dataRowView != null)
                            {
                                if (dataRowView.Row != null)
                                {
                                    rowsToBeRemoved.Add(dataRowView.Row);
                                }
                            }
                        }
                    }

                    if (rowsToBeRemoved.Count > 0)
                    {
                        foreach (var dataRow in rowsToBeRemoved)
                        {
                            _alarmLiveEvents.Rows.Remove(dataRow);
                        }
                        // AcceptChanges commits every pending change in the table, leaving each
                        // remaining row in the Unchanged state.
                        _alarmLiveEvents.AcceptChanges();
                    }

                    dataGridViewLiveEvents.ResumeLayout(true);
                }
            }
            else
            {
                // The history view acts on the tree's selected node. If that is not a
                // StreamTreeNode, only the final refresh runs.
                var selectedStreamNode = treeViewStreams.SelectedNode as StreamTreeNode;
                if (selectedStreamNode != null)
                {
                    if (MyMessageBoxForm.Show(this, string.Format(Properties.Resources.Are_you_sure_you_want_to_delete_selected_event_entries_from_this_device), Properties.Resources.DeviceEntries, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // This tracks the newest event time across the selection. Example: rows at
                        // 10:00 and 10:05 give 10:05. If no selected row carries DisplayEventData
                        // in its Tag column, DateTime.MinValue is sent.
                        var newestEventForDeletion = DateTime.MinValue;
                        foreach (var selectedRow in dataGridViewLiveEvents.SelectedRows)
                        {
                            var rowView = ((DataGridViewRow) selectedRow).DataBoundItem as DataRowView;
                            if (rowView != null)
                            {
                                var dateEntry = rowView.Row["Tag"] as DisplayEventData;
                                if (dateEntry != null)
                                {
                                    if (dateEntry.EventTime > newestEventForDeletion)
                                    {
                                        newestEventForDeletion = dateEntry.EventTime;
                                    }
                                }
                            }
                        }

                        {
                            // We only support clearing by types, and doing so for all types
                            var types = new List<TriggeredEventTypes>();
                            // The request carries the cutoff time, an empty type list and the
                            // node's Source.
                            var msg = new DeleteTriggeredEventsVB20MsgV1(newestEventForDeletion, types, selectedStreamNode.Source, 22);
                            if (SendMessage(msg))
                            {
                                // After a successful send, the entire bound history table is
                                // cleared, not only the selected rows.
                                var dataTable = (bindingSourceEventHistory.DataSource as DataView)?.Table;
                                if (dataTable != null)
                                {
                                    dataTable.Clear();
                                }
                            }
                        }
                    }
                }
            }

            // Event-dependent controls are refreshed on every path except the early return for an
            // empty selection.
            UpdateEventBasedControls(false);
        }

        /// <summary>
        /// Opens a pinned multi-stream map built from the current GPS locations and stream ids. The
        /// form is registered in _formMaps by its MapInfo ID under _additionalScreensLock, so
        /// DoHighLightEvent's map updates include it.
        /// </summary>
        private void mapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lock (_additionalScreensLock)
            {
                var gpsLocations = GetGpsLocationOfStreams();
                var mapInfo = new MapInfo();
                mapInfo.IsPinned = true;
                var formMapMulti = new FormMapMulti(gpsLocations, true, mapInfo, true, this, GetAllStreamIds());
                _formMaps.Add(mapInfo.ID, formMapMulti);

                // Owner keeps the map above the main form and minimises it along with it.
                // FormClosed is hooked to FormMap_FormClosed before Show.
                formMapMulti.Owner = this;
                formMapMulti.TopLevel = true;
                formMapMulti.FormClosed += FormMap_FormClosed;
                formMapMulti.Show();
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptions();
        }

        /// <summary>
        /// Each layout handler follows the same order: it sets the panel's DisplayMode, stores the
        /// display parameters, then refreshes the tree's active nodes and the live-events UI.
        /// Storing runs after the mode change, so whatever it reads from the panel already reflects
        /// the new layout.
        /// </summary>
        private void singleToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.Single;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        private void GridOneXTwoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.GridOneXTwo;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        private void GridTwoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.GridTwo;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        private void GridFourToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.GridFour;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        private void GridThreeXTwoToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.GridThreeXTwo;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        /// <summary>
        /// The 3x3 item maps to GridNine.
        /// </summary>
        private void x3x3GridToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.GridNine;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        /// <summary>
        /// The 4x3 item maps to GridTwelve.
        /// </summary>
        private void GridFourXThreeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.GridTwelve;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        private void GridSixteenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            multiVideoPanel.DisplayMode = DisplayMode.GridSixteen;
            StoreMainWindowAndAdditionalDisplayParameters();
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        private void showVMDGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The chained assignment toggles the menu check first and then copies the new value to
            // the panel, keeping the two in sync.
            multiVideoPanel.ShowVMDGrid = showVMDGridToolStripMenuItem.Checked = !showVMDGridToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Opens the configured save location through the shell. An empty setting does nothing.
        /// </summary>
        private void openMediaFoldersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var folderName = Program.LocalSettings.SaveLocation;
            if (folderName.Length == 0)
            {
                return;
            }

            // A trailing directory separator is appended when missing, so the shell receives a
            // folder path.
            if (folderName[folderName.Length - 1] != System.IO.Path.DirectorySeparatorChar)
            {
                folderName += System.IO.Path.DirectorySeparatorChar;
            }

            var process = new Process();

            // Configure the process using the StartInfo properties.
            process.StartInfo.FileName = folderName;
            // UseShellExecute with the "open" verb lets the shell handle a folder path rather than
            // launching it as an executable.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.Verb = "open";
            process.Start();
        }

        /// <summary>
        /// When we logout, we do not remove the cookie, we simply return to the logon screen.
        /// </summary>
        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The layout is saved before closing. _isInFormLoadOrClose is set before Close so that
            // handlers running during the close can see it. Setting DialogResult to OK returns
            // that result to a caller that showed this form modally.
            StoreMainWindowAndAdditionalDisplayParameters();
            _isInFormLoadOrClose = true;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnCertificate_Click(object sender, EventArgs e)
        {
            // The certificate dialog appears only when a certificate is held, and it is owned by
            // this window's handle.
            if (_certificate != null)
            {
                X509Certificate2UI.DisplayCertificate(_certificate, Handle);
            }
        }

        /// <summary>
        /// The sort-by-status panel acts as a button: gray level 2 on hover, level 1 at rest, level
        /// 6 while pressed. Mouse up triggers the sort.
        /// </summary>
        private void panelTreeSortStatus_MouseEnter(object sender, System.EventArgs e)
        {
            panelTreeSortStatus.BackColor = Globals.Colours_Gray_Level_2;
        }

        private void panelTreeSortStatus_MouseLeave(object sender, System.EventArgs e)
        {
            panelTreeSortStatus.BackColor = Globals.Colours_Gray_Level_1;
        }

        private void panelTreeSortStatus_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            panelTreeSortStatus.BackColor = Globals.Colours_Gray_Level_6;
        }

        /// <summary>
        /// The sort runs on mouse up, after the pressed colour is replaced by the hover colour.
        /// </summary>
        private void panelTreeSortStatus_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            panelTreeSortStatus.BackColor = Globals.Colours_Gray_Level_2;
            SortTreeView(true);
        }


        private void panelTreeSortName_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            panelTreeSortName.BackColor = Globals.Colours_Gray_Level_6;
        }

        /// <summary>
        /// The label handlers forward to the panel handlers, so the title label behaves as part of
        /// the sort-by-name button.
        /// </summary>
        private void labelEncodersTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            panelTreeSortName_MouseDown(sender, e);
        }

        private void panelTreeSortName_MouseEnter(object sender, System.EventArgs e)
        {
            panelTreeSortName.BackColor = Globals.Colours_Gray_Level_2;
        }
        private void labelEncodersTitle_MouseEnter(object sender, System.EventArgs e)
        {
            panelTreeSortName_MouseEnter(sender, e);
        }


        private void panelTreeSortName_MouseLeave(object sender, System.EventArgs e)
        {
            panelTreeSortName.BackColor = Globals.Colours_Gray_Level_1;
        }

        private void labelEncodersTitle_MouseLeave(object sender, System.EventArgs e)
        {
            panelTreeSortName_MouseLeave(sender, e);
        }

        /// <summary>
        /// Mouse up restores the hover colour and sorts by name.
        /// </summary>
        private void panelTreeSortName_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            panelTreeSortName.BackColor = Globals.Colours_Gray_Level_2;
            SortTreeView(false);
        }
        private void labelEncodersTitle_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            panelTreeSortName_MouseUp(sender, e);
        }


        /// <summary>
        /// Clicking the same criterion twice in a row flips its direction, while switching
        /// criterion reuses that criterion's stored direction. Example: sort by name after a name
        /// sort flips _sortTreeTextAscending; a following sort by status keeps
        /// _sortTreeStatusAscending; sorting by status again flips it.
        /// </summary>
        private void SortTreeView(bool byStatus)
        {
            // BeginUpdate and EndUpdate stop the tree from redrawing during the sort.
            treeViewStreams.BeginUpdate();
            TreeNode selectedNode = treeViewStreams.SelectedNode;
            if (byStatus)
            {
                if (_sortTreeLastSortByText == false)
                {
                    _sortTreeStatusAscending = !_sortTreeStatusAscending;
                }
                _sortTreeLastSortByText = false;
                treeViewStreams.TreeViewNodeSorter = new NodeStatusSorter(_sortTreeStatusAscending);
            }
            else
            {
                if (_sortTreeLastSortByText)
                {
                    _sortTreeTextAscending = !_sortTreeTextAscending;
                }
                _sortTreeLastSortByText = true;
                treeViewStreams.TreeViewNodeSorter = new NodeTextSorter(_sortTreeTextAscending);
            }

            // The tree sorts with the sorter just assigned. The selected node is reassigned if
            // sorting changed the selection, so the user's selection survives.
            treeViewStreams.Sort();
            if (treeViewStreams.SelectedNode != selectedNode)
            {
                treeViewStreams.SelectedNode = selectedNode;
            }
            treeViewStreams.EndUpdate();
        }

        /// <summary>
        /// Chooses the camera combo's tooltip. It is empty when there is no valid item or channel
        /// status. Over the item's image area it reads "Toggle Recording", except for a channel in
        /// recording error, where it is empty. Elsewhere it reads "Select Camera".
        /// </summary>
        private void GenerateAndUpdateCameraSelectionToolTip()
        {
            var index = cmbSelectedCamera.SelectedIndex;
            if (index < 0 || index >= cmbSelectedCamera.Items.Count)
            {
                toolTipMainForm.SetToolTip(cmbSelectedCamera, "");
                return;
            }

            var item = cmbSelectedCamera.Items[index] as CheckComboBoxItem;
            if (item == null)
            {
                toolTipMainForm.SetToolTip(cmbSelectedCamera, "");
                return;
            }

            var p = item.Tag as ChannelInputStatus.MyChannelStatus;
            if (p != null)
            {
                // The text depends on whether the cursor is inside the image bounds reported by
                // the combo.
                var bMouseOverImage = cmbSelectedCamera.CursorWithinImageBounds();
                var strToolTip = "";
                if (bMouseOverImage)
                {
                    strToolTip = Properties.Resources.Toggle_Recording; // "Toggle Recording";
                    if (p.ChannelRecordingStatus == ChannelRecordingStatus.Error)
                    {
                        strToolTip = "";
                    }
                }
                else
                {
                    strToolTip = Properties.Resources.Select_Camera;
                }

                toolTipMainForm.SetToolTip(cmbSelectedCamera, strToolTip);
            }
            else
            {
                toolTipMainForm.SetToolTip(cmbSelectedCamera, "");
            }
        }

        /// <summary>
        /// Sets the direct-play, stop and bookmark buttons, and the direct-play form's start and
        /// resume controls. With no valid selection, only the direct-play buttons show, and only if
        /// the selected tree node is online. A missing item, a missing channel status or a
        /// recording error hides them all. Otherwise they all follow whether the selected stream is
        /// streaming.
        /// </summary>
        private void UpdateDirectPlayDependingOnRecording()
        {
            var anyEvents = false;
            if (IsLiveEvents())
            {
                // The event count comes from whichever binding source the current view uses.
                anyEvents = bindingSourceLiveEvents.Count > 0;
            }
            else
            {
                anyEvents = bindingSourceEventHistory.Count > 0;
            }

            var isStreaming = IsCurrentlySelectedStreamNodeStreaming();
            var index = cmbSelectedCamera.SelectedIndex;
            if (index < 0 || index >= cmbSelectedCamera.Items.Count)
            {
                var streamNodeOnline = false;
                var streamNode = treeViewStreams.SelectedNode as StreamTreeNode;
                if (streamNode != null)
                {
                    streamNodeOnline = streamNode.Online;
                }
                btnAdvPlayBk_DirectPlay_Events.Visible = btnAdvPlayBk_DirectPlay.Visible = streamNodeOnline;
                btnEventsAddBookmark.Visible = btnAdvPlayBk_Stop_Events.Visible = btnAdvPlayBk_Stop.Visible = false;
                // The form's start and resume controls are set from the button visibility just
                // assigned, so the form and the buttons always agree.
                _formDirectPlay.EnableStartStreaming(btnAdvPlayBk_DirectPlay.Visible);
                _formDirectPlay.EnableResumeStream(btnAdvPlayBk_Stop.Visible);
                // Timeline play and download are shown only when the current view has events and
                // the selected event can be played or downloaded.
                controlEventsTimeline.SetPlayEventVisible = anyEvents ? CanWePlayOrDownloadSelectedEvent() : false;
                controlEventsTimeline.SetDownloadEventVisible = anyEvents ? CanWePlayOrDownloadSelectedEvent() : false;
                return;
            }

            var item = cmbSelectedCamera.Items[index] as CheckComboBoxItem;
            if (item == null)
            {
                btnEventsAddBookmark.Visible = btnAdvPlayBk_Stop_Events.Visible = btnAdvPlayBk_Stop.Visible = btnAdvPlayBk_DirectPlay_Events.Visible = btnAdvPlayBk_DirectPlay.Visible = false;
                _formDirectPlay.EnableStartStreaming(btnAdvPlayBk_DirectPlay.Visible);
                _formDirectPlay.EnableResumeStream(btnAdvPlayBk_Stop.Visible);
                controlEventsTimeline.SetPlayEventVisible = anyEvents ? CanWePlayOrDownloadSelectedEvent() : false;
                controlEventsTimeline.SetDownloadEventVisible = anyEvents ? CanWePlayOrDownloadSelectedEvent() : false;
                return;
            }

            var MyChannelStatus = item.Tag as ChannelInputStatus.MyChannelStatus;
            if (MyChannelStatus != null)
            {
                if (MyChannelStatus.ChannelRecordingStatus == ChannelRecordingStatus.Error)
                {
                    btnEventsAddBookmark.Visible = btnAdvPlayBk_Stop_Events.Visible = btnAdvPlayBk_Stop.Visible = false;
                    btnAdvPlayBk_DirectPlay_Events.Visible = btnAdvPlayBk_DirectPlay.Visible = false;
                    _formDirectPlay.EnableStartStreaming(btnAdvPlayBk_DirectPlay.Visible);
                    _formDirectPlay.EnableResumeStream(btnAdvPlayBk_Stop.Visible);
                }
                else
                {
                    // For a channel not in error, all five buttons share the streaming state of
                    // the selected node.
                    btnEventsAddBookmark.Visible = btnAdvPlayBk_Stop_Events.Visible = btnAdvPlayBk_Stop.Visible = btnAdvPlayBk_DirectPlay_Events.Visible = btnAdvPlayBk_DirectPlay.Visible = isStreaming;
                    _formDirectPlay.EnableStartStreaming(btnAdvPlayBk_DirectPlay.Visible);
                    _formDirectPlay.EnableResumeStream(btnAdvPlayBk_Stop.Visible);
                }
            }
            else
            {
                btnEventsAddBookmark.Visible = btnAdvPlayBk_Stop_Events.Visible = btnAdvPlayBk_Stop.Visible = btnAdvPlayBk_DirectPlay_Events.Visible = btnAdvPlayBk_DirectPlay.Visible = false;
                _formDirectPlay.EnableStartStreaming(btnAdvPlayBk_DirectPlay.Visible);
                _formDirectPlay.EnableResumeStream(btnAdvPlayBk_Stop.Visible);
            }
            controlEventsTimeline.SetPlayEventVisible = anyEvents ? CanWePlayOrDownloadSelectedEvent() : false;
            controlEventsTimeline.SetDownloadEventVisible = anyEvents ? CanWePlayOrDownloadSelectedEvent() : false;
        }

        /// <summary>
        /// The tooltip is recomputed on every mouse move, because it changes as the cursor enters
        /// or leaves the image area.
        /// </summary>
        private void cmbSelectedCamera_MouseMove(object sender, MouseEventArgs e)
        {
            GenerateAndUpdateCameraSelectionToolTip();
        }

        /// <summary>
        /// The tooltip and buttons are refreshed first. With a selectable channel, the handler then
        /// releases a pending PTZ unlock request, sends the channel change when allowed, and reruns
        /// direct play if its window is open.
        /// </summary>
        private void cmbSelectedCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            GenerateAndUpdateCameraSelectionToolTip();
            UpdateDirectPlayDependingOnRecording();
            if (cmbSelectedCamera.SelectedItem == null)
            {
                // With nothing selected, the combo shows the "None Available" text and nothing is
                // sent.
                cmbSelectedCamera.Text = Properties.Resources.None_Available; //  "<None Available>";
                return;
            }

            var index = cmbSelectedCamera.SelectedIndex;

            var item = cmbSelectedCamera.Items[index] as CheckComboBoxItem;
            if (item == null)
            {
                return;
            }

            var MyChannelStatus = item.Tag as ChannelInputStatus.MyChannelStatus;
            if (MyChannelStatus == null)
            {
                return;
            }

            // Channels marked not selectable update the tooltip and buttons but send no commands.
            if (MyChannelStatus.Selectable == false)
            {
                return;
            }

            // A panel that has requested a PTZ unlock is sent a PTZ lock before the input is
            // changed.
            if (_lastMultiPannelSelected?.PtzLockStatus == enPtzLockStatus.PTZ_Control_Unlock_Request)
            {
                _lastMultiPannelSelected?.SendPtzLockForSelectedPlayer();
            }

            // The input change reaches the last selected panel only while the combo's
            // ProcessChangeEvent flag is set; the channel Id is cast to int.
            if (cmbSelectedCamera.ProcessChangeEvent)
            {
                _lastMultiPannelSelected?.SendInputChangeCommand((int)MyChannelStatus.Id);
            }

            // Direct play is invoked again only while its window is visible.
            if (_formDirectPlay.Visible)
            {
                DirectPlay();
            }
        }

        /// <summary>
        /// The tooltip is cleared while the list is open and recomputed when it closes.
        /// </summary>
        private void cmbSelectedCamera_DropDown(object sender, EventArgs e)
        {
            toolTipMainForm.SetToolTip(cmbSelectedCamera, "");
        }

        private void cmbSelectedCamera_DropDownClosed(object sender, EventArgs e)
        {
            GenerateAndUpdateCameraSelectionToolTip();
        }

        /// <summary>
        /// Collapses the PTZ container to zero height and swaps the up and down buttons.
        /// </summary>
        private void btnPtzControlContainerUp_Click(object sender, EventArgs e)
        {
            panelPTZcontrolsContainer.Height = 0;
            btnPtzControlContainerUp.Visible = false;
            btnPtzControlContainerDown.Visible = true;
        }

        private void btnPtzControlContainerDown_Click(object sender, EventArgs e)
        {
            // The expanded height is the PTZ controller height plus the cycle panel's current
            // height plus 5 pixels.
            panelPTZcontrolsContainer.Height = PTZ_CONTROLLER_PANNEL_HEIGHT + panelCycle.Height + 5;
            btnPtzControlContainerUp.Visible = true;
            btnPtzControlContainerDown.Visible = false;
        }
    }
}
