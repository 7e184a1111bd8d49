using System;
using System.Collections.Generic;
using System.Threading;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using V264Player.Properties;

namespace V264Player.SocketTunnels
{
    /// <summary>
    /// The socket tunnels opened during a session; ShutDown stops them all.
    /// </summary>
    internal class SocketTunnelSystem
    {
        private readonly List<SocketTunnel> _socketTunnels = new List<SocketTunnel>();

        /// <summary>
        /// The tunnel to a service of an encoder: the one already open, or a new one listening on a
        /// loopback port whose messages reach the server through the given connection. Null when
        /// no listener can be set up.
        /// </summary>
        public SocketTunnel GetOrCreate(string encoderId, SocketTunnelService service, StreamingServerClientConnection connection)
        {
            lock (_socketTunnels)
            {
                SocketTunnel socketTunnel = Find(encoderId, service.ServiceID);
                if (socketTunnel != null)
                    return socketTunnel;
                int minutes = service.ServiceType == SocketTunnelServiceType.ssh ? Settings.Default.SocketTunnelSSHTimeoutInMinutes
                    : service.ServiceType == SocketTunnelServiceType.browser ? Settings.Default.SocketTunnelBrowserTimeoutInMinutes
                    : Settings.Default.SocketTunnelGenericTimeoutInMinutes;
                socketTunnel = new SocketTunnel(encoderId, service.ServiceID, TimeSpan.FromMinutes(minutes), service.SocketTunnelMessageVersion);
                socketTunnel.StreamingServerClientConnection = connection;
                if (!socketTunnel.Initialise())
                    return null;
                new Thread(socketTunnel.Run) { IsBackground = true, Name = socketTunnel.ToString() }.Start();
                _socketTunnels.Add(socketTunnel);
                return socketTunnel;
            }
        }

        /// <summary>
        /// The open tunnel to a service of an encoder, or null.
        /// </summary>
        public SocketTunnel Find(string encoderId, int serviceId)
        {
            lock (_socketTunnels)
                return _socketTunnels.Find(t => t.EncoderID == encoderId && t.ServiceID == serviceId);
        }

        /// <summary>
        /// Hands the socket bytes an encoder sent to that encoder's tunnels.
        /// </summary>
        public void PassthroughMessage(PassthroughMsg passthroughMsg)
        {
            lock (_socketTunnels)
            {
                foreach (SocketTunnel socketTunnel in _socketTunnels)
                {
                    if (socketTunnel.EncoderID == passthroughMsg.StreamName)
                        socketTunnel.PassthroughMessageForClientListeners(passthroughMsg);
                }
            }
        }

        public void ShutDown()
        {
            lock (_socketTunnels)
            {
                foreach (SocketTunnel socketTunnel in _socketTunnels)
                {
                    socketTunnel.Stop();
                }
                _socketTunnels.Clear();
            }
        }
    }
}
