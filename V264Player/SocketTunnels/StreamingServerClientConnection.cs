using System;

namespace V264Player.SocketTunnels
{
    /// <summary>
    /// The way out to the streaming server for the client tunnels: each socket tunnel message is
    /// handed, with its message version, to the sender given by the owner of the server
    /// connection, which wraps it for the encoder.
    /// </summary>
    internal class StreamingServerClientConnection
    {
        private readonly Action<byte[], int> _send;

        public StreamingServerClientConnection(Action<byte[], int> send)
        {
            _send = send;
        }

        public void ClientSimpleSendToStreamingServerData(byte[] data, int socketTunnelMessageVersion)
        {
            _send(data, socketTunnelMessageVersion);
        }
    }
}
