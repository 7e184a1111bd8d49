/*
 * Keeps the stream tree and the detail panel in step. Selecting a node fills the detail labels,
 * lists and tabs through the StreamTreeNodeUpdateUI family. Later property changes of that node
 * come in on any thread, are posted to the UI thread and refresh only the matching part. The
 * context menu is rebuilt from the selected node's state and the user's permissions each time it
 * opens. Selecting a video tile selects the tree node of its stream, which in turn fires the same
 * AfterSelect path. The guard flags _ignoreNodeSelection and _in_treeViewStreams_AfterSelect, and
 * _lastMultiPannelSelected, are shared with the other FormMain parts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.VB20;
using V264Player.Controls;

namespace V264Player
{
    /// <summary>
    /// The members that the other parts of FormMain and its designer call: the stream tree's
    /// selection and menu, the selected node's details, and the event selection.
    /// </summary>
    internal partial class FormMain
    {
        /// <summary>
        /// Clears the selection in both event views, the grid and the timeline, then passes false
        /// to UpdateEventBasedControls so the controls that act on a selected event are refreshed
        /// for no selection.
        /// </summary>
        private void UnselectAllEvents()
        {
            dataGridViewLiveEvents.ClearSelection();
            controlEventsTimeline.ClearSelection();
            UpdateEventBasedControls(false);
        }

        private bool IsCurrentlySelectedStreamNodeStreaming()
        {
            // The selection may be a plain TreeNode or nothing, in which case the cast yields
            // null; when no URL results, nothing can be streaming it.
            string streamUrl = CreateStreamUrl(treeViewStreams.SelectedNode as StreamTreeNode);
            if (string.IsNullOrEmpty(streamUrl))
            {
                return false;
            }
            if (multiVideoPanel.IsStreamingUrl(streamUrl))
            {
                return true;
            }
            // The main panel is checked first; the additional screens are searched only while
            // holding _additionalScreensLock, so the list is not read mid-change by code that
            // takes the same lock.
            lock (_additionalScreensLock)
            {
                return _additionalScreens.Exists(form => form.MultiVideoPanel.IsStreamingUrl(streamUrl));
            }
        }

        /// <summary>
        /// Any message but a keep-alive first answers a pending PTZ unlock request of the selected
        /// player.
        /// </summary>
        private void CheckAndReleasePtzLock(IClientToServerMsg message)
        {
            if (message is PlayerReportMsg)
            {
                return;
            }
            // With no tile selected the null-conditional makes the comparison false, so nothing is
            // sent.
            if (_lastMultiPannelSelected?.PtzLockStatus == enPtzLockStatus.PTZ_Control_Unlock_Request)
            {
                _lastMultiPannelSelected.SendPtzLockForSelectedPlayer();
            }
        }

        private void ClearStreamTreeNodes(TreeView treeView)
        {
            // Only top-level nodes are visited; each StreamTreeNode is unsubscribed before Clear
            // so removed nodes no longer call back into this form.
            foreach (TreeNode node in treeView.Nodes)
            {
                StreamTreeNode streamTreeNode = node as StreamTreeNode;
                if (streamTreeNode != null)
                {
                    streamTreeNode.PropertyChanged -= StreamTreeNode_PropertyChanged;
                }
            }
            treeView.Nodes.Clear();
        }

        private void ClearHiddenStreamTreedNodes()
        {
            // Only detaches the handler; the _hiddenStreamNodes collection itself is left as it
            // is.
            foreach (StreamTreeNode node in _hiddenStreamNodes)
            {
                node.PropertyChanged -= StreamTreeNode_PropertyChanged;
            }
        }

        /// <summary>
        /// Only the selected node's details are on screen, so changes of other nodes are ignored.
        /// </summary>
        private void StreamTreeNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Node properties can change on another thread; BeginInvoke re-posts this handler with
            // the same arguments to the UI thread without waiting, and the off-thread call returns
            // at once.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(StreamTreeNode_PropertyChanged), sender, e);
                return;
            }
            StreamTreeNode streamTreeNode = sender as StreamTreeNode;
            if (streamTreeNode == null || streamTreeNode != treeViewStreams.SelectedNode)
            {
                return;
            }
            // Each list property refreshes only its own view; a change of online state, encoder
            // type, card status, jpg presence or version redraws the whole node, and any other
            // property name updates just the detail labels.
            switch (e.PropertyName)
            {
                case nameof(StreamTreeNode.VideoDataFileList):
                    StreamTreeNodeUpdateUI_VideoDataFileList(streamTreeNode);
                    break;
                case nameof(StreamTreeNode.JpgDataFileList):
                    StreamTreeNodeUpdateUI_JpgDataFileList(streamTreeNode);
                    break;
                case nameof(StreamTreeNode.GPSDataFileList):
                    StreamTreeNodeUpdateUI_GpsDataFileList(streamTreeNode);
                    break;
                case nameof(StreamTreeNode.HistoricEvents):
                    StreamTreeNodeUpdateUI_HistoricEvents(streamTreeNode);
                    break;
                case nameof(StreamTreeNode.ChannelStatusList):
                    StreamTreeNodeUpdateUI_ChannelStatusList(streamTreeNode);
                    break;
                case nameof(StreamTreeNode.PlaybackFile):
                    StreamTreeNodeUpdateUI_PlaybackFile(streamTreeNode);
                    break;
                case nameof(StreamTreeNode.Online):
                case nameof(StreamTreeNode.EncoderType):
                case nameof(StreamTreeNode.CardStatus):
                case nameof(StreamTreeNode.JpgDataPresent):
                case nameof(StreamTreeNode.Version):
                    StreamTreeNodeUpdateUI(streamTreeNode);
                    break;
                default:
                    StreamTreeNodeUpdateUI_Details(streamTreeNode);
                    break;
            }
        }

        /// <summary>
        /// Shows everything of the node, or dashes and empty lists when it is null.
        /// </summary>
        private void StreamTreeNodeUpdateUI(StreamTreeNode streamTreeNode)
        {
            StreamTreeNodeUpdateUI_Details(streamTreeNode);
            StreamTreeNodeUpdateUI_VideoDataFileList(streamTreeNode);
            StreamTreeNodeUpdateUI_JpgDataFileList(streamTreeNode);
            StreamTreeNodeUpdateUI_GpsDataFileList(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideo(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabJpg(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabGps(streamTreeNode);
            StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(streamTreeNode);
            StreamTreeNodeUpdateUI_HistoricEvents(streamTreeNode);
            StreamTreeNodeUpdateUI_EventHistoryTab(streamTreeNode);
            StreamTreeNodeUpdateUI_ChannelStatusList(streamTreeNode);
            StreamTreeNodeUpdateUI_PlaybackFile(streamTreeNode);
        }

        private void StreamTreeNodeUpdateUI_Details(StreamTreeNode streamTreeNode)
        {
            // A null node or an empty value shows "-".
            labelDevice.Text = string.IsNullOrEmpty(streamTreeNode?.Device) ? "-" : streamTreeNode.Device;
            labelIPAddress.Text = string.IsNullOrEmpty(streamTreeNode?.IPAddress) ? "-" : streamTreeNode.IPAddress;
            labelSoftwareVersion.Text = string.IsNullOrEmpty(streamTreeNode?.SoftwareVersion) ? "-" : streamTreeNode.SoftwareVersion;

            Label[] inputLabels = { labelAlarmInput1Status, labelAlarmInput2Status, labelAlarmInput3Status, labelAlarmInput4Status, labelAlarmInput5Status, labelAlarmInput6Status, labelAlarmInput7Status, labelAlarmInput8Status };
            // For a null node the array is empty, so every label takes the i >= inputs.Length
            // branch and shows "-". Otherwise On shows "I", Off shows "0" and anything else "-";
            // for example AlarmInputStatus3 set to On puts "I" in labelAlarmInput3Status.
            AlarmInputStatus[] inputs = streamTreeNode == null ? new AlarmInputStatus[0] : new[] { streamTreeNode.AlarmInputStatus1, streamTreeNode.AlarmInputStatus2, streamTreeNode.AlarmInputStatus3, streamTreeNode.AlarmInputStatus4, streamTreeNode.AlarmInputStatus5, streamTreeNode.AlarmInputStatus6, streamTreeNode.AlarmInputStatus7, streamTreeNode.AlarmInputStatus8 };
            for (int i = 0; i < inputLabels.Length; i++)
            {
                inputLabels[i].Text = i >= inputs.Length ? "-" : inputs[i] == AlarmInputStatus.On ? "I" : inputs[i] == AlarmInputStatus.Off ? "0" : "-";
            }

            Label[] outputLabels = { labelAlarmOutput1Status, labelAlarmOutput2Status, labelAlarmOutput3Status, labelAlarmOutput4Status, labelAlarmOutput5Status, labelAlarmOutput6Status, labelAlarmOutput7Status, labelAlarmOutput8Status };
            AlarmOutputStatus[] outputs = streamTreeNode == null ? new AlarmOutputStatus[0] : new[] { streamTreeNode.AlarmOutputStatus1, streamTreeNode.AlarmOutputStatus2, streamTreeNode.AlarmOutputStatus3, streamTreeNode.AlarmOutputStatus4, streamTreeNode.AlarmOutputStatus5, streamTreeNode.AlarmOutputStatus6, streamTreeNode.AlarmOutputStatus7, streamTreeNode.AlarmOutputStatus8 };
            for (int i = 0; i < outputLabels.Length; i++)
            {
                // Missing outputs are passed as NotApplicable, and the helper decides what each
                // label shows.
                StreamTreeNodeUpdateUI_AlarmOutputStatus(outputLabels[i], i < outputs.Length ? outputs[i] : AlarmOutputStatus.NotApplicable);
            }

            StreamTreeNodeUpdateUI_AlarmEventStatus(streamTreeNode);
            StreamTreeNodeUpdateUI_GPSStatus(streamTreeNode);
            StreamTreeNodeUpdateUI_EncoderCodec(streamTreeNode);
            StreamTreeNodeUpdateUI_EncryptionStatus(streamTreeNode);
        }

        private void treeViewStreams_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Programmatic selections (a re-sort) and selections made inside this handler are ignored.
            if (_ignoreNodeSelection || _in_treeViewStreams_AfterSelect)
            {
                return;
            }
            // Set before any work so a selection change caused by the update itself re-enters and
            // returns early.
            _in_treeViewStreams_AfterSelect = true;
            try
            {
                StreamTreeNodeUpdateUI(e.Node as StreamTreeNode);
                // _in_treeViewStreams_AfterSelect_MostlyDone is true only while
                // UpdateEventBasedControls runs from here, after the node's UI is already filled.
                _in_treeViewStreams_AfterSelect_MostlyDone = true;
                UpdateEventBasedControls(false);
            }
            finally
            {
                // The finally block clears both flags even if an update throws, otherwise every
                // later selection would be ignored.
                _in_treeViewStreams_AfterSelect_MostlyDone = false;
                _in_treeViewStreams_AfterSelect = false;
            }
            // Runs outside the guard, and only for selections this handler did not skip.
            SetPtzLockButton();
        }

        /// <summary>
        /// A right click selects the node under the mouse, so the menu acts on that node.
        /// </summary>
        private void treeViewStreams_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The mouse coordinates are relative to the tree, which SelectTreeNodeAt receives
                // as sender.
                SelectTreeNodeAt(sender as TreeView, e.X, e.Y);
            }
        }

        /// <summary>
        /// The menu opens only on an encoder; each entry follows the encoder's state and the user's
        /// permissions.
        /// </summary>
        private void contextMenuStreams_Opening(object sender, CancelEventArgs e)
        {
            StreamTreeNode streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            if (streamTreeNode == null)
            {
                // Cancelling stops the menu from showing when the selection is not an encoder
                // node.
                e.Cancel = true;
                return;
            }
            bool online = streamTreeNode.Online;
            mapToolStripMenuItem1.Enabled = streamTreeNode.GpsLocation != null;
            socketTunnelsToolStripMenuItem.Visible = _permissions.RemoteServices && streamTreeNode.SocketTunnelServices.Count > 0;
            socketTunnelsToolStripMenuItem.DropDownItems.Clear();
            foreach (SocketTunnels.SocketTunnelService service in streamTreeNode.SocketTunnelServices)
            {
                SocketTunnels.SocketTunnel socketTunnel = _socketTunnelSystem.Find(streamTreeNode.Source, service.ServiceID);
                socketTunnelsToolStripMenuItem.DropDownItems.Add(service.ServiceDescription + (socketTunnel == null ? "" : " - 127.0.0.1:" + socketTunnel.ClientConnectionEndPointPort),
                    null, (s, a) => OpenSocketTunnel(streamTreeNode.Source, service));
            }
            // Snapshot needs the encoder online, its snapshot support and the LocalSnapshot
            // permission; alarm output and remote reset need only online.
            requestSnapshotToolStripMenuItem.Enabled = online && streamTreeNode.SnapshotSupport && _permissions.LocalSnapshot;
            setAlarmOutputToolStripMenuItem.Enabled = online;
            liveAlarmEventsToolStripMenuItem.Enabled = online && _permissions.EventAccess;
            ejectCardToolStripMenuItem.Enabled = online && streamTreeNode.CardStatus == CardStatus.Mounted;
            remoteResetToolStripMenuItem.Enabled = online;
            configurationToolStripMenuItem.Enabled = online && _permissions.UserConfiguration;
            encryptionToolStripMenuItem.Enabled = online && _permissions.EncryptionServices;
        }

        /// <summary>
        /// Opens the tunnel to an encoder's service; the menu then shows its local port.
        /// </summary>
        private void OpenSocketTunnel(string encoderId, SocketTunnels.SocketTunnelService service)
        {
            // The connection's send callback wraps the tunnel bytes for the encoder: version 1
            // becomes a SocketBytesPtMsgV1 and any other version a SocketBytesPtMsgV2, both sent
            // through SendMessage.
            _socketTunnelSystem.GetOrCreate(encoderId, service, new SocketTunnels.StreamingServerClientConnection((data, version) =>
                SendMessage(version == 1 ? (PassthroughMsg)new SocketBytesPtMsgV1(encoderId, data) : new SocketBytesPtMsgV2(encoderId, data))));
        }

        private void requestSnapshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StreamTreeNode streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;
            // Checked again at click time, since the node can go offline between opening the menu
            // and clicking.
            if (streamTreeNode == null || !streamTreeNode.Online)
            {
                return;
            }
            SendMessage(new SnapshotReqPtMsgV2(streamTreeNode.Source));
        }

        /// <summary>
        /// The tree follows the selected tile: the node of the stream it shows is selected.
        /// </summary>
        private void multiVideoPanel_SelectedURLChangedMain(MultiVideoPanel mvp)
        {
            // Recorded before the URL check, so the PTZ updates below act on this tile even when
            // its URL is empty or invalid.
            _lastMultiPannelSelected = mvp;
            Uri uri;
            if (!string.IsNullOrEmpty(mvp.SelectedURL) && Uri.TryCreate(mvp.SelectedURL, UriKind.Absolute, out uri))
            {
                StreamTreeNode streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, Uri.UnescapeDataString(uri.AbsolutePath.TrimStart('/')));
                // Assigning only when different avoids a redundant AfterSelect and its full UI
                // refresh.
                if (streamTreeNode != null && treeViewStreams.SelectedNode != streamTreeNode)
                {
                    treeViewStreams.SelectedNode = streamTreeNode;
                }
            }
            UpdatePtzUI(mvp);
            SetPtzLockButton();
        }
    }
}
