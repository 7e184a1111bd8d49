namespace V264Player.SocketTunnels
{
    /// <summary>
    /// services i.e. the device endpoints which we can address at any time
    /// </summary>
    internal class SocketTunnelService
    {
        /// <summary>
        /// With no arguments the service defaults to the browser type, message version 1, an id of
        /// 0 and an empty description.
        /// </summary>
        public SocketTunnelService()
        {
        }
        /// <summary>
        /// messageVersion chooses which wire format the tunnels for this service use (1 or 2).
        /// Version 1 writes the service id as a single byte, so ids above 255 lose their upper
        /// bits.
        /// </summary>
        public SocketTunnelService(int serviceId, SocketTunnelServiceType type, string description,int messageVersion)
        {
            ServiceID = serviceId;
            ServiceType = type;
            ServiceDescription = description;
            _socketTunnelMessageVersion = messageVersion;
        }
        private int _socketTunnelMessageVersion = 1; // by default we sue version 1
        /// <summary>
        /// Gets or sets the version of the socket tunnel message.
        /// </summary>
        public int SocketTunnelMessageVersion
        {
            get { return _socketTunnelMessageVersion; }
            set { _socketTunnelMessageVersion = value; }
        }
        private int _serviceID;
        /// <summary>
        /// Gets or sets the service ID
        /// </summary>
        public int ServiceID
        {
            get { return _serviceID; }
            set { _serviceID = value; }
        }
        private SocketTunnelServiceType _serviceType = SocketTunnelServiceType.browser;
        /// <summary>
        /// Gets or sets the service type
        /// </summary>
        public SocketTunnelServiceType ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }
        private string _serviceDescription = "";
        /// <summary>
        /// Gets or sets the service description
        /// </summary>
        public string ServiceDescription
        {
            get { return _serviceDescription; }
            set { _serviceDescription = value; }
        }
    }
}
