using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;

using Melledor.StreamingServer.Comms.Common.Passthrough;
using V264Player.Properties;

namespace V264Player.SocketTunnels
{
    /// <summary>
    /// Represents a 'virtual' connection to a socket back on a streaming server
    /// </summary>
    internal class SocketTunnel : ISocketTunnel
    {
        /// <summary>
        /// the listener socket on the local socket tunnel
        /// </summary>
        private Socket _listenerSocket = null;

        /// <summary>
        /// the flag which controls the socket tunnel service thread run status
        /// </summary>
        private bool _runningSocketTunnelThread = false;
        /// <summary>
        /// The port the OS assigned to the loopback listener. Local programs must be given this
        /// value to connect.
        /// </summary>
        private int _localEndPointPort;

        /// <summary>
        /// the wait handle used to signal the socket tunnel to shutdwon
        /// </summary>
        private EventWaitHandle _socketTunnelThreadWaitHandle;
        /// <summary>
        /// the temporary buffer used on the listener socket where the client connects
        /// </summary>
        private byte[] _clientTempBuffer = new byte[1024];
        private StreamingServerClientConnection _ssClientConnection;

        /// <summary>
        /// the list of client socket tunnels which sit between the listener socket (client) and the
        /// streaming server client connection
        /// </summary>
        private List<ClientSocketTunnel> _createdClientTunnels = new List<ClientSocketTunnel>();
        /// <summary>
        /// the encoder ID to connect to on the tunnel server
        /// </summary>
        private string _encoderId = "w204-1";

        /// <summary>
        /// the service ID to send data to on connection
        /// </summary>
        private int _serviceID = 1;
        private int _socketTunnelMessageVersion = 1;

        /// <summary>
        /// the lock object used to prevent multiple threads processing a connection on the tunnel at once
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// The creation time of this socket tunnel object or the last disconnection
        /// this value is used by the garbage collection timer to clear sockets which are not
        /// unmanaged or if there ca connection for a given encoder
        /// </summary>
        private DateTime _creationTimeOrLastDisconnectTime = DateTime.MaxValue;

        // the minimum amount of time to keep an unused socket tunnel alive
        private TimeSpan _minimumKeepAliveTime = new TimeSpan(0,0,20);

        public SocketTunnel(string encoderID, int serviceID, TimeSpan minimumKeepAliveTime,int socketTunnelMessageVersion)
        {
            _encoderId = encoderID;
            _serviceID = serviceID;
            _socketTunnelThreadWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
            _creationTimeOrLastDisconnectTime = DateTime.Now;
            _minimumKeepAliveTime = minimumKeepAliveTime;
            _socketTunnelMessageVersion = socketTunnelMessageVersion;
        }
        public TimeSpan MinimumKeepAliveTime
        {
            get { return _minimumKeepAliveTime; }
        }
        /// <summary>
        /// Gets the service ID for the 'service' this tunnel is linked to
        /// </summary>
        public int ServiceID
        {
            get { return _serviceID; }
        }

        /// <summary>
        /// Gets the encoder ID for the tunnel.
        /// </summary>
        public string EncoderID
        {
            get { return _encoderId; }
        }

        /// <summary>
        /// Gets the client connection endpoint port connected to the socket tunnel
        /// </summary>
        public int ClientConnectionEndPointPort
        {
            get { return _localEndPointPort; }
        }

        /// <summary>
        /// Gets the number of client tunnels created by this object
        /// </summary>
        public int NumberOfClientTunnels
        {
            get { return _createdClientTunnels.Count; }
        }

        /// <summary>
        /// Gets the creation time of this socket tunnel or the last time a client tunnel was disconnected (for garbage collection)
        /// </summary>
        public DateTime CreationTimeOrLastDisconnectedTime
        {
            get { return _creationTimeOrLastDisconnectTime; }
        }

        public StreamingServerClientConnection StreamingServerClientConnection
        {
            get { return _ssClientConnection; }
            set { _ssClientConnection = value; }
        }

        /// <summary>
        /// Gets a string representing the data for this object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("SocketTunnel using encoder: {0} client connected on port: {1}  for service id: {2}", _encoderId, _localEndPointPort, _serviceID);
        }

