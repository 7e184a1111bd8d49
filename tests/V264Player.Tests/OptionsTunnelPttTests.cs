/*
 * Drives the player through its options dialog, a socket tunnel, push-to-talk and its PGP key
 * handling, and checks decryption, Direct Play's midnight values and tunnel message framing on
 * their own. WithDialog answers a modal dialog: a watcher thread finds the open form and posts the
 * answer onto its thread while the test thread sits in the modal loop. InOptions builds on it, and
 * dialogs opened from Options are answered the same way, nested. Keys are made fresh by NewKeyRing
 * and written armoured by WriteKeyFile. The options test saves and restores the user's files
 * around its run, and the tunnel test runs a one-client echo service on a free loopback port.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using NAudio.Wave;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using V264Player.Alerts;
using V264Player.Controls;
using V264Player.SocketTunnels;
using ZensaRio.NetworkChat;
using Xunit;

namespace V264Player.Tests
{
    public class OptionsTunnelPttTests
    {
        /// <summary>
        /// Runs the action while a watcher answers the first modal dialog whose type is named
        /// <paramref name="type"/>: <paramref name="answer"/> runs on the dialog's thread, sets its
        /// fields and closes it. The watcher posts to the dialog (a UI timer started inside another
        /// timer's tick does not always tick under Mono).
        /// </summary>
        private static void WithDialog(string type, Action<Form> answer, Action open)
        {
            // The test thread sets this once open returns, telling the watcher to stop polling.
            bool opened = false;
            var watcher = new Thread(() =>
            {
                Form seen = null;
                // Polls every 50 ms, for at most ten seconds or until open has returned.
                for (DateTime until = DateTime.Now.AddSeconds(10); !opened && DateTime.Now < until; Thread.Sleep(50))
                {
                    Form form = null;
                    // OpenForms can change while it is enumerated from this thread; the
                    // InvalidOperationException is dropped and the next poll tries again.
                    try { form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == type); }
                    catch (InvalidOperationException) { }
                    // Answered once seen twice: by then its modal loop runs.
                    if (form == null || form != seen) { seen = form; continue; }
                    // BeginInvoke runs the answer on the form's own thread, so its controls are
                    // touched only there.
                    form.BeginInvoke(new Action(() => answer(form)));
                    return;
                }
            }) { IsBackground = true };
            watcher.Start();
            // For a modal dialog this call blocks until the answer closes it.
            open();
            opened = true;
            // Joining means the watcher has finished before a later dialog is watched for.
            watcher.Join();
        }

        private static StreamTreeNode SelectStream(FormMain main, string name)
        {
            TreeView tree = PlayerSession.Field<TreeView>(main, "treeViewStreams");
            PlayerSession.WaitFor(() => tree.Nodes.Cast<TreeNode>().Any(n => n.Text == name));
            // OfType keeps only StreamTreeNode entries, so the node returned is the stream's own
            // type.
            var node = tree.Nodes.Cast<TreeNode>().OfType<StreamTreeNode>().First(n => n.Text == name);
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>A new RSA secret key ring for the identity, locked with the passphrase.</summary>
        private static PgpSecretKeyRing NewKeyRing(string identity, string passphrase)
        {
            var generator = new RsaKeyPairGenerator();
            // Public exponent 0x10001, a 1024-bit modulus and prime certainty 12; a small key
            // keeps generation quick.
            generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(0x10001), new SecureRandom(), 1024, 12));
            var pair = generator.GenerateKeyPair();
            // The key is self-certified for the identity, and its private part is encrypted with
            // AES-256 under the passphrase.
            var key = new PgpSecretKey(PgpSignature.DefaultCertification, PublicKeyAlgorithmTag.RsaGeneral, pair.Public, pair.Private,
                DateTime.UtcNow, identity, SymmetricKeyAlgorithmTag.Aes256, passphrase.ToCharArray(), null, null, new SecureRandom());
            // The encoded key is read back as a ring so it can be held in bundles and written out.
            return new PgpSecretKeyRing(key.GetEncoded());
        }

        private static string WriteKeyFile(PgpSecretKeyRing ring)
        {
            string path = Path.Combine(Path.GetTempPath(), "key-" + Guid.NewGuid() + ".asc");
            // Disposing the armoured stream before the file writes the armour's end lines.
            using (var file = File.Create(path))
            using (var armored = new ArmoredOutputStream(file))
                ring.Encode(armored);
            return path;
        }

        /// <summary>Opens Options from the main menu; the timer hands the dialog to the steps, which close it.</summary>
        private static void InOptions(FormMain main, Action<FormOptions> steps)
        {
            WithDialog("FormOptions", f => steps((FormOptions)f), () => PlayerSession.Call(main, "optionsToolStripMenuItem_Click", null, EventArgs.Empty));
        }

        [Fact]
        public void OptionsChangedOnEachPageAndAnImportedKeyAreKeptForTheNextStart()
        {
            // The user's own settings and key files are put back afterwards.
            string[] files = { Path.Combine(Globals.ApplicationDataFolder, "LocalSettings.ls"), Globals.KeyFilePath, Globals.CacheFilePath,
                Path.Combine(Globals.AlertsConfigurationFolder, AlertsSystem.ALERTS_CONFIG_FILENAME) };
            // Each file's bytes, or null where none existed, so the finally block restores or
            // deletes it.
            byte[][] saved = files.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
            string saveFolder = Path.Combine(Path.GetTempPath(), "saves-" + Guid.NewGuid());
            string keyFile = WriteKeyFile(NewKeyRing("Gate encoder <gate@example.org>", "secret"));
            try
            {
                PlayerSession.Run(session =>
                {
                    // The inverse of the current value, so a saved value can be told from the old
                    // one.
                    bool overwrite = !Program.LocalSettings.SnapshotOverwrite;
                    InOptions(session.Main, options =>
                    {
                        PlayerSession.Field<TextBox>(options, "textBoxSaveFolder").Text = saveFolder;
                        PlayerSession.Field<CheckBox>(options, "checkBoxSnapshotOverwrite").Checked = overwrite;
                        PlayerSession.Field<NumericUpDown>(options, "numericDeadZone").Value = 17;
                        PlayerSession.Field<CheckBox>(options, "checkBoxEnableMapping").Checked = true;
                        // Index 0 is saved as "onemap", as the reload below checks.
                        PlayerSession.Field<ComboBox>(options, "cmbSelectedMapSystem").SelectedIndex = 0;
                        PlayerSession.Field<TextBox>(options, "textBoxMappingServer").Text = "127.0.0.1";
                        PlayerSession.Field<NumericUpDown>(options, "numericUpDownInitialLatencyWarning").Value = 3;
                        // ImportKeys asks for the key's passphrase in a FormInputBox, answered
                        // here while Options is still modal.
                        WithDialog("FormInputBox", box =>
                        {
                            PlayerSession.Field<TextBox>(box, "txbValue").Text = "secret";
                            box.DialogResult = DialogResult.OK;
                        }, () => PlayerSession.Call(options, "ImportKeys", keyFile));
                        Assert.Contains(PlayerSession.Field<DataGridView>(options, "dataGridView1").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "Gate encoder <gate@example.org>");

                        TreeView encoders = PlayerSession.Field<TreeView>(options, "treeviewAlerts_ServersEncoders");
                        // Each encoder node's Tag holds its EncoderAlertSettings, found here by
                        // name.
                        encoders.SelectedNode = encoders.Nodes.Cast<TreeNode>().First(n => ((EncoderAlertSettings)n.Tag).Name == "ENC-0001");
                        WithDialog("FormAlertsEncoder", alerts =>
                        {
                            var rows = PlayerSession.Field<DataGridView>(alerts, "dataGridViewAlerts").Rows;
                            rows[0].Cells["colEnabled"].Value = true;
                            // Device, the last row, is the one alert that starts enabled.
                            rows[rows.Count - 1].Cells["colEnabled"].Value = false;
                            PlayerSession.Call(alerts, "btnSave_Click", null, EventArgs.Empty);
                        }, () => PlayerSession.Call(options, "treeviewAlerts_ServersEncoders_DoubleClick", null, EventArgs.Empty));
                        // buttonOK_Click saves and closes Options, which returns control from
                        // InOptions.
                        PlayerSession.Call(options, "buttonOK_Click", null, EventArgs.Empty);
                    });
                    var alertsSystem = PlayerSession.Field<AlertsSystem>(session.Main, "_alertsSystem");
                    // The configuration is reloaded from its file, so the check reads what was
                    // saved.
                    alertsSystem.LoadUsersConfiguration();
                    // Settings 0 and 8 are the first row, switched on, and the last, switched off.
                    Assert.Equal(new[] { true, false }, new[] { 0, 8 }.Select(i => alertsSystem.GetEncoder("127.0.0.1", "ENC-0001").Settings[i].Enabled));

                    FormMain main = session.Main;
                    // Logging out hides the main form; the wait covers the save that happens on
                    // the way.
                    PlayerSession.Call(main, "logoutToolStripMenuItem_Click", null, null);
                    PlayerSession.WaitFor(() => !main.Visible);
                    // The next start reads what was saved.
                    var restarted = new LocalUserSettings();
                    Assert.True(restarted.Load());
                    Assert.Equal(saveFolder, restarted.SaveLocation);
                    Assert.Equal(overwrite, restarted.SnapshotOverwrite);
                    Assert.Equal(17, restarted.JoystickDeadZonePercent);
                    Assert.Equal("onemap", restarted.MapSystem);
                    Assert.Equal("127.0.0.1", restarted.MapServer);
                    Assert.Equal(3, restarted.InitialLatencyWarning);
                    // The saved key file holds the imported ring, found by its user id.
                    Assert.Contains(PgpHelper.Load(Globals.KeyFilePath).GetKeyRings().Cast<PgpSecretKeyRing>(),
                        r => PgpHelper.GetMasterKey(r).UserIds.Cast<string>().Contains("Gate encoder <gate@example.org>"));
                });
            }
            finally
            {
                // Files that existed get their old bytes back; files created by the test are
                // deleted.
                for (int i = 0; i < files.Length; i++)
                    if (saved[i] != null) File.WriteAllBytes(files[i], saved[i]); else File.Delete(files[i]);
                // Globals.Keys is reloaded from the restored file so the in-memory keys match it.
                Globals.Keys = PgpHelper.Load(Globals.KeyFilePath);
                File.Delete(keyFile);
            }
        }

        [Fact]
        public void BytesGoThroughATunnelToTheEncodersServiceAndLogoutClosesIt()
        {
            // Port 0 lets the operating system pick a free port, read back from LocalEndpoint.
            var echo = new TcpListener(IPAddress.Loopback, 0);
            echo.Start();
            new Thread(() =>
            {
                // Accepts one client and writes back each read until the peer closes; errors, such
                // as those after the listener stops, end the thread quietly.
                try
                {
                    using (var service = echo.AcceptTcpClient())
                    {
                        var buffer = new byte[256];
                        for (int n; (n = service.GetStream().Read(buffer, 0, buffer.Length)) > 0;)
                            service.GetStream().Write(buffer, 0, n);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            try
            {
                PlayerSession.Run(session =>
                {
                    // Gate's first service is pointed at the echo port, so the tunnel's far end is
                    // this listener.
                    session.Server.Config.FindStream("Gate").Services[0].Port = ((IPEndPoint)echo.LocalEndpoint).Port;
                    StreamTreeNode gate = SelectStream(session.Main, "Gate");
                    // The tunnel menu is built only once the node knows its one service.
                    PlayerSession.WaitFor(() => gate.SocketTunnelServices.Count == 1);
                    // The menu's opening handler rebuilds the item texts, here before the tunnel
                    // starts and again after.
                    PlayerSession.Call(session.Main, "contextMenuStreams_Opening", null, new CancelEventArgs());
                    var menu = PlayerSession.Field<ToolStripMenuItem>(session.Main, "socketTunnelsToolStripMenuItem");
                    Assert.Equal("Encoder console", menu.DropDownItems[0].Text);

                    // Clicking starts the tunnel; reopening the menu shows its local endpoint.
                    menu.DropDownItems[0].PerformClick();
                    PlayerSession.Call(session.Main, "contextMenuStreams_Opening", null, new CancelEventArgs());
                    string shown = menu.DropDownItems[0].Text;
                    Assert.StartsWith("Encoder console - 127.0.0.1:", shown);
                    // The local port is the text after the last colon.
                    int port = int.Parse(shown.Substring(shown.LastIndexOf(':') + 1));

                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        byte[] hello = Encoding.ASCII.GetBytes("hello through the tunnel");
                        client.GetStream().Write(hello, 0, hello.Length);
                        // All echoed bytes are waited for, so the single read below gets them at
                        // once.
                        PlayerSession.WaitFor(() => client.Available >= hello.Length);
                        var back = new byte[hello.Length];
                        client.GetStream().Read(back, 0, back.Length);
                        Assert.Equal(hello, back);

                        FormMain main = session.Main;
                        PlayerSession.Call(main, "logoutToolStripMenuItem_Click", null, null);
                        PlayerSession.WaitFor(() => !main.Visible);
                        // After logout nothing listens on the tunnel port, so connecting is
                        // refused.
                        Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, port));
                    }
                });
            }
            finally
            {
                echo.Stop();
            }
        }
        [Fact]
        public void HoldingPushToTalkSendsTheRecordedAudioEncodedAndShowsTheServersStatus()
        {
            PlayerSession.Run(session =>
            {
                StreamTreeNode gate = SelectStream(session.Main, "Gate");
                // Opening Gate's video by double-click is what brings push-to-talk to Idle and
                // enables the button.
                PlayerSession.Call(session.Main, "treeViewStreams_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(gate, MouseButtons.Left, 2, 0, 0));
                var panel = PlayerSession.Field<MultiVideoPanel>(session.Main, "multiVideoPanel");
                var button = PlayerSession.Field<Button>(session.Main, "buttonPushToTalk");
                PlayerSession.WaitFor(() => panel.PushToTalkStatus == PTTStatus.Idle);
                Assert.True(button.Enabled);

                PlayerSession.Call(session.Main, "buttonPushToTalk_MouseDown", button, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // Pressing the button moves the status to Speaking before any audio is sent.
                PlayerSession.WaitFor(() => PlayerSession.Field<PTTStatus>(session.Main, "_currentPTTStatus") == PTTStatus.Speaking);
                // 20 ms of 8 kHz 16-bit audio, as the input device hands it over.
                byte[] pcm = Enumerable.Range(0, 160).SelectMany(i => BitConverter.GetBytes((short)(8000 * Math.Sin(i / 5.0)))).ToArray();
                object device = PlayerSession.Field<object>(session.Main, "_pttWaveIn");
                // The device object is passed as sender, as the input device's own event would.
                PlayerSession.Call(session.Main, "PTTWaveIn_DataAvailable", device, new WaveInEventArgs(pcm, pcm.Length));
                // The server keeps each PTT packet received for the stream.
                var audio = session.Server.Config.FindStream("Gate").PttAudio;
                PlayerSession.WaitFor(() => audio.Count == 1);
                using (var codec = new NarrowBandSpeexCodec())
                    Assert.Equal(codec.Encode(pcm, 0, pcm.Length), audio[0]);

                PlayerSession.Call(session.Main, "buttonPushToTalk_MouseUp", button, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // Releasing the button returns the status to Idle.
                PlayerSession.WaitFor(() => PlayerSession.Field<PTTStatus>(session.Main, "_currentPTTStatus") == PTTStatus.Idle);
            });
        }
        [Fact]
        public void AHeldKeyIsRefusedAndRemovingARingKeepsTheOthers()
        {
            PgpSecretKeyRing gate = NewKeyRing("Gate", "gate-pass"), yard = NewKeyRing("Yard", "yard-pass");
            // Merging into an empty bundle gives a bundle that holds only gate.
            var held = PgpHelper.Merge(new PgpSecretKeyRingBundle(new PgpSecretKeyRing[0]), new PgpSecretKeyRingBundle(new[] { gate }));

            string existing;
            // A bundle with yard and gate is refused because gate is already held; existing
            // reports that held master key's id in hex.
            Assert.False(PgpHelper.CheckAllNewKeys(held, new PgpSecretKeyRingBundle(new[] { yard, gate }), out existing));
            Assert.Equal(PgpHelper.GetMasterKey(gate).KeyId.ToString("X"), existing);
            // Merging a ring that is already held throws.
            Assert.ThrowsAny<Exception>(() => PgpHelper.Merge(held, new PgpSecretKeyRingBundle(new[] { gate })));
            // Yard alone is new, so it is accepted.
            Assert.True(PgpHelper.CheckAllNewKeys(held, new PgpSecretKeyRingBundle(new[] { yard }), out existing));

            Assert.True(PgpHelper.ValidatePassphrase(gate, "gate-pass"));
            Assert.False(PgpHelper.ValidatePassphrase(gate, "yard-pass"));

            var both = PgpHelper.Merge(held, new PgpSecretKeyRingBundle(new[] { yard }));
            // Removing gate from both leaves a single ring, yard.
            var left = PgpHelper.Remove(both, gate);
            Assert.Equal(PgpHelper.GetMasterKey(yard).KeyId, PgpHelper.GetMasterKey(left.GetKeyRings().Cast<PgpSecretKeyRing>().Single()).KeyId);
            // Removing null returns the same bundle instance, unchanged.
            Assert.Same(both, PgpHelper.Remove(both, (PgpSecretKeyRing)null));
        }

        [Fact]
        public void ACompressedEncryptedRecordingIsDecryptedWithTheHeldKey()
        {
            PgpSecretKeyRing gate = NewKeyRing("Gate", "gate-pass");
            byte[] recording = Encoding.ASCII.GetBytes("recorded frames");
            string encrypted = Path.GetTempFileName(), decrypted = Path.GetTempFileName();
            using (var file = File.Create(encrypted))
            {
                // True adds an integrity packet; the 4096-byte buffer writes partial-length
                // packets.
                var generator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, true, new SecureRandom());
                generator.AddMethod(PgpHelper.GetMasterKey(gate).PublicKey);
                // Literal data inside compressed data inside the encrypted packet. The using
                // blocks close from the inside out, finishing each layer.
                using (Stream sealedData = generator.Open(file, new byte[4096]))
                using (Stream compressed = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip).Open(sealedData))
                using (Stream literal = new PgpLiteralDataGenerator().Open(compressed, PgpLiteralData.Binary, "gate.mp4", recording.Length, DateTime.UtcNow))
                    literal.Write(recording, 0, recording.Length);
            }
            // Decrypt unlocks the held key with the passphrase and writes the plain bytes to the
            // second file.
            PgpHelper.Decrypt(new PgpSecretKeyRingBundle(new[] { gate }), "gate-pass", encrypted, decrypted);
            Assert.Equal(recording, File.ReadAllBytes(decrypted));
        }

        [Fact]
        public void DirectPlayOpenedAtMidnightKeepsItsDayAndHour()
        {
            using (var directPlay = new FormDirectPlay(null) { Hours = 0, Minutes = 0, Seconds = 5, CurrentDay = new DateTime(2026, 12, 17) })
            {
                // After ReInitialise the day and the midnight hour stay, while seconds go from 5
                // to 15.
                directPlay.ReInitialise();
                Assert.Equal(new DateTime(2026, 12, 17), directPlay.CurrentDay);
                Assert.Equal(new[] { 0, 0, 15 }, new[] { directPlay.Hours, directPlay.Minutes, directPlay.Seconds });
            }
        }

        [Fact]
        public void TunnelMessagesAreFramedBigEndianWithAOneOrFourByteServiceId()
        {
            var message = new SocketTunnelMessage { ServiceNumber = 300, Command = (byte)SocketTunnelCommand.data, TargetID = 7, MyID = -1, DataPayLoad = new byte[] { 9, 8 } };
            // 300 is 0x012C, written as 0,0,1,44, then command 4, target 7 as 0,0,0,7, and -1 as
            // four 255s before the payload.
            Assert.Equal(new byte[] { 0, 0, 1, 44, 4, 0, 0, 0, 7, 255, 255, 255, 255, 9, 8 }, message.GenerateDataForServerV2());
            // Version 1 keeps only the low byte of the service id.
            Assert.Equal(new byte[] { 44, 4, 0, 0, 0, 7, 255, 255, 255, 255, 9, 8 }, message.GenerateDataForServerV1());

            var read = new SocketTunnelMessage();
            // V2 parsing reads back each field and the payload.
            Assert.True(read.LoadFromBytesV2(message.GenerateDataForServerV2()));
            Assert.Equal(new object[] { 300, (byte)4, 7, -1 }, new object[] { read.ServiceNumber, read.Command, read.TargetID, read.MyID });
            Assert.Equal(new byte[] { 9, 8 }, read.DataPayLoad);

            // A header alone is a message with no payload; anything shorter is refused.
            var connect = new SocketTunnelMessage { ServiceNumber = 1, Command = (byte)SocketTunnelCommand.connect, TargetID = -1, MyID = 5 };
            // A V1 header is 1+1+4+4 = 10 bytes; with nothing after it the payload is empty.
            Assert.True(read.LoadFromBytesV1(connect.GenerateDataForServerV1()));
            Assert.Empty(read.DataPayLoad);
            Assert.Equal(1, read.ServiceNumber);
            // Nine bytes are one short of a V1 header.
            Assert.False(read.LoadFromBytesV1(new byte[9]));
            // Twelve bytes are one short of the 13-byte V2 header; null is refused too.
            Assert.False(read.LoadFromBytesV2(new byte[12]));
            Assert.False(read.LoadFromBytesV2(null));

            // The length goes first as four big-endian bytes, 0,0,0,2 for two bytes of payload.
            Assert.Equal(new byte[] { 0, 0, 0, 2, 9, 8 }, HelperFunctions.GenerateByteStreamForMessageWithLenghtHeaderNetworkOrder(new byte[] { 9, 8 }));
        }
    }
}
