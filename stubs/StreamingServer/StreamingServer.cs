// Part of the stand-in for the streaming server (it commands encoders, so it is not rebuilt): see README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml.Linq;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.PTT;
using Melledor.StreamingServer.Comms.Common.Passthrough;

namespace StandInServer
{
    /// <summary>
    /// Stand-in for the real streaming server, which commands encoders and is not rebuilt here. It
    /// speaks the player's protocol (4-byte big-endian length, then the message) through the
    /// project's comms library and answers from its config file and from what it was sent.
    /// </summary>
    public class StreamingServer
    {
        private readonly TcpListener _listener;
        private readonly X509Certificate2 _certificate;
        private readonly List<Session> _sessions = new List<Session>();
        private Timer _clock;

        public ServerConfig Config { get; private set; }
        public byte[][] SampleNals { get; private set; }
        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public StreamingServer(IPAddress address, int port, string configPath, X509Certificate2 certificate)
        {
            Config = ServerConfig.Load(configPath);
            SampleNals = SplitNals(File.ReadAllBytes(Path.Combine(Config.Directory, Config.Sample)));
            _certificate = certificate;
            _listener = new TcpListener(address, port);
        }

        public void Start()
        {
            _listener.Start();
            Log("{0} {1} listening on {2}{3}", Config.ServerName, Config.Version, _listener.LocalEndpoint, _certificate != null ? " (SSL)" : "");
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            // The player sends its keep-alive every 20 s but drops a link silent for 15 s, so the
            // server reports its clock to every logged-in connection every 5 s.
            var started = DateTime.UtcNow;
            _clock = new Timer(_ =>
            {
                var ms = (uint)(DateTime.UtcNow - started).TotalMilliseconds;
                Broadcast(new PlayerReportMsg(ms, ms));
            }, null, 5000, 5000);
        }

        public void Stop()
        {
            _clock?.Dispose();
            _listener.Stop();
            lock (_sessions)
                foreach (var session in _sessions.ToArray())
                    session.Close();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            Stream stream = client.GetStream();
            var remote = client.Client.RemoteEndPoint;
            Session session = null;
            try
            {
                if (_certificate != null)
                {
                    var ssl = new SslStream(stream, false);
                    ssl.AuthenticateAsServer(_certificate);
                    stream = ssl;
                }
                session = new Session(this, client, stream);
                lock (_sessions) _sessions.Add(session);
                session.Run();
            }
            catch (Exception ex)
            {
                if (session == null || !session.Closed)
                    Log("{0}: {1}", remote, ex.Message);
            }
            finally
            {
                if (session != null)
                {
                    lock (_sessions) _sessions.Remove(session);
                    session.Close();
                }
                client.Close();
            }
        }

        /// <summary>Sends a message to every logged-in control (non-tile) connection.</summary>
        public void Broadcast(CommsMsg msg)
        {
            lock (_sessions)
                foreach (var session in _sessions.Where(s => s.LoggedIn))
                    session.Send(msg);
        }

        /// <summary>The users and streams as the player's ConfigUpdate XML reads them.</summary>
        public string ConfigXml()
        {
            lock (Config)
                return new XElement("config",
                    new XElement("streams", Config.Streams.Select(StreamXml)),
                    new XElement("users", Config.Users.Select(UserXml))).ToString(SaveOptions.DisableFormatting);
        }

        public static XElement StreamXml(StreamConfig s)
        {
            return new XElement("stream", new XAttribute("source", s.Name), new XAttribute("online", s.Online ? "1" : "0"),
                new XAttribute("device", s.Device ?? ""), new XElement("caps", new XAttribute("snap", s.Snapshot ? "1" : "0")));
        }

        public static XElement UserXml(UserConfig u)
        {
            return new XElement("user", new XAttribute("name", u.Name), new XAttribute("id", u.Id ?? ""),
                new XAttribute("dynamicstream", u.DynamicStream ?? ""));
        }

