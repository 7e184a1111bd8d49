/*
 * Keeps the stream and user trees in step with configuration XML from the streaming server, and
 * handles several form-level jobs that share those trees. Config and update messages are parsed
 * into stream and user fields, and every matching stream node is updated, including the copies
 * held under users as their dynamic stream. Lookups compare text case-insensitively over the
 * stream nodes and the users tree, and snapshot saving uses them to find a stream's GPS location.
 * Snapshots are decoded, tagged with GPS metadata when a location exists, and saved as JPEG files
 * with unique names. Permission-driven tab layout, window title, licence and certificate display
 * code also live here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using V264Player.Alerts;
using V264Player.Controls;
using V264Player.Properties;
using Melledor.StreamingServer.Comms.Client;
using Melledor.Win32;

namespace V264Player
{
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        /// <summary>
        /// Rebuilds the users tree from a config list of user elements, reusing existing nodes by
        /// position: the i-th user element updates the i-th child of the root, extra elements add
        /// new children, and leftover children are removed. Nothing happens when usersNode is null.
        /// </summary>
        private void ProcessConfigUsers(XmlNode usersNode)
        {
            XmlNode xmlNode;
            string userName, id, dynamicStream;
            if (usersNode != null)
            {
                try
                {
                    // BeginUpdate stops the tree from repainting while nodes are cleared and
                    // rebuilt; the finally block always calls the matching EndUpdate.
                    treeViewUsers.BeginUpdate();
                    xmlNode = null;
                    userName = null;
                    id = null;
                    dynamicStream = null;
                    var selectedNode = treeViewUsers.SelectedNode;
                    UsersTreeNode usersTreeNode = null;

                    // The tree should hold exactly one UsersTreeNode root. With more than one top
                    // node, or a single top node of some other type, the tree is cleared and a new
                    // root is made below.
                    if (treeViewUsers.Nodes.Count > 1)
                    {
                        treeViewUsers.Nodes.Clear();
                    }
                    else if (treeViewUsers.Nodes.Count == 1)
                    {
                        usersTreeNode = treeViewUsers.Nodes[0] as UsersTreeNode;
                        if (usersTreeNode == null)
                            treeViewUsers.Nodes.Clear();
                    }

                    if (usersTreeNode == null)
                    {
                        usersTreeNode = new UsersTreeNode(Resources.All_Users, "users");
                        treeViewUsers.Nodes.Add(usersTreeNode);
                    }


                    // Each user element may carry name, id and dynamicstream attributes; a missing
                    // attribute gives null.
                    var userNodeList = usersNode.SelectNodes("user");

                    for (int i = 0; i < userNodeList.Count; i++)
                    {
                        var userNode = userNodeList[i];
                        xmlNode = userNode.SelectSingleNode("@name");
                        userName = xmlNode != null ? xmlNode.InnerText : null;
                        xmlNode = userNode.SelectSingleNode("@id");
                        id = xmlNode != null ? xmlNode.InnerText : null;
                        xmlNode = userNode.SelectSingleNode("@dynamicstream");
                        dynamicStream = xmlNode != null ? xmlNode.InnerText : null;

                        // Positional reuse: with 5 existing user nodes and 3 user elements, nodes
                        // 0 to 2 get the new values here. The cast assumes every child of the root
                        // is a UserTreeNode.
                        if (i < usersTreeNode.Nodes.Count)
                        {
                            var userTreeNode = (UserTreeNode)usersTreeNode.Nodes[i];
                            userTreeNode.Text = userName;
                            userTreeNode.Id = id;
                            UpdateDynamicStreamTreeNode(userTreeNode, dynamicStream);
                        }
                        else
                        {
                            // A new user gets a child node only when its dynamic stream names a
                            // stream that FindStreamTreeNode finds by text; that child is a new
                            // StreamTreeNode built from the found node.
                            var userTreeNode = new UserTreeNode(userName, id, "user");
                            if (!string.IsNullOrEmpty(dynamicStream))
                            {
                                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Text, dynamicStream);
                                if (streamTreeNode != null)
                                    userTreeNode.Nodes.Add(new StreamTreeNode(streamTreeNode));
                            }
                            usersTreeNode.Nodes.Add(userTreeNode);
                        }
                    }

                    // Trims surplus users: with 5 nodes and 3 elements, j stays 3 and RemoveAt(3)
                    // runs twice, because each removal shifts the next node down into index 3.
                    int j = userNodeList.Count;
                    while (j < usersTreeNode.Nodes.Count)
                        usersTreeNode.Nodes.RemoveAt(j);

                    // ExpandAll shows every user together with its dynamic stream child.
                    treeViewUsers.ExpandAll();
                }
                catch
                {
                }
                finally
                {
                    treeViewUsers.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Parses a stream element into its fields and returns true only when it has both a source
        /// attribute and an online attribute. Every out value gets a default first: empty strings
        /// and false.
        /// </summary>
        private bool ParseStreamXml(XmlNode streamNode, out string source, out string text, out bool online, out bool snapshotSupport, out string device)
        {
            var rv = false;
            source = string.Empty;
            text = string.Empty;
            online = false;
            snapshotSupport = false;
            device = string.Empty;
            if (streamNode != null)
            {
                var xmlNode = streamNode.SelectSingleNode("@source");
                if (xmlNode != null)
                {
                    source = xmlNode.InnerText;
                    // An empty source is shown as the Ops_Channel resource text, so text is never
                    // empty when source was present.
                    text = string.IsNullOrEmpty(source) ? Resources.Ops_Channel : source;
                    var attribute = streamNode.Attributes["device"];
                    if (attribute != null)
                    {
                        device = attribute.Value;
                    }
                    // Without an online attribute the method returns false even though source,
                    // text and device are already filled. Callers treat a false result as an
                    // element to skip.
                    xmlNode = streamNode.SelectSingleNode("@online");
                    if (xmlNode != null)
                    {
                        // Only the exact string "1" counts as online; "true" or "01" give false.
                        online = (xmlNode.InnerText == "1");
                        rv = true;
                        var xmlNode2 = streamNode.SelectSingleNode("caps");
                        if (xmlNode2 != null)
                        {
                            // Snapshot support comes from a caps child's snap attribute and is
                            // true only for "1". It stays false when caps is missing.
                            xmlNode = xmlNode2.SelectSingleNode("@snap");
                            snapshotSupport = xmlNode != null && xmlNode.InnerText == "1";
                        }
                    }
                }
            }

            return rv;
        }

        /// <summary>
        /// Copies parsed stream fields into a tree node, then deals with side effects: reset when
        /// offline, an alert on an online change for older servers, and a replay of the selected
        /// stream in the direct-play window.
        /// </summary>
        private void UpdateStreamTreeNode(StreamTreeNode streamTreeNode, string source, string text, bool online, bool snapshotSupport, string device)
        {
            if (streamTreeNode != null)
            {
                // Online is read before any assignment so a change can be detected after the
                // fields are updated.
                var previousOnline = streamTreeNode.Online;
                // Each property is assigned only when its value differs, so unchanged fields are
                // not written.
                if (streamTreeNode.Text != text)
                    streamTreeNode.Text = text;
                if (streamTreeNode.Source != source)
                    streamTreeNode.Source = source;
                if (streamTreeNode.Online != online)
                    streamTreeNode.Online = online;
                if (streamTreeNode.SnapshotSupport != snapshotSupport)
                    streamTreeNode.SnapshotSupport = snapshotSupport;
                if (streamTreeNode.Device != device)
                    streamTreeNode.Device = device;
                // Going offline calls SetDefaults on the node after the new fields are set.
                if (!online)
                    streamTreeNode.SetDefaults();

                // Alerts_StreamChange is raised here only when the server version is below
                // STREAMING_SERVER_ENCODER_CONNECT_DISCONNECT_EVENTS, and only when Online
                // actually changed.
                if (previousOnline != online && Globals.ServerVersion < Globals.STREAMING_SERVER_ENCODER_CONNECT_DISCONNECT_EVENTS)
                    Alerts_StreamChange(streamTreeNode, online);

                // When the updated node is the one selected in the streams tree and the
                // direct-play window is visible, DirectPlay runs again so that window reflects the
                // new state.
                if (treeViewStreams.SelectedNode as StreamTreeNode == streamTreeNode)
                {
                    if (_formDirectPlay.Visible)
                        DirectPlay();
                }
            }
        }

        /// <summary>
        /// Applies an incremental config update: each child element named "stream" or "user"
        /// (matched case-insensitively) changes the matching tree nodes. Other element names are
        /// skipped.
        /// </summary>
        private void ProcessConfigUpdate(XmlNode updateNode)
        {
            if (updateNode != null)
            {
                foreach (XmlNode removeNode in updateNode.ChildNodes)
                {
                    var nodeText = removeNode.Name.ToLower();
                    string source, text;
                    switch (nodeText)
                    {
                        case "stream":
                            bool online, snapshotSupport;
                            string device;
                            // Stream elements that lack a source or online attribute are skipped
                            // entirely, so no node is updated and the sort timer is not restarted.
                            if (!ParseStreamXml(removeNode, out source, out text, out online, out snapshotSupport, out device))
                                break;
                            // The lookup is by display text, not source. It finds the stream in
                            // the streams tree and also every copy under a user in the users tree,
                            // so a user's dynamic stream child shows the same state.
                            var streamTreeNodes = FindStreamTreeNodes(FindStreamBy.Text, text);
                            foreach (var streamTreeNode in streamTreeNodes)
                            {
                                UpdateStreamTreeNode(streamTreeNode, source, text, online, snapshotSupport, device);
                            }

                            // When a stream goes offline, every open dialog tied to that source is
                            // told the encoder is unavailable. Each dialog is checked separately
                            // because several may be open for the same source.
                            if (!online)
                            {
                                if ((_formConfig != null) && (source == _formConfig.StreamName))
                                {
                                    _formConfig.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
                                }
                                if ((_formConfigAll != null) && (source == _formConfigAll.StreamName))
                                {
                                    _formConfigAll.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
                                }
                                if ((_formVMD != null) && (source == _formVMD.StreamName))
                                {
                                    _formVMD.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
                                }
                                if ((_formPTZConfig != null) && (source == _formPTZConfig.StreamName))
                                {
                                    _formPTZConfig.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
                                }
                                if ((_formDatePicker != null) && (source == _formDatePicker.StreamName))
                                {
                                    _formDatePicker.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
                                }
                                if ((_formPlaybackSelect != null) && (source == _formPlaybackSelect.StreamName))
                                {
                                    _formPlaybackSelect.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
                                }

                                // File operations and live event processing are sent an error
                                // rather than closed, because their operation was still running.
                                if (_formFileOperations != null &&
                                    source == _formFileOperations.StreamTreeNode.Source)
                                {
                                    _formFileOperations.NotifyError(Resources.The_encoder_went_offline_before_the_operation_completed);
                                }
                                if (_liveEventsProcessing != null && source == _liveEventsProcessing?.StreamTreeNode.Source)
                                {
                                    _liveEventsProcessing?.NotifyError(Resources.The_encoder_went_offline_before_the_operation_completed);
                                }
                            }

                            //\\Stop the timer if started
                            if (_sortTimer.Enabled)
                                _sortTimer.Stop();
                            //\\then restart
                            _sortTimer.Start();
                            // Every accepted stream update stops and restarts the sort timer, so a
                            // burst of updates leads to one tick only after the last update, plus
                            // the timer's interval.
                            break;

                        // A user element is matched to an existing node by id only. An unknown id
                        // is ignored here; new users are added only by ProcessConfigUsers.
                        case "user":
                            var attribute = removeNode.SelectSingleNode("@name");
                            string en = attribute != null ? attribute.InnerText : null;
                            var xmlNode2 = removeNode.SelectSingleNode("@id");
                            string id = xmlNode2 != null ? xmlNode2.InnerText : null;
                            xmlNode2 = removeNode.SelectSingleNode("@dynamicstream");
                            string dynamicStream = xmlNode2 != null ? xmlNode2.InnerText : null;
                            UserTreeNode userTreeNode = FindUserTreeNode(FindUserBy.Id, id);
                            if (userTreeNode != null)
                            {
                                userTreeNode.Text = en;
                                userTreeNode.Id = id;
                                UpdateDynamicStreamTreeNode(userTreeNode, dynamicStream);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a user node's single child in step with its dynamic stream. The child is added,
        /// refreshed or removed depending on whether the named stream exists in the streams tree.
        /// </summary>
        private void UpdateDynamicStreamTreeNode(UserTreeNode userTreeNode, string dynamicStream)
        {
            if (!string.IsNullOrEmpty(dynamicStream))
            {
                // The dynamic stream is looked up by display text, the same key
                // ProcessConfigUpdate uses to find the copies again later.
                var streamTreeNode = FindStreamTreeNode(FindStreamBy.Text, dynamicStream);

                if (streamTreeNode != null)
                {
                    StreamTreeNode childStreamTreeNode = null;

                    // The user should hold at most one StreamTreeNode child. More than one child,
                    // or a single child of another type, clears the list so a new copy is added.
                    if (userTreeNode.Nodes.Count > 1)
                    {
                        userTreeNode.Nodes.Clear();
                    }
                    else if (userTreeNode.Nodes.Count == 1)
                    {
                        childStreamTreeNode = userTreeNode.Nodes[0] as StreamTreeNode;
                        if (childStreamTreeNode == null)
                            userTreeNode.Nodes.Clear();
                    }

                    if (childStreamTreeNode == null)
                    {
                        userTreeNode.Nodes.Add(new StreamTreeNode(streamTreeNode));
                    }
                    else
                    {
                        // An existing child is refreshed in place by copying Text, Source, Online
                        // and SnapshotSupport from the found stream node.
                        childStreamTreeNode.Text = streamTreeNode.Text;
                        childStreamTreeNode.Source = streamTreeNode.Source;
                        childStreamTreeNode.Online = streamTreeNode.Online;
                        childStreamTreeNode.SnapshotSupport = streamTreeNode.SnapshotSupport;
                    }
                }
                else
                {
                    // If the named stream is not found, or the dynamic stream is null or empty
                    // below, the user is left with no child.
                    userTreeNode.Nodes.Clear();
                }
            }
            else
            {
                userTreeNode.Nodes.Clear();
            }
        }

        /// <summary>
        /// Collects every stream node whose Text or Source matches value case-insensitively.
        /// Matches from GetVisibleAndHiddenStreamNodes come first, then the stream children under
        /// each user. The result is empty when nothing matches.
        /// </summary>
        private List<StreamTreeNode> FindStreamTreeNodes(FindStreamBy findBy, string value)
        {
            // Both sides are upper-cased so "cam1" matches "CAM1". value must not be null because
            // ToUpper is called on it.
            var valueTest = value.ToUpper();

            var streamTreeNodes = new List<StreamTreeNode>();
            foreach (var streamTreeNode in GetVisibleAndHiddenStreamNodes())
                switch (findBy)
                {
                    case FindStreamBy.Text:
                        if (streamTreeNode.Text.ToUpper() == valueTest)
                        {
                            streamTreeNodes.Add(streamTreeNode);
                        }

                        break;
                    case FindStreamBy.Source:
                        if (streamTreeNode.Source.ToUpper() == valueTest)
                            streamTreeNodes.Add(streamTreeNode);
                        break;
                }

            // The users tree is walked three levels deep, from the root to each user to that
            // user's stream children. The foreach cast expects every third-level node to be a
            // StreamTreeNode.
            foreach (TreeNode treeNode in treeViewUsers.Nodes)
            {
                foreach (TreeNode child in treeNode.Nodes)
                {
                    foreach (StreamTreeNode streamTreeNode in child.Nodes)
                    {
                        switch (findBy)
                        {
                            case FindStreamBy.Text:
                                if (streamTreeNode.Text.ToUpper() == valueTest)
                                {
                                    streamTreeNodes.Add(streamTreeNode);
                                }

                                break;
                            case FindStreamBy.Source:
                                if (streamTreeNode.Source.ToUpper() == valueTest)
                                    streamTreeNodes.Add(streamTreeNode);
                                break;
                        }
                    }
                }
            }

            return streamTreeNodes;
        }

        /// <summary>
        /// Returns the first stream node from GetVisibleAndHiddenStreamNodes that matches
        /// case-insensitively, or null. Unlike FindStreamTreeNodes, it does not search the copies
        /// under users.
        /// </summary>
        private StreamTreeNode FindStreamTreeNode(FindStreamBy findBy, string value)
        {
            var valueTest = value.ToUpper();
            foreach (var streamTreeNode in GetVisibleAndHiddenStreamNodes())
                switch (findBy)
                {
                    case FindStreamBy.Text:
                        if (streamTreeNode.Text.ToUpper() == valueTest)
                            return streamTreeNode;
                        break;
                    case FindStreamBy.Source:
                        if (streamTreeNode.Source.ToUpper() == valueTest)
                            return streamTreeNode;
                        break;
                }

            return null;
        }

        /// <summary>
        /// Same first-match search as the overload above, but only over the caller's list. An empty
        /// list returns null.
        /// </summary>
        private StreamTreeNode FindStreamTreeNode(FindStreamBy findBy, string value, List<StreamTreeNode> treeNodes)
        {
            var valueTest = value.ToUpper();
            foreach (var streamTreeNode in treeNodes)
                switch (findBy)
                {
                    case FindStreamBy.Text:
                        if (streamTreeNode.Text.ToUpper() == valueTest)
                            return streamTreeNode;
                        break;
                    case FindStreamBy.Source:
                        if (streamTreeNode.Source.ToUpper() == valueTest)
                            return streamTreeNode;
                        break;
                }

            return null;
        }

        /// <summary>
        /// Finds the first user node under any top-level node of the users tree whose Text or Id
        /// matches case-insensitively, or returns null. The foreach cast expects every second-level
        /// node to be a UserTreeNode.
        /// </summary>
        private UserTreeNode FindUserTreeNode(FindUserBy findBy, string value)
        {
            var valueTest = value.ToUpper();
            foreach (TreeNode treeNode in treeViewUsers.Nodes)
            {
                foreach (UserTreeNode userTreeNode in treeNode.Nodes)
                {
                    switch (findBy)
                    {
                        case FindUserBy.Text:

                            if (userTreeNode.Text.ToUpper() == valueTest)
                                return userTreeNode;
                            break;

                        case FindUserBy.Id:
                            // Id is upper-cased here, so a user node whose Id is null is not
                            // expected in the tree.
                            if (userTreeNode.Id.ToUpper() == valueTest)
                                return userTreeNode;
                            break;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// GetNodeAt returns null when no node lies at the point, and assigning that null clears
        /// the selection.
        /// </summary>
        private void SelectTreeNodeAt(TreeView treeView, int x, int y)
        {
            if (treeView != null)
            {
                treeView.SelectedNode = treeView.GetNodeAt(x, y);
            }
        }

        /// <summary>
        /// Builds the window title as "Profile  -  " followed by either the custom FormText setting
        /// or the company name and product. The profile prefix is left out when there is no
        /// connection profile.
        /// </summary>
        private void UpdateMainWindowText()
        {
            var sb = new StringBuilder("");
            if (_connectionProfile != null)
            {
                sb.AppendFormat("{0}  -  ", _connectionProfile.Name);
            }

            if (string.IsNullOrEmpty(Settings.Default.FormText))
            {
                sb.AppendFormat("{0} {1}", Branding.Resources.CompanyName, Globals.AssemblyProduct);
            }
            else
            {
                sb.Append(Settings.Default.FormText);
            }

            Text = sb.ToString();
        }

        /// <summary>
        /// Applies the current connection profile and permissions to the UI after connecting.
        /// _connectionProfile must be non-null because its Name is read without a check.
        /// </summary>
        private void SwitchApplication()
        {
            UpdateMainWindowText();

            // Without a saved location, snapshots and recordings default to a product-named folder
            // under the user's Personal folder.
            if (string.IsNullOrEmpty(Program.LocalSettings.SaveLocation))
            {
                Program.LocalSettings.SaveLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Globals.AssemblyProduct);
            }

            multiVideoPanel.RecordingsFolderLocation = Globals.GetRecordingsFolder(_connectionProfile.Name);
            multiVideoPanel.AllowRecording = _permissions.LocalRecord;
            multiVideoPanel.AllowSnapshot = _permissions.LocalSnapshot;

            // The additional screens are iterated under their lock so the list cannot change while
            // each panel gets the same recording folder and permissions as the main panel.
            lock (_additionalScreensLock)
            {
                foreach (var formAdditionalScreen in _additionalScreens)
                {
                    formAdditionalScreen.MultiVideoPanel.RecordingsFolderLocation = Globals.GetRecordingsFolder(_connectionProfile.Name);
                    formAdditionalScreen.MultiVideoPanel.AllowRecording = _permissions.LocalRecord;
                    formAdditionalScreen.MultiVideoPanel.AllowSnapshot = _permissions.LocalSnapshot;
                }
            }

            // Tabs keep a fixed relative order of PTZ, All Recordings, Profile and Users. Each tab
            // removed for a missing permission is put back at the index given by the earlier tabs
            // still present.
            if (!_permissions.PTZ)
            {
                tabControlMain.TabPages.Remove(tabPTZ);
            }
            else
            {
                if (!tabControlMain.TabPages.Contains(tabPTZ))
                {
                    tabControlMain.TabPages.Insert(0, tabPTZ);
                }
            }

            if (!_permissions.Input && !_permissions.RecordControl)
            {
                panelCameraSelection.Visible = false;
            }
            else
            {
                panelCameraSelection.Visible = true;
            }

            if (_permissions.EventAccess)
            {
                splitContainerMultiViewEvents.Panel2Collapsed = false;
            }
            else
            {
                splitContainerMultiViewEvents.Panel2Collapsed = true;
            }

            if (_permissions.FileAccess)
            {
                if (!tabControlMain.TabPages.Contains(tabPageAllRecordings))
                {
                    tabControlMain.TabPages.Add(tabPageAllRecordings);
                }
            }
            else
            {
                tabControlMain.TabPages.Remove(tabPageAllRecordings);
            }

            if (!_permissions.FileAccess)
            {
                tabControlMain.TabPages.Remove(tabPageAllRecordings);
            }
            else
            {
                // Insert index counting: if PTZ is present, All Recordings goes to index 1;
                // otherwise it goes to 0.
                if (!tabControlMain.TabPages.Contains(tabPageAllRecordings))
                {
                    int index = 0;
                    if (tabControlMain.TabPages.Contains(tabPTZ))
                        index++;
                    tabControlMain.TabPages.Insert(index, tabPageAllRecordings);
                }
            }

            if (!_permissions.Profile)
            {
                tabControlMain.TabPages.Remove(tabProfile);
            }
            else
            {
                if (!tabControlMain.TabPages.Contains(tabProfile))
                {
                    // Example: PTZ missing and All Recordings present give index 1, so Profile
                    // lands right after All Recordings.
                    int index = 0;

                    if (tabControlMain.TabPages.Contains(tabPTZ))
                        index++;

                    if (tabControlMain.TabPages.Contains(tabPageAllRecordings))
                        index++;

                    tabControlMain.TabPages.Insert(index, tabProfile);
                }
            }

            if (!_permissions.UserConfiguration)
            {
                tabControlMain.TabPages.Remove(tabUsers);
            }
            else
            {
                if (!tabControlMain.TabPages.Contains(tabUsers))
                {
                    int index = 0;

                    if (tabControlMain.TabPages.Contains(tabPTZ))
                        index++;

                    if (tabControlMain.TabPages.Contains(tabPageAllRecordings))
                        index++;

                    if (tabControlMain.TabPages.Contains(tabProfile))
                        index++;

                    tabControlMain.TabPages.Insert(index, tabUsers);
                }
            }

            // The server's saved main-screen layout is applied only on a fresh connection. After a
            // dropped connection the current layout is kept, and the flag is cleared here for the
            // next call.
            if (!_connectionToSSDropped)
            {
                multiVideoPanel.IndexOfSingleDisplay = _serverSettings.MainScreen.IndexOfSingleDisplay;
                multiVideoPanel.DisplayModeLast = _serverSettings.MainScreen.DisplayModeLast;
                multiVideoPanel.DisplayMode = _serverSettings.MainScreen.DisplayMode;
            }

            _connectionToSSDropped = false;
        }

        /// <summary>
        /// Reads the status from a FormLicence instance, which is disposed straight after. Only
        /// Valid, ValidUpgrade and ValidSubscription give true; any other status gives false.
        /// </summary>
        private bool LicenceCheck()
        {
            using (FormLicence formLicence = new FormLicence(Globals.LicenceAppNames, false, true, Branding.Resources.CompanyName))
            {
                LicenceStatus licenceStatus = formLicence.LicenceStatus;
                if (licenceStatus != LicenceStatus.Valid && licenceStatus != LicenceStatus.ValidUpgrade &&
                    licenceStatus != LicenceStatus.ValidSubscription)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A rectangle counts as visible if it overlaps the working area of at least one screen,
        /// even by one pixel; entirely off-screen rectangles return false.
        /// </summary>
        private bool IsVisibleOnAnyScreen(Rectangle rect)
        {
            foreach (var screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a multi-line text describing a TLS stream: cipher, hash, key exchange, protocol,
        /// authentication, signing, encryption, revocation checking and both certificates. Each
        /// line is prefixed with the stream's hash code so lines from different streams can be told
        /// apart.
        /// </summary>
        private void DisplayProperties(SslStream stream)
        {
            var sb = new StringBuilder();
            if (stream == null)
                return;
            // Each AppendFormat ends with Environment.NewLine so every property sits on its own
            // line.
            sb.AppendFormat("({0}) Cipher: {1} strength {2}{3}", stream.GetHashCode(), stream.CipherAlgorithm, stream.CipherStrength, Environment.NewLine);
            sb.AppendFormat("({0}) Hash: {1} strength {2}{3}", stream.GetHashCode(), stream.HashAlgorithm, stream.HashStrength, Environment.NewLine);
            sb.AppendFormat("({0}) Key exchange: {1} strength {2}{3}", stream.GetHashCode(), stream.KeyExchangeAlgorithm, stream.KeyExchangeStrength, Environment.NewLine);
            sb.AppendFormat("({0}) Protocol: {1}{2}", stream.GetHashCode(), stream.SslProtocol, Environment.NewLine);
            sb.AppendFormat("({0}) Is authenticated: {1} as server? {2}{3}", stream.GetHashCode(), stream.IsAuthenticated, stream.IsServer, Environment.NewLine);
            sb.AppendFormat("({0}) IsSigned: {1}{2}", stream.GetHashCode(), stream.IsSigned, Environment.NewLine);
            sb.AppendFormat("({0}) Is Encrypted: {1}{2}", stream.GetHashCode(), stream.IsEncrypted, Environment.NewLine);
            sb.AppendFormat("({0}) Certificate revocation list checked: {1}{2}", stream.GetHashCode(), stream.CheckCertRevocationStatus, Environment.NewLine);
            X509Certificate localCertificate = stream.LocalCertificate;
            if (stream.LocalCertificate != null)
            {
                sb.AppendFormat("({0}) Local cert was issued to {1} and is valid from {2} until {3}.{4}", stream.GetHashCode(), localCertificate.Subject, localCertificate.GetEffectiveDateString(), localCertificate.GetExpirationDateString(), Environment.NewLine);
            }
            else
            {
                sb.AppendFormat("({0}) Local certificate is null.{1}", stream.GetHashCode(), Environment.NewLine);
            }

            X509Certificate remoteCertificate = stream.RemoteCertificate;
            // With a remote certificate the method returns straight after describing it, so the
            // "Remote certificate is null" line is appended only when there is none.
            if (stream.RemoteCertificate != null)
            {
                sb.AppendFormat("({0}) Remote cert was issued to ({1}) and is valid from {2} until {3}.{4}",
                    stream.GetHashCode(),
                    remoteCertificate.Subject,
                    remoteCertificate.GetEffectiveDateString(),
                    remoteCertificate.GetExpirationDateString(),
                    Environment.NewLine);
                return;
            }

            sb.AppendFormat("({0}) Remote certificate is null.", stream.GetHashCode());
        }

        /// <summary>
        /// Shorthand that marks the certificate as valid.
        /// </summary>
        public void UpdateConnectionCertificate(X509Certificate2 certificate)
        {
            UpdateConnectionCertificate(certificate, true);
        }

        /// <summary>
        /// Replaces the stored connection certificate and shows it on the toolbar button, with the
        /// OK image when valid and the warning image otherwise. The button is hidden when
        /// certificate is null.
        /// </summary>
        public void UpdateConnectionCertificate(X509Certificate2 certificate, bool valid)
        {
            if (_certificate != null)
            {
                // Reset releases the resources of the previous X509Certificate2 before the
                // reference is overwritten.
                _certificate.Reset();
            }

            _certificate = certificate;
            if (valid)
            {
                btnCertificate.Image = Resources.certok;
            }
            else
            {
                btnCertificate.Image = Resources.certwarn;
            }

            btnCertificate.Visible = _certificate != null;
        }

        /// <summary>
        /// Opens the standard Windows certificate dialog for the stored certificate, owned by this
        /// form's window handle. It does nothing when no certificate is stored.
        /// </summary>
        private void toolStripButtonCert_Click(object sender, EventArgs e)
        {
            if (_certificate != null)
            {
                X509Certificate2UI.DisplayCertificate(_certificate, Handle);
            }
        }

        /// <summary>
        /// Snapshots from an additional screen go through the main handler with that screen's panel
        /// as sender, so the file name reflects the input selected on that panel.
        /// </summary>
        public void AdditionalScreen_SnapshotImage(FormAdditionalScreen form, SnapshotEventArgs e)
        {
            multiVideoPanel_SnapshotImage(form.MultiVideoPanel, e);
        }

        /// <summary>
        /// Saves a snapshot event's image bytes as a JPEG at quality 95, first adding GPS metadata
        /// when the stream node has a location. Events with no stream name or no bytes are ignored,
        /// and any failure while decoding, tagging or saving is caught and dropped.
        /// </summary>
        private void multiVideoPanel_SnapshotImage(object sender, SnapshotEventArgs e)
        {
            if (string.IsNullOrEmpty(e.StreamName))
                return;
            if (e.Bytes == null)
                return;
            try
            {
                // The nested usings keep the MemoryStream alive for the whole lifetime of the
                // Image, because an image created by Image.FromStream needs its source stream
                // open.
                using (var memoryStream = new MemoryStream(e.Bytes))
                {
                    using (var image = Image.FromStream(memoryStream))
                    {
                        using (var encoderParameters = new EncoderParameters(1))
                        {
                            encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
                            // The stream is looked up by display text among the stream nodes;
                            // copies under users are not searched.
                            var streamTreeNode = FindStreamTreeNode(FindStreamBy.Text, e.StreamName);
                            if (streamTreeNode != null && streamTreeNode.GpsLocation != null)
                                AddGpsToJpeg(image, streamTreeNode.GpsLocation);
                            image.Save(GetImageFilename(e.StreamName, sender as MultiVideoPanel), JpgImageCodecInfo, encoderParameters);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lazily finds and caches the first installed encoder whose MIME type is "image/jpeg". It
        /// stays null if no such encoder exists, and the search then runs again on each access.
        /// </summary>
        private ImageCodecInfo JpgImageCodecInfo
        {
            get
            {
                if (_jpgImageCodecInfo == null)
                {
                    foreach (var codecInfo in ImageCodecInfo.GetImageEncoders())
                    {
                        if (codecInfo.MimeType.ToLower() == "image/jpeg")
                        {
                            _jpgImageCodecInfo = codecInfo;
                            break;
                        }
                    }
                }

                return _jpgImageCodecInfo;
            }
        }

        /// <summary>
        /// Builds the full path for a snapshot file inside the profile's images folder, under a
        /// subfolder named by Globals.GetSimplifiedName. The file name is the stream name, or, for
        /// a panel with a selected input, that input's Id and Name.
        /// </summary>
        private string GetImageFilename(string streamName, MultiVideoPanel sender)
        {
            string rv = null;
            // A null or empty stream name is replaced by the Ops_Channel text before the folder
            // and file name are derived.
            streamName = string.IsNullOrEmpty(streamName) ? Resources.Ops_Channel : streamName;
            string folder = "";
            Globals.GetSimplifiedName(streamName, out folder);
            var fileName = streamName;
            var streamTreeNode = GetTreeNodeForStream(streamName);
            if (streamTreeNode != null)
            {
                if (sender != null)
                {
                    // The panel is asked which inputs it has for this stream's URL. The first
                    // selected one gives the name, for example Id 3 and Name "Front" give
                    // "3_Front".
                    var streamUrl = CreateStreamUrl(streamTreeNode);
                    var availableSteamsForUrl = sender.StreamInputsForUrl(streamUrl);
                    if (availableSteamsForUrl != null)
                    {
                        foreach (var availableStream in availableSteamsForUrl)
                        {
                            if (availableStream.Selected)
                            {
                                fileName = string.Format("{0}_{1}", availableStream.Id, availableStream.Name);
                                break;
                            }
                        }
                    }
                }
            }

            var imagesFolder = Path.Combine(Globals.GetImagesFolder(_connectionProfile.Name), folder);
            // A failure to create the folder is caught here; the later image save then fails and
            // is caught by the snapshot handler.
            if (!Directory.Exists(imagesFolder))
            {
                try
                {
                    Directory.CreateDirectory(imagesFolder);
                }
                catch
                {
                }
            }

            // The time is taken once so every retry uses the same timestamp and only the counter
            // changes.
            var now = DateTime.Now;
            var fileCounter = 0;
            while (true)
            {
                // With overwrite enabled the name has no timestamp, so each snapshot replaces the
                // previous "<name>.jpg".
                if (Program.LocalSettings.SnapshotOverwrite)
                {
                    rv = Path.Combine(imagesFolder, string.Format("{0}.jpg", fileName));
                    break;
                }

                // Otherwise names look like "<yyyyMMdd_HHmmss>_3_Front.jpg". If that exists the
                // loop tries "... (1).jpg", then "(2)", until a free name is found.
                rv = Path.Combine(imagesFolder, string.Format("{0}_{1}{2}.jpg", now.ToString("yyyyMMdd_HHmmss"), fileName, fileCounter > 0 ? string.Format(" ({0})", fileCounter) : string.Empty));
                if (!File.Exists(rv))
                    break;

                fileCounter++;
            }

            return rv;
        }

        /// <summary>
        /// Writes GPS latitude, longitude, time and date into the image's EXIF property items. Any
        /// failure is caught, and the temporary file is deleted in all cases.
        /// </summary>
        private void AddGpsToJpeg(Image image, GpsLocation location)
        {
            if (location == null)
                return;
            if (image == null)
                return;
            string tempFile = null;
            try
            {
                // PropertyItem has no public constructor. A reduced-quality copy is therefore
                // saved to a uniquely named temp file and reloaded, and its first property item is
                // reused as a template for every tag set below.
                tempFile = Path.Combine(Globals.TempFolder, string.Format("{0}.jpg", Guid.NewGuid().ToString()));
                using (var encoderParameters = new EncoderParameters(1))
                {
                    encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 50L);
                    image.Save(tempFile, JpgImageCodecInfo, encoderParameters);
                }

                using (var image2 = Image.FromFile(tempFile))
                {
                    // PropertyItems[0] expects the reloaded JPEG to hold at least one property
                    // item; otherwise the exception is caught and no tags are written.
                    var propertyItem1 = image2.PropertyItems[0];
                    propertyItem1.Id = 0;
                    propertyItem1.Type = 1;
                    // SetPropertyItem copies the item, so the same template object can be changed
                    // and set again for each tag.
                    propertyItem1.Value = new byte[] {2, 2, 0, 0};
                    propertyItem1.Len = propertyItem1.Value.Length;
                    image.SetPropertyItem(propertyItem1);

                    // Converts decimal degrees to degrees, minutes and hundredths of seconds.
                    // Example: -33.8675 gives degrees -33, minutes (int)(0.8675*60)=52, seconds
                    // (0.8675-52/60)*3600=3.0, rounded hundredths 300, reference 'S', degrees 33.
                    var lat = (double)location.Lat;
                    var degrees = (int)lat;
                    var minutes = (int)((Math.Abs(lat) - Math.Abs(degrees)) * 60.0);
                    var seconds = (Math.Abs(lat) - Math.Abs(degrees) - (double)minutes / 60.0) * 3600.0;
                    var hundredthsOfSeconds = seconds * 100.0;
                    var roundedHundredths = Math.Floor(hundredthsOfSeconds + 0.5);
                    char ch = 'N';
                    if (lat < 0)
                        ch = 'S';
                    degrees = Math.Abs(degrees);
                    propertyItem1.Id = 2;
                    propertyItem1.Type = 5;
                    // Three unsigned rationals of 4-byte numerator and 4-byte denominator each:
                    // degrees/1, minutes/1, hundredths/100. The example gives 33/1, 52/1, 300/100.
                    byte[] numArray = new byte[24];
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)degrees), 0, numArray, 0, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(1U), 0, numArray, 4, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)minutes), 0, numArray, 8, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(1U), 0, numArray, 12, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)roundedHundredths), 0, numArray, 16, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(100U), 0, numArray, 20, 4);
                    propertyItem1.Value = numArray;
                    propertyItem1.Len = numArray.Length;
                    image.SetPropertyItem(propertyItem1);
                    propertyItem1.Id = 1;
                    propertyItem1.Type = 2;
                    // The hemisphere letter is stored as a null-terminated one-character ASCII
                    // string.
                    numArray = new byte[2] {(byte)ch, 0};
                    propertyItem1.Value = numArray;
                    propertyItem1.Len = numArray.Length;
                    image.SetPropertyItem(propertyItem1);

                    // Longitude uses the same conversion as latitude, with 'E' for zero or
                    // positive values and 'W' for negative ones.
                    var lng = (double)location.Lng;
                    degrees = (int)lng;
                    minutes = (int)((Math.Abs(lng) - Math.Abs(degrees)) * 60.0);
                    seconds = (Math.Abs(lng) - Math.Abs(degrees) - (double)minutes / 60.0) * 3600.0;
                    hundredthsOfSeconds = seconds * 100.0;
                    roundedHundredths = Math.Floor(hundredthsOfSeconds + 0.5);
                    ch = 'E';
                    if (lng < 0)
                        ch = 'W';
                    degrees = Math.Abs(degrees);
                    propertyItem1.Id = 4;
                    propertyItem1.Type = 5;
                    numArray = new byte[24];
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)degrees), 0, numArray, 0, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(1U), 0, numArray, 4, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)minutes), 0, numArray, 8, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(1U), 0, numArray, 12, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)roundedHundredths), 0, numArray, 16, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(100U), 0, numArray, 20, 4);
                    propertyItem1.Value = numArray;
                    propertyItem1.Len = numArray.Length;
                    image.SetPropertyItem(propertyItem1);
                    propertyItem1.Id = 3;
                    propertyItem1.Type = 2;
                    numArray = new byte[2] {(byte)ch, 0};
                    propertyItem1.Value = numArray;
                    propertyItem1.Len = numArray.Length;
                    image.SetPropertyItem(propertyItem1);
                    propertyItem1.Id = 7;
                    propertyItem1.Type = 5;
                    // The time tag holds hour/1, minute/1 and second/1 taken from the location's
                    // DateTime. The int overload of GetBytes still writes 4 bytes per value.
                    numArray = new byte[24];
                    Buffer.BlockCopy(BitConverter.GetBytes(location.DateTime.Hour), 0, numArray, 0, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(1), 0, numArray, 4, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(location.DateTime.Minute), 0, numArray, 8, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(1), 0, numArray, 12, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(location.DateTime.Second), 0, numArray, 16, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(1), 0, numArray, 20, 4);
                    propertyItem1.Value = numArray;
                    propertyItem1.Len = numArray.Length;
                    image.SetPropertyItem(propertyItem1);
                    // Month and day are zero-padded to two digits so the date string has the fixed
                    // "YYYY:MM:DD" form, 10 characters plus a trailing null in the 11-byte array.
                    string year = location.DateTime.Year.ToString();
                    string month = location.DateTime.Month.ToString();
                    if (month.Length == 1)
                        month = "0" + month;
                    string day = location.DateTime.Day.ToString();
                    if (day.Length == 1)
                        day = "0" + day;
                    propertyItem1.Id = 29;
                    propertyItem1.Type = 2;
                    // Only year[0..3] is read, so the year must have exactly four digits.
                    numArray = new byte[11]
                    {
                        (byte)year[0],
                        (byte)year[1],
                        (byte)year[2],
                        (byte)year[3],
                        (byte)':',
                        (byte)month[0],
                        (byte)month[1],
                        (byte)':',
                        (byte)day[0],
                        (byte)day[1],
                        0
                    };
                    propertyItem1.Value = numArray;
                    propertyItem1.Len = numArray.Length;
                    image.SetPropertyItem(propertyItem1);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The temp file is deleted even after a failure, and a failed delete is ignored.
                if (!string.IsNullOrEmpty(tempFile))
                {
                    try
                    {
                        File.Delete(tempFile);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Both the main panel and each additional screen route URL-selection changes into one
        /// shared method, passing the panel that raised the change.
        /// </summary>
        private void multiVideoPanel_SelectedURLChanged(object sender, EventArgs e)
        {
            multiVideoPanel_SelectedURLChangedMain(multiVideoPanel);
        }

        public void AdditionalScreen_SelectedURLChanged(FormAdditionalScreen form)
        {
            multiVideoPanel_SelectedURLChangedMain(form.MultiVideoPanel);
        }
    }
}
