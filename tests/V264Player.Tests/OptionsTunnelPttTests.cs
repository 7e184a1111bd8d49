using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using V264Player.SocketTunnels;
using Xunit;

namespace V264Player.Tests
{
    public class OptionsTunnelPttTests
    {
        /// <summary>
        /// Runs the action with a timer that answers the first modal dialog whose type is named
        /// <paramref name="type"/>: it hands the dialog to <paramref name="answer"/>, which sets its
        /// fields and closes it.
        /// </summary>
        private static void WithDialog(string type, Action<Form> answer, Action open)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == type);
                    if (form == null) return;
                    timer.Stop();
                    answer(form);
                };
                timer.Start();
                open();
            }
        }

        private static StreamTreeNode SelectStream(FormMain main, string name)
        {
            TreeView tree = PlayerSession.Field<TreeView>(main, "treeViewStreams");
            PlayerSession.WaitFor(() => tree.Nodes.Cast<TreeNode>().Any(n => n.Text == name));
            var node = tree.Nodes.Cast<TreeNode>().OfType<StreamTreeNode>().First(n => n.Text == name);
            tree.SelectedNode = node;
            return node;
        }

        [Fact]
        public void BytesGoThroughATunnelToTheEncodersServiceAndLogoutClosesIt()
        {
            var echo = new TcpListener(IPAddress.Loopback, 0);
            echo.Start();
            new Thread(() =>
            {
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
                    session.Server.Config.FindStream("Gate").Services[0].Port = ((IPEndPoint)echo.LocalEndpoint).Port;
                    StreamTreeNode gate = SelectStream(session.Main, "Gate");
                    PlayerSession.WaitFor(() => gate.SocketTunnelServices.Count == 1);
                    PlayerSession.Call(session.Main, "contextMenuStreams_Opening", null, new CancelEventArgs());
                    var menu = PlayerSession.Field<ToolStripMenuItem>(session.Main, "socketTunnelsToolStripMenuItem");
                    Assert.Equal("Encoder console", menu.DropDownItems[0].Text);

                    string shown = null;
                    // MyMessageBoxForm shows the framework's message box (Mono's MessageBoxForm).
                    WithDialog("MessageBoxForm", box =>
                    {
                        shown = PlayerSession.Field<string>(box, "msgbox_text");
                        box.DialogResult = DialogResult.OK;
                    }, () => menu.DropDownItems[0].PerformClick());
                    int port = int.Parse(shown.Substring(shown.LastIndexOf(':') + 1));

                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        byte[] hello = Encoding.ASCII.GetBytes("hello through the tunnel");
                        client.GetStream().Write(hello, 0, hello.Length);
                        PlayerSession.WaitFor(() => client.Available >= hello.Length);
                        var back = new byte[hello.Length];
                        client.GetStream().Read(back, 0, back.Length);
                        Assert.Equal(hello, back);

                        PlayerSession.Call(session.Main, "logoutToolStripMenuItem_Click", null, null);
                        PlayerSession.WaitFor(() => session.Main == null);
                        Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, port));
                    }
                });
            }
            finally
            {
                echo.Stop();
            }
        }
    }
}
