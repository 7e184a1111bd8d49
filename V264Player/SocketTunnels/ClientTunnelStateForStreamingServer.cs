/*
 * States for reading a message: first its length, then its data.
 */
using System.Net.Sockets;
using System.Security;

namespace V264Player.SocketTunnels
{
    internal enum ClientTunnelStateForStreamingServer
    {
        gettingMessageLength,
        gettingMessageData
    }
}
