using System.Collections.Generic;

namespace V264Player.SocketTunnels
{
    /// <summary>
    /// The socket tunnels opened during a session; ShutDown stops them all.
    /// </summary>
    internal class SocketTunnelSystem
    {
        private readonly List<SocketTunnel> _socketTunnels = new List<SocketTunnel>();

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
