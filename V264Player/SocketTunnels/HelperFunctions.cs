/*
 * Static helpers: one builds a buffer that starts with the message length as a 4-byte big-endian
 * prefix, and the other two close a socket or a stream while swallowing any exception, so teardown
 * paths can call them without their own try/catch.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace V264Player.SocketTunnels
{
    internal class HelperFunctions
    {
        public static byte[] GenerateByteStreamForMessageWithLenghtHeaderNetworkOrder(byte[] msg)
        {
            // HostToNetworkOrder reorders the int so BitConverter writes it big-endian; a 5-byte
            // message gives a 9-byte array starting 00 00 00 05.
            byte[] messageLength = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(msg.Length));
            byte[] dataToSend = new byte[messageLength.Length + msg.Length];
            Buffer.BlockCopy(messageLength, 0, dataToSend, 0, messageLength.Length);
            Buffer.BlockCopy(msg, 0, dataToSend, messageLength.Length, msg.Length);

            return dataToSend;
        }

        /// <summary>
        /// Tries to close down a socket safely
        /// </summary>
        /// <param name="socket"></param>
        public static void SafeCloseSocket(ref Socket socket)
        {
            if (socket == null)
                return;

            try
            {
                // Shutdown is only tried on a connected socket, and Close runs even if Shutdown
                // throws.
                if (socket.Connected)
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
            }
            catch (Exception)
            {

            }
            try
            {
                socket.Close();
            }
            catch (Exception)
            {

            }
            // Because the socket is passed by ref, this clears the caller's field, so a repeat
            // call returns at the null check.
            socket = null;
        }

        /// <summary>
        /// attempts to close a stream safely
        /// </summary>
        /// <param name="stream"></param>
        internal static void SafeCloseStream(ref System.IO.Stream stream)
        {
            if (stream == null)
                return;
            try
            {
                stream.Close();
            }
            catch (Exception)
            {
            }

        }
    }
}
