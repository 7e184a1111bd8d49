/*
 * Keeps the main window's layout, border style and z-order consistent as it is maximized,
 * restored, snapped, activated or closed, and routes playback, bookmark and live-event commands
 * from its buttons. Window-state changes come from system commands, title-bar or panel
 * double-clicks, menu items or Escape, and go through SetBoarderStyleOnCurrentStyle alongside
 * setting WindowState, mostly with splitContainer1's splitter distance saved and restored around
 * the change. The activation handlers share Globals.InitialFormBeingActivated with the additional
 * screens, under Globals.InitialFormBeingActivatedLock. The first form activated from outside the
 * application claims it and camera movement is blocked; a timer later brings the windows forward
 * and lets cameras move again. Playback buttons send a SetPlaybackControl command to the selected
 * stream and repeat it for each synchronised stream, searching the main video panel before the
 * additional screens.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using Newtonsoft.Json;
using V264Player.Alerts;
using V264Player.Controls;
using V264Player.Properties;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.VB20;
using System.Linq;
using NAudio.Wave;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
     
        #region Splitter Events
        /// <summary>
        /// Re-lays out dependent controls after the splitter moves. It never reads its arguments,
        /// so the resize handler below can call it with nulls.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            btnPtzControlContainerUp.Location = new Point(panelPTZcontrolsContainer.Width - btnPtzControlContainerUp.Width, btnPtzControlContainerUp.Location.Y);

            // The PTZ down button is pinned to the right edge and shifted left by the scrollbar
            // width while a vertical scrollbar shows. For example, a container of 200 with a
            // button of 24 and a scrollbar of 17 gives X 159 instead of 176.
            if (panelPTZsubcontrolsContainer.VerticalScroll.Visible)
            {
                btnPtzControlContainerDown.Location = new Point(panelPTZsubcontrolsContainer.Width - (SystemInformation.VerticalScrollBarWidth + btnPtzControlContainerDown.Width), btnPtzControlContainerDown.Location.Y);
            }
            else
            {
                btnPtzControlContainerDown.Location = new Point(panelPTZsubcontrolsContainer.Width - btnPtzControlContainerDown.Width, btnPtzControlContainerDown.Location.Y);
            }

            cmbSelectedCamera.Invalidate();
            splitContainer1.Invalidate();
            CalculateComboWidth();
            cmbPresets.Invalidate();

            splitContainerMultiViewEvents.Invalidate();
            splitEventsContainer.Invalidate();

            // Switching the Data column to Fill and straight back to None stretches it once to the
            // grid's current width and then fixes that width, so it does not keep tracking later
            // resizes by itself.
            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            // Panel1 is stretched to the full container width before its width is used below.
            splitEventsContainer.Panel1.Size = new Size(splitEventsContainer.Width, splitEventsContainer.Panel1.Height);

            // Places panel2 at half the events panel width minus the faster button's X, but never
            // left of the live alert bitmap's right edge. For example, a width of 800 and a button
            // X of 150 give 250; an alert at X 200 with width 80 raises this to 280.
            int requiredWidth = (splitEventsContainer.Panel1.Size.Width / 2) - btnAdvPlayBk_PlaybackSpeed_Faster_Events.Location.X;
            int minWidth = bmpLiveAlert.Location.X + bmpLiveAlert.Width;
            if (requiredWidth < minWidth)
            {
                requiredWidth = minWidth;
            }

            panel2.Location = new Point(requiredWidth, panel2.Location.Y);
        }
        #endregion Splitter Events

        #region helpers
        /// <summary>
        /// Reads an on/off flag that follows the first NUL character in input, which must not be
        /// null. "cam" has no NUL and "cam\0" has nothing after it, so both give none; "cam\0\0"
        /// gives off and "cam\0x" gives on.
        /// </summary>
        private enAuxillaryValue GetAuxilleryValue(string input)
        {
            int idxOfNull = input.IndexOf('\0');
            if (idxOfNull < 0)
            {
                return enAuxillaryValue.none;
            }
            string restOfString = input.Remove(0, idxOfNull + 1);
            if (String.IsNullOrEmpty(restOfString))
            {
                return enAuxillaryValue.none;
            }
            if (restOfString == "\0")
            {
                return enAuxillaryValue.off;
            }
            return enAuxillaryValue.on;
        }
        #endregion helpers

        #region Panel PTZ controls

        /// <summary>
        /// A size change of the PTZ sub-panel can show or hide its scrollbar, so the splitter
        /// layout is rerun to reposition the buttons.
        /// </summary>
        private void panelPTZsubcontrolsContainer_Resize(object sender, EventArgs e)
        {
            splitter1_SplitterMoved(null, null);
        }
        #endregion Panel PTZ controls

        #region Buttons

        /// <summary>
        /// Returns the window to Normal state. The border style is changed before WindowState, and
        /// the splitter distance captured beforehand is put back afterwards, because both changes
        /// resize the client area and would otherwise move the splitter.
        /// </summary>
        private void minimiseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _wasEventsListVisible = IsShowingEventsList();

            int distance = splitContainer1.SplitterDistance;
            SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
            WindowState = FormWindowState.Normal;
            splitContainer1.SplitterDistance = distance;
        }

        /// <summary>
        /// Intercepts window messages so that maximize and restore go through
        /// SetBoarderStyleOnCurrentStyle. Cases that return skip base.WndProc and so suppress the
        /// default system handling, while cases that break still pass the message on.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int distance = 0;
            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                    // WM_SYSCOMMAND
                    if ((int)m.WParam == SC_MINIMIZE)
                    {
                        _wasEventsListVisible = IsShowingEventsList();
                    }
                    // Maximize and restore are carried out here by setting WindowState directly,
                    // and the return keeps the system from also acting on the command.
                    if ((int)m.WParam == SC_MAXIMIZE)
                    {
                        _wasEventsListVisible = IsShowingEventsList();
                        distance = splitContainer1.SplitterDistance;
                        SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                        WindowState = FormWindowState.Maximized;
                        splitContainer1.SplitterDistance = distance;
                        return;
                    }
                    else if ((int)m.WParam == SC_RESTORE)
                    {
                        _wasEventsListVisible = IsShowingEventsList();
                        distance = splitContainer1.SplitterDistance;
                        SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
                        WindowState = FormWindowState.Normal;
                        splitContainer1.SplitterDistance = distance;
                        return;
                    }
                    else if (m.WParam.ToInt32() == SC_CLOSE)
                    {
                        StoreMainWindowAndAdditionalDisplayParameters();
                        _isInFormLoadOrClose = true;
                    }
                    break;

                // WM_SIZE: WParam 2 is SIZE_MAXIMIZED. It is ignored while the form is loading or
                // closing.
                case 0x0005:
                    //Aero Snap
                    if ((int)m.WParam == 2 && !_isInFormLoadOrClose)
                    {
                        distance = splitContainer1.SplitterDistance;
                        SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                        WindowState = FormWindowState.Maximized;
                        splitContainer1.SplitterDistance = distance;
                        return;
                    }
                    break;

                // Any double click on the non-client area, such as the title bar, maximizes the
                // form even when it is already maximized. The default toggle is suppressed by the
                // return.
                case WM_NCLBUTTONDBLCLK:
                    //WM_NCLBUTTONDBLCLK
                    _wasEventsListVisible = IsShowingEventsList();
                    distance = splitContainer1.SplitterDistance;
                    SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                    WindowState = FormWindowState.Maximized;
                    splitContainer1.SplitterDistance = distance;
                    return;

                default:
                    // 0x4A is WM_COPYDATA. Another process passes start arguments in a
                    // COPYDATASTRUCT; they are parsed from lpData and used to start playback, and
                    // the message then still goes on to base.WndProc.
                    if (m.Msg == 0x4A)
                    {
                        MessageHelper.COPYDATASTRUCT cds = default(MessageHelper.COPYDATASTRUCT);
                        Type t = cds.GetType();
                        cds = (MessageHelper.COPYDATASTRUCT)m.GetLParam(t);
                        _htmlStartArgs = Program.ParseHtmlStartArgs(cds.lpData);
                        StartPlaybackFromHtmlArgs();
                    }
                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Treats the form as snapped when its bounds equal or fully contain the working area of
        /// any screen. For example, a form at (-8,-8) sized 1936x1056 contains a 1920x1040 working
        /// area at (0,0).
        /// </summary>
        private bool IsAreoSnapped()
        {
            Rectangle formRect = new Rectangle(this.Location, this.Size);
            Screen[] allScreens = Screen.AllScreens;
            foreach (var s in allScreens)
            {
                if (s.WorkingArea == formRect || formRect.Contains(s.WorkingArea))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only Maximized is tested, so any other value, including Minimized, takes the Normal
        /// branch with a sizable border and a hidden menu strip.
        /// </summary>
        private void SetBoarderStyleOnCurrentStyle(FormWindowState styleToSet)
        {
            if (styleToSet == FormWindowState.Maximized)
            {
                // A snapped window already fills a screen, so its border and layout are left as
                // they are.
                if (IsAreoSnapped())
                {
                    return;
                }

                // Without a border there is no caption bar, and the menu strip is shown in this
                // state only.
                this.FormBorderStyle = FormBorderStyle.None;

                // The splitter panel starts 2 pixels down and is 1 pixel narrower than the client
                // area, so its bottom still meets the client area's bottom.
                panelSplitterContainer.Location = new System.Drawing.Point(0, 2);
                panelSplitterContainer.Size = new System.Drawing.Size(this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 2);

                menuStrip1.Visible = true;

            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;

                panelSplitterContainer.Location = new System.Drawing.Point(0, 0);
                panelSplitterContainer.Size = new System.Drawing.Size(this.ClientRectangle.Width, this.ClientRectangle.Height);

                menuStrip1.Visible = false;

            }
        }

        /// <summary>
        /// Escape leaves a maximized window. Unlike the other handlers, WindowState is set before
        /// the border style here and the splitter distance is not saved. The key is passed to base
        /// in every case.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    _wasEventsListVisible = IsShowingEventsList();
                    WindowState = FormWindowState.Normal;

                    SetBoarderStyleOnCurrentStyle(WindowState);
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Same close preparation as the SC_CLOSE branch of WndProc, done before Close so that size
        /// messages during shutdown are ignored.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StoreMainWindowAndAdditionalDisplayParameters();
            _isInFormLoadOrClose = true;
            Close();
        }

        /// <summary>
        /// Toggles between maximized and Normal. Any state other than Normal, including Minimized,
        /// goes to Normal.
        /// </summary>
        private void panel2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int distance = splitContainer1.SplitterDistance;

            if (WindowState == FormWindowState.Normal)
            {
                _wasEventsListVisible = IsShowingEventsList();
                SetBoarderStyleOnCurrentStyle(FormWindowState.Maximized);
                WindowState = FormWindowState.Maximized;
                splitContainer1.SplitterDistance = distance;
            }
            else
            {
                _wasEventsListVisible = IsShowingEventsList();
                SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
                WindowState = FormWindowState.Normal;
                splitContainer1.SplitterDistance = distance;
            }
        }
        #endregion

        #region activate / deactivate

        /// <summary>
        /// Stores the result of Globals.ApplicationIsActivated in Globals.IsApplicationTopMost, and
        /// lets the main panel's players move cameras only when that result is true.
        /// </summary>
        private void FormMain_Deactivate(object sender, EventArgs e)
        {
            lock (Globals.InitialFormBeingActivatedLock)
            {
                Globals.IsApplicationTopMost = Globals.ApplicationIsActivated();
                multiVideoPanel.SetPlayersAllowCameraMove(Globals.IsApplicationTopMost);
            }
        }

        /// <summary>
        /// When the application was already top-most, cameras stay movable and the timer is
        /// stopped. Otherwise camera movement is blocked and _formActivatedTimer is started, and
        /// its handler later brings the windows forward.
        /// </summary>
        private void FormMain_Activated(object sender, EventArgs e)
        {
            // The cleanup timer reads this timestamp and releases a claim only once more than a
            // second has passed since the latest activation.
            _lastActivationCleanup = DateTime.Now;

            lock (Globals.InitialFormBeingActivatedLock)
            {
                if (Globals.IsApplicationTopMost)
                {
                    _formActivatedTimer.Enabled = false;

                    multiVideoPanel.SetPlayersAllowCameraMove(true);
                }
                else
                {
                    multiVideoPanel.SetPlayersAllowCameraMove(false);
                    _formActivatedTimer.Enabled = true;

                    // The first form activated from outside claims InitialFormBeingActivated and
                    // returns with the timer still running and cameras still blocked.
                    if (Globals.InitialFormBeingActivated == null)
                    {
                        Globals.InitialFormBeingActivated = this;
                        return;
                    }
                    else if (Globals.InitialFormBeingActivated == this)
                    {
                        Globals.InitialFormBeingActivated = null;
                    }

                    _formActivatedTimer.Enabled = false;
                    multiVideoPanel.SetPlayersAllowCameraMove(true);
                }
            }
        }

        /// <summary>
        /// Releases a claim still held more than one second after the last activation, for example
        /// after an activation at 10.0 s and a tick at 11.5 s. Camera movement is re-enabled on the
        /// main panel and on every additional screen before the claim is cleared.
        /// </summary>
        private void _formActivatedCleanupTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (Globals.InitialFormBeingActivatedLock)
            {
                if (DateTime.Now - _lastActivationCleanup > new TimeSpan(0, 0, 1))
                {
                    if (Globals.InitialFormBeingActivated != null)
                    {
                        multiVideoPanel.SetPlayersAllowCameraMove(true);
                        // As in the other activation handlers, the global activation lock is taken
                        // before _additionalScreensLock; keeping this one order avoids two threads
                        // waiting on each other's lock.
                        lock (_additionalScreensLock)
                        {
                            foreach (var form in _additionalScreens)
                            {
                                form.AllowCameraMove();
                            }
                        }
                        Globals.InitialFormBeingActivated = null;
                    }
                }
            }
        }

        private delegate void Del_formActivatedTimer_Elapsed(object sender, ElapsedEventArgs e);

        /// <summary>
        /// The Elapsed event of a System.Timers timer runs on a pool thread, so the call is
        /// re-posted to the UI thread with BeginInvoke. The timer is disabled first so it does not
        /// fire again while that call waits.
        /// </summary>
        private void _formActivatedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                _formActivatedTimer.Enabled = false;
                this.BeginInvoke(
                    (Del_formActivatedTimer_Elapsed)_formActivatedTimer_Elapsed,
                    sender,
                    e);
                return;
            }

            _formActivatedTimer.Enabled = false;
            _lastActivationCleanup = DateTime.Now;

            lock (Globals.InitialFormBeingActivatedLock)
            {
                // Only the form holding the claim raises the windows, with the additional screens
                // first and the main form last so the main form ends on top. The claim is not
                // cleared here, and because _lastActivationCleanup was just reset, the cleanup
                // timer waits another second.
                if (Globals.InitialFormBeingActivated == this)
                {
                    lock (_additionalScreensLock)
                    {
                        foreach (var form in _additionalScreens)
                        {
                            form.BringToFront();
                        }
                    }
                    
                    this.BringToFront();
                }
            }
            // Cameras become movable again whether or not this form held the claim.
            multiVideoPanel.SetPlayersAllowCameraMove(true);
        }
        private delegate void Del_AdditionalScreen_Activated_ActivationTimerElapsed(FormAdditionalScreen form);
        /// <summary>
        /// Counterpart of the handler above for an additional screen, marshalled to the UI thread
        /// in the same way. If form holds the claim, the other additional screens are raised first,
        /// then the main form, then form itself so that it ends on top.
        /// </summary>
        public void AdditionalScreen_Activated_ActivationTimerElapsed(FormAdditionalScreen form)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                    (Del_AdditionalScreen_Activated_ActivationTimerElapsed)AdditionalScreen_Activated_ActivationTimerElapsed,
                    form);
                return;
            }

            _lastActivationCleanup = DateTime.Now;
            lock (Globals.InitialFormBeingActivatedLock)
            {
                if (Globals.InitialFormBeingActivated == form)
                {
                    lock (_additionalScreensLock)
                    {
                        foreach (var prevForm in _additionalScreens)
                        {
                            if (prevForm != form)
                            {
                                prevForm.BringToFront();
                            }
                        }
                    }
                    this.BringToFront();
                    form.BringToFront();
                }
                // Camera movement on the main panel is re-enabled in either case.
                multiVideoPanel.SetPlayersAllowCameraMove(true);
            }
        }

        /// <summary>
        ///   just record the time we last attempted to activate an additonal screen
        /// </summary>
        public void AdditionalScreen_Activated(FormAdditionalScreen form)
        {
            // Resetting the timestamp postpones the cleanup timer's release of a claim by another
            // second.
            _lastActivationCleanup = DateTime.Now;
        }

        #endregion
        #region mouse events
        /// <summary>
        /// Moves focus to tabControlMain whenever the mouse is released over the split container.
        /// </summary>
        private void splitContainer1_MouseUp(object sender, MouseEventArgs e)
        {
            tabControlMain.Select();
        }
        #endregion mouse events

        #region control events for minipad
        /// <summary>
        /// Opens a map pinned at the selected stream's GPS location. Nothing happens when no stream
        /// node is selected or the node has no location.
        /// </summary>
        private void mapToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            StreamTreeNode node = treeViewStreams.SelectedNode as StreamTreeNode;
            if (node == null || node.GpsLocation == null)
            {
                return;
            }

            CreateSinglePinMapIfRequired(node.Text, node.GpsLocation);
        }

        /// <summary>
        /// Same Normal-state sequence as the minimise menu item: visibility snapshot, border style,
        /// window state, then the splitter distance restored.
        /// </summary>
        private void panelToolPannel_DoubleClick(object sender, EventArgs e)
        {
            _wasEventsListVisible = IsShowingEventsList();

            int distance = splitContainer1.SplitterDistance;
            SetBoarderStyleOnCurrentStyle(FormWindowState.Normal);
            WindowState = FormWindowState.Normal;
            splitContainer1.SplitterDistance = distance;
        }

        /// <summary>
        /// Sends the command to the first player running url, checking the main panel before each
        /// additional screen in order. Only one player receives it, nothing is sent when none runs
        /// it, and the second argument is always 0.
        /// </summary>
        private void SendPtzForSyncStreamUrl(string url, PtzCommand command, byte argument1)
        {
            if (multiVideoPanel.ContainsRunningPlayer(url))
            {
                multiVideoPanel.SendPtzCommand(url, command, argument1, (byte)0);
            }
            else
            {
                lock (_additionalScreensLock)
                {
                    foreach (var form in _additionalScreens)
                    {
                        if (form.MultiVideoPanel.ContainsRunningPlayer(url))
                        {
                            form.MultiVideoPanel.SendPtzCommand(url, command, argument1, (byte)0);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repeats a command on each synchronised stream, but only while sync is on. For
        /// SetPlaybackControl, argument 0x09 calls RemoveStreamInPlayback for the stream's source
        /// and any other argument calls SetStreamInPlayback; for example, rewind's 0x03 takes the
        /// SetStreamInPlayback path.
        /// </summary>
        private void SendPtzForSyncStreamsIfRequired(PtzCommand command, byte argument1)
        {
            if (_formDirectPlay.SyncStreams)
            {
                foreach (StreamTreeNode streamTreeNode in _formDirectPlay.SyncStreamsToUse)
                {
                    string streamUrl = CreateStreamUrl(streamTreeNode);
                    SendPtzForSyncStreamUrl(streamUrl, command, argument1);
                    if (command == PtzCommand.SetPlaybackControl)
                    {
                        if (argument1 == 0x09)
                        {
                            RemoveStreamInPlayback(streamTreeNode.Source);
                        }
                        else
                        {
                            SetStreamInPlayback(streamTreeNode.Source);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The events-tab playback buttons below forward to the main playback handlers with null
        /// arguments, which those handlers do not read.
        /// </summary>
        private void btnAdvPlayBk_StepBack_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_StepBack_MouseDown(null, null);
        }

        private void btnAdvPlayBk_Rewd_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_Rewd_MouseDown(null, null);
        }

        private void btnAdvPlayBk_Rewd_Events_MouseUp(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_Rewd_MouseUp(null, null);
        }

        private void btnAdvPlayBk_Play_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_Play_MouseDown(null, null);
        }

        private void btnAdvPlayBk_PlaybackSpeed_Faster_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown(null, null);
        }

        private void btnAdvPlayBk_PlaybackSpeed_Slower_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown(null, null);
        }

        private void btnAdvPlayBk_FastFwd_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_FastFwd_MouseDown(null, null);
        }

        private void btnAdvPlayBk_FastFwd_Events_MouseUp(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_FastFwd_MouseUp(null, null);
        }

        private void btnAdvPlayBk_StepForward_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_StepForward_MouseDown(null, null);
        }

        private void btnAdvPlayBk_Stop_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_Stop_MouseDown(null, null);
        }

        private void btnAdvPlayBk_DirectPlay_Events_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdvPlayBk_DirectPlay_MouseDown(null, null);
        }

        /// <summary>
        /// These parameterless public methods let other code trigger the same playback actions as
        /// the buttons.
        /// </summary>
        public void AdvPlayBk_Rewd_MouseDown()
        {
            btnAdvPlayBk_Rewd_MouseDown(null, null);
        }

        /// <summary>
        /// Each playback handler sends SetPlaybackControl to the selected stream through OnPtzEvent
        /// and then to every synchronised stream, using the same argument for both.
        /// </summary>
        public void btnAdvPlayBk_Rewd_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x03);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x03);
        }

        public void AdvPlayBk_Rewd_MouseUp()
        {
            btnAdvPlayBk_Rewd_MouseUp(null, null);
        }

        public void btnAdvPlayBk_Rewd_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing rewind sends the same argument, 0x04, as releasing fast forward.
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x04);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x04);
        }

        public void AdvPlayBk_FastFwd_MouseDown()
        {
            btnAdvPlayBk_FastFwd_MouseDown(null, null);
        }

        public void btnAdvPlayBk_FastFwd_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x02);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x02);
        }

        public void AdvPlayBk_FastFwd_MouseUp()
        {
            btnAdvPlayBk_FastFwd_MouseUp(null, null);
        }

        public void btnAdvPlayBk_FastFwd_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x04);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x04);
        }

        public void AdvPlayBk_StepBack_MouseDown()
        {
            btnAdvPlayBk_StepBack_MouseDown(null, null);
        }

        public void btnAdvPlayBk_StepBack_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x08);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x08);
        }

        public void AdvPlayBk_StepForward_MouseDown()
        {
            btnAdvPlayBk_StepForward_MouseDown(null, null);
        }

        public void btnAdvPlayBk_StepForward_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x07);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x07);
        }

        public void AdvPlayBk_Play_MouseDown()
        {
            btnAdvPlayBk_Play_MouseDown(null, null);
        }

        public void btnAdvPlayBk_Play_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x00);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x00);
        }

        public void AdvPlayBk_PlaybackSpeed_Faster_MouseDown()
        {
            btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown(null, null);
        }

        public void btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x05);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x05);
        }

        public void AdvPlayBk_PlaybackSpeed_Slower_MouseDown()
        {
            btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown(null, null);
        }

        public void btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.SetPlaybackControl, 0x06);
            SendPtzForSyncStreamsIfRequired(PtzCommand.SetPlaybackControl, 0x06);
        }

        public void AdvPlayBk_Stop_MouseDown()
        {
            btnAdvPlayBk_Stop_MouseDown(null, null);
        }

        /// <summary>
        /// Stops playback on the selected stream and on each synchronised stream. It then notifies
        /// the direct-play form that normal play has resumed, if that form is visible.
        /// </summary>
        public void btnAdvPlayBk_Stop_MouseDown(object sender, MouseEventArgs e)
        {
            // The selected stream is handled only while it is streaming. Its capabilities come
            // from the last selected multi-view panel, and when none are available StopPlayback is
            // used.
            if (IsCurrentlySelectedStreamNodeStreaming())
            {
                PtzCapabilities ptzCapabilities = null;
                if (_lastMultiPannelSelected != null)
                {
                    ptzCapabilities = _lastMultiPannelSelected.PtzCapabilities;
                }

                // If the camera supports dual playback then dont kill the stream.
                // Instead send a PTZ command to set playback mode to Normal
                if (ptzCapabilities != null && (ptzCapabilities.CapabilityFlags & PtzCapabilityFlags.DUAL_PLAYBACK) > 0)
                {
                    OnPtzEvent(PtzCommand.SetPlaybackControl, 0x09);
                }
                else
                {
                    StopPlayback();
                }
            }

            // For a synchronised stream without dual playback, a normal-mode playback request is
            // sent, and the stream is removed from playback tracking only when SendMessage returns
            // true. The dual-playback branch sends 0x09 directly and does not call
            // RemoveStreamInPlayback.
            if (_formDirectPlay.SyncStreams)
            {
                foreach (StreamTreeNode streamTreeNode in _formDirectPlay.SyncStreamsToUse)
                {
                    string urlToFind = CreateStreamUrl(streamTreeNode);
                    PtzCapabilities ptzCapabilities = GetPtzCapabilities(urlToFind);

                    // If the camera supports dual playback then dont kill the stream.
                    // Instead send a PTZ command to set playback mode to Normal
                    if (ptzCapabilities != null && (ptzCapabilities.CapabilityFlags & PtzCapabilityFlags.DUAL_PLAYBACK) > 0)
                    {
                        SendPtzForSyncStreamUrl(urlToFind, PtzCommand.SetPlaybackControl, 0x09);
                    }
                    else if (SendMessage(new SetPlaybackReqVB20MsgV2(streamTreeNode.Source, Melledor.StreamingServer.Comms.Common.VB20.PlaybackMode.normal)))
                    {
                        RemoveStreamInPlayback(streamTreeNode.Source);
                    }
                }
            }

            if (_formDirectPlay.Visible)
            {
                _formDirectPlay.ResumedNormalPlay();
            }
        }

        /// <summary>
        /// Looks up capabilities for url on the main panel first, then on each additional screen in
        /// order. Returns the first non-null result, or null when no panel has one.
        /// </summary>
        private PtzCapabilities GetPtzCapabilities(string urlToFind)
        {
            PtzCapabilities ptzCapabilities = multiVideoPanel.GetPtzCapabilities(urlToFind);
            if (ptzCapabilities != null)
            {
                return ptzCapabilities;
            }

            lock (_additionalScreensLock)
            {
                foreach (var form in _additionalScreens)
                {
                    ptzCapabilities = form.MultiVideoPanel.GetPtzCapabilities(urlToFind);
                    if (ptzCapabilities != null)
                    {
                        return ptzCapabilities;
                    }
                }
            }
            return null;
        }

        public void AdvPlayBk_DirectPlay_MouseDown()
        {
            btnAdvPlayBk_DirectPlay_MouseDown(null, null);
        }

        private void btnAdvPlayBk_DirectPlay_MouseDown(object sender, MouseEventArgs e)
        {
            DirectPlay();
        }

        private void dataGridViewVideoFiles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            StartVideoFilePlayback();
        }

        private void dataGridViewVideoFiles_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

    
        #endregion Buttons

        #region Bookmarks & Snapshots
        /// <summary>
        /// A null node counts as not streaming. Otherwise the stream URL is checked on the main
        /// panel and then on each additional screen, all under _additionalScreensLock.
        /// </summary>
        private bool CurrentlyStreaming(StreamTreeNode streamTreeNode)
        {
            if (streamTreeNode == null)
            {
                return false;
            }

            lock (_additionalScreensLock)
            {
                string urlToFind = CreateStreamUrl(streamTreeNode);
                if (multiVideoPanel.IsStreamingUrl(urlToFind))
                {
                    return true;
                }

                foreach (var form in _additionalScreens)
                {
                    if (form.MultiVideoPanel.IsStreamingUrl(urlToFind))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion Bookmarks & Snapshots

        #region LiveEvents
        /// <summary>
        /// Adds a bookmark for the selected camera of the selected stream. It does nothing unless
        /// the stream is online and the camera combo item carries a MyChannelStatus tag.
        /// </summary>
        private void toolStripButtonLiveEventAddBookMark_Click(object sender, EventArgs e)
        {
            StreamTreeNode node = treeViewStreams.SelectedNode as StreamTreeNode;
            if (node == null || node.Online == false)
            {
                return;
            }

            CheckComboBoxItem item = cmbSelectedCamera.SelectedItem as CheckComboBoxItem;
            if (item == null)
            {
                return;
            }

            ChannelInputStatus.MyChannelStatus status = item.Tag as ChannelInputStatus.MyChannelStatus;
            if (status == null)
            {
                return;
            }

            // Taken before the dialog opens, so the time stamps computed below measure how long
            // the dialog stayed open.
            DateTime selectionDate = DateTime.Now;
            FormAddBookmark f = new FormAddBookmark();
            f.Owner = this;
            if (CurrentlyStreaming(node))
            {
                // The dialog title is prefixed with the stream name, plus a not-active marker when
                // no panel is streaming it.
                f.Text = $"{node.Text} - " + f.Text;
            }
            else
            {
                f.Text = $"{node.Text} ({Resources.Not_currently_active}) - " + f.Text;
            }
            f.TopMost = true;
            if (DialogResult.OK == f.ShowDialog())
            {
                if (enPlaybackType.selected == f.PlaybackType)
                {
                    int timeStamp;
                    // When a download is requested, the stream, source and description are stored
                    // for the download-and-play timer and the timer is started before the bookmark
                    // is sent.
                    if (f.DoDownload)
                    {
                        string description = _connectionContext.ConnectionProfile.Username + " + Download - " + f.Description;
                        _downloadAndPlay_Stream = node.Text;
                        _downloadAndPlay_Source = status.Id.ToString();
                        _downloadAndPlay_Description = description;
                        _downloadAndPlay_Timer.Start();

                        // Seconds the dialog was open, rounded to the nearest whole second; for
                        // example, 7.6 s gives 8.
                        TimeSpan fileLength = DateTime.Now - selectionDate;
                        timeStamp = (int)Math.Round(fileLength.TotalSeconds);
                        AddBookmarkVB20MsgV1 addBookmarkMsg = new AddBookmarkVB20MsgV1(node.Text, timeStamp, status.Id.ToString(), description, 0);

                        SendMessage(addBookmarkMsg);
                        Application.DoEvents();
                    }
                    else
                    {
                        string description = _connectionContext.ConnectionProfile.Username + " - " + f.Description;
                        TimeSpan fileLength = DateTime.Now - selectionDate;
                        timeStamp = (int)Math.Round(fileLength.TotalSeconds);
                        AddBookmarkVB20MsgV1 addBookmarkMsg = new AddBookmarkVB20MsgV1(node.Text, timeStamp, status.Id.ToString(), description, 0);

                        SendMessage(addBookmarkMsg);
                    }
                }
                else
                {
                    // The last-minutes choice defaults to 3 minutes and is reduced to 1 only for
                    // last1Minute. The bookmark uses time stamp 0, and a download is always
                    // scheduled.
                    _downloadAndPlay_PreviousMinutes = 3;
                    if (f.PlaybackType == enPlaybackType.last1Minute)
                    {
                        _downloadAndPlay_PreviousMinutes = 1;
                    }
                    string description = string.Format(
                        Resources.Format_auto_download_minutes,
                        _connectionContext.ConnectionProfile.Username,
                        _downloadAndPlay_PreviousMinutes);

                    _downloadAndPlay_Stream = node.Text;
                    _downloadAndPlay_Source = status.Id.ToString();
                    _downloadAndPlay_Description = description;
                    _downloadAndPlay_Timer.Start();
                    int timeStamp = 0;
                    AddBookmarkVB20MsgV1 addBookmarkMsg = new AddBookmarkVB20MsgV1(node.Text, timeStamp, status.Id.ToString(), description, 0);

                    SendMessage(addBookmarkMsg);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Lists the stream name and camera number of the selected live event, plus those of events
        /// attached to it in Tag2. Entries in Tag2 that are not EventAndLiveMessage are skipped,
        /// and no selection, or a row without a DisplayEventData tag, gives an empty list.
        /// </summary>
        private List<StreamCameraNumber> HasSelectedLiveEventGotAdditionalAttachedEvents()
        {
            List<StreamCameraNumber> result = new List<StreamCameraNumber>();
            if (dataGridViewLiveEvents.SelectedRows.Count == 0)
            {
                return result;
            }
            DataGridViewRow selectedEventRow = dataGridViewLiveEvents.SelectedRows[0];
            if (selectedEventRow == null)
            {
                return result;
            }

            DataRowView drv = selectedEventRow.DataBoundItem as DataRowView;
            if (drv == null)
            {
                return result;
            }
            DisplayEventData ded = drv.Row["Tag"] as DisplayEventData;
            if (ded == null)
            {
                return result;
            }

            int streamSource = 1;
            // Source is parsed as the camera number; for example, "2" gives 2.
            int.TryParse(ded.Source, out streamSource);
            result.Add(new StreamCameraNumber(ded.StreamName, streamSource));
            if (ded.Tag2 != null)
            {
                var additionalStreamsEventInfo = ded.Tag2 as List<object>;
                if (additionalStreamsEventInfo != null)
                {
                    for (int n = 0; n < additionalStreamsEventInfo.Count; ++n)
                    {
                        EventAndLiveMessage eventAndLiveMsg = additionalStreamsEventInfo[n] as EventAndLiveMessage;
                        if (eventAndLiveMsg != null)
                        {
                            streamSource = 1;
                            int.TryParse(eventAndLiveMsg.DED.Source, out streamSource);
                            result.Add(new StreamCameraNumber(eventAndLiveMsg.DED.StreamName, streamSource));
                        }
                    }
                }
            }

            // Ordered by StreamCameraNumber's own comparison.
            result.Sort();
            return result;
        }

        /// <summary>
        /// The clicked menu item's text is used as the name of the stream to play.
        /// </summary>
        private void PlayEvent_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi == null)
            {
                return;
            }

            string stream = tsmi.Text;
            StartPlayLiveEventPlayback(stream);
        }

        /// <summary>
        /// A right click while live events are shown collects the stream names of the selected
        /// event and its attached events, dropping the camera numbers, and shows a play menu built
        /// from them.
        /// </summary>
        private void buttonEventsPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsLiveEvents() && e.Button == MouseButtons.Right)
            {
                List<StreamCameraNumber> additionalEvents = HasSelectedLiveEventGotAdditionalAttachedEvents();
                List<string> additionalStreams = new List<string>();
                foreach (var scn in additionalEvents)
                {
                    additionalStreams.Add(scn.Stream);
                }
                GeneratePlayContextMenuAndShow(additionalStreams);
            }
        }

        private string CreateStreamUrlFromStreamName(string stream)
        {
            try
            {
                UriBuilder ub = new UriBuilder("v264", _connectionContext.ConnectionProfile.Host, (int)_connectionContext.ConnectionProfile.StreamPort, stream);
                if (_connectionContext.ConnectionProfile.SSL)
                {
                    ub.Scheme = "v264s";
                }
                ub.UserName = Uri.EscapeDataString(_connectionContext.ConnectionProfile.Username);
                ub.Password = Uri.EscapeDataString(_connectionContext.ConnectionProfile.Password);

                return ub.ToString();
            }
            catch (Exception)
            {
            }
            return "";
        }
        #endregion LiveEvents
    }
}
