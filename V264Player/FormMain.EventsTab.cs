/*
 * Runs the events tab of the main form: switching between live, filtered live and historic event
 * views, quick search, downloading selected events, drawing presets, and starting direct playback
 * at a chosen time. Each view-mode handler sets _liveHistoricStatus while holding the
 * _latestLiveEvents lock, binds the grid and the timeline to the matching binding source,
 * refreshes the event controls, and then restyles the mode buttons through SetEventMenuCheck.
 * DirectPlay fills the shared _formDirectPlay window from the selected tree node and the camera
 * combo box. That window then calls DoDirectPlayback, which starts playback on the selected stream
 * and then on any sync streams at the same instant.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.IO;

using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.VB20;

using LibVLCSharp.Shared;

using V264Player.Controls;
using V264Player.Alerts;


namespace V264Player
{
    /// <summary>
    /// Main form of application.
    /// It is single instance connection to single Melledor server.
    /// </summary>
    partial class FormMain :
        Form,
        IMessageSender,
        IAlertCallbacks,
        IAdditionalWindowFunctions,
        IMapWindowFunctions,
        ISendToClientFromForm,
        IFormDirectPlay,
        IEventsTimeLineCallbacks
    {
        #region Drawing       
        /// <summary>
        /// Finds the tree view node of the stream shown in the selected part of the given multiview panel.
        /// </summary>
        /// <param name="mvp"></param>
        protected StreamTreeNode GetTreeViewNodeFromSelectedPannel(MultiVideoPanel mvp)
        {
            // Gives null when the selected URL is empty or is not an absolute URI. Otherwise the
            // stream is looked up by its Source.
            Uri uriResult;
            if ((string.IsNullOrEmpty(mvp.SelectedURL) == false)
                && Uri.TryCreate(mvp.SelectedURL, UriKind.Absolute, out uriResult))
            {
                string toFind = Uri.UnescapeDataString(uriResult.PathAndQuery.StartsWith("/") ? uriResult.PathAndQuery.Substring(1) : uriResult.PathAndQuery);
                return (FindStreamTreeNode(FindStreamBy.Source, toFind));
            }
            else
                return null;
        }

        #endregion


        
        #region Events Tab

        #region Menu Events
        void btnEventsMenu_Click(object sender, EventArgs e)
        {
            // The point is relative to the button, so the menu opens at the button's right edge,
            // level with its top.
            contextEvents.Show(btnEventsMenu, new Point(btnEventsMenu.Width, 0));
        }
        void txbQuickSearchEvents_TextChanged(object sender, EventArgs e)
        {
            // The icon shows a cross while there is text to clear, and a magnifier when the box is
            // empty.
            if (txbQuickSearchEvents.Text.Length > 0)
            {
                bntQuickSearchEvents.BackgroundImage = global::V264Player.Properties.Resources.cross;
            }
            else
            {
                bntQuickSearchEvents.BackgroundImage = global::V264Player.Properties.Resources.magnifier_small;
            }

            // The list and the event controls are refreshed on every keystroke so the quick-search
            // filter applies at once.
            UpdateUILiveEvents();
            UpdateEventBasedControls(false);
        }

        void bntQuickSearchEvents_Click(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged when the box was not already empty, which
            // restores the magnifier icon and refreshes the list.
            txbQuickSearchEvents.Text = "";
        }
        #endregion

        #region Drawing

        public void DownloadSelectedEvent()
        {
            // Public entry point that reuses the button handler, passing null sender and
            // arguments.
            btnEventsDownload_Click(null, null);
        }
        void btnEventsDownload_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from the current grid selection on each call, so no earlier
            // selection carries over.
            _selectedEventRows.Clear();

            foreach (DataGridViewRow row in dataGridViewLiveEvents.SelectedRows)
            {
                DataRow dr = ((DataRowView)row.DataBoundItem).Row;
                // The last column of each bound row is expected to hold the DisplayEventData. The
                // "as" cast yields null for any other value, and that null is still added.
                DisplayEventData eventAndMessage = dr.ItemArray[(dr.ItemArray.Length - 1)] as DisplayEventData;
                _selectedEventRows.Add(eventAndMessage);
            }
            // Hands over to the download menu handler, called with null arguments as if from a
            // menu click.
            downloadToolStripMenuItem_Click(null, null);
        }
        public void DoDirectPlayback(FormDirectPlay sender)
        {
            if (sender == null)
                return;
            // A call from another thread is re-posted to the UI thread with BeginInvoke and
            // returns at once, so the work below only runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Del_DoDirectPlayback(DoDirectPlayback), new object[] { sender });
                return;
            }

            // Playback needs a selected stream node. Without one, nothing happens.
            StreamTreeNode stn = treeViewStreams.SelectedNode as StreamTreeNode;
            if (stn == null)
                return;

            // The hours, minutes and seconds are added to CurrentDay, not set on it, so any time
            // of day already in CurrentDay is included. From midnight, with Hours 14, Minutes 5
            // and Seconds 30, the result is 14:05:30 of that day.
            DateTime setDay = sender.CurrentDay;
            setDay = (setDay.AddHours(sender.Hours));
            setDay = (setDay.AddMinutes(sender.Minutes));
            setDay = (setDay.AddSeconds(sender.Seconds));

            // CameraIndex counts from zero while playback inputs count from one, so index 0 asks
            // for input 1. The value is cast to a byte.
            int intendedInput = sender.CameraIndex + 1;
            StartPlayback(stn, setDay, ((Byte)intendedInput), (Byte)PlaybackMode.OneFrame, (byte)1);

            // The selected stream starts first, then the sync streams are sent the same setDay, so
            // all of them start at one instant.
            UpdateDirectPlayDependingOnRecording();
            StartPlaybackForSyncStreams(setDay);
        }

        void StartPlaybackForSyncStreams(DateTime curr)
        {
            // Only runs when syncing is switched on in the direct-play window. Each sync stream is
            // asked to play from its own currently selected input.
            if (_formDirectPlay.SyncStreams)
            {
                foreach (StreamTreeNode stn in _formDirectPlay.SyncStreamsToUse)
                {
                    string url = CreateStreamUrl(stn);
                    List<StreamInput> inputs = GetStreamInputs(url);
                    int activeInput = GetActiveInput(inputs);
                    // Uses the same OneFrame mode and instant as the main stream; an active input
                    // of 0 is sent when the stream has no selected input.
                    SetPlaybackReqVB20MsgV2 spbt = new SetPlaybackReqVB20MsgV2(stn.Source
                                                                               , PlaybackMode.OneFrame
                                                                               , curr
                                                                               , ((Byte)activeInput)
                                                                               , (byte)1
                                                                               , 1);

                    // The stream is marked as in playback only when the message was sent
                    // successfully.
                    if (SendMessage(spbt))
                    {
                        SetStreamInPlayback(stn.Source);
                    }
                }
            }
        }

        List<StreamInput> GetStreamInputs(string url)
        {
            // Searches the main multiview panel first, then each additional screen, and the first
            // non-null list wins.
            List<StreamInput> lsi = multiVideoPanel.GetStreamInputs(url);
            if (lsi != null)
                return lsi;

            // The additional-screens collection is only walked while holding
            // _additionalScreensLock.
            lock (_additionalScreensLock)
            {
                foreach (FormAdditionalScreen fas in _additionalScreens)
                {
                    lsi = fas.MultiVideoPanel.GetStreamInputs(url);
                    if (lsi != null)
                        return lsi;
                }
            }
            // Falls back to an empty list, so callers never receive null.
            return new List<StreamInput>();
        }

        int GetActiveInput(List<StreamInput> streamInputs)
        {
            // Returns the Id of the first input marked Selected. An empty list, or one with
            // nothing selected, gives 0.
            foreach (StreamInput si in streamInputs)
            {
                if (si.Selected)
                    return si.Id;
            }
            return 0;
        }

        void DirectPlay()
        {
            StreamTreeNode stn = treeViewStreams.SelectedNode as StreamTreeNode;

            // An offline or missing stream only changes the window when it is already visible: the
            // header shows why, the camera list is emptied, and the method returns. When the
            // window is hidden, the code carries on and opens it with the values below.
            if ((stn == null) || (stn.Online == false))
            {
                // Whilst not online, need to set visible values to equal
                // - currently selected camera;
                // - current hrs / mins etc.
                if (_formDirectPlay.Visible == true)
                {
                    if (stn == null)
                    {
                        _formDirectPlay.HeaderText = Properties.Resources.No_Selected_Stream;
                    }
                    else
                    {
                        _formDirectPlay.HeaderText = string.Format("{0}: {1}", stn.Text, Properties.Resources.Not_Online);
                    }
                    _formDirectPlay.Cameras = new List<string>();
                    _formDirectPlay.SelectedCamera = "";
                    _formDirectPlay.ReInitialise();
                    return;
                }
            }
            _formDirectPlay.HeaderText = stn?.Text;
            _formDirectPlay.UpdateSelectedTreeNode(stn);
            List<string> newCameras = new List<string>();
            // Only CheckComboBoxItem entries are copied, by their Text. Any other items are
            // skipped.
            foreach (var inputItems in cmbSelectedCamera.Items)
            {
                CheckComboBoxItem ccbi = (inputItems as CheckComboBoxItem);
                if (ccbi != null)
                    newCameras.Add(ccbi.Text);
            }
            // Stays empty when the combo box has no selection.
            string selectedCamera = string.Empty;
            CheckComboBoxItem sel = cmbSelectedCamera.SelectedItem as CheckComboBoxItem;
            if (sel != null)
                selectedCamera = sel.Text;
            _formDirectPlay.Cameras = newCameras;
            _formDirectPlay.SelectedCamera = selectedCamera;

            // The time fields are reset to now only when the window is being opened, so a time the
            // user has already entered survives while the window stays visible.
            if (_formDirectPlay.Visible == false)
            {
                DateTime now = DateTime.Now;
                _formDirectPlay.Hours = now.Hour;
                _formDirectPlay.Minutes = now.Minute;
                _formDirectPlay.Seconds = now.Second;
                _formDirectPlay.CurrentDay = now;
            }

            // Called after all cameras and time values have been assigned.
            _formDirectPlay.ReInitialise();

            // Centres the window over the main form. With the main form at X 100 and width 1000,
            // and the window 400 wide, X becomes 100 + 500 − 200 = 400.
            if (_formDirectPlay.Visible == false)
            {
                // Can't believe this isn't a way to recentre a (sizeable) form
                _formDirectPlay.Location = new Point(
                    Location.X + (Width / 2) - (_formDirectPlay.Width / 2),
                    Location.Y + (Height / 2) - (_formDirectPlay.Height / 2)
                    );
                _formDirectPlay.Show();
            }
        }

        #endregion

        #region Others

        void ScrollEventsToTop()
        {
            try
            {
                // An empty grid has no row 0 to scroll to.
                if (dataGridViewLiveEvents.Rows.Count > 0)
                {
                    dataGridViewLiveEvents.FirstDisplayedScrollingRowIndex = 0;
                    dataGridViewLiveEvents.Update();
                }
            }
            catch { }//catch invalid index
        }

        bool IsAnyEventsSelected()
        {
            // Selection is judged by the timeline control, not by the grid rows.
            return controlEventsTimeline.GetSelectedEvents().Count > 0;
        }

        #endregion
        #endregion

        
        #region Events Events
        void eventsPannel_Click(object sender, EventArgs e)
        {
            // Clicking empty space in the events panel clears the event selection.
            UnselectAllEvents();
        }
        void btnAddNewPreset_Click(object sender, EventArgs e)
        {
            // The dialog is modal, owned by this form and kept on top.
            FormAddPreset faEdit = new FormAddPreset();
            faEdit.Owner = this;
            faEdit.TopMost = true;
            if (faEdit.ShowDialog() == DialogResult.OK)
            {
                // The entered description is stored as a preset on the last selected multiview
                // panel. Nothing happens when no panel has been selected.
                _lastMultiPannelSelected?.SetPreset(faEdit.Description);
            }
        }
        void btnDeleteNewPreset_Click(object sender, EventArgs e)
        {
            SinglePreset si = cmbPresets.SelectedItem as SinglePreset;
            if (si == null)
                return;

            // Deletion needs OK on a warning box that names the preset.
            DialogResult dr = MyMessageBoxForm.Show(this, Properties.Resources.Delete_Preset + string.Format(" \"{0}\"?", si.Name),
                Properties.Resources.Delete_Preset, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.OK)
            {
                _lastMultiPannelSelected?.DeletePreset(si);
            }
        }

        void cmbPresets_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cbo = sender as ComboBox;

            // A highlighted item in the drop-down list gets the selection blue, while the edit
            // portion of the box keeps the normal background even when selected.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                {
                    e.Graphics.FillRectangle(new SolidBrush(cmbPresets.BackColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(Globals.Colours_Selected_Blue), e.Bounds);
                }
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(cmbPresets.BackColor), e.Bounds);
            }

            // An index of -1, or any index outside the items, means there is no item to show, so
            // the "select preset" prompt is drawn instead.
            if ((e.Index > -1) && (e.Index < cbo.Items.Count))
            {
                Color brushCol = Globals.Colours_OffsetWhite;
                // Text is near-white only for the highlighted item in the open list. Everything
                // else uses off-white.
                if (((e.State & DrawItemState.Selected) == DrawItemState.Selected) && ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit))
                {
                    brushCol = Globals.Colours_NearWhite;
                }
                e.Graphics.DrawString(cbo.Items[e.Index].ToString(), e.Font, new SolidBrush(brushCol), new Point(e.Bounds.X, e.Bounds.Y));
            }
            else
            {
                e.Graphics.DrawString(Properties.Resources.Select_Preset_dotdot, e.Font, new SolidBrush(Globals.Colours_OffsetWhite), new Point(e.Bounds.X, e.Bounds.Y));
            }
        }

        void dataGridViewLiveEvents_SelectionChanged(object sender, EventArgs e)
        {
            // Only an empty selection changes anything here. The event-based controls are then
            // refreshed, passing false.
            if (IsAnyEventsSelected() == false)
            {
                UpdateEventBasedControls(false);
            }
        }
        void btnTest_Click(object sender, EventArgs e)
        {
            // Builds a diagnostic summary of grid rows, timeline rows, the requested, loaded and
            // visible time ranges, alarm rows and the active filter, shown in one message box.
            string txt = "Number of selected events: " + dataGridViewLiveEvents.SelectedRows.Count.ToString();
            txt += "\r\n";
            txt += "Number of rows: " + dataGridViewLiveEvents.Rows.Count.ToString();
            txt += "\r\n";
            txt += "Number of timeline events: " + controlEventsTimeline.DataSourceRows.ToString();
            txt += string.Format("\r\nLive reques s:{0} e:{1}", controlEventsTimeline.LiveEvents_StartRequest, controlEventsTimeline.LiveEvents_EndRequest);
            txt += string.Format("\r\nEvents data s:{0} e:{1}", controlEventsTimeline.DataStartTime, controlEventsTimeline.DataEndTime);
            txt += string.Format("\r\nEvents view s:{0} e:{1}", controlEventsTimeline.ViewStartTime, controlEventsTimeline.ViewEndTime);
            txt += "\r\nNumber of alarm live events: " + _alarmLiveEvents.Rows.Count.ToString();
            txt += "\r\nBinding source: " + bindingSourceLiveEvents.Filter;
            MyMessageBoxForm.Show(this, txt, "*", MessageBoxButtons.OK);
        }

        #endregion

        #region Drawing
        void SetEventForEncoderStreamsButton()
        {
        }
        /// <summary>
        /// Styles the three mode buttons: the active mode gets a green icon and the timeline's
        /// paused background colour, and the others get blue icons and gray level 2. The dark theme
        /// only swaps the live button's icon variant.
        /// </summary>
        void SetEventMenuCheck()
        {
            // The highlight colour comes from the timeline, so the buttons match its paused
            // colour.
            Color back = controlEventsTimeline.GetBackgroundColourForPaused();
            switch (_liveHistoricStatus)
            {
                case enLiveHistoricStatus.live:
                    if (Globals.IsDarkTheme)
                    {
                        radioLiveEvents.BackgroundImage = global::V264Player.Properties.Resources.live_events_green_dark;
                        radioLiveEventsWithFilter.BackgroundImage = global::V264Player.Properties.Resources.live_events_blue_filter;
                        radioHistoricEvents.BackgroundImage = global::V264Player.Properties.Resources.historic_events_blue;
                    }
                    else
                    {
                        radioLiveEvents.BackgroundImage = global::V264Player.Properties.Resources.live_events_green;
                        radioLiveEventsWithFilter.BackgroundImage = global::V264Player.Properties.Resources.live_events_blue_filter;
                        radioHistoricEvents.BackgroundImage = global::V264Player.Properties.Resources.historic_events_blue;
                    }
                    radioLiveEvents.FlatAppearance.CheckedBackColor = back;
                    radioLiveEventsPannel.BackColor = back;
                    radioLiveEventsWithFilterPannel.BackColor = radioHistoricEventsPannel.BackColor 
                        = Globals.Colours_Gray_Level_2;
                    radioLiveEvents.BackColor = Globals.Colours_Gray_Level_2;
                    break;
                // Filtered live is shown as live plus filter, so the live panel is highlighted
                // along with the filter panel.
                case enLiveHistoricStatus.liveWithFilter:
                    if (Globals.IsDarkTheme)
                    {
                        radioLiveEvents.BackgroundImage = global::V264Player.Properties.Resources.live_events_green_dark;
                        radioLiveEventsWithFilter.BackgroundImage = global::V264Player.Properties.Resources.live_events_green_filter;
                        radioHistoricEvents.BackgroundImage = global::V264Player.Properties.Resources.historic_events_blue;
                    }
                    else
                    {
                        radioLiveEvents.BackgroundImage = global::V264Player.Properties.Resources.live_events_green;
                        radioLiveEventsWithFilter.BackgroundImage = global::V264Player.Properties.Resources.live_events_green_filter;
                        radioHistoricEvents.BackgroundImage = global::V264Player.Properties.Resources.historic_events_blue;
                    }
                    radioLiveEvents.BackColor = back;
                    radioLiveEventsWithFilter.FlatAppearance.CheckedBackColor = back;
                    radioLiveEventsPannel.BackColor = radioLiveEventsWithFilterPannel.BackColor = back;
                    radioHistoricEventsPannel.BackColor = Globals.Colours_Gray_Level_2;
                    break;
                case enLiveHistoricStatus.historic:
                    if (Globals.IsDarkTheme)
                    {
                        radioLiveEvents.BackgroundImage = global::V264Player.Properties.Resources.live_events_blue_dark;
                        radioLiveEventsWithFilter.BackgroundImage = global::V264Player.Properties.Resources.live_events_blue_filter;
                        radioHistoricEvents.BackgroundImage = global::V264Player.Properties.Resources.historic_events_green;
                    }
                    else
                    {
                        radioLiveEvents.BackgroundImage = global::V264Player.Properties.Resources.live_events_blue;
                        radioLiveEventsWithFilter.BackgroundImage = global::V264Player.Properties.Resources.live_events_blue_filter;
                        radioHistoricEvents.BackgroundImage = global::V264Player.Properties.Resources.historic_events_green;
                    }
                    radioLiveEvents.BackColor = Globals.Colours_Gray_Level_2;
                    radioLiveEventsPannel.BackColor = radioLiveEventsWithFilterPannel.BackColor = Globals.Colours_Gray_Level_2;
                    radioHistoricEvents.FlatAppearance.CheckedBackColor = back;
                    radioHistoricEventsPannel.BackColor = back;
                    break;
            }
        }
        #endregion

        public void SetUpdateOfDatagrid(bool updateOn)
        {
            // False detaches the grid from its data. The binding sources keep their rows, so
            // passing true later shows them again.
            if (updateOn == false)
            {
                dataGridViewLiveEvents.DataSource = null;
                return;
            }

            // Changed DataSources to maintain contents
            if ((_liveHistoricStatus == enLiveHistoricStatus.live) || (_liveHistoricStatus == enLiveHistoricStatus.liveWithFilter))
            {
                dataGridViewLiveEvents.DataSource = bindingSourceLiveEvents;
            }
            else
            {
                dataGridViewLiveEvents.DataSource = bindingSourceEventHistory;
            }

            UpdateUILiveEvents();
        }
        void contextEventsMenuLiveEvents_Click(object sender, EventArgs e)
        {
            // Captured before the mode changes. Coming from filtered live keeps the current
            // selection and passes false to the timeline; coming from any other mode clears the
            // selection and scrolls to the top.
            bool filter = _liveHistoricStatus == enLiveHistoricStatus.liveWithFilter;
            // The mode change and rebinding happen while holding the _latestLiveEvents lock, as
            // one step against any other code that locks that object.
            lock (_latestLiveEvents)
            {
                _liveHistoricStatus = enLiveHistoricStatus.live;
                // Layout is suspended around the source swap so the grid lays itself out once,
                // when ResumeLayout(true) runs.
                dataGridViewLiveEvents.SuspendLayout();
                dataGridViewLiveEvents.DataSource = bindingSourceLiveEvents;
                dataGridViewLiveEvents.ResumeLayout(true);
                controlEventsTimeline.SetBindingSource(bindingSourceLiveEvents, !filter, true);
                UpdateEventBasedControls(true);
                UpdateUILiveEvents();
            }
            if (!filter)
            {
                UnselectAllEvents(); 
                // Scrolls only if nothing is still selected after the unselect.
                if (IsAnyEventsSelected() == false)
                {
                    ScrollEventsToTop();
                }
            }
            SetEventMenuCheck();
        }
        void contextEventsMenuLiveEventsWithFilter_Click(object sender, EventArgs e)
        {
            // Choosing the filter while it is already on switches it off: the mode returns to
            // plain live, the live radio button is checked, and the method returns early.
            if (_liveHistoricStatus == enLiveHistoricStatus.liveWithFilter)
            {
                _liveHistoricStatus = enLiveHistoricStatus.live;
                radioLiveEvents.Checked = true;
                dataGridViewLiveEvents.SuspendLayout();
                dataGridViewLiveEvents.DataSource = bindingSourceLiveEvents;
                dataGridViewLiveEvents.ResumeLayout(true);
                controlEventsTimeline.SetBindingSource(bindingSourceLiveEvents, false, true);
                UpdateEventBasedControls(true);
                UpdateUILiveEvents();
                return;
            }

            // True when coming from plain live, in which case the selection is kept. Coming from
            // historic clears the selection and scrolls to the top.
            bool updateUI = _liveHistoricStatus == enLiveHistoricStatus.live;
            lock (_latestLiveEvents)
            {
                _liveHistoricStatus = enLiveHistoricStatus.liveWithFilter;
                dataGridViewLiveEvents.SuspendLayout();
                dataGridViewLiveEvents.DataSource = bindingSourceLiveEvents;
                dataGridViewLiveEvents.ResumeLayout(true);
                controlEventsTimeline.SetBindingSource(bindingSourceLiveEvents, !updateUI, true);
                UpdateEventBasedControls(true);
                UpdateUILiveEvents();
            }
            if (!updateUI)
            {
                UnselectAllEvents(); 
                if (IsAnyEventsSelected() == false)
                {
                    ScrollEventsToTop();
                }
            }
            SetEventMenuCheck();
        }
        void contextEventsMenuHistoricEvents_Click(object sender, EventArgs e)
        {
            lock (_latestLiveEvents)
            {
                _liveHistoricStatus = enLiveHistoricStatus.historic;
                dataGridViewLiveEvents.SuspendLayout();
                dataGridViewLiveEvents.DataSource = bindingSourceEventHistory;
                dataGridViewLiveEvents.ResumeLayout(true);
                // The timeline is bound to the history source, with the two flags set opposite to
                // the live modes.
                controlEventsTimeline.SetBindingSource(bindingSourceEventHistory, true, false);
                UpdateEventBasedControls(true);
                UpdateUILiveEvents();
                SetEventMenuCheck();
            }
            StreamTreeNode stn = treeViewStreams.SelectedNode as StreamTreeNode;
            // A range request is only offered for an online, selected stream. Otherwise the
            // historic view shows whatever history data is already bound.
            if ((stn != null) && (stn.Online == true))
            {
                FormDateTimeRangeSelector fdtrs = new FormDateTimeRangeSelector("",false, Properties.Resources.historic_events_blue);
                fdtrs.Owner = this;
                fdtrs.TopMost = true;

                // Cancelling leaves the historic view switched on but sends no request.
                if (fdtrs.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                List<TriggeredEventTypes> tets = new List<TriggeredEventTypes>();
                // Sent with an empty event-type list and ushort.MaxValue (65535) as the last
                // argument.
                HistoricEventsReqVB20MsgV1 heReque = new HistoricEventsReqVB20MsgV1(fdtrs.Start, fdtrs.End, tets, stn.Source, ushort.MaxValue);
                // The requested range is stored on the node before the request is sent.
                stn.HistoricEvents_StartRequest = fdtrs.Start;                
                stn.HistoricEvents_EndRequest = fdtrs.End;
                SendMessage(heReque);
            }
        }
        void chooseLocalFilesToPlayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Populate an unknown but valid file
            string sourcePath = "";
            StreamTreeNode stn = treeViewStreams.SelectedNode as StreamTreeNode;
            // With no selected stream, the source part stays empty.
            if (stn != null)
            {
                sourcePath = stn.Source;
            }

            // Builds the downloads folder for this connection profile and stream.
            string filePath = Path.Combine(Globals.GetDownloadsFolder(_connectionContext.ConnectionProfile.Name, sourcePath));
            filePath = Path.Combine(filePath, "noneExisting.zzz");
            
            // A single playback window is reused: it is created once, with a FormClosed handler,
            // and later calls only bring it forward and point it at the folder.
            if (_formPlayback == null)
            {
                _formPlayback = new FormPlayback(filePath);
                _formPlayback.OpenDirectory = true;
                _formPlayback.FormClosed += FormPlayback_FormClosed;
                _formPlayback.Show();
            }
            else
            {
                _formPlayback.BringToFront();
                _formPlayback.OpenDirectoryFromPath(filePath);
            }
        }
        void btnEventsForEncoderStreams_Click(object sender, EventArgs e)
        {
        }
        void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab index 1 is the Events tab, which gets a wider file area.
            if (tabControlMain.SelectedIndex == 1) // Events
            {
                splitContainer1.Width = FILE_TAB_MINIMUM_SIZE;
                
                // Hiding and then showing the camera combo box makes it redraw at its new place.
                cmbSelectedCamera.Hide();
                cmbSelectedCamera.Show();
            }
            else // Play or others
            {
                splitContainer1.Width = splitContainer1.MinimumSize.Width;
            }

            splitContainerMultiViewEvents.Invalidate();
            splitEventsContainer.Invalidate();

            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; // Adjust the scroll bar and auto size the column to fill
            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None; // Adjust the ceiling of the column size back

            // Panel1 is stretched to the full container width before the position below is worked
            // out.
            splitEventsContainer.Panel1.Size = new Size(splitEventsContainer.Width, splitEventsContainer.Panel1.Height);

            // Centres panel2 around the faster-speed button but never lets it overlap the
            // live-alert image. With a panel width of 800 and the button at X 120, xPos is 280;
            // with the alert at X 200 and width 40, widthNeeded is 240, so 280 stands. With the
            // button at X 250, xPos is 150 and is raised to 240.
            int xPos = (splitEventsContainer.Panel1.Size.Width / 2) - btnAdvPlayBk_PlaybackSpeed_Faster_Events.Location.X;

            int widthNeeded = (bmpLiveAlert.Location.X + bmpLiveAlert.Width);
            if (xPos < widthNeeded)
            {
                xPos = widthNeeded;
            }
            panel2.Location = new Point(xPos, panel2.Location.Y);
        }

        #region Events timeline callback
        void controlEventsTimelineHeaderPannel_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the timeline header clears the event selection.
            UnselectAllEvents();
        }
        void panel2_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking panel2 clears the event selection too.
            UnselectAllEvents();
        }


        #endregion
        protected override void Dispose(bool disposing) {
            // Designer components are disposed only on an explicit dispose; the base form is
            // always disposed.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
