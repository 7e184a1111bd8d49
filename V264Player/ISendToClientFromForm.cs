/*
 * Single-method contract for sending an IClientToServerMsg from a form, returning a bool.
 */
using Melledor.StreamingServer.Comms.Common;

namespace V264Player
{
    interface ISendToClientFromForm
    {
        bool SendMessageFromForm(IClientToServerMsg message);
    }
}
