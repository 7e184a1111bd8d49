using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using V264Player.Controls;
using Xunit;

namespace V264Player.Tests
{
    public class PtzTests
    {
        /// <summary>
        /// Each row gives the stream's preferred panel, the one of five panels expected to be
        /// visible, and a button on that panel whose press must send the given command followed by
        /// Stop.
        /// </summary>
        [Theory]
        [InlineData(PreferredPtzControl.Canon_ME, "canonMEControl1", "buttonZoomIn", PtzCommand.ZoomIn)]
        [InlineData(PreferredPtzControl.IxnotroZoomRotator, "ixnotroPtzControl1", "buttonIrisOpen", PtzCommand.IrisOpen)]
        [InlineData(PreferredPtzControl.Standard, "basicPtzControl", "buttonLeft", PtzCommand.Left)]
        [InlineData(PreferredPtzControl.Sonic, "sonicPtzControl1", "panelUp", PtzCommand.Up)]
        public void TheStreamsPreferredControlChoosesThePanelThatSendsItsCommands(PreferredPtzControl preferred, string panelName, string buttonName, PtzCommand command)
        {
            // The local setting is process-wide, so the old value is kept here and put back in the
            // finally, whatever the test does.
            bool basic = Program.LocalSettings.BasicPTZControl;
            Program.LocalSettings.BasicPTZControl = true;
            try
            {
                Run(session =>
                {
                    // Set before the stream is opened, so the window sees this preference when the
                    // stream arrives.
                    session.Server.Config.FindStream("Gate").PtzPanel = (byte)preferred;
                    OpenStream(session, "Gate");
                    var panels = new[] { "ptzControl", "basicPtzControl", "sonicPtzControl1", "canonMEControl1", "ixnotroPtzControl1" };
                    // Compares the whole list of visible panels, so a second visible panel fails
                    // the test as surely as the wrong one.
                    Assert.Equal(new[] { panelName }, panels.Where(p => PlayerSession.Field<Control>(session.Main, p).Visible));
                    var panel = PlayerSession.Field<Control>(session.Main, panelName);
                    // Press raises mouse-down then mouse-up, which is why exactly two commands are
                    // expected: the panel's command, then Stop.
                    Press(PlayerSession.Field<Control>(panel, buttonName));
                    PlayerSession.WaitFor(() => Received(session, "Gate").Length == 2);
                    Assert.Equal((byte)command, Received(session, "Gate")[0][0]);
                    Assert.Equal((byte)PtzCommand.Stop, Received(session, "Gate")[1][0]);
                });
            }
            finally
            {
                Program.LocalSettings.BasicPTZControl = basic;
            }
        }

        [Fact]
        public void TheCapabilityFlagsEnableTheButtonsAndTheJoystickSendsOnlyWhatTheyAllow()
        {
            Run(session =>
            {
                // Only Up, Down, ZoomIn and Presets are allowed; every other direction, zoom-out
                // and the rest stay off.
                session.Server.Config.FindStream("Gate").PtzFlags = (int)(PtzCapabilityFlags.Up | PtzCapabilityFlags.Down | PtzCapabilityFlags.ZoomIn | PtzCapabilityFlags.Presets);
                OpenStream(session, "Gate");
                var buttons = PlayerSession.Field<PtzControl>(session.Main, "ptzControl").Controls.OfType<Button>().ToList();
                Func<string> enabled = () => string.Join(" ", buttons.Where(b => b.Enabled).Select(b => b.Text));
                // Button texts in control order, joined by spaces: the up arrow, the down arrow
                // and Z+ are the only enabled ones.
                Assert.Equal("\u2191 \u2193 Z+", enabled());
                // The Presets flag enables going to a preset but, as the next two asserts require,
                // not setting presets or starting tours.
                Assert.True(PlayerSession.Field<Button>(session.Main, "buttonGotoPreset").Enabled);
                Assert.False(PlayerSession.Field<Button>(session.Main, "buttonSetPreset").Enabled);
                Assert.False(PlayerSession.Field<Button>(session.Main, "buttonStartTour").Enabled);

                // Two zoom events of opposite sign; only one command reaches the server and it is
                // ZoomIn, so the direction the flags leave out is dropped.
                PlayerSession.Call(session.Main, "joystickControl_Zoom", null, new Controls.Joystick.ZoomEventArgs(-60));
                PlayerSession.Call(session.Main, "joystickControl_Zoom", null, new Controls.Joystick.ZoomEventArgs(60));
                PlayerSession.WaitFor(() => Received(session, "Gate").Length == 1);
                Assert.Equal((byte)PtzCommand.ZoomIn, Received(session, "Gate")[0][0]);

                // A stream without PTZ, opened in the next window and so selected, disables them all.
                PlayerSession.Call(session.Main, "x2x2GridToolStripMenuItem_Click", null, EventArgs.Empty);
                OpenStream(session, "Yard");
                // An empty join means no button on the PTZ panel is enabled.
                PlayerSession.WaitFor(() => enabled() == "");
            });
        }

