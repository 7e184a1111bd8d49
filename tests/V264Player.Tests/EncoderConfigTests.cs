/*
 * Drives the encoder menus of the main window against the session's server and checks both the
 * dialogs and the server's stored state. OnMainThread waits for the tree and Gate's full status,
 * then passes the main window, the Gate node and the server's Gate config to the test's steps.
 * Dialogs are handled by OnDialog timers started before the menu handler that opens them. A
 * callback that returns false keeps polling, so one callback can act on several ticks: first
 * reading and editing, then confirming after the dialog reloads.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.VB20;
using Xunit;

namespace V264Player.Tests
{
    /// <summary>An encoder's config files, resets, encryption, alarm outputs, recording and motion detection.</summary>
    public class EncoderConfigTests
    {
        /// <summary>Selects the Gate encoder, once its status has arrived, and runs the steps.</summary>
        private static void OnMainThread(PlayerSession session, Action<FormMain, StreamTreeNode, StandInServer.StreamConfig> steps)
        {
            // The test waits for all four nodes, then for Gate to be online with two channel
            // statuses and a known second alarm output. The steps read ChannelStatusList[0] and
            // the alarm labels.
            var tree = PlayerSession.Field<TreeView>(session.Main, "treeViewStreams");
            PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
            var gate = tree.Nodes.OfType<StreamTreeNode>().First(n => n.Text == "Gate");
            tree.SelectedNode = gate;
            PlayerSession.WaitFor(() => gate.Online && gate.ChannelStatusList.Count == 2 && gate.AlarmOutputStatus2 != AlarmOutputStatus.NotApplicable);
            steps(session.Main, gate, session.Server.Config.FindStream("Gate"));
        }

        /// <summary>Runs <paramref name="act"/> on each tick while a dialog of type T is open, until it returns true.</summary>
        private static Timer OnDialog<T>(Func<T, bool> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The most recently opened visible match is taken, and the main window is excluded
                // so that OnDialog<Form> never answers FormMain itself.
                var form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && !(f is FormMain));
                if (form != null && act(form)) timer.Stop();
            };
            timer.Start();
            return timer;
        }

        private static Timer Answer(DialogResult result)
        {
            // Closes the first visible dialog other than the main window with the given result.
            return OnDialog<Form>(f => { f.DialogResult = result; return true; });
        }

        private static T ConfigField<T>(FormConfig form, string name)
        {
            // Reads a private instance field of FormConfig by reflection. A wrong name makes
            // GetField return null, and the GetValue call then throws.
            return (T)typeof(FormConfig).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Click(FormMain main, string menu, object sender = null)
        {
            // The handler name is the menu prefix followed by ToolStripMenuItem_Click, called with
            // the given sender and empty event args.
            PlayerSession.Call(main, menu + "ToolStripMenuItem_Click", sender, EventArgs.Empty);
        }

        private static string Label(FormMain main, string name)
        {
            return PlayerSession.Field<Label>(main, name).Text;
        }

        [Fact]
        public void EachConfigFileIsEditedSetBackAndGotAgainFromTheStreamMenu()
        {
            PlayerSession.Run(session => OnMainThread(session, (main, gate, stream) =>
            {
                // Each pass opens one config file. The callback waits while labelWait is visible,
                // keeps the text, appends a line and sends it with buttonUpdate_Click. On a later
                // tick, with the wait label hidden again, the reloaded text must equal the first
                // text plus that line.
                foreach (var menu in new[] { "getServerConf", "getInterfaceConf", "getIPCameraConf", "getOperatorConf", "getProfilesConf", "getRecordConf", "getMotionConf", "allFiles" })
                {
                    string first = null, second = null;
                    using (OnDialog<FormConfig>(form =>
                    {
                        var text = ConfigField<TextBox>(form, "textBoxConfig");
                        if (ConfigField<Label>(form, "labelWait").Visible) return false;
                        if (first == null)
                        {
                            first = text.Text;
                            text.Text += "edited=" + menu + Environment.NewLine;
                            typeof(FormConfig).GetMethod("buttonUpdate_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                            return false;
                        }
                        second = text.Text;
                        form.DialogResult = DialogResult.OK;
                        return true;
                    }))
                        Click(main, menu);
                    // The text the encoder returns starts with a section header in brackets.
                    Assert.StartsWith("[", first);
                    Assert.Equal(first + "edited=" + menu + Environment.NewLine, second);
                }
                // The server keeps the files with \n endings, while the edit was typed with
                // Environment.NewLine. The Record file is its three lines plus the edit, and the
                // allFiles edit ends the Configuration file.
                Assert.Equal("[record]\nmode=continuous\nprepost=10\nedited=getRecordConf\n", stream.ConfigFiles[ConfigFileType.Record.ToString()]);
                Assert.EndsWith("edited=allFiles\n", stream.ConfigFiles[ConfigFileType.Configuration.ToString()]);
            }));
        }

        [Fact]
        public void AConfigFileTheEncoderLacksClosesTheWindowWithTheChecksumError()
        {
            PlayerSession.Run(session => OnMainThread(session, (main, gate, stream) =>
            {
                // With the Ipcam file gone, the window that appears is not a FormConfig but a box
                // titled with the Error resource, and _formConfig is back to null.
                stream.ConfigFiles.Remove("Ipcam");
                string shown = null;
                using (OnDialog<Form>(box =>
                {
                    if (box is FormConfig) return false;
                    shown = box.Text;
                    box.DialogResult = DialogResult.OK;
                    return true;
                }))
                    Click(main, "getIPCameraConf");
                Assert.Equal(Properties.Resources.Error, shown);
                Assert.Null(PlayerSession.Field<FormConfig>(main, "_formConfig"));
            }));
        }

        [Fact]
        public void MotionDetectionSendsTheDrawnSectorsReadsThemBackAndTheTileShowsTheGrid()
        {
            PlayerSession.Run(session => OnMainThread(session, (main, gate, stream) =>
            {
                string read = null, readBack = null;
                // The two day panels first read 40 and 0. They are set to 0 and 70 and sent, and
                // after the reload they must read 0 and 70. The server's VMDR0240 file then holds
                // sector 5's line with 70.
                using (OnDialog<FormVMD>(vmd =>
                {
                    if (PlayerSession.Field<Panel>(vmd, "panelWait").Visible) return false;
                    VMDPanel first = PlayerSession.Field<VMDPanel>(vmd, "vmdPanelDay1"), fifth = PlayerSession.Field<VMDPanel>(vmd, "vmdPanelDay5");
                    if (read == null)
                    {
                        read = first.Value + "," + fifth.Value;
                        first.Value = 0;
                        fifth.Value = 70;
                        PlayerSession.Call(vmd, "buttonUpdate_Click", null, EventArgs.Empty);
                        return false;
                    }
                    readBack = first.Value + "," + fifth.Value;
                    vmd.DialogResult = DialogResult.OK;
                    return true;
                }))
                    Click(main, "motionDetection");
                Assert.Equal("40,0", read);
                Assert.Equal("0,70", readBack);
                Assert.Contains("s=70   # sector 5\n", stream.ConfigFiles[ConfigFileType.VMDR0240.ToString()]);

                // After the grid option is switched on, the Gate node is double-clicked (two
                // clicks, left button). The tile panel and every player control in it must show
                // the grid.
                Click(main, "showVMDGrid");
                var panel = PlayerSession.Field<V264Player.Controls.MultiVideoPanel>(main, "multiVideoPanel");
                PlayerSession.Call(main, "treeViewStreams_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(gate, MouseButtons.Left, 2, 0, 0));
                Assert.True(panel.ShowVMDGrid);
                Assert.True(PlayerSession.Field<System.Collections.IEnumerable>(panel, "_playerControls").Cast<V264Player.Controls.PlayerControl>().All(p => p.ShowVMDGrid));
            }));
        }

        [Fact]
        public void AlarmOutputsSwitchOnOffAndOnForATimeAndTheLabelsFollowTheStatus()
        {
            PlayerSession.Run(session => OnMainThread(session, (main, gate, stream) =>
            {
                // Ids 0, 1 and 2 map to the On, Off and OnFor menu items of alarm output 1. The
                // status label shows "0" for off and "I" for on.
                Func<int, ToolStripMenuItem> item = id => PlayerSession.Field<ToolStripMenuItem>(main, "alarmOutput1" + (id == 0 ? "On" : id == 1 ? "Off" : "OnFor") + "ToolStripMenuItem");
                Assert.Equal("0", Label(main, "labelAlarmOutput1Status"));
                // Off is sent only for an output the node shows on.
                PlayerSession.Call(main, "alarmOutputOffToolStripMenuItem_Click", item(1), EventArgs.Empty);
                PlayerSession.Call(main, "alarmOutputOnToolStripMenuItem_Click", item(0), EventArgs.Empty);
                PlayerSession.WaitFor(() => Label(main, "labelAlarmOutput1Status") == "I", 3000);
                // One switch on the server after On shows that the earlier Off, sent while the
                // output was off, reached nothing.
                Assert.Equal(1, stream.AlarmOutputs[0].Switches);
                PlayerSession.Call(main, "alarmOutputOffToolStripMenuItem_Click", item(1), EventArgs.Empty);
                PlayerSession.WaitFor(() => Label(main, "labelAlarmOutput1Status") == "0", 3000);

                // OnFor answered with 1 second turns the node's output on and then the label back
                // to "0" within 3 seconds. Output 2 stays at "0" throughout.
                using (OnDialog<FormInputSeconds>(f => { PlayerSession.Field<NumericUpDown>(f, "numericUpDownSeconds").Value = 1; f.DialogResult = DialogResult.OK; return true; }))
                    PlayerSession.Call(main, "alarmOutputOnForToolStripMenuItem_Click", item(2), EventArgs.Empty);
                PlayerSession.WaitFor(() => gate.AlarmOutputStatus1 == AlarmOutputStatus.On, 3000);
                PlayerSession.WaitFor(() => Label(main, "labelAlarmOutput1Status") == "0", 3000);
                Assert.Equal("0", Label(main, "labelAlarmOutput2Status"));
            }));
        }

        [Fact]
        public void DefaultsResetEjectEncryptionAndRecordingGetTheServersAnswer()
        {
            PlayerSession.Run(session => OnMainThread(session, (main, gate, stream) =>
            {
                string record = stream.ConfigFiles["Record"];
                stream.ConfigFiles["Record"] = "changed";
                // Restoring defaults is answered No at its question, and the server's Record file
                // returns to its saved text. Setting current as default asks nothing and copies
                // the changed text into the defaults.
                using (Answer(DialogResult.No)) Click(main, "restoreDefaults");
                PlayerSession.WaitFor(() => stream.ConfigFiles["Record"] == record, 3000);
                stream.ConfigFiles["Record"] = "changed";
                Click(main, "setCurrentAsDefault");
                PlayerSession.WaitFor(() => stream.DefaultConfigFiles["Record"] == "changed", 3000);

                // Clearing the version means that the label matching the server's version at the
                // next wait can only come from the reset's status.
                gate.SoftwareVersion = null;
                Click(main, "map");
                var map = PlayerSession.Field<System.Collections.Generic.Dictionary<Guid, FormMapMulti>>(main, "_formMaps").Values.Single();
                decimal lat = gate.GpsLocation.Lat;
                stream.Gps.Lat += 0.01m;
                // The confirmation after remote reset is answered Yes, and the open map window is
                // passed over.
                using (OnDialog<Form>(f => { if (f is FormMapMulti) return false; f.DialogResult = DialogResult.Yes; return true; })) Click(main, "remoteReset");
                PlayerSession.WaitFor(() => Label(main, "labelSoftwareVersion") == stream.SoftwareVersion, 3000);
                // The open map takes the new fix the reset's GPS status brings to the node.
                PlayerSession.WaitFor(() => gate.GpsLocation.Lat != lat, 3000);
                // The map's pin for Gate carries the node's new latitude and fix time, compared in
                // ticks.
                var pin = PlayerSession.Field<System.Collections.Generic.Dictionary<string, GPSLocation>>(map, "_locations")["Gate"];
                Assert.Equal(gate.GpsLocation.Lat, pin.Lat);
                Assert.Equal(gate.GpsLocation.DateTime.Ticks, pin.UTC.Ticks);
                map.Close();
                using (Answer(DialogResult.Yes)) Click(main, "ejectCard");
                PlayerSession.WaitFor(() => gate.CardStatus == CardStatus.Unmounted, 3000);

                Assert.Equal("EncryptionOff", Label(main, "labelEncryptionStatus"));
                Click(main, "encryptionOn");
                PlayerSession.WaitFor(() => Label(main, "labelEncryptionStatus") == "EncryptionOn", 3000);
                Click(main, "encryptionOff");
                PlayerSession.WaitFor(() => Label(main, "labelEncryptionStatus") == "EncryptionOff", 3000);

                // The selected camera is switched off, then on. The item's new state is set and
                // CheckStateChanging marks the change as pending before the handler is called
                // directly. Each round waits for the server's first input and Gate's first channel
                // status to follow, and for the combo's first item to hold the state with the
                // pending flag cleared.
                var combo = PlayerSession.Field<CheckComboBox>(main, "cmbSelectedCamera");
                foreach (var on in new[] { false, true })
                {
                    var item = (CheckComboBoxItem)combo.SelectedItem;
                    item.CheckState = on;
                    item.CheckStateChanging = true;
                    PlayerSession.Call(main, "CmbSelectedCamera_CheckStateChanged", item, EventArgs.Empty);
                    PlayerSession.WaitFor(() => stream.Inputs[0].Recording == on && (gate.ChannelStatusList[0].ChannelRecordingStatus == ChannelRecordingStatus.On) == on, 3000);
                    PlayerSession.WaitFor(() => ((CheckComboBoxItem)combo.Items[0]).CheckState == on && !((CheckComboBoxItem)combo.Items[0]).CheckStateChanging, 3000);
                }
            }));
        }
    }
}
