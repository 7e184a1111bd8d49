namespace V264Player.SocketTunnels
{
    /// <summary>
    /// The command byte of a socket tunnel message, numbered like ConnectionMessageTypes.
    /// </summary>
    internal enum SocketTunnelCommand : byte
    {
        connect = (byte)ConnectionMessageTypes.connect,
        connectreply = (byte)ConnectionMessageTypes.connected,
        disconnect = (byte)ConnectionMessageTypes.disconnect,
        data = (byte)ConnectionMessageTypes.message
    }
}