        [Fact]
        public void TheLockIsTakenReleasedAndAskedForByAnotherPlayer()
        {
            Run(session =>
            {
                var mvp = OpenStream(session, "Gate");
                // Taking the lock through the window's own button handler.
                PlayerSession.Call(session.Main, "buttonPtzLock_Click", null, EventArgs.Empty);
                PlayerSession.WaitFor(() => mvp.PtzLockStatus == enPtzLockStatus.EngagedWithIt);

                // A second PlayerControl on the same URL plays the part of another player.
                using (var other = new PlayerControl { URL = mvp.SelectedURL })
                {
                    other.CreateControl();
                    other.Start();
                    // The lock request is sent only after the second player has its stream inputs.
                    PlayerSession.WaitFor(() => other.StreamInputs.Length > 0);
                    other.SendPtzLockRequest();
                    // The holder is asked to unlock; its next message to the server releases it.
                    PlayerSession.WaitFor(() => mvp.PtzLockStatus == enPtzLockStatus.PTZ_Control_Unlock_Request);
                    // While the first player holds the lock, the asker gets no permission.
                    Assert.Equal(enPtzLockStatus.NoPermission, other.PtzLockStatus);
                    session.Main.SendMessage(new Melledor.StreamingServer.Comms.Client.StreamsDescribeMsg());
                    PlayerSession.WaitFor(() => mvp.PtzLockStatus == enPtzLockStatus.NoPermission);

                    // Each request by the other player toggles the lock: this one takes it, the
                    // next gives it back.
                    other.SendPtzLockRequest();
                    PlayerSession.WaitFor(() => other.PtzLockStatus == enPtzLockStatus.EngagedWithIt);
                    other.SendPtzLockRequest();
                    PlayerSession.WaitFor(() => other.PtzLockStatus == enPtzLockStatus.NoPermission);
                    other.Stop();
                }
            });
        }

        [Fact]
        public void PresetsFollowTheServerAndPresetsToursGoToTheCamera()
        {
            Run(session =>
            {
                OpenStream(session, "Gate");
                var main = session.Main;
                var combo = PlayerSession.Field<ComboBox>(main, "cmbPresets");
                Func<string> names = () => string.Join(",", combo.Items.Cast<SinglePreset>().Select(p => p.Name));
                // The server starts with the presets Gate and Road for this stream.
                PlayerSession.WaitFor(() => names() == "Gate,Road");

                // Registered before the handler call below, whose modal dialog keeps the timer
                // ticking inside its own message loop.
                OnDialog(f => f is FormAddPreset, f =>
                {
                    PlayerSession.Field<TextBox>(f, "txbDescription").Text = "Dock";
                    PlayerSession.Call(f, "btnOK_Click", null, EventArgs.Empty);
                });
                PlayerSession.Call(main, "btnAddNewPreset_Click", null, EventArgs.Empty);
                PlayerSession.WaitFor(() => names() == "Gate,Road,Dock");

                // Index 1 is Road, so deleting it leaves Gate,Dock.
                combo.SelectedIndex = 1;
                // The confirmation is matched by its title, not its type.
                OnDialog(f => f.Text == Properties.Resources.Delete_Preset, f => f.DialogResult = DialogResult.OK);
                PlayerSession.Call(main, "btnDeleteNewPreset_Click", null, EventArgs.Empty);
                PlayerSession.WaitFor(() => names() == "Gate,Dock");

                PlayerSession.Field<NumericUpDown>(main, "numericPresets").Value = 4;
                PlayerSession.Call(main, "buttonSetPreset_Click", null, EventArgs.Empty);
                PlayerSession.Field<NumericUpDown>(main, "numericTour").Value = 2;
                PlayerSession.Call(main, "buttonStartTour_Click", null, EventArgs.Empty);
                // Three commands are recorded; each is compared by its first three bytes, written
                // as text.
                PlayerSession.WaitFor(() => Received(session, "Gate").Length == 3);
                // The 4 set in numericPresets and the 2 set in numericTour show up as the second
                // byte of the second and third commands.
                Assert.Equal(new[] { "18 2 0", "19 4 0", "20 2 0" }, Received(session, "Gate").Select(c => string.Join(" ", c.Take(3))));

                // Van, a PTZ stream without a preset list, shows the numbered presets and tours.
                PlayerSession.Call(main, "x2x2GridToolStripMenuItem_Click", null, EventArgs.Empty);
                // Opened in the next window after the 2x2 grid, so Van becomes the selected
                // stream.
                OpenStream(session, "Van");
                PlayerSession.WaitFor(() => PlayerSession.Field<Panel>(main, "panelOldPresetsAndTours").Visible);
                PlayerSession.Field<Button>(main, "buttonGotoPreset").PerformClick();
                PlayerSession.WaitFor(() => Received(session, "Van").Length == 1);
                // numericPresets still holds 4 from above, so going to a preset on Van sends 4.
                Assert.Equal("18 4 0", string.Join(" ", Received(session, "Van")[0].Take(3)));
            });
        }

