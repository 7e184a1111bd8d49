/*
 * Single-method contract for sending a client-to-server message, returning a bool.
 */
using Melledor.StreamingServer.Comms.Common;

namespace V264Player
{
    interface IMessageSender
    {
        bool SendMessage (IClientToServerMsg message);
    }
}
