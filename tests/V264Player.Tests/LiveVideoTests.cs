using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using StandInServer;
using V264Player.Controls;
using Xunit;

namespace V264Player.Tests
{
    public class LiveVideoTests
    {
        [Fact]
        public void TheTreeSortsAndFindsAndADoubleClickedStreamPlaysInATileAndItsSnapshotShows()
        {
            Run(session =>
            {
                var main = session.Main;
                var tree = PlayerSession.Field<TreeView>(main, "treeViewStreams");
                // The tree fills after login, so every check waits until all four streams are
                // listed.
                PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
                // No sort has been chosen yet, so the tree keeps this unsorted order.
                Assert.Equal("Gate,Van,Yard,Depot", Names(tree));
                // Each click on the name header flips the direction: the first click sorts
                // ascending and the second sorts descending.
                On(main, "panelTreeSortName_MouseUp", null, null);
                Assert.Equal("Depot,Gate,Van,Yard", Names(tree));
                On(main, "panelTreeSortName_MouseUp", null, null);
                Assert.Equal("Yard,Van,Gate,Depot", Names(tree));
                // After two clicks on the status header the tree is in ascending name order, which
                // the steps below rely on.
                On(main, "panelTreeSortStatus_MouseUp", null, null);
                On(main, "panelTreeSortStatus_MouseUp", null, null);
                Assert.Equal("Depot,Gate,Van,Yard", Names(tree));
                var find = PlayerSession.Field<TextBox>(main, "txbQuickFindEncoder");
                // The text is set on the form's thread because the control belongs to it. The
                // filter acts at once, since the tree is checked on the next line. Of the four
                // names, only Yard contains "ar" when case is ignored.
                main.Invoke((Action)(() => find.Text = "AR"));
                Assert.Equal("Yard", Names(tree));
                // Clearing the text brings back all four nodes in the order chosen before
                // filtering.
                main.Invoke((Action)(() => find.Text = ""));
                Assert.Equal("Depot,Gate,Van,Yard", Names(tree));

                var gate = Node(tree, "Gate");
                // A double click opens the stream in the main panel's first free tile, here tile
                // 0.
                On(main, "treeViewStreams_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(gate, MouseButtons.Left, 2, 0, 0));
                var tile = Tiles(main)[0];
                Assert.EndsWith("/Gate", tile.URL);
                // Playback is confirmed from both ends: the server is streaming Gate to a tile
                // connection, and the tile has counted more than two frames.
                PlayerSession.WaitFor(() => Streaming(session.Server).Contains("Gate") && PlayerSession.Field<long>(tile, "_frames") > 2);
                Assert.Equal("Playing", PlayerSession.Field<string>(tile, "_state"));

                // The snapshot request acts on the selected tree node, so Gate is selected first.
                main.Invoke((Action)(() => tree.SelectedNode = gate));
                On(main, "requestSnapshotToolStripMenuItem_Click", null, null);
                PlayerSession.WaitFor(() => Application.OpenForms.OfType<FormImage>().Any(f => f.Visible));
                // The image window's title ends with the stream name after a hyphen.
                Assert.EndsWith("-Gate", Application.OpenForms.OfType<FormImage>().First().Text);
            });
        }

        [Fact]
        public void LayoutAndStreamsOfTheMainPanelAndAnAdditionalScreenComeBackAtTheNextLogin()
        {
            // The saved layout belongs to the server (host and port), so both logins use one port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            PlayerSession.Run(session =>
            {
                var main = session.Main;
                var tree = PlayerSession.Field<TreeView>(main, "treeViewStreams");
                PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
                // The single layout leaves one tile in the main panel, so Gate fills it.
                On(main, "singleToolStripMenuItem1_Click", null, null);
                On(main, "treeViewStreams_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(Node(tree, "Gate"), MouseButtons.Left, 2, 0, 0));
                On(main, "addScreenToolStripMenuItem_Click", null, null);
                // The main panel's only tile is taken, so the next stream opens in the additional screen.
                On(main, "treeViewStreams_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(Node(tree, "Yard"), MouseButtons.Left, 2, 0, 0));
                // Yard's URL is in the first tile of the additional screen.
                Assert.EndsWith("/Yard", Application.OpenForms.OfType<FormAdditionalScreen>().Single().MultiVideoPanel.GetPlayerUrls()[0]);
                PlayerSession.WaitFor(() => Streaming(session.Server).Count == 2);
                On(main, "logoutToolStripMenuItem_Click", null, null);
                // Logout must hide the main window and end both tile streams at the server; the
                // second session checks what this logout leaves behind.
                PlayerSession.WaitFor(() => !main.Visible && Streaming(session.Server).Count == 0);
            }, ready: Loaded, port: port);

            PlayerSession.Run(session =>
            {
                // At the next login the additional screen reopens on its own, so the steps wait
                // for it before checking.
                PlayerSession.WaitFor(() => Application.OpenForms.OfType<FormAdditionalScreen>().Any());
                var panel = PlayerSession.Field<MultiVideoPanel>(session.Main, "multiVideoPanel");
                Assert.Equal(DisplayMode.Single, panel.DisplayMode);
                Assert.EndsWith("/Gate", panel.GetPlayerUrls()[0]);
                Assert.EndsWith("/Yard", Application.OpenForms.OfType<FormAdditionalScreen>().Single().MultiVideoPanel.GetPlayerUrls()[0]);
                // Both restored tiles reconnect by themselves. The server lists its sessions in no
                // fixed order, so the names are sorted before comparing.
                PlayerSession.WaitFor(() => Streaming(session.Server).OrderBy(s => s).SequenceEqual(new[] { "Gate", "Yard" }));
            }, ready: Loaded, port: port);
        }

        [Theory]
        [InlineData(DisplayMode.Single, 1, 1)]
        [InlineData(DisplayMode.GridTwo, 2, 1)]
        [InlineData(DisplayMode.GridOneXTwo, 1, 2)]
        [InlineData(DisplayMode.GridFour, 2, 2)]
        [InlineData(DisplayMode.GridThreeXTwo, 3, 2)]
        [InlineData(DisplayMode.GridNine, 3, 3)]
        [InlineData(DisplayMode.GridFourXThree, 4, 3)]
        [InlineData(DisplayMode.GridSixteen, 4, 4)]
        public void ALayoutShowsItsColumnsTimesRowsOfTiles(DisplayMode mode, int columns, int rows)
        {
            // Each layout is a grid of columns by rows over the panel's 480x360 area. For example,
            // GridThreeXTwo shows 6 tiles of 160x180.
            using (var panel = new MultiVideoPanel { Size = new System.Drawing.Size(480, 360), Enabled = false })
            {
                panel.DisplayMode = mode;
                var shown = PlayerSession.Field<PlayerControl[]>(panel, "_playerControls").Where(t => t.Visible).ToList();
                Assert.Equal(columns * rows, shown.Count);
                Assert.All(shown, t => Assert.Equal(new System.Drawing.Size(480 / columns, 360 / rows), t.Size));
                // The number of distinct left edges equals the column count, which shows the
                // visible tiles fill exactly that many columns.
                Assert.Equal(columns, shown.Select(t => t.Left).Distinct().Count());
            }
        }

        [Fact]
        public void SingleShowsTheSelectedStreamAndADoubleClickReturnsToTheGrid()
        {
            using (var panel = new MultiVideoPanel { Size = new System.Drawing.Size(480, 360), Enabled = false })
            {
                // GridFour gives four free tiles, and the two opens below take free tiles in turn.
                panel.DisplayMode = DisplayMode.GridFour;
                panel.OpenInAvailableWindow("v264://u:p@127.0.0.1:1/Gate", false);
                panel.OpenInAvailableWindow("v264://u:p@127.0.0.1:1/Yard", false);
                var tiles = PlayerSession.Field<PlayerControl[]>(panel, "_playerControls");
                panel.DisplayMode = DisplayMode.Single;
                // In Single only tiles[1] stays visible, not the first tile.
                Assert.Equal(new[] { tiles[1] }, tiles.Where(t => t.Visible));
                // Double-clicking the single tile returns the panel to the grid it came from, with
                // all four tiles shown again.
                PlayerSession.Call(panel, "playerControl_DoubleClick", tiles[1], EventArgs.Empty);
                Assert.Equal(DisplayMode.GridFour, panel.DisplayMode);
                Assert.Equal(4, tiles.Count(t => t.Visible));
                // A full layout has no free tile for another stream.
                panel.DisplayMode = DisplayMode.GridTwo;
                Assert.False(panel.HasAvailableWindow());
                Assert.False(panel.OpenInAvailableWindow("v264://u:p@127.0.0.1:1/Depot", false));
            }
        }

        [Fact]
        public void NamesSortNaturallyAscendingAndStatusPutsOnlineFirstWhenDescending()
        {
            using (var tree = new TreeView())
            {
                // Cam 10 and Cam2 get true as the third constructor argument, while cam9 and Bay
                // get false. Status sorting groups the nodes by this value.
                tree.Nodes.AddRange(new TreeNode[]
                {
                    new StreamTreeNode("Cam 10", "Cam 10", true, false, ""), new StreamTreeNode("cam9", "cam9", false, false, ""),
                    new StreamTreeNode("Cam2", "Cam2", true, false, ""), new StreamTreeNode("Bay", "Bay", false, false, ""),
                });
                tree.TreeViewNodeSorter = new NodeTextSorter(true);
                tree.Sort();
                // Ascending name order is natural: numbers compare by value, so cam9 comes before
                // Cam 10.
                Assert.Equal("Bay,Cam2,cam9,Cam 10", Names(tree));
                tree.TreeViewNodeSorter = new NodeTextSorter(false);
                tree.Sort();
                // Descending is not the reverse of ascending here. The expected order matches a
                // plain character comparison run backwards, in which lowercase c ranks above C and
                // the space in Cam 10 ranks below the digit in Cam2.
                Assert.Equal("cam9,Cam2,Cam 10,Bay", Names(tree));
                tree.TreeViewNodeSorter = new NodeStatusSorter(true);
                tree.Sort();
                // Status ascending puts the false group first, and names stay in natural ascending
                // order within each group.
                Assert.Equal("Bay,cam9,Cam2,Cam 10", Names(tree));
                tree.TreeViewNodeSorter = new NodeStatusSorter(false);
                tree.Sort();
                // Descending puts the true group first, still with names ascending inside each
                // group: Cam2 before Cam 10, and Bay before cam9.
                Assert.Equal("Cam2,Cam 10,Bay,cam9", Names(tree));
            }
        }

        [Fact]
        public void ATileTakesADroppedStreamUrlButNotOtherTextNorItsOwnStream()
        {
            using (var tile = new PlayerControl())
            {
                // A local file path is not a stream URL, so DragOver leaves the effect at None and
                // no drop happens.
                Assert.Equal(DragDropEffects.None, Drop(tile, "C:\\video.264"));
                Assert.Null(tile.URL);
                Assert.Equal(DragDropEffects.Move, Drop(tile, "v264s://u:p@127.0.0.1:1/Gate"));
                Assert.Equal("v264s://u:p@127.0.0.1:1/Gate", tile.URL);
                // Dropping the URL the tile already holds is refused in the same way.
                Assert.Equal(DragDropEffects.None, Drop(tile, "v264s://u:p@127.0.0.1:1/Gate"));
            }
        }

        /// <summary>
        /// Simulates a drag by calling the tile's DragOver. DragDrop is called only if DragOver set
        /// an effect other than None. The returned value is the effect DragOver chose; the event
        /// args allow Move and start at None.
        /// </summary>
        private static DragDropEffects Drop(PlayerControl tile, string text)
        {
            var e = new DragEventArgs(new DataObject(text), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
            PlayerSession.Call(tile, "OnDragOver", e);
            if (e.Effect != DragDropEffects.None)
                PlayerSession.Call(tile, "OnDragDrop", e);
            return e.Effect;
        }

        /// <summary>
        /// Calls a handler on the thread that runs the form's messages: under Mono the login's
        /// connection callbacks, and so FormMain, may run on another thread than the steps.
        /// </summary>
        private static void On(Control form, string handler, params object[] args)
        {
            // Invoke blocks until the handler has run on the form's thread, so the next step sees
            // its result.
            form.Invoke((Action)(() => PlayerSession.Call(form, handler, args)));
        }

        /// <summary>Steps begin once FormMain has finished loading (it restores the layout in Load).</summary>
        private static void Run(Action<PlayerSession> steps)
        {
            PlayerSession.Run(steps, ready: Loaded);
        }

        private static bool Loaded(PlayerSession session)
        {
            // The session is ready once FormMain exists, has a window handle, and its
            // load-or-close flag is clear.
            return session.Main != null && session.Main.IsHandleCreated && !PlayerSession.Field<bool>(session.Main, "_isInFormLoadOrClose");
        }

        /// <summary>The streams the stand-in server is sending to tile connections.</summary>
        private static List<string> Streaming(StreamingServer server)
        {
            // Each server session with its streaming flag set adds the name of its tile stream.
            // The list is locked while it is filtered, so changes made under the same lock cannot
            // alter it mid-read.
            var sessions = PlayerSession.Field<List<Session>>(server, "_sessions");
            lock (sessions)
                return sessions.Where(s => PlayerSession.Field<bool>(s, "_streaming"))
                    .Select(s => PlayerSession.Field<StreamConfig>(s, "_tileStream").Name).ToList();
        }

        private static PlayerControl[] Tiles(FormMain main)
        {
            // Returns the main panel's whole tile array, including hidden tiles.
            return PlayerSession.Field<PlayerControl[]>(PlayerSession.Field<MultiVideoPanel>(main, "multiVideoPanel"), "_playerControls");
        }

        private static TreeNode Node(TreeView tree, string text)
        {
            // First throws if no node has that text, so a missing stream fails the test at the
            // lookup.
            return tree.Nodes.Cast<TreeNode>().First(n => n.Text == text);
        }

        private static string Names(TreeView tree)
        {
            // Joins the top-level node texts in display order, such as "Gate,Van,Yard,Depot", so
            // one assertion checks a whole order.
            return string.Join(",", tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }
}
