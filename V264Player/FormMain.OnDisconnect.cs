/*
 * Handles loss of the streaming-server connection and dispatches received messages. OnDisconnected
 * releases the context, pauses or clears video panels, resets permissions and server information,
 * and closes dependent windows. It also empties the stream and user trees, stops push-to-talk
 * capture and, when asked, enables timerReconnect. ProcessMessage runs on the UI thread for each
 * body from EndRead, drops those from a stale context and routes by message type, treating any
 * exception as a lost connection. Server errors end the session unless _dialogShown is set;
 * passthrough messages update stream nodes, socket tunnel services or the snapshot window.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using V264Player.Alerts;
using V264Player.Controls;
using V264Player.SocketTunnels;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.VB20;
using V264Player.Properties;

namespace V264Player
{
    internal partial class FormMain
    {
        // Connection lost
        private void OnDisconnected()
        {
            // The parameterless form always asks for reconnection.
            OnDisconnected(true);
        }

        /// <summary>
        /// Resets permissions to fixed defaults whenever the connection drops. If a file named
        /// vm.lic sits beside the running assembly, all sixteen flags are true. Otherwise the 11th,
        /// 15th and 16th flags are false and the rest true.
        /// </summary>
        private void ResetPermissions()
        {
            if (File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "vm.lic")))
            {
                _permissions =
                    new PermissionsMsg(true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true);
            }
            else
            {
                _permissions =
                    new PermissionsMsg(true, true, true, true, true, true, true, true, true, true, false, true, true, true, false, false);
            }
        }

        private void OnDisconnected(bool restartConnectionTimer)
        {
            // Disconnection can be raised from I/O threads, so it is reposted to the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Del_OnDisconnected(OnDisconnected), new object[] { restartConnectionTimer });
                return;
            }

            // The current context is released before the form-disposed check, so the connection is
            // torn down even while the form is closing.
            ConnectionContext.Release(ref _connectionContext);

            if (IsDisposed)
                return;

            // True marks a drop that will be retried: players are only paused and alarm events
            // kept. False marks an ended session: players are cleared and alarm events discarded.
            _connectionToSSDropped = restartConnectionTimer;

            if (_connectionToSSDropped)
            {
                multiVideoPanel.PausePlayers();
                lock (_additionalScreensLock)
                {
                    foreach (FormAdditionalScreen _additionalScreen in _additionalScreens)
                    {
                        _additionalScreen.MultiVideoPanel.PausePlayers();
                    }
                }
            }

            ResetPermissions();

            CloseFormMaps();

            if (!restartConnectionTimer)
            {
                lock (_latestLiveEvents)
                {
                    _alarmLiveEvents.Clear();
                    // AcceptChanges after Clear commits the removals, so the table is left with no
                    // pending changes.
                    _alarmLiveEvents.AcceptChanges();
                }
            }

            // Each open dialog that depends on the server is told the connection was lost and
            // closes itself.
            if (_formConfig != null)
            {
                _formConfig.NotifyAndClose(Resources.The_connection_to_the_streaming_server_was_lost,
                                           Resources.Connection_Lost);
            }

            if (_formConfigAll != null)
            {
                _formConfigAll.NotifyAndClose(Resources.The_connection_to_the_streaming_server_was_lost,
                                              Resources.Connection_Lost);
            }

            if (_formVMD != null)
            {
                _formVMD.NotifyAndClose(Resources.The_connection_to_the_streaming_server_was_lost,
                                        Resources.Connection_Lost);
            }

            if (_formPTZConfig != null)
            {
                _formPTZConfig.NotifyAndClose(Resources.The_connection_to_the_streaming_server_was_lost,
                                        Resources.Connection_Lost);
            }

            if (_formDatePicker != null)
            {
                _formDatePicker.NotifyAndClose(Resources.The_connection_to_the_streaming_server_was_lost,
                                               Resources.Connection_Lost);
            }

            if (_formPlaybackSelect != null)
            {
                _formPlaybackSelect.NotifyAndClose(Resources.The_connection_to_the_streaming_server_was_lost,
                                               Resources.Connection_Lost);
            }

            if (_formFileOperations != null)
            {
                // The file operations window and live events processing receive an error instead
                // of being closed.
                _formFileOperations.NotifyError(Resources.The_connection_to_the_streaming_server_was_lost_before_the_operation_completed);
            }

            if (_liveEventsProcessing != null)
            {
                _liveEventsProcessing?.NotifyError(Resources.The_connection_to_the_streaming_server_was_lost_before_the_operation_completed);
            }

            // Keep-alives and connection checks stop until a new connection completes.
            timerSendKeepAlive.Enabled = false;
            timerCheckConnection.Enabled = false;

            // Stream and user trees, including hidden stream nodes, are emptied, and the
            // selection-dependent UI is refreshed with no node.
            ClearStreamTreeNodes(treeViewStreams);
            ClearHiddenStreamTreedNodes();
            treeViewUsers.Nodes.Clear();
            _hiddenStreamNodes.Clear();
            StreamTreeNodeUpdateUI(null);

            if (!_connectionToSSDropped)
            {
                // Players are cleared only when no reconnection follows; after a drop they were
                // paused above instead.
                multiVideoPanel.Clear();
                lock (_additionalScreensLock)
                {
                    foreach (FormAdditionalScreen _additionalScreen in _additionalScreens)
                    {
                        _additionalScreen.MultiVideoPanel.Clear();
                    }
                }
            }

            labelUnavailable.Visible = true;

            // The certificate display is cleared, microphone capture and the Speex states are
            // released, and server information is reset before any reconnect is scheduled.
            UpdateConnectionCertificate(null);

            WaveInClose();

            ResetServerInformation();

            if (restartConnectionTimer)
            {
                // The reconnect timer is enabled last, after all state has been reset.
                timerReconnect.Enabled = true;
            }
        }

        private void ResetServerInformation()
        {
            // Circumvent lack of cross-dll interface for internal methods:
            Globals.ServerVersion = new Version(0, 0, 0);
            // The same version value is copied to the controls library's own Globals.
            V264Player.Controls.Globals.ServerVersion = Globals.ServerVersion;

            // Licence values return to no expiry and not expired.
            Globals.LicenceExpireDate = DateTime.MaxValue;
            Globals.LicenceExpired = false;
        }

        /// <summary>
        /// Receives each body posted by EndRead, or the empty array for a zero-length frame.
        /// </summary>
        private void ProcessMessage(byte[] messageBytes, ConnectionContext connectionContext)
        {
            if (connectionContext == null)
            {
                return;
            }

            // A message posted for a context that has since been replaced only releases that old
            // context.
            if (connectionContext != _connectionContext)
            {
                ConnectionContext.Release(ref connectionContext);
                return;
            }

            if (messageBytes == null) return;

            // The time is refreshed before the empty check, so zero-length frames still count as
            // traffic.
            _lastMessageReceived = DateTime.Now; //Update last message received time

            if (messageBytes.Length == 0)
            {
                return;
            }

            try
            {
                // The typed message is built from the raw bytes. A null result, or a type not
                // listed below, is ignored.
                CommsMsg message = ClientMsg.Create(messageBytes);

                if (message == null) return;

                switch (message.MsgType)
                {
                    case CommsMsgType.ConfigUpdate:
                        {
                            ProcessConfigUpdateMsg(message as ConfigUpdateMsg);
                        }

                        break;

                    case CommsMsgType.Error:
                        
                        ProcessErrorMessage(message as ErrorMsg);
                        break;

                    case CommsMsgType.PassThrough:
                        ProcessPassthroughMessage(message as PassthroughMsg);
                        break;

                    case CommsMsgType.VideoBlogger20:
                        ProcessVB20Message(message as VB20Msg);
                        break;

                    case CommsMsgType.Permissions:
                        ProcessPermissionsMessage(message as PermissionsMsg);
                        break;
                    case CommsMsgType.ServerInformation:
                        ProcessServerInformationMessage(message as ServerInformationMsg);
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception while parsing or handling a message drops the connection with
                // reconnection.
                OnDisconnected();
            }
        }

        private void ProcessErrorMessage(ErrorMsg message)
        {
            if (!_dialogShown) // Don't attempt new connection w/o re-authentication
            {
                // Disconnects without reconnection: panels are cleared and alarm events discarded.
                // A message chosen by error code is then shown, and the form closes with
                // DialogResult.Abort.
                OnDisconnected(false);

                string err = null;

                switch (message.ErrorCode)
                {
                    case ErrorMsgCodes.AuthFailed:
                        err = Resources.Invalid_username_or_password;
                        break;
                    case ErrorMsgCodes.InvalidLicence:
                        // The format string receives the branding company name and a line break.
                        err = string.Format(Resources.YourLicenceIsNotRegistered_FormatString, Branding.Resources.CompanyName, Environment.NewLine);
                        break;
                    case ErrorMsgCodes.NoFreeLicences:
                        err = Resources.TheStreamingServerHasNoUnlicencedConnectionsAvailable;
                        break;
                    default:
                        // Codes not listed above are shown through a generic format string that
                        // includes the numeric code.
                        err = string.Format(Resources.TheServerReturnedErrorCode_FormatString, message.ErrorCode);
                        break;
                }
                MyMessageBoxForm.Show(this, err, Branding.Resources.CompanyName+" "+Globals.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                DialogResult = DialogResult.Abort;
                Close();
            }
            else
            {
                // When _dialogShown is set, the error is handled as an ordinary drop with
                // reconnection.
                OnDisconnected();
            }
        }

        /// <summary>
        /// Routes passthrough messages by subtype. The empty catch means a failure here never
        /// reaches ProcessMessage's handler, so it does not drop the connection.
        /// </summary>
        private void ProcessPassthroughMessage(PassthroughMsg message)
        {
            try
            {
                switch (message.PassthroughType)
                {
                    case PassthroughType.SnapshotRes:
                        
                        // Only version 2 snapshots are shown. The name is the local receive time
                        // formatted yyyyMMdd-HHmmss, a hyphen and the stream name.
                        if (message.Version == 2)
                        {
                            var m = message as SnapshotResPtMsgV2;

                            if (m != null)
                            {
                                ShowImageForm(m.ImageBytes,
                                              $"{DateTime.Now.ToString("yyyyMMdd-HHmmss")}-{m.StreamName}");
                                        
                            }
                        }
                        
                        break;

                    case PassthroughType.EncoderType:
                    {
                        EncoderTypePtMsgV1 m = message as EncoderTypePtMsgV1;

                        if (m != null)
                        {
                            // Stream nodes are looked up by source name; messages for unknown
                            // streams are dropped.
                            StreamTreeNode streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, m.StreamName);

                            if (streamTreeNode != null)
                            {
                                streamTreeNode.EncoderType = m.EncoderType;
                            }
                        }
                    }
                        break;

                    case PassthroughType.EncryptionStatus:
                    {
                        EncryptionStatusOrSetMsgV2 m = message as EncryptionStatusOrSetMsgV2;

                        if (m != null)
                        {
                            StreamTreeNode streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, m.StreamName);

                            if (streamTreeNode != null)
                            {
                                // An empty or missing public key file name forces NotSet, whatever
                                // status the server reported.
                                streamTreeNode.EncryptionStatus = string.IsNullOrEmpty(m.PublicKeyFileName)
                                    ? EncryptionStatusEnum.NotSet
                                    : m.Status;
                            }
                        }
                    }
                        break;

                    case PassthroughType.SocketBytesMsg:
                        // Socket byte traffic is handed to the tunnel system unchanged.
                        _socketTunnelSystem.PassthroughMessage(message);
                        break;

                    case PassthroughType.SocketTunnelServices:
                    {
                        // Both versions are tried with as-casts; a message of neither type is
                        // ignored.
                        SocketTunnelServicesPtMsgV1 message1 = message as SocketTunnelServicesPtMsgV1;
                        SocketTunnelServicesPtMsgV2 message2 = message as SocketTunnelServicesPtMsgV2;

                        if ((message1 != null) || (message2 != null))
                        {
                            StreamTreeNode streamTreeNode = null;
                            
                            if (message1 != null)
                                streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, message1.StreamName);

                            if (message2 != null)
                                streamTreeNode = FindStreamTreeNode(FindStreamBy.Source, message2.StreamName);

                            if (streamTreeNode != null)
                            {
                                // Without the RemoteServices permission, the node's service list
                                // is emptied whichever version arrived.
                                if (_permissions.RemoteServices)
                                {
                                    // A V1 list replaces the services only if the node has not
                                    // already received V2. Once V2 data is stored, later V1
                                    // messages leave it untouched.
                                    if ((message1 != null) && !(streamTreeNode.OldSocketTunnelMessages is SocketTunnelServicesPtMsgV2))
                                    {
                                        streamTreeNode.SocketTunnelServices.Clear();

                                        streamTreeNode.OldSocketTunnelMessages = message1;

                                        foreach (Melledor.StreamingServer.Comms.Common.Passthrough.SocketTunnelService tunnelService in message1.Services)
                                        {
                                            SocketTunnelServiceType serviceType = (SocketTunnelServiceType)tunnelService.ServiceType;

                                            // Numbers that are not defined members of
                                            // SocketTunnelServiceType fall back to genericSocket.
                                            // A defined value is kept as it is.
                                            if (!Enum.GetValues(typeof(SocketTunnelServiceType)).Cast<SocketTunnelServiceType>().ToList().Contains(serviceType))
                                                serviceType = SocketTunnelServiceType.genericSocket;

                                            // The last argument records the protocol version the
                                            // service came from: 1 here and 2 in the loop below.
                                            V264Player.SocketTunnels.SocketTunnelService s =
                                                new V264Player.SocketTunnels.SocketTunnelService((int)tunnelService.ServiceID, serviceType, tunnelService.ServiceDescription, 1);

                                            streamTreeNode.SocketTunnelServices.Add(s);
                                        }
                                    }

                                    if (message2 != null)
                                    {
                                        // V2 always replaces the list and is remembered on the
                                        // node, so later V1 messages are skipped.
                                        streamTreeNode.SocketTunnelServices.Clear();

                                        streamTreeNode.OldSocketTunnelMessages = message2;

                                        foreach (SocketTunnelService2 tunnelService in message2.Services)
                                        {
                                            SocketTunnelServiceType serviceType = (SocketTunnelServiceType)tunnelService.ServiceType;

                                            if (!Enum.GetValues(typeof(SocketTunnelServiceType)).Cast<SocketTunnelServiceType>().ToList().Contains(serviceType))
                                                serviceType = SocketTunnelServiceType.genericSocket;

                                            V264Player.SocketTunnels.SocketTunnelService s =
                                                new V264Player.SocketTunnels.SocketTunnelService(tunnelService.ServiceID, serviceType, tunnelService.ServiceDescription, 2);

                                            streamTreeNode.SocketTunnelServices.Add(s);
                                        }
                                    }

                                }
                                else
                                {
                                    streamTreeNode.SocketTunnelServices.Clear();
                                }
                            }
                        }
                    }

                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reuses a single image window, created on first use. It is shown and brought to the front
        /// only when Update returns true.
        /// </summary>
        private void ShowImageForm(byte[] imageBytes, String filename)
        {
            if (_formImage == null)
            {
                _formImage = new FormImage();
            }

            if (_formImage.Update(imageBytes, filename))
            {
                if (!_formImage.Visible)
                {
                    _formImage.Show();
                }

                _formImage.BringToFront();
            }
        }
    }
}
