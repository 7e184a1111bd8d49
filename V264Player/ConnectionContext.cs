using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Melledor.StreamingServer.Comms.Common;

namespace V264Player
{
    /// <summary>
    /// One connection to the streaming server. Reading alternates between the 4-byte big-endian
    /// length (HeaderBytes, while Header is true) and the message of that length (MessageBytes);
    /// Offset counts the bytes read into the current buffer. Outgoing messages are queued in
    /// SendQueue under SendQueueLock while a write is in progress (Sending).
    /// </summary>
    public class ConnectionContext
    {
        public ConnectionContext(ConnectionProfile connectionProfile, string licence)
        {
            ConnectionProfile = connectionProfile;
            Licence = licence;
        }

        public ConnectionProfile ConnectionProfile { get; }
        public string Licence { get; }

        public IPAddress[] IPAddresses { get; set; }
        /// <summary>
        /// The next address of IPAddresses to try.
        /// </summary>
        public int IPAddressIndex { get; set; }
        public Socket Socket { get; set; }
        /// <summary>
        /// The network stream, or the SslStream over it.
        /// </summary>
        public Stream Stream { get; set; }
        public X509Certificate2 X509Certificate2 { get; set; }
        public bool IsConnected { get; set; }

        public bool Header { get; set; } = true;
        public byte[] HeaderBytes { get; } = new byte[4];
        public byte[] MessageBytes { get; set; }
        public int Offset { get; set; }
        /// <summary>
        /// Messages read during login, handed on to the main window.
        /// </summary>
        public List<ICommsMsg> ReceivedMessages { get; } = new List<ICommsMsg>();

        public MemoryStream SendQueue { get; set; } = new MemoryStream();
        public object SendQueueLock { get; } = new object();
        public bool Sending { get; set; }

        /// <summary>
        /// Closes the stream and socket of the context, if any, and sets the reference to null.
        /// Callbacks still pending on it then fail and find it is no longer current.
        /// </summary>
        public static void Release(ref ConnectionContext connectionContext)
        {
            ConnectionContext context = connectionContext;
            connectionContext = null;
            if (context == null)
            {
                return;
            }

            context.IsConnected = false;
            try
            {
                context.Stream?.Close();
            }
            catch
            {
            }
            try
            {
                context.Socket?.Close();
            }
            catch
            {
            }
        }
    }
}
