/*
 * Drives the main form's PTZ, preset, input-cycle and profile controls, the stream and user trees,
 * and the first stages of the server connection. PTZ, preset and profile actions are sent to
 * _lastMultiPannelSelected, so selection handling keeps a single panel selected across the main
 * panel and every additional screen. Panel change events refresh the shared controls from the
 * panel that raised them. Tree double-clicks, drags and map popups turn a stream node into a v264
 * or v264s URL and place it in a panel. Connecting runs BeginConnect, an async DNS lookup,
 * StartConnect over each resolved address, then EndConnect; both callbacks are marshalled to the
 * UI thread and ignored unless their context is still _connectionContext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Client;
using V264Player.Controls;
using V264Player.Properties;
using System.Windows.Forms.VisualStyles;
using V264Player;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using LibVLCSharp.Shared;
using V264Player.Alerts;
using System.Linq;
using Newtonsoft.Json;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        #region AdditionalScreens Detail/Functions
        /// <summary>
        /// Keeps a selection in only one MultiVideoPanel at a time. Every display in every other
        /// panel is deselected, and the selected panel then resets its properties. The shared side
        /// controls read from one panel, so two panels with selections would make it unclear which
        /// one they act on.
        /// </summary>
        private void EnsureOnlyLatestMultiSelected(MultiVideoPanel mvp, EventArgsPlayerControl e)
        {
            lock (_additionalScreensLock)
            {
                // Nothing changes when there is no panel or when the event carries no player
                // control, so an event without a player leaves existing selections as they are.
                if (mvp == null || !e.PlayerControlSet)
                {
                    return;
                }
                // When the main panel raised the event, only the additional screens need clearing.
                // Otherwise the main panel and every additional screen except the raising one are
                // cleared.
                if (mvp == multiVideoPanel)
                {
                    foreach (FormAdditionalScreen f in _additionalScreens)
                    {
                        f.MultiVideoPanel.DeselectAllDisplays();
                    }
                }
                else
                {
                    multiVideoPanel.DeselectAllDisplays();
                    foreach (FormAdditionalScreen f in _additionalScreens)
                    {
                        if (f.MultiVideoPanel != mvp)
                        {
                            f.MultiVideoPanel.DeselectAllDisplays();
                        }
                    }
                }
                // This runs while the lock is still held, after the other panels are cleared, so
                // the chosen panel is the only one left with a selection.
                mvp.ResetPropertiesOnSelected();
            }
        }
        /// <summary>
        /// Clears every display selection in the main panel and in every additional screen, under
        /// the same lock that guards the _additionalScreens list.
        /// </summary>
        private void DeselectAllPlayersInAllScreens()
        {
            lock (_additionalScreensLock)
            {
                multiVideoPanel.DeselectAllDisplays();
                foreach (FormAdditionalScreen f in _additionalScreens)
                {
                    f.MultiVideoPanel.DeselectAllDisplays();
                }
            }
        }
        #endregion

        /// <summary>
        /// Sends the lock request only for the player selected in the last chosen panel. With no
        /// panel chosen, the click does nothing.
        /// </summary>
        private void buttonPtzLock_Click(object sender, EventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                _lastMultiPannelSelected.SendPtzLockForSelectedPlayer();
            }
        }
        private void SetPtzLockButton()
        {
            // NoPermission is passed when no panel has been selected or the stream tree has no
            // selected node. Otherwise the panel's own PtzLockStatus is used.
            SetPtzLockButtonMain(_lastMultiPannelSelected == null || treeViewStreams.SelectedNode == null ? enPtzLockStatus.NoPermission : _lastMultiPannelSelected.PtzLockStatus);
        }
        private void SetPtzLockButtonMain(enPtzLockStatus lockStatus)
        {
            buttonPtzLock.Visible = false;
        }
        /// <summary>
        /// The label over the cycle checkbox is shown only while the checkbox is disabled. The
        /// dwell label colour and the dwell box follow the same enabled flag.
        /// </summary>
        private void EnableDisablePanelCycleControls(bool enabled)
        {
            this.checkBoxCycleInputs.Enabled = enabled;
            if (checkBoxCycleInputs.Enabled)
            {
                _checkBoxCycleInputsLabel.Visible = false;
            }
            else
            {
                _checkBoxCycleInputsLabel.Visible = true;
            }
            this.labelDwell.ForeColor = enabled ? Globals.Colours_OffsetWhite : Globals.Colours_Disabled_Text;
            this.numericCycleDwell.Enabled = enabled;
        }
        /// <summary>
        /// While locked, every listed PTZ control gets PtzCapabilityFlags.None, and camera
        /// selection, input cycling, data-file playback, profiles and the events panel are all
        /// disabled.
        /// </summary>
        private void EnableDisableControlsBasedOnLock(bool isLocked)
        {
            if (isLocked)
            {
                ptzControl.EnablePtzCommands(PtzCapabilityFlags.None);
                basicPtzControl.EnablePtzCommands(PtzCapabilityFlags.None);

                ixnotroPtzControl1.EnablePtzCommands(PtzCapabilityFlags.None);
                canonMEControl1.EnablePtzCommands(PtzCapabilityFlags.None);
                cmbSelectedCamera.Enabled = false;
                EnableDisablePanelCycleControls(false);
                this.toolStripButtonDataFileVideoPlay.Enabled = false;
                this.toolStripComboDataFileVideoPlaySpeed.Enabled = false;
                // The speed combo is switched to DropDownList, which stops text from being typed
                // into it while it is locked.
                this.toolStripComboDataFileVideoPlaySpeed.DropDownStyle = ComboBoxStyle.DropDownList;
                this.profileControl.Enabled = false;
                pannelEvents.Enabled = false;
            }
            else
            {
                UpdatePtzUI(multiVideoPanel);

                // The cycle options of each additional screen are applied first and the main
                // panel's last. Each call overwrites the one shared checkbox and dwell box, so the
                // main panel's values are the ones left shown.
                lock (_additionalScreensLock)
                {
                    foreach (FormAdditionalScreen form in _additionalScreens)
                    {
                        multiVideoPanel_CycleInputOptionsChangedMain(form.MultiVideoPanel);
                    }
                }
                multiVideoPanel_CycleInputOptionsChangedMain(multiVideoPanel);
                this.cmbSelectedCamera.Enabled = true;

                // SelectedNode may not be a StreamTreeNode, so node can be null here. It is passed
                // on to the data-file and event-history update methods as it is.
                StreamTreeNode node = treeViewStreams.SelectedNode as StreamTreeNode;
                StreamTreeNodeUpdateUI_DataFileTabVideo_Internal(node);
                this.profileControl.Enabled = true;

                pannelEvents.Enabled = true;
                StreamTreeNodeUpdateUI_EventHistoryTab_Internal(node);
            }
        }
        /// <summary>
        /// Forwards a PTZ command and its two arguments to the last selected panel, which sends it
        /// for its selected player. Each PTZ control handler below does the same, and nothing is
        /// sent while no panel is selected.
        /// </summary>
        private void ptzControl_PtzEvent(object sender, V264Player.Controls.PtzEventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                _lastMultiPannelSelected.SendPtzCommand(e.Command, e.Argument1, e.Argument2);
            }
        }
        private void basicPtzControl_PtzEvent(object sender, V264Player.Controls.PtzEventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                _lastMultiPannelSelected.SendPtzCommand(e.Command, e.Argument1, e.Argument2);
            }
        }
        private void sonicPtzControl1_PtzEvent(object sender, V264Player.Controls.PtzEventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                _lastMultiPannelSelected.SendPtzCommand(e.Command, e.Argument1, e.Argument2);
            }
        }
        private void ixnotroPtzControl1_PtzEvent(object sender, V264Player.Controls.PtzEventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                _lastMultiPannelSelected.SendPtzCommand(e.Command, e.Argument1, e.Argument2);
            }
        }
        private void canonMEControl1_PtzEvent(object sender, V264Player.Controls.PtzEventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                _lastMultiPannelSelected.SendPtzCommand(e.Command, e.Argument1, e.Argument2);
            }
        }
        /// <summary>
        /// Refreshes the channel list and the data-file video and JPG/GPS tabs for the stream
        /// selected in the tree, whether or not that stream belongs to the panel that changed.
        /// </summary>
        private void multiVideoPanel_StreamInputsChanged(object sender, EventArgs e)
        {
            StreamTreeNode streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            StreamTreeNodeUpdateUI_ChannelStatusList(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideo(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(streamTreeNode);
        }
        public void AdditionalScreen_StreamInputsChanged(FormAdditionalScreen form)
        {
            // Reuses the main panel's handler with null sender and args, which it does not read,
            // so a change in an additional screen refreshes the same tabs.
            this.multiVideoPanel_StreamInputsChanged(null, null);
        }
        private void multiVideoPanel_ProfileOptionsChanged(object sender, EventArgs e)
        {
            // Without the Profile permission the profile control gets null options and only the
            // list of profiles.
            this.profileControl.SetProfileOptions(_permissions.Profile ? multiVideoPanel.ProfileOptions : null, multiVideoPanel.Profiles);
        }
        public void AdditionalScreen_ProfileOptionsChanged(FormAdditionalScreen form)
        {
            this.profileControl.SetProfileOptions(_permissions.Profile ? form.MultiVideoPanel.ProfileOptions : null, form.MultiVideoPanel.Profiles);
        }
        /// <summary>
        /// The presets combo shows the presets of one panel only, so a change in an additional
        /// screen is shown only when that screen is the last selected panel.
        /// </summary>
        public void AdditionalScreen_PresetsChanged(FormAdditionalScreen form)
        {
            if (_lastMultiPannelSelected == form.MultiVideoPanel)
            {
                UpdatePresets(form.MultiVideoPanel.Presets, form.MultiVideoPanel.LastPreSetSent, form.MultiVideoPanel.PtzCapabilities, true);
            }
        }
        private void multiVideoPanel_PresetsChanged(object sender, EventArgs e)
        {
            if (_lastMultiPannelSelected == multiVideoPanel)
            {
                UpdatePresets(multiVideoPanel.Presets, multiVideoPanel.LastPreSetSent, multiVideoPanel.PtzCapabilities, true);
            }
        }
        /// <summary>
        /// Sizes the presets combo to the container width minus a 5-pixel margin, capped at the
        /// width measured from the preset names. For example, a 300-pixel container with a measured
        /// width of 200 gives 200, and a 150-pixel container gives 145.
        /// </summary>
        private void CalculateComboWidth()
        {
            int actualWidth = this.panelPTZsubcontrolsContainer.Width - 5;
            // Mono lays the hidden tab pages out only after Load, so the container can still be
            // narrower than the margin; the width is taken on a later resize.
            if (actualWidth < 1)
            {
                return;
            }
            // The cap keeps the combo no wider than its longest preset name needs, even in a wide
            // container.
            if(actualWidth > _calculatedComboBoxWidth)
            {
                actualWidth = _calculatedComboBoxWidth;
            }
            this.cmbPresets.Width = actualWidth;
            // The drop-down list is kept the same width as the combo.
            this.cmbPresets.DropDownWidth = cmbPresets.Width;
        }
        /// <summary>
        /// Rebuilds the presets combo and picks which presets panel to show. A non-null presets
        /// list uses the new panel. A null list with capabilities present uses the old panel. With
        /// neither, or while offline or loading or closing, both panels are hidden and the combo is
        /// emptied.
        /// </summary>
        private void UpdatePresets(Presets presets, string lastSelected, PtzCapabilities oldPtzCapabilities, bool streamOnline)
        {
            // While this flag is set the presets are left untouched, so a tree selection that is
            // still being processed does not rebuild the combo here.
            if (_in_treeViewStreams_AfterSelect_MostlyDone)
            {
                return;
            }
            // The drop-down is closed before its items are replaced, so a list that is still open
            // never shows stale entries.
            cmbPresets.DroppedDown = false;
            if ((oldPtzCapabilities == null && presets == null) || !streamOnline || _isInFormLoadOrClose)
            {
                cmbPresets.Items.Clear();
                this.cmbPresets.Items.Add(new SinglePreset(1, "temp"));
                this.cmbPresets.Items.Clear();
                panelOldPresetsAndTours.Visible =
                panelNewPresetsAndTours.Visible = false;
            }
            else
            {
                if (presets != null)
                {
                    this.panelNewPresetsAndTours.Show();
                    this.panelOldPresetsAndTours.Hide();
                }
                else
                {
                    this.panelNewPresetsAndTours.Hide();
                    this.panelOldPresetsAndTours.Show();
                }
                if (presets == null)
                {
                    cmbPresets.Items.Clear();
                    this.cmbPresets.Items.Add(new SinglePreset(1, "temp"));
                    this.cmbPresets.Items.Clear();
                }
                else
                {
                    // The combo width starts at 128 pixels and grows to the widest preset name as
                    // drawn in the combo's font. For example, a longest name that measures 150.4
                    // pixels gives (int)150.4, which is 150, plus COMBO_DROPDOWN_SELECTOR_WIDTH.
                    float maxWidth = 128f;
                    cmbPresets.Items.Clear();
                    Graphics g = cmbPresets.CreateGraphics();
                    foreach (SinglePreset preset in presets.Items)
                    {
                        this.cmbPresets.Items.Add(preset);
                        SizeF strSize = g.MeasureString(preset.Name, cmbPresets.Font);
                        if (strSize.Width > maxWidth)
                        {
                            maxWidth = strSize.Width;
                        }
                    }
                    // An empty preset list still sets the width from the 128-pixel minimum, while
                    // the combo is left with no items.
                    if (presets.Items.Count == 0)
                    {
                        cmbPresets.Items.Clear();
                        this.cmbPresets.Items.Add(new SinglePreset(1, "temp"));
                        this.cmbPresets.Items.Clear();
                    }
                    _calculatedComboBoxWidth = (int)maxWidth + COMBO_DROPDOWN_SELECTOR_WIDTH;
                    CalculateComboWidth();
                    // The new presets panel is sized from the measured width, not from the width
                    // just clamped to the container, and keeps the same 5-pixel margin.
                    this.panelNewPresetsAndTours.Width = _calculatedComboBoxWidth + 5;
                    cmbPresets.Invalidate();
                    if (presets.Items.Count > 0)
                    {
                        // The handler is detached while the last preset is selected again.
                        // Otherwise restoring the selection would fire
                        // cmbPresets_SelectedIndexChanged and send a go-to-preset command to the
                        // camera.
                        cmbPresets.SelectedIndexChanged -= cmbPresets_SelectedIndexChanged;
                        for (int i = 0; i < presets.Items.Count; i++)
                        {
                            // Presets are matched by name and the first match wins. If no name
                            // equals lastSelected, the combo has no selection after the Clear
                            // above.
                            if (presets.Items[i].Name == lastSelected)
                            {
                                cmbPresets.SelectedIndex = i;
                                break;
                            }
                        }
                        cmbPresets.SelectedIndexChanged += cmbPresets_SelectedIndexChanged;
                    }
                }
            }
        }
        /// <summary>
        /// Shows the full preset name as a tooltip, since the combo can be narrower than the name.
        /// A selected preset is also sent to the last selected panel, which moves its camera there.
        /// </summary>
        private void cmbPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            SinglePreset sp = cmbPresets.SelectedItem as SinglePreset;
            if (sp == null)
            {
                this.toolTipMainForm.SetToolTip(cmbPresets, "");
            }
            else
            {
                this.toolTipMainForm.SetToolTip(cmbPresets, sp.Name);
                if (_lastMultiPannelSelected != null)
                {
                    _lastMultiPannelSelected.SendGoToPreset(sp);
                }
            }
        }
        private void checkBoxCycleInputs_CheckedChanged(object sender, EventArgs e)
        {
            // Dwell time can only be edited while cycling is off, and the dwell label colour
            // follows that.
            this.numericCycleDwell.Enabled = !this.checkBoxCycleInputs.Checked;
            this.labelDwell.ForeColor = this.numericCycleDwell.Enabled ? Globals.Colours_OffsetWhite : Globals.Colours_Disabled_Text;

            // The same cycle settings go to the main panel and every additional screen, so all
            // panels share one cycling state. The dwell value is cast to a byte for the message.
            multiVideoPanel.SendCycleInputOptions(new CycleInputOptions(this.checkBoxCycleInputs.Checked, (byte)numericCycleDwell.Value));
            lock (_additionalScreensLock)
            {
                foreach (FormAdditionalScreen form in _additionalScreens)
                {
                    form.MultiVideoPanel.SendCycleInputOptions(new CycleInputOptions(this.checkBoxCycleInputs.Checked, (byte)numericCycleDwell.Value));
                }
            }
        }
        /// <summary>
        /// After syncing the cycle controls from the main panel, the PTZ lock button is refreshed
        /// as well.
        /// </summary>
        private void multiVideoPanel_CycleInputOptionsChanged(object sender, EventArgs e)
        {
            multiVideoPanel_CycleInputOptionsChanged();
            SetPtzLockButton();
        }
        private void multiVideoPanel_CycleInputOptionsChanged()
        {
            multiVideoPanel_CycleInputOptionsChangedMain(multiVideoPanel);
        }
        public void AdditionalScreen_CycleInputOptionsChanged(FormAdditionalScreen form)
        {
            multiVideoPanel_CycleInputOptionsChangedMain(form.MultiVideoPanel);
        }
        /// <summary>
        /// Copies one panel's cycle options into the shared cycle controls. With null options the
        /// controls are disabled. Without the Input permission they are left as they are.
        /// </summary>
        private void multiVideoPanel_CycleInputOptionsChangedMain(MultiVideoPanel multi)
        {
            if (multi.CycleInputOptions == null)
            {
                EnableDisablePanelCycleControls(false);
                return;
            }
            if (_permissions.Input)
            {
                EnableDisablePanelCycleControls(true);
                if (this.checkBoxCycleInputs.Checked != multi.CycleInputOptions.Enabled)
                {
                    // The handler is detached while the checkbox is set from the panel's state, so
                    // showing the received value does not send it straight back to every panel.
                    this.checkBoxCycleInputs.CheckedChanged -= checkBoxCycleInputs_CheckedChanged;
                    this.checkBoxCycleInputs.Checked = multi.CycleInputOptions.Enabled;
                    this.checkBoxCycleInputs.CheckedChanged += checkBoxCycleInputs_CheckedChanged;
                }
                this.numericCycleDwell.Enabled = !this.checkBoxCycleInputs.Checked;
                this.labelDwell.ForeColor = this.numericCycleDwell.Enabled ? Globals.Colours_OffsetWhite : Globals.Colours_Disabled_Text;
                // The panel's dwell time is clamped into the NumericUpDown range before it is
                // assigned, because an out-of-range value throws ArgumentOutOfRangeException. For
                // example, a dwell time above Maximum is shown as Maximum.
                this.numericCycleDwell.Value = Math.Min(this.numericCycleDwell.Maximum, Math.Max(this.numericCycleDwell.Minimum, multi.CycleInputOptions.DwellTime));
            }
        }
        private void profileControl_UpdateEvent(object sender, EventArgs e)
        {
            if (_lastMultiPannelSelected != null)
            {
                _lastMultiPannelSelected.SendProfileOptions(this.profileControl.GetProfileOptions());
            }
        }
        /// <summary>
        /// When the periodic licence check fails, the form closes with DialogResult.Abort, which
        /// its caller can read.
        /// </summary>
        private void timerLicenceCheck_Tick(object sender, EventArgs e)
        {
            if (!LicenceCheck())
            {
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }
        /// <summary>
        /// Each tick starts a full new connection attempt. BeginConnect turns this timer off, and
        /// it is only on again if something re-enables it.
        /// </summary>
        private void timerReconnect_Tick(object sender, EventArgs e)
        {
            BeginConnect();
        }
        private void timerSendKeepAlive_Tick(object sender, EventArgs e)
        {
            SendMessage(new PlayerReportMsg(0, 0));//just a keep alive
        }
        private void timerCheckConnection_Tick(object sender, EventArgs e)
        {
            // The connection is treated as lost once 15 seconds have passed since the last message
            // was received. The keep-alive tick gives the server regular traffic to answer during
            // that time.
            if (DateTime.Now > _lastMessageReceived.AddSeconds(15))
                OnDisconnected();
        }
        /// <summary>
        /// A mouse down selects the node under the pointer, for any button, and then clears that
        /// node's latched highlight, if it has one.
        /// </summary>
        private void treeViewStreams_MouseDown(object sender, MouseEventArgs e)
        {
            SelectTreeNodeAt(sender as TreeView, e.X, e.Y);
            StreamTreeNode node = treeViewStreams.SelectedNode as StreamTreeNode;
            UpdateNodeLatchedStatus(node);
        }
        /// <summary>
        /// Clears the latched highlight of one stream, matched by node text, both on the tree node
        /// and on every open map window. A null node, or a stream with no highlight entry, changes
        /// nothing.
        /// </summary>
        private void UpdateNodeLatchedStatus(StreamTreeNode node)
        {
            if (node == null)
            {
                return;
            }
            // The _highlightLock is taken before the _additionalScreensLock. Keeping that order
            // wherever both are held stops two threads from each waiting on the other's lock.
            lock (_highlightLock)
            {
                // The list is walked from the end, so RemoveAt does not shift any entry still to
                // be visited. Only the first match found is removed, and the loop then stops.
                for (int i = _highLightStreams.Count - 1; i > -1; i--)
                {
                    HighlightStream existing = _highLightStreams[i];
                    if (existing.Stream == node.Text)
                    {
                        _highLightStreams.RemoveAt(i);
                        node.HightLightMode = -1;
                        List<string> streams = new List<string>();
                        streams.Add(existing.Stream);
                        lock (_additionalScreensLock)
                        {
                            // Each map is sent the stream name with mode -1, the same value given
                            // to the tree node, so maps and tree stay in step.
                            foreach (FormMapMulti formMap in _formMaps.Values)
                            {
                                formMap.UpdateHighlight(streams, -1);
                            }
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// A pin click in a map clears the latched highlight of the stream whose Source equals the
        /// pin id. An unknown id gives a null node, which UpdateNodeLatchedStatus ignores.
        /// </summary>
        public void MapWindow_Webpage_pin_clicked(FormMapMulti mapWindow, string id)
        {
            if (mapWindow == null || string.IsNullOrEmpty(id))
            {
                return;
            }
            StreamTreeNode streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, id);
            UpdateNodeLatchedStatus(streamTreeNode);
        }
        /// <summary>
        /// Brings a map popup's stream into view. First choice is a panel already playing it, which
        /// is selected. Next is any free window in the main panel and then in each additional
        /// screen. Last, the main panel's first window is used.
        /// </summary>
        public void MapWindow_Webpage_popup_link_clicked(FormMapMulti mapWindow, string id)
        {
            if (mapWindow == null || string.IsNullOrEmpty(id))
            {
                return;
            }
            bool opened = false;
            StreamTreeNode streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, id);
            lock (_additionalScreensLock)
            {
                // An unknown id gives a null node, and CreateStreamUrl then returns an empty
                // string, which is what the panels are asked about.
                string url = CreateStreamUrl(streamTreeNode);
                if (multiVideoPanel.IsStreamingUrl(url))
                {
                    // _lastMultiPannelSelected is set to the panel that is already playing the
                    // URL, so the shared controls follow that panel.
                    _lastMultiPannelSelected = multiVideoPanel;
                    _lastMultiPannelSelected.SelectURL(url);
                    opened = true;
                }
                else
                {
                    foreach (FormAdditionalScreen form in _additionalScreens)
                    {
                        if (form.MultiVideoPanel.IsStreamingUrl(url))
                        {
                            _lastMultiPannelSelected = form.MultiVideoPanel;
                            form.MultiVideoPanel.SelectURL(url);
                            opened = true;
                        }
                    }
                }
                if (!opened)
                {
                    // The main panel is tried before any additional screen, and the search stops
                    // at the first panel that accepts the URL.
                    bool playVideo = multiVideoPanel.OpenInAvailableWindow(url, false);
                    if (!playVideo)
                    {
                        foreach (FormAdditionalScreen form in _additionalScreens)
                        {
                            playVideo = form.MultiVideoPanel.OpenInAvailableWindow(url, false);
                            if (playVideo)
                            {
                                break;
                            }
                        }
                    }
                    if (!playVideo)
                    {
                        //if still not played then play in first player
                        multiVideoPanel.OpenInFirstWindow(url);
                    }
                }
            }
        }
        /// <summary>
        /// A double-click opens the stream in the first free window, looking in the main panel and
        /// then in each additional screen.
        /// </summary>
        private void treeViewStreams_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            StreamTreeNode streamTreeNode = e.Node as StreamTreeNode;
            if (streamTreeNode != null)
            {
                string url = CreateStreamUrl(streamTreeNode);
                bool playVideo = false;
                int additionalScreenCount = 0;
                if (multiVideoPanel.HasAvailableWindow())
                {
                    multiVideoPanel.OpenInAvailableWindow(url, false);
                    playVideo = true;
                }
                else
                {
                    lock (_additionalScreensLock)
                    {
                        additionalScreenCount = _additionalScreens.Count;
                        foreach (FormAdditionalScreen form in _additionalScreens)
                        {
                            if (form.MultiVideoPanel.HasAvailableWindow())
                            {
                                form.MultiVideoPanel.OpenInAvailableWindow(url, false);
                                playVideo = true;
                                break;
                            }
                        }
                    }
                }
                // The first window of the main panel is reused only in Multi display mode, when
                // nothing was free and no additional screens exist. additionalScreenCount is only
                // counted when the main panel had no free window, and with screens open but all
                // full the stream is not opened.
                if (multiVideoPanel.DisplayMode == global::V264Player.Controls.DisplayMode.Multi && !playVideo && additionalScreenCount == 0)
                {
                    //if still not played then play in multiVideoPanel
                    multiVideoPanel.OpenInFirstWindow(url);
                }
            }
        }
        private string CreateStreamUrl(StreamTreeNode streamTreeNode)
        {
            try
            {
                if (streamTreeNode == null)
                {
                    return "";
                }
                UriBuilder builder = new UriBuilder(_connectionContext.ConnectionProfile.SSL ? "v264s" : "v264", _connectionContext.ConnectionProfile.Host, (int)_connectionContext.ConnectionProfile.StreamPort, streamTreeNode.Source);
                // The username and password are escaped first, so characters such as @ or : in
                // them cannot break the URL.
                builder.UserName = Uri.EscapeDataString(_connectionContext.ConnectionProfile.Username);
                builder.Password = Uri.EscapeDataString(_connectionContext.ConnectionProfile.Password);
                return builder.ToString();
            }
            catch (Exception)
            {
                return "";
            }

        }
        private void treeViewStreams_ItemDrag(object sender, ItemDragEventArgs e)
        {
            StreamTreeNode node = e.Item as StreamTreeNode;
            if (node != null)
            {

                // The drag carries the stream URL as a plain string. Drop targets take the stream
                // back out of that string.
                string url = CreateStreamUrl(node);
                DoDragDrop(url, DragDropEffects.Move);
            }
        }
        private void treeViewStreams_DragOver(object sender, DragEventArgs e)
        {
            if (sender == treeViewStreams)
            {
                string url = (string)e.Data.GetData(typeof(string));
                if (url != null)
                {
                    if (url.ToUpper().StartsWith("V264://") || url.ToUpper().StartsWith("V264S://"))
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }
        private void treeViewUsers_MouseDown(object sender, MouseEventArgs e)
        {
            SelectTreeNodeAt(sender as TreeView, e.X, e.Y);
        }
        /// <summary>
        /// Dropping a stream URL on the users tree sets that stream as a default stream. A drop on
        /// the root node sends a null user id. A drop on a user, or on one of that user's streams,
        /// sends that user's id.
        /// </summary>
        private void treeViewUsers_DragDrop(object sender, DragEventArgs e)
        {
            if (sender == treeViewUsers)
            {
                // A drop is handled only when the root node has at least one child node.
                if (treeViewUsers.Nodes.Count > 0 && treeViewUsers.Nodes[0].Nodes.Count > 0)
                {
                    string url = (string)e.Data.GetData(typeof(string));
                    if (url != null)
                    {
                        if (url.ToUpper().StartsWith("V264://") || url.ToUpper().StartsWith("V264S://"))
                        {
                            // The stream Source is taken from the text after the last slash and
                            // unescaped. For example, .../cam%201 becomes cam 1, which is then
                            // looked up among the stream nodes.
                            string path = Uri.UnescapeDataString(url.Substring(url.LastIndexOf("/") + 1));
                            StreamTreeNode streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, path);
                            if (streamTreeNode != null)
                            {
                                TreeNode dragToNode = treeViewUsers.GetNodeAt(treeViewUsers.PointToClient(new Point(e.X, e.Y)));
                                if (dragToNode is UsersTreeNode)
                                {
                                    SendMessage(new SetDynamicStreamMsg(null, streamTreeNode.Text));
                                }
                                else if (dragToNode is StreamTreeNode)
                                {
                                    // A stream node under a user stands for that user, so the drop
                                    // goes to its parent.
                                    dragToNode = dragToNode.Parent as UserTreeNode;
                                }
                                if (dragToNode is UserTreeNode)
                                {
                                    SendMessage(new SetDynamicStreamMsg(((UserTreeNode)dragToNode).Id, streamTreeNode.Text));
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The Link effect is shown only when the data parses as an absolute v264 or v264s URI with
        /// a path longer than a single slash, and only while the pointer is over a node. All other
        /// cases show None.
        /// </summary>
        private void treeViewUsers_DragOver(object sender, DragEventArgs e)
        {
            if (sender == treeViewUsers)
            {
                if (treeViewUsers.Nodes.Count > 0 && treeViewUsers.Nodes[0].Nodes.Count > 0)
                {
                    Uri url;
                    if (Uri.TryCreate((string)e.Data.GetData(typeof(string)), UriKind.Absolute, out url) && url.PathAndQuery.Length > 1)
                    {
                        if (url.Scheme.ToUpper() == "V264" || url.Scheme.ToUpper() == "V264S")
                        {
                            TreeNode dragToNode = treeViewUsers.GetNodeAt(treeViewUsers.PointToClient(new Point(e.X, e.Y)));
                            e.Effect = dragToNode != null ? DragDropEffects.Link : DragDropEffects.None;
                            return;
                        }
                    }
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }
        /// <summary>
        /// The context menu opens only when there is a default stream to remove. The text reads
        /// remove all on the root when any user has a stream node, and remove one on a user or
        /// stream node whose user has a stream child. Otherwise opening is cancelled.
        /// </summary>
        private void contextMenuUsers_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeNode node = treeViewUsers.SelectedNode;
            if (node != null)
            {
                if (node is UsersTreeNode)
                {
                    foreach (UserTreeNode subNode in node.Nodes)
                    {
                        // The inner loop returns on the first stream it finds, so the label is set
                        // only when at least one user has a stream.
                        foreach (StreamTreeNode subsubNode in subNode.Nodes)
                        {
                            removeStreamToolStripMenuItem.Text = Resources.Remove_all_default_streams;
                            return;
                        }
                    }
                }
                else
                {
                    if (node is StreamTreeNode)
                    {
                        node = node.Parent;
                    }
                    if (node is UserTreeNode && node.Nodes.Count > 0)
                    {
                        removeStreamToolStripMenuItem.Text = Resources.Remove_default_stream;
                        return;
                    }
                }
            }
            e.Cancel = true;
        }
        private void removeStreamToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewUsers.SelectedNode;
            if (node != null)
            {
                // Removing default streams for every user needs confirmation and sends null for
                // both the user and the stream. Removing one user's stream sends that user's id
                // without asking.
                if (node is UsersTreeNode)
                {
                    if (MyMessageBoxForm.Show(this, Resources.AreYouSureYouWantToRemoveDefaultStreamForAllUsers, Resources.RemoveStream, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SendMessage(new SetDynamicStreamMsg(null, null));
                    }
                }
                else
                {
                    if (node is StreamTreeNode)
                    {
                        node = node.Parent;
                    }
                    if (node is UserTreeNode)
                    {
                        SendMessage(new SetDynamicStreamMsg(((UserTreeNode)node).Id, null));
                    }
                }
            }
        }
        /// <summary>
        /// Starts a new connection attempt. Any current context is released first, and the
        /// reconnect timer is stopped so it cannot start another attempt while this one runs.
        /// </summary>
        public void BeginConnect()
        {
            ConnectionContext.Release(ref _connectionContext);
            timerReconnect.Enabled = false;
            try
            {
                _connectionContext = new ConnectionContext(_connectionProfile, Globals.LicenceKey);
                // Server certificate checking follows the profile's SSLAuthenticate setting on the
                // main panel and every additional screen.
                multiVideoPanel.ValidateServerCertificate = _connectionContext.ConnectionProfile.SSLAuthenticate;
                lock (_additionalScreensLock)
                {
                    foreach (FormAdditionalScreen form in _additionalScreens)
                    {
                        form.MultiVideoPanel.ValidateServerCertificate = _connectionContext.ConnectionProfile.SSLAuthenticate;
                    }
                }
                // The host is resolved asynchronously. The new context is passed as the state so
                // that EndGetHostAddresses can tell whether a later attempt has replaced it.
                Dns.BeginGetHostAddresses(_connectionContext.ConnectionProfile.Host, EndGetHostAddresses, _connectionContext);
            }
            catch
            {
                // A failure while setting up the context or starting the lookup is handled as a
                // disconnect.
                OnDisconnected();
            }
        }
        /// <summary>
        /// Runs when DNS resolution finishes. The call is first re-posted to the UI thread, where
        /// _connectionContext is read and replaced. If the lookup belongs to a replaced context, it
        /// is completed and that context released. For the current context, no addresses or a
        /// lookup error mean a disconnect.
        /// </summary>
        private void EndGetHostAddresses(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(EndGetHostAddresses), result);
                return;
            }
            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;
            if (connectionContext != null)
            {
                if (ReferenceEquals(connectionContext, _connectionContext))
                {
                    try
                    {
                        _connectionContext.IPAddresses = Dns.EndGetHostAddresses(result);
                        if (_connectionContext.IPAddresses.Length.Equals(0))
                        {
                            OnDisconnected();
                        }
                        else
                        {
                            StartConnect(_connectionContext);
                        }
                    }
                    catch
                    {
                        OnDisconnected();
                    }
                }
                else
                {
                    try
                    {
                        // The async lookup is still completed, even though its addresses are not
                        // needed. Any error from it is ignored.
                        Dns.EndGetHostAddresses(result);
                    }
                    catch
                    {
                        // No action required
                    }
                    ConnectionContext.Release(ref connectionContext);
                }
            }
        }
        /// <summary>
        /// Tries the resolved addresses in order until a connection can be started. Leftovers from
        /// the previous attempt are closed first. IPAddressIndex is advanced before each try, so a
        /// failed EndConnect calling back here moves on to the next address.
        /// </summary>
        private void StartConnect(ConnectionContext connectionContext)
        {
            if (ReferenceEquals(connectionContext, _connectionContext))
            {
                while (connectionContext.IPAddressIndex < connectionContext.IPAddresses.Length)
                {
                    try
                    {
                        // Any stream and socket from the previous address are closed and cleared.
                        // Each step catches its own errors, so one failed close does not stop the
                        // rest of the cleanup.
                        if (connectionContext.Stream != null)
                        {
                            try
                            {
                                connectionContext.Stream.Close();
                            }
                            catch
                            {
                                // No action required
                            }
                            try
                            {
                                connectionContext.Stream.Dispose();
                            }
                            catch
                            {
                                // No action required
                            }
                            connectionContext.Stream = null;
                        }
                        if (connectionContext.Socket != null)
                        {
                            try
                            {
                                connectionContext.Socket.Shutdown(SocketShutdown.Both);
                            }
                            catch
                            {
                                // No action required
                            }
                            try
                            {
                                connectionContext.Socket.Close();
                            }
                            catch
                            {
                                // No action required
                            }
                            connectionContext.Socket = null;
                        }
                        IPAddress ipAddress = connectionContext.IPAddresses[connectionContext.IPAddressIndex++];
                        // A socket is created only for an IPv6 or IPv4 address that the OS
                        // supports. Any other address is skipped and the loop moves to the next
                        // one.
                        if (ipAddress.AddressFamily.Equals(AddressFamily.InterNetworkV6) && Socket.OSSupportsIPv6)
                        {
                            _connectionContext.Socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                            // The method returns as soon as one connect is under way. EndConnect
                            // continues the attempt from there.
                            _connectionContext.Socket.BeginConnect(new IPEndPoint(ipAddress, (int)_connectionContext.ConnectionProfile.StreamPort), EndConnect, _connectionContext);
                            return;
                        }
                        else if (ipAddress.AddressFamily.Equals(AddressFamily.InterNetwork) && Socket.OSSupportsIPv4)
                        {
                            _connectionContext.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            _connectionContext.Socket.BeginConnect(new IPEndPoint(ipAddress, (int)_connectionContext.ConnectionProfile.StreamPort), EndConnect, _connectionContext);
                            return;
                        }
                    }
                    catch
                    {
                        // Move on to next address and retry
                    }
                }
                // When the loop ends without starting a connect, every address has been tried, and
                // this is handled as a disconnect.
                OnDisconnected();
            }
        }
        /// <summary>
        /// Completes a socket connect on the UI thread. With SSL, the TLS handshake is started and
        /// finished in OnEndAuthenticateAsClient. Without it, the plain stream completes the
        /// connection at once. Any failure moves on to the next resolved address.
        /// </summary>
        private void EndConnect(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(EndConnect), result);
                return;
            }
            ConnectionContext connectionContext = result.AsyncState as ConnectionContext;
            if (connectionContext != null)
            {
                if (ReferenceEquals(connectionContext, _connectionContext))
                {
                    bool connected = false;
                    try
                    {
                        _connectionContext.Socket.EndConnect(result);
                        // The NetworkStream owns the socket, so closing the stream also closes the
                        // socket.
                        NetworkStream networkStream = new NetworkStream(_connectionContext.Socket, true);
                        if (_connectionContext.ConnectionProfile.SSL)
                        {
                            // The SslStream is told not to leave the inner stream open, so closing
                            // it closes the NetworkStream and the socket too.
                            // ValidateServerCertificate decides whether the server certificate is
                            // accepted.
                            _connectionContext.Stream = new SslStream(networkStream, false, ValidateServerCertificate);
                            ((SslStream)_connectionContext.Stream).BeginAuthenticateAsClient(_connectionContext.ConnectionProfile.Host, OnEndAuthenticateAsClient, _connectionContext);
                        }
                        else
                        {
                            _connectionContext.Stream = networkStream;
                            connected = true;
                        }
                    }
                    catch
                    {
                        // Move on to next address and retry
                        StartConnect(_connectionContext);
                    }
                    // OnConnectionComplete runs only on the plain path here. The SSL path
                    // completes after authentication.
                    if (connected)
                    {
                        OnConnectionComplete();
                    }
                }
                else
                {
                    try
                    {
                        // A connect that belongs to a replaced context is still completed, and its
                        // context is then released.
                        connectionContext.Socket.EndConnect(result);
                    }
                    catch
                    {
                        // No action required
                    }
                    ConnectionContext.Release(ref connectionContext);
                }
            }
        }
    }
}
