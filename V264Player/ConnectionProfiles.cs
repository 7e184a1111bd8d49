using System;
using System.ComponentModel;

namespace V264Player
{
    /// <summary>
    /// The saved server profiles; a binding list so the login combo box follows changes.
    /// </summary>
    [Serializable]
    public class ConnectionProfiles : BindingList<ConnectionProfile>
    {
    }
}
