using System;
using System.Collections.Generic;

namespace V264Player.SocketTunnels
{
    /// <summary>
    /// The saved socket tunnel connections, kept in the settings by XML.
    /// </summary>
    [Serializable]
    public class SocketTunnelConnectionProfiles : List<ConnectionProfile>
    {
    }
}