        /// <summary>
        /// run once at the start of the socket tunnel
        /// </summary>
        /// <returns>true if initialise, else false</returns>
        internal bool Initialise()
        {
            try
            {
                // creaet the socket and bind it
                IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Loopback, 0);
                // Binding to loopback on port 0 lets the OS pick a free port that only local
                // programs can reach.
                _listenerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _listenerSocket.NoDelay = true;
                _listenerSocket.Bind(localEndPoint);
                _localEndPointPort = (_listenerSocket.LocalEndPoint as IPEndPoint).Port ;

                // listen for connections
                _listenerSocket.Listen(0);
                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ToString() + " " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// run once at the begininng and loopsuntil the _runningSocketTunnelThread flag is false
        /// </summary>
        internal void Run()
        {
            // Blocks the calling thread until Stop signals the handle. Accepts run on callbacks,
            // not in this loop. The 1 ms wait only bounds each wake-up.
            try
            {
                bool signalled = false;
                // The flag is set before the first accept, because BeginListenerAccept does
                // nothing while it is false.
                _runningSocketTunnelThread = true;
                BeginListenerAccept();
                // loop - processing incoming data / connections in the background
                do
                {
                    // use a wait handle so we break out immediately when required
                    signalled = _socketTunnelThreadWaitHandle.WaitOne(TimeSpan.FromMilliseconds(1));
                } while (!signalled);
            }
            catch (Exception)
            {
            }
            // indicate we've stopped and the thread is complete
            _runningSocketTunnelThread = false;
        }

        /// <summary>
        /// resets the creationTime or last disconnected for a unused socket tunnel
        /// so it doesn't get disposed of
        /// </summary>
        internal void ResetCreationLastDisconnectTime()
        {
            _creationTimeOrLastDisconnectTime = DateTime.Now;
        }

        private void BeginListenerAccept()
        {
            if (!_runningSocketTunnelThread)
                return;
            _listenerSocket.BeginAccept(new AsyncCallback(EndBeginListenerAccept), null);
        }

        /// <summary>
        /// callback for beign accept of the asycn method
        /// </summary>
        /// <param name="result"></param>
        private void EndBeginListenerAccept(IAsyncResult result)
        {
            try
            {
                if (!_runningSocketTunnelThread)
                    return;

                ClientSocketTunnel createdTunnel = new ClientSocketTunnel(this, Settings.Default.SocketTunnelDataTimeoutPeriodInMinutes,_socketTunnelMessageVersion);
                createdTunnel.EncoderID = _encoderId;
                createdTunnel.ServiceID = _serviceID;
                createdTunnel.ListenerClient = _listenerSocket.EndAccept(result);
                createdTunnel.ListenerClient.NoDelay = true;
                createdTunnel.ClientToStreamingServer = _ssClientConnection;

                // The tunnel is added to the list before it connects, so the connectreply routed
                // through PassthroughMessageForClientListeners can find it.
                lock(_lockObject)
                _createdClientTunnels.Add(createdTunnel);

                try
                {
                    if (!_runningSocketTunnelThread)
                        return;
                    // connect the new client items and install event handler for data transfer on the
                    // listener socket
                    createdTunnel.SetupAndRunTunneling();
                }
                catch (Exception)
                {
                    createdTunnel.CloseListenerClientSocket();
                }
            }
            catch (Exception)
            {
            }

            // Each completed accept starts the next one, including after errors, until the tunnel
            // stops.
            if (!_runningSocketTunnelThread)
                return;

            // start accepting more connections
            BeginListenerAccept();
        }

        /// <summary>
        /// closes and cleans up any connections associated with the socket tunnel - allowsv a safe
        /// exit to be achieved
        /// </summary>
        internal void Stop()
        {
            // Stop blocks until Run sees the signal and clears the running flag. Calling it when
            // Run never started would spin forever.
            _socketTunnelThreadWaitHandle.Set();

            // block until the async loop has cleared
            while (_runningSocketTunnelThread)
            {
                Thread.Sleep(50);
            }
            // NOTE: because each slave sockte back from the tunnel opens the corresponding
            // service back on the server exiting all the sockets nicely causes the service
            // to stop

            // if we call remove client tunnels the collection gets changed during the for loop
            // and blows up - so we kill off the connection manually
            int numRemoved = 0;
            // Sends each remote service a disconnect and shuts the tunnel down without removing it
            // from the list, so the foreach is not invalidated.
            lock (_lockObject)
            {
                foreach (ClientSocketTunnel tunnel in _createdClientTunnels)
                {
                    tunnel.SafeSendDisconnectForShutdown();
                    tunnel.Shutdown();
                    numRemoved++;
                }
            }

            if (_listenerSocket != null)
            {
                HelperFunctions.SafeCloseSocket(ref _listenerSocket);

                _listenerSocket = null;
            }
        }

        internal void PassthroughMessageForClientListeners(PassthroughMsg passthroughMsg)
        {
            if (!_runningSocketTunnelThread)
                return;

            lock (_lockObject)
            for (int i = _createdClientTunnels.Count - 1; i > -1; i--)
            {
                _createdClientTunnels[i].PassthroughMessageForClientListener(passthroughMsg);
            }
        }

        public void RemoveClientSocketTunnel(ClientSocketTunnel tunnel)
        {
            // The work runs on a new thread. Callers are often callbacks that hold the same lock
            // (for example PassthroughMessageForClientListeners), and taking it on their thread
            // would deadlock or re-enter.
            Thread thread = new Thread(
                new ThreadStart(() =>
                    {
                        lock (_lockObject)
                        {
                            if (tunnel == null)
                                return;

                            int id1 = tunnel.UniqueClientSocketID;
                            int id2 = tunnel.UniqueServiceSocketID;

                            // The 200 ms pause happens while the lock is held, giving in-flight
                            // sends and disconnects time to finish before the socket is closed.
                            // During the pause all routing of passthrough messages is blocked.
                            Thread.Sleep(200);

                            tunnel.Shutdown();

                            _createdClientTunnels.Remove(tunnel);
                            tunnel = null;
                            _creationTimeOrLastDisconnectTime = DateTime.Now;
                        }
                        GC.Collect();
                    }));
            thread.Start(); // spin off a thread - otherwise for some reason this blocks
            // even though this is a new thread and opens the connection over and over - locks up

        }

    }
}
