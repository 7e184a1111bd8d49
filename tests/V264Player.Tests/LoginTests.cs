using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace V264Player.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LoginShowsTheServersStreamsAndLogoutReturnsToTheLoginWindow()
        {
            PlayerSession.Run(session =>
            {
                TreeView tree = PlayerSession.Field<TreeView>(session.Main, "treeViewStreams");
                PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
                // This test chooses no sort, so the names are sorted before they are compared.
                Assert.Equal(new[] { "Depot", "Gate", "Van", "Yard" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));

                FormMain main = session.Main;
                PlayerSession.Call(main, "logoutToolStripMenuItem_Click", null, null);
                // OK is what FormLogin reads to show itself again.
                PlayerSession.WaitFor(() => !main.Visible);
                Assert.Equal(DialogResult.OK, main.DialogResult);
            });
        }

        [Fact]
        public void ADroppedConnectionIsNoticedAndReconnected()
        {
            PlayerSession.Run(session =>
            {
                TreeView tree = PlayerSession.Field<TreeView>(session.Main, "treeViewStreams");
                PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
                // The port is kept so that the restarted server listens where the client
                // reconnects.
                int port = session.Server.Port;
                session.Server.Stop();
                // Losing the server empties the tree and shows the unavailable label, while the
                // main window stays open.
                PlayerSession.WaitFor(() => tree.Nodes.Count == 0 && PlayerSession.Field<Label>(session.Main, "labelUnavailable").Visible);

                // The new server gets the same configuration, so the same four streams come back.
                var restarted = new StandInServer.StreamingServer(System.Net.IPAddress.Loopback, port, PlayerSession.ServerConfig, null);
                restarted.Start();
                try
                {
                    // Reconnecting is given a longer limit of 15000.
                    PlayerSession.WaitFor(() => tree.Nodes.Count == 4, 15000);
                    Assert.True(session.Main.Visible);
                }
                finally
                {
                    restarted.Stop();
                }
            });
        }

        [Fact]
        public void AWrongPasswordShowsInvalidUsernameOrPassword()
        {
            string shown = null;
            // The ready check holds until the error box is open, so the steps read its text label
            // straight away.
            PlayerSession.Run(session => shown = Application.OpenForms.OfType<MessageBoxPlus>().First().Controls.Find("labelText", true)[0].Text,
                password: "wrong", ready: session => Application.OpenForms.OfType<MessageBoxPlus>().Any());
            Assert.Equal(Properties.Resources.Invalid_username_or_password, shown);
        }
    }
}
