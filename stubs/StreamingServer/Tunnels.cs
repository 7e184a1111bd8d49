// Part of the stand-in for the streaming server (it commands encoders, so it is not rebuilt): see README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Melledor.StreamingServer.Comms.Common.Passthrough;

namespace StandInServer
{
    /// <summary>
    /// The encoder end of the player's socket tunnels. A tunnel message is the service id (one
    /// byte in version 1, four in version 2), a command byte (1 connect, 2 connected, 3 disconnect,
    /// 4 data), the target id and the sender's id (big-endian ints), then the payload. A connect
    /// opens a TCP connection to the service's port on 127.0.0.1; data goes both ways until either
    /// end disconnects.
    /// </summary>
    public partial class Session
    {
        private readonly Dictionary<int, TcpClient> _tunnels = new Dictionary<int, TcpClient>();
        private int _lastTunnelId;

        private void HandleSocketBytes(StreamConfig stream, byte[] bytes, int version)
        {
            int head = version == 1 ? 1 : 4;
            if (bytes == null || bytes.Length < head + 9) return;
            int service = version == 1 ? bytes[0] : Int(bytes, 0);
            byte command = bytes[head];
            int target = Int(bytes, head + 1), peer = Int(bytes, head + 5);
            TcpClient client;
            lock (_tunnels) _tunnels.TryGetValue(target, out client);
            switch (command)
            {
                case 1:
                    var config = stream.Services.Find(s => s.Id == service);
                    client = new TcpClient();
                    try { client.Connect(IPAddress.Loopback, config?.Port ?? 0); }
                    catch (Exception ex) when (ex is SocketException || ex is ArgumentException)
                    {
                        StreamingServer.Log("{0}: tunnel to service {1} refused", stream.Name, service);
                        SendTunnel(stream.Name, version, service, 3, peer, -1, null);
                        return;
                    }
                    int id = Interlocked.Increment(ref _lastTunnelId);
                    lock (_tunnels) _tunnels[id] = client;
                    StreamingServer.Log("{0}: tunnel {1} to service {2} on port {3}", stream.Name, id, service, config.Port);
                    SendTunnel(stream.Name, version, service, 2, peer, id, null);
                    new Thread(() => RelayFromService(stream.Name, version, service, peer, id, client)) { IsBackground = true }.Start();
                    break;
                case 3:
                    CloseTunnel(target);
                    break;
                case 4:
                    try { client?.GetStream().Write(bytes, head + 9, bytes.Length - head - 9); }
                    catch (Exception ex) when (ex is IOException || ex is InvalidOperationException) { CloseTunnel(target); }
                    break;
            }
        }

        private void RelayFromService(string streamName, int version, int service, int peer, int id, TcpClient client)
        {
            var buffer = new byte[1500];
            try
            {
                int n;
                while ((n = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    SendTunnel(streamName, version, service, 4, peer, id, buffer.Take(n).ToArray());
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
            lock (_tunnels)
                if (!_tunnels.Remove(id)) return;
            client.Close();
            SendTunnel(streamName, version, service, 3, peer, id, null);
        }

        private void CloseTunnel(int id)
        {
            TcpClient client;
            lock (_tunnels)
            {
                if (!_tunnels.TryGetValue(id, out client)) return;
                _tunnels.Remove(id);
            }
            client.Close();
        }

        private void CloseTunnels()
        {
            List<int> ids;
            lock (_tunnels) ids = _tunnels.Keys.ToList();
            foreach (var id in ids)
                CloseTunnel(id);
        }

        private void SendTunnel(string streamName, int version, int service, byte command, int target, int id, byte[] payload)
        {
            var bytes = (version == 1 ? new[] { (byte)service } : BitConverter.GetBytes(IPAddress.HostToNetworkOrder(service)))
                .Concat(new[] { command }).Concat(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(target)))
                .Concat(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(id))).Concat(payload ?? new byte[0]).ToArray();
            Send(version == 1 ? (PassthroughMsg)new SocketBytesPtMsgV1(streamName, bytes) : new SocketBytesPtMsgV2(streamName, bytes));
        }

        private static int Int(byte[] bytes, int offset)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(bytes, offset));
        }
    }
}
