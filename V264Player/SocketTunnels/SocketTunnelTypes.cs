/*
 * Holds the shared tunnel types: connection message kinds, service kinds, connection status, and
 * an interface for removing a ClientSocketTunnel.
 */
using System.Net.Sockets;
using V264Player.SocketTunnels;

namespace V264Player.SocketTunnels
{
    /// <summary>
    /// Values are set to 1 through 4 with none at 0, so a default value matches no member.
    /// </summary>
    internal enum ConnectionMessageTypes
    {
        connect = 1,
        connected = 2,
        disconnect = 3,
        message = 4
    }

    internal enum SocketTunnelServiceType
    {
        genericSocket,
        browser,
        ssh
    }
    internal enum ConnectionStatus
    {
        notConnected,
        connecting,
        connected
    }

    internal interface ISocketTunnel
    {
        void RemoveClientSocketTunnel(ClientSocketTunnel tunnel);
    }
}