        [Fact]
        public void CyclingInputsSendsTheDwellTimeAndShowsWhatTheServerReports()
        {
            Run(session =>
            {
                var mvp = OpenStream(session, "Gate");
                var cycle = PlayerSession.Field<CheckBox>(session.Main, "checkBoxCycleInputs");
                var dwell = PlayerSession.Field<NumericUpDown>(session.Main, "numericCycleDwell");
                // The dwell starts at 10 once the stream's cycle options have arrived.
                PlayerSession.WaitFor(() => cycle.Enabled && dwell.Value == 10);
                // The dwell is set before the box is checked, so turning cycling on sends 7 and
                // the server stores it.
                dwell.Value = 7;
                cycle.Checked = true;
                PlayerSession.WaitFor(() => mvp.CycleInputOptions.Enabled);
                Assert.Equal(7, mvp.CycleInputOptions.DwellTime);
                Assert.Equal(7, session.Server.Config.FindStream("Gate").CycleDwell);
                // The dwell cannot be changed while cycling is on.
                Assert.False(dwell.Enabled);
            });
        }

        [Fact]
        public void PtzConfigurationIsReadChangedSentAndReadBack()
        {
            Run(session =>
            {
                var tree = PlayerSession.Field<TreeView>(session.Main, "treeViewStreams");
                PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Gate");
                string before = null, after = null;
                OnDialog(f => f is FormPTZConfig, f =>
                {
                    var update = PlayerSession.Field<Button>(f, "buttonUpdate");
                    var protocol = PlayerSession.Field<ComboBox>(f, "comboBoxProtocol");
                    // Update is disabled while the dialog reads the camera's configuration, so its
                    // return marks the values as loaded.
                    PlayerSession.WaitFor(() => update.Enabled);
                    before = (string)protocol.SelectedValue;
                    protocol.SelectedValue = "visca";
                    PlayerSession.Call(f, "buttonUpdate_Click", null, EventArgs.Empty);
                    // Cleared before reading again, so the value seen next comes from the server
                    // and not from the edit just sent.
                    protocol.SelectedValue = "";
                    PlayerSession.WaitFor(() => update.Enabled);
                    after = (string)protocol.SelectedValue;
                    // Cancel ends the modal call below, so the asserts after it run with before
                    // and after already filled.
                    f.DialogResult = DialogResult.Cancel;
                });
                PlayerSession.Call(session.Main, "ptzToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("pelcod", before);
                Assert.Equal("visca", after);
                // The server keeps the sent configuration as text; the protocol line must follow
                // the interface line.
                Assert.Contains(session.Server.Config.FindStream("Gate").ConfigFiles.Values, text => text.Contains("interface=rs232" + Environment.NewLine + "protocol=visca"));
            });
        }

        /// <summary>
        /// A session that logs out at the end, as a user leaves, so the PTZ lock and streams are
        /// given back.
        /// </summary>
        private static void Run(Action<PlayerSession> steps)
        {
            // The logout runs even when the steps fail, so the lock and streams are released
            // before the session closes its forms.
            PlayerSession.Run(session =>
            {
                try { steps(session); }
                finally
                {
                    FormMain main = session.Main;
                    PlayerSession.Call(main, "logoutToolStripMenuItem_Click", null, null);
                    // The logout handler is called with null event arguments; the wait ends once
                    // the main window is hidden.
                    PlayerSession.WaitFor(() => !main.Visible);
                }
            });
        }

        internal static MultiVideoPanel OpenStream(PlayerSession session, string name)
        {
            var tree = PlayerSession.Field<TreeView>(session.Main, "treeViewStreams");
            PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
            var node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == name);
            tree.SelectedNode = node;
            // Calls the double-click handler directly with a two-click left-button event on the
            // chosen node.
            PlayerSession.Call(session.Main, "treeViewStreams_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            var mvp = PlayerSession.Field<MultiVideoPanel>(session.Main, "multiVideoPanel");
            // The stream counts as open only once the selected URL ends with its name and its
            // inputs and cycle options have arrived; a null URL is read as empty.
            PlayerSession.WaitFor(() => (mvp.SelectedURL ?? "").EndsWith("/" + name) && mvp.StreamInputs.Length > 0 && mvp.CycleInputOptions != null);
            return mvp;
        }

        /// <summary>Acts on the first visible form that matches, once a modal call has opened it.</summary>
        private static void OnDialog(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, including inside the modal loop of the
            // dialog it waits for.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                // Disposed before acting, so the action runs once even if the dialog stays open
                // across later ticks.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static void Press(Control button)
        {
            // Left button, one click, at point (1,1) inside the control.
            var args = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
            // The protected handlers are taken from Control, so panels can be pressed as well as
            // buttons.
            foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { args });
        }

        private static byte[][] Received(PlayerSession session, string stream)
        {
            // Copies the recorded commands into an array while holding the lock on the server's
            // config, so the test asserts on a snapshot.
            lock (session.Server.Config)
                return session.Server.Config.FindStream(stream).PtzCommands.ToArray();
        }
    }
}
