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
                PlayerSession.WaitFor(() => tree.Nodes.Count == 3);
                Assert.Equal(new[] { "Depot", "Gate", "Yard" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));

                PlayerSession.Call(session.Main, "logoutToolStripMenuItem_Click", null, null);
                PlayerSession.WaitFor(() => session.Main == null && session.Login.Visible);
            });
        }

        [Fact]
        public void AWrongPasswordShowsInvalidUsernameOrPassword()
        {
            string shown = null;
            PlayerSession.Run(session => shown = Application.OpenForms.OfType<MessageBoxPlus>().First().Controls.Find("labelText", true)[0].Text,
                password: "wrong", ready: session => Application.OpenForms.OfType<MessageBoxPlus>().Any());
            Assert.Equal(Properties.Resources.Invalid_username_or_password, shown);
        }
    }
}
