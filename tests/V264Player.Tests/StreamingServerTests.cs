using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Xunit;

namespace V264Player.Tests
{
    public class StreamingServerTests
    {
        private static readonly string Config = Path.Combine(Path.GetDirectoryName(typeof(PlayerSession).Assembly.Location), "server.json");

        private static void Write(Stream stream, CommsMsg msg)
        {
            var bytes = msg.GetAsBytes();
            stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(bytes.Length)), 0, 4);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static CommsMsg Read(Stream stream)
        {
            var header = new BinaryReader(stream).ReadBytes(4);
            var body = new BinaryReader(stream).ReadBytes(IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 0)));
            return ClientMsg.Create(body);
        }

        private static NetworkStream Login(StandInServer.StreamingServer server, string user, string pass)
        {
            var stream = new TcpClient("127.0.0.1", server.Port).GetStream();
            stream.ReadTimeout = 5000;
            Write(stream, new AuthenticateMsg(user, pass));
            Write(stream, new ConnectionTypeMsg(ConnectionType.Manager));
            return stream;
        }

        [Fact]
        public void LoginSendsStreamsAndThePlayerReportProbe()
        {
            var server = new StandInServer.StreamingServer(IPAddress.Loopback, 0, Config, null);
            server.Start();
            try
            {
                var stream = Login(server, "admin", "admin");
                AvailableStreamsMsg streams = null;
                ConfigUpdateMsg config = null;
                CommsMsg msg;
                while ((msg = Read(stream)).MsgType != CommsMsgType.PlayerReport)
                {
                    streams = msg as AvailableStreamsMsg ?? streams;
                    config = msg as ConfigUpdateMsg ?? config;
                }
                Assert.Equal(new[] { "Gate", "Yard", "Van", "Depot" }, streams.Streams.ConvertAll(s => s.Name));
                Assert.False(streams.Streams[3].Online);
                Assert.Contains("source=\"Gate\" online=\"1\"", config.Xml);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void WrongPasswordGetsAuthFailed()
        {
            var server = new StandInServer.StreamingServer(IPAddress.Loopback, 0, Config, null);
            server.Start();
            try
            {
                var error = Read(Login(server, "admin", "wrong")) as ErrorMsg;
                Assert.Equal(ErrorMsgCodes.AuthFailed, error.ErrorCode);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