        /// <summary>Splits Annex-B H.264 at its start codes; each unit keeps a 4-byte start code.</summary>
        private static byte[][] SplitNals(byte[] data)
        {
            var starts = new List<int>();
            for (int i = 0; i + 3 < data.Length; i++)
                if (data[i] == 0 && data[i + 1] == 0 && (data[i + 2] == 1 || (data[i + 2] == 0 && data[i + 3] == 1)))
                {
                    starts.Add(i + (data[i + 2] == 1 ? 3 : 4));
                    i += 2;
                }
            if (starts.Count == 0)
                return new[] { data };
            var nals = new List<byte[]>();
            for (int n = 0; n < starts.Count; n++)
            {
                int end = n + 1 < starts.Count ? starts[n + 1] - 3 : data.Length;
                while (n + 1 < starts.Count && end > starts[n] && data[end - 1] == 0) end--;
                var nal = new byte[4 + end - starts[n]];
                nal[3] = 1;
                Buffer.BlockCopy(data, starts[n], nal, 4, end - starts[n]);
                nals.Add(nal);
            }
            return nals.ToArray();
        }

        public static void Log(string format, params object[] args)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + string.Format(format, args));
        }
    }

    /// <summary>One client connection: the player's main connection, or a video tile's.</summary>
    public partial class Session
    {
        private readonly StreamingServer _server;
        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly object _writeLock = new object();
        private UserConfig _user;
        private StreamConfig _tileStream;
        private Thread _packetThread;
        private volatile bool _streaming, _closed;

        public bool LoggedIn { get; private set; }
        public bool Closed { get { return _closed; } }
        private ServerConfig Config { get { return _server.Config; } }

        public Session(StreamingServer server, TcpClient client, Stream stream)
        {
            _server = server;
            _client = client;
            _stream = stream;
        }

        public void Run()
        {
            var header = new byte[4];
            while (!_closed && ReadFully(header))
            {
                var body = new byte[IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 0))];
                if (body.Length == 0) continue;
                if (!ReadFully(body)) break;
                var msg = ClientMsg.Create(body);
                if (msg == null)
                    StreamingServer.Log("Unknown message type {0}", body[0]);
                else
                    Handle(msg);
            }
        }

        private bool ReadFully(byte[] buffer)
        {
            for (int offset = 0, n; offset < buffer.Length; offset += n)
                if ((n = _stream.Read(buffer, offset, buffer.Length - offset)) <= 0)
                    return false;
            return true;
        }

        public void Send(CommsMsg msg)
        {
            var bytes = msg.GetAsBytes();
            try
            {
                lock (_writeLock)
                {
                    _stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(bytes.Length)), 0, 4);
                    _stream.Write(bytes, 0, bytes.Length);
                    _stream.Flush();
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                Close();
            }
        }

        public void Close()
        {
            _closed = true;
            _streaming = false;
            _client.Close();
            CloseTunnels();
        }

        private void Handle(CommsMsg msg)
        {
            if (_user == null && msg.MsgType != CommsMsgType.Authenticate)
            {
                StreamingServer.Log("Before login, ignored: {0}", msg);
                return;
            }
            switch (msg)
            {
                case AuthenticateMsg auth:
                    _user = Config.Users.Find(u => u.Name == auth.User && u.Password == auth.Pass);
                    StreamingServer.Log("Login {0}: {1}", auth.User, _user != null ? "ok" : "wrong user or password");
                    if (_user == null)
                    {
                        // Half-close, so the error is not lost to a reset over unread input; the
                        // connection ends when the client closes it.
                        Send(new ErrorMsg(ErrorMsgCodes.AuthFailed));
                        _client.Client.Shutdown(SocketShutdown.Send);
                    }
                    break;
                case ConnectionTypeMsg type:
                    StreamingServer.Log("{0}: connection type {1}", _user.Name, type.ConnectionType);
                    if (type.ConnectionType != ConnectionType.Player)
                        SendLoginSequence();
                    break;
                case PlayerReportMsg report:
                    Send(new PlayerReportMsg(report.LastRecvTimestamp, report.LastPlayedTimestamp));
                    break;
                case StreamsDescribeMsg _:
                    Send(AvailableStreams());
                    break;
                case SetDynamicStreamMsg dyn:
                    SetDynamicStream(dyn);
                    break;
                case StreamRequestMsg request:
                    RequestStream(request);
                    break;
                case StartStreamingMsg _:
                    StartPackets();
                    break;
                case IntraRequestMsg _:
                    StartPackets();
                    break;
                case StopStreamingMsg _:
                    _streaming = false;
                    StreamingServer.Log("{0}: stop streaming {1}", _user.Name, _tileStream?.Name);
                    break;
                default:
                    bool handled = false;
                    HandleEncoderMessage(msg, ref handled);
                    if (!handled)
                        StreamingServer.Log("{0}: not handled: {1}", _user.Name, msg);
                    break;
            }
        }

        /// <summary>What FormLogin and FormMain wait for; the PlayerReport probe opens the main window.</summary>
        private void SendLoginSequence()
        {
            bool admin = _user.Admin;
            Send(new PermissionsMsg(true, true, true, true, true, true, true, true, true, true, admin, true, true, true, admin, admin));
            Send(new ServerInformationMsg(new Version(Config.Version)));
            Send(new ConfigUpdateMsg(_server.ConfigXml()));
            Send(AvailableStreams());
            Send(new PlayerReportMsg(0, 0));
            LoggedIn = true;
            lock (Config)
                foreach (var stream in Config.Streams.Where(s => s.Online))
                    SendStreamStatus(stream);
        }

        private AvailableStreamsMsg AvailableStreams()
        {
            lock (Config)
                return new AvailableStreamsMsg(Config.Streams.Select(s => new StreamStatus(s.Name, s.Device ?? s.Name, s.Online)).ToList());
        }

        private void SetDynamicStream(SetDynamicStreamMsg msg)
        {
            UserConfig user;
            lock (Config)
            {
                user = msg.UserId == null ? _user
                    : Config.Users.Find(u => msg.UserIdIsName ? u.Name == msg.UserId : u.Id == msg.UserId);
                if (user == null) return;
                user.DynamicStream = msg.StreamName;
            }
            StreamingServer.Log("{0}: dynamic stream of {1} = {2}", _user.Name, user.Name, msg.StreamName);
            _server.Broadcast(new ConfigUpdateMsg(new XElement("config", new XElement("update", StreamingServer.UserXml(user))).ToString(SaveOptions.DisableFormatting)));
        }

        private void RequestStream(StreamRequestMsg request)
        {
            var stream = Config.FindStream(request.Source);
            StreamingServer.Log("{0}: stream request {1}", _user.Name, request);
            if (stream == null)
            {
                Send(new ErrorMsg(ErrorMsgCodes.SourceDoesNotExist));
                return;
            }
            if (!stream.Online)
            {
                Send(new WaitingForSourceMsg());
                return;
            }
            _tileStream = stream;
            Send(new StreamInfoMsg(new StreamInfo[] { new VideoStreamInfo(0, stream.DataType, stream.Width, stream.Height, stream.FrameMs) }));
            Send(new SIInitMsg(_server.SampleNals.Where(n => IsParameterSet(n)).ToArray()));
            SendCameraState(stream);
            if (stream.Ptt)
            {
                Send(new PTTInitMsg((byte)0));
                Send(new PTTStatusMsg(stream.PttSpeaker == null ? PTTStatus.Idle : PTTStatus.Listening));
            }
            if (!request.RequireStartStreaming)
                StartPackets();
        }

        private static bool IsParameterSet(byte[] nal)
        {
            int type = nal.Length > 4 ? nal[4] & 0x1f : 0;
            return type == 7 || type == 8;
        }

        /// <summary>Sends the sample's frames as PacketDataMsg at the stream's frame interval, looping, from the first.</summary>
        private void StartPackets()
        {
            if (_tileStream == null) return;
            _streaming = false;
            _packetThread?.Join();
            _streaming = true;
            var stream = _tileStream;
            var frames = _server.SampleNals.Where(n => !IsParameterSet(n)).ToArray();
            _packetThread = new Thread(() =>
            {
                uint timestamp = 0;
                for (int i = 0; _streaming && !_closed && frames.Length > 0; i = (i + 1) % frames.Length)
                {
                    Send(new PacketDataMsg(0, timestamp, frames[i]));
                    timestamp += (uint)stream.FrameMs;
                    Thread.Sleep(stream.FrameMs);
                }
            }) { IsBackground = true };
            _packetThread.Start();
            StreamingServer.Log("{0}: streaming {1}", _user.Name, stream.Name);
        }

        /// <summary>VB20, passthrough and stream passthrough requests (Handlers.cs).</summary>
        partial void HandleEncoderMessage(CommsMsg msg, ref bool handled);

        /// <summary>Each stream's status messages after login (Handlers.cs).</summary>
        partial void SendStreamStatus(StreamConfig stream);

        /// <summary>A tile's PTZ capabilities, presets, lock and inputs (Handlers.cs).</summary>
        partial void SendCameraState(StreamConfig stream);
    }
}
