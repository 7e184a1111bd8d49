using System;

namespace V264Player
{
    /// <summary>
    /// A saved streaming server to log in to. Stored by XML in the local settings, so it keeps a
    /// public parameterless constructor and public settable properties.
    /// </summary>
    [Serializable]
    public class ConnectionProfile
    {
        public ConnectionProfile()
        {
        }

        public ConnectionProfile(string name, string host, uint streamPort, string username, string password, bool ssl, bool sslAuthenticate, bool rememberMe)
        {
            Name = name;
            Host = host;
            StreamPort = streamPort;
            Username = username;
            Password = password;
            SSL = ssl;
            SSLAuthenticate = sslAuthenticate;
            RememberMe = rememberMe;
        }

        /// <summary>
        /// A copy of the profile with the credentials typed in at login.
        /// </summary>
        public ConnectionProfile(ConnectionProfile connectionProfile, string username, string password)
            : this(connectionProfile.Name, connectionProfile.Host, connectionProfile.StreamPort, username, password, connectionProfile.SSL, connectionProfile.SSLAuthenticate, connectionProfile.RememberMe)
        {
        }

        public string Name { get; set; } = "";
        public string Host { get; set; } = "";
        public uint StreamPort { get; set; }
        public string Username { get; set; } = "";
        /// <summary>
        /// Kept only when RememberMe is set; FormLogin clears it otherwise.
        /// </summary>
        public string Password { get; set; } = "";
        public bool SSL { get; set; }
        /// <summary>
        /// Whether the server certificate must validate; when false any certificate is accepted.
        /// </summary>
        public bool SSLAuthenticate { get; set; }
        public bool RememberMe { get; set; }
    }
}
