using System;
using System.Net.Sockets;
using System.Threading;

using Melledor.StreamingServer.Comms.Common.Passthrough;
using System.Timers;
using Timer = System.Timers.Timer;

namespace V264Player.SocketTunnels
{
    /// <summary>
    /// Client socket tunnel which is connected to a player context and the server
    /// </summary>
    internal class ClientSocketTunnel
    {
        /// <summary>
        /// the default connection timer interval
        /// </summary>
        private const int CONNECTION_TIMER_INTERVAL_MS = 5000;

        /// <summary>
        /// Used when the constructor is given a timeout below one minute; 60 minutes gives a timer
        /// interval of 60 * 60000 = 3,600,000 ms.
        /// </summary>
        private const int DATA_TRANSFER_TIMER_DEFAULT_INTERVAL_IN_MINUTES = 60 /* minutes*/;

        /// <summary>
        /// ms in a minute
        /// </summary>
        private const int MS_IN_A_MINUTE = 60000;

        /// <summary>
        /// Fallback outgoing rate used when the configured rate is below 8 kbit/s. 300 kbit/s
        /// becomes 300 / 8 = 37 bytes per millisecond in the throttle sleep.
        /// </summary>
        private const int DEFAULT_KBIT_PER_SECOND = 300;

        /// <summary>
        /// violating RFC slightly for smaller size payload MTU size is around 1450- 1500
        /// </summary>
        private const int SOCKET_TUNNEL_DATA_SIZE = 1500;

        private Socket _listenerClientSocket = null;
        private StreamingServerClientConnection _clientToStreamingServerSocket;
        /// <summary>
        /// One receive fills at most this many bytes, so each data message sent to the server
        /// carries at most 1500 payload bytes plus its header.
        /// </summary>
        private byte[] _clientListenerBuffer = new byte[SOCKET_TUNNEL_DATA_SIZE];
        private bool _disposed = false;
        private ConnectionStatus _currentConnectionStatusToService;
        private string _encoderID = "";
        private int _serviceID = -1;
        /// <summary>
        /// object we lock onto when we dispse of this object
        /// </summary>
        private object _disposedLock = new object();

        // the unique id for this particular client socket
        private int _uniqueIDBasedOnSocket = -1;
        /// <summary>
        /// Stays -1 until a connectreply arrives. While it is -1, a connectreply from an unknown
        /// sender is let through to the state switch instead of being answered with a disconnect.
        /// </summary>
        private int _uniqueIDForService = -1;
        /// <summary>
        /// Cleared by Shutdown. Every callback checks it first, so late async completions do
        /// nothing once shutdown has begun.
        /// </summary>
        private bool _runThread = true;

        /// <summary>
        /// refernce to the socket tunnel
        /// </summary>
        private ISocketTunnel _referenceToSocketTunnel;

        /// <summary>
        /// Fires 5 s after the connect is sent. If the status is still connecting by then, the
        /// tunnel removes itself.
        /// </summary>
        private Timer _connectionTimer = new Timer(CONNECTION_TIMER_INTERVAL_MS);
        /// <summary>
        /// Idle timeout. It is restarted on every message accepted from the server and on every
        /// chunk read from the local client, and when it fires a disconnect is sent.
        /// </summary>
        private Timer _dataTransferedTimer = new Timer(DATA_TRANSFER_TIMER_DEFAULT_INTERVAL_IN_MINUTES * MS_IN_A_MINUTE);
        private int _socketTunnelMessageVersion = 1;
        private int _maxKilobitsPerSecond = DEFAULT_KBIT_PER_SECOND;

        /// <summary>
        /// Construcotr for the client socket tunnel
        /// </summary>
        /// <param name="referenceToSocketTunnel">reference to the socket tunnel which owns this object </param>
        /// <param name="dataTimeOutPeriodInMinutes">the amount of time before we pull the plug on the socket tunnel if we don't receieve data</param>
        /// <param name="socketTunnelMessageVersion">the message version for the socket tunnel messages (Between browser passhthrough and player)</param>
        public ClientSocketTunnel(ISocketTunnel referenceToSocketTunnel, int dataTimeOutPeriodInMinutes, int socketTunnelMessageVersion)
        {
            _referenceToSocketTunnel = referenceToSocketTunnel;
            _connectionTimer.Elapsed += new ElapsedEventHandler(_connectionTimer_Elapsed);
            _dataTransferedTimer.Elapsed += new ElapsedEventHandler(_dataTransferedTimer_Elapsed);

            _socketTunnelMessageVersion = socketTunnelMessageVersion;
            // Zero or negative timeouts fall back to the 60 minute default, so the idle timer
            // never gets a non-positive interval.
            if (dataTimeOutPeriodInMinutes < 1)
                dataTimeOutPeriodInMinutes = DATA_TRANSFER_TIMER_DEFAULT_INTERVAL_IN_MINUTES;

            _dataTransferedTimer.Interval = dataTimeOutPeriodInMinutes * MS_IN_A_MINUTE;
            _maxKilobitsPerSecond = Program.LocalSettings.MaxSocketTunnelKilobitsPerSecond;
            // Values below 8 would make the per-millisecond byte count (kbit / 8) zero, and the
            // throttle divides by it.
            if (_maxKilobitsPerSecond < 8)
                _maxKilobitsPerSecond = DEFAULT_KBIT_PER_SECOND;
            
        }

        /// <summary>
        /// gets the unique id for the socket
        /// </summary>
        public int UniqueClientSocketID { get { return _uniqueIDBasedOnSocket; } }

        /// <summary>
        /// gets the unique id for the service socket
        /// </summary>
        public int UniqueServiceSocketID { get { return _uniqueIDForService; } }

        /// <summary>
        /// Restarts the idle countdown from its full interval.
        /// </summary>
        private void ResetDataTransferTimer()
        {
            // toggle the enabled to reset it
            _dataTransferedTimer.Enabled = false; // reset timer
            // Turning the timer off and on again starts a fresh interval from now.
            _dataTransferedTimer.Enabled = true; // reset timer
        }
        /// <summary>
        /// data transfer is timed out we need to close the connections if one or both are still active
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _dataTransferedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // just disable this timer
            _dataTransferedTimer.Enabled = false;
            // lets close both down
            // i.e. just in case there is still a socket created
            SafeSendDisconnect();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ClientSocketTunnel()
        {
            // Shutdown is guarded by the lock and the disposed flag, so the finalizer running
            // after an explicit Shutdown only closes the socket again, and that close does nothing
            // on null.
            Shutdown();
        }

        /// <summary>
        /// override to string
        /// </summary>
        /// <returns>someting line client tunnel encoder 'XX' service id: 'XX' </returns>
        public override string ToString()
        {
            return string.Format("Client tunnel encoder: {0} service id: {1}", _encoderID, _serviceID);
        }

        /// <summary>
        /// Gets or sets the encoder ID for the socket tunnel data
        /// </summary>
        public string EncoderID
        {
            get { return _encoderID; }
            set { _encoderID = value; }
        }

        /// <summary>
        /// Gets or sets the client to streaming server socket
        /// </summary>
        public StreamingServerClientConnection ClientToStreamingServer
        {
            get { return _clientToStreamingServerSocket; }
            set { _clientToStreamingServerSocket = value; }
        }

        /// <summary>
        /// Gets or sets the listener client socket
        /// </summary>
        public Socket ListenerClient
        {
            get { return _listenerClientSocket; }
            set { _listenerClientSocket = value; }
        }

        /// <summary>
        /// Gets or sets the service ID
        /// </summary>
        public int ServiceID
        {
            get { return _serviceID; }
            set { _serviceID = value; }
        }

        /// <summary>
        /// Closes the listner client socket down safely and removes any reference
        /// </summary>
        public void CloseListenerClientSocket()
        {
            HelperFunctions.SafeCloseSocket(ref _listenerClientSocket);
        }

        /// <summary>
        /// sends a disconnect over the server tunnel and then cleans up this socket
        /// </summary>
        private void SafeSendDisconnect(int overriddenServiceSocketID = -1,bool removeFromClientSocketTunnel = true)
        {
            // generate data for the target for the disconnect
            SocketTunnelMessage discMsg = new SocketTunnelMessage();
            discMsg.ServiceNumber = _serviceID;
            discMsg.Command = (byte)SocketTunnelCommand.disconnect;
            discMsg.TargetID = _uniqueIDForService;
            // -1 means "use our own recorded service id". Any other value targets a remote socket
            // that sent us a message we don't recognise.
            if (overriddenServiceSocketID != -1)
            {
                // in this instance the user of the player is disconnected a clientsocket tunnel
                // and we need to let the tunnel know that its been killed
                discMsg.TargetID = overriddenServiceSocketID;
            }
            discMsg.MyID = _uniqueIDBasedOnSocket;
            byte[] sendMsg = null;
            switch (_socketTunnelMessageVersion)
            {
                case 1:
                    sendMsg = discMsg.GenerateDataForServerV1();
                    break;
                case 2:
                    sendMsg = discMsg.GenerateDataForServerV2();
                    break;
            }

            // This send happens even when no service id was ever assigned, so TargetID may still
            // be -1.
            _clientToStreamingServerSocket.ClientSimpleSendToStreamingServerData(sendMsg,_socketTunnelMessageVersion);

            // remove the client tunnel from the socket tunnel list
            if (removeFromClientSocketTunnel)
                _referenceToSocketTunnel.RemoveClientSocketTunnel(this);
        }
        /// <summary>
        /// Used by SocketTunnel.Stop, which walks the tunnel list itself. Passing false keeps the
        /// list from being changed while the loop runs.
        /// </summary>
        public void SafeSendDisconnectForShutdown()
        {
            SafeSendDisconnect(-1, false);
        }

        /// <summary>
        /// Stops the client socket tunnel from receieving or sending data
        /// </summary>
        internal void Shutdown()
        {
            // stop receiving data on the listener client from the player contaxt
            _runThread = false;
            // Keeps two concurrent Shutdown calls from disposing the timers twice.
            lock (_disposedLock)
            {
                if (!_disposed)
                {
                    // kill any transfer timer
                    try
                    {
                        _connectionTimer.Enabled = false;
                        _connectionTimer.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    // kill any connection timer
                    try
                    {
                        _dataTransferedTimer.Enabled = false;
                        _dataTransferedTimer.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
                // set the flag
                _disposed = true;
            }

            // close the listener socket
            CloseListenerClientSocket();
        }

        /// <summary>
        /// when this occurs we didn't manage to connect to the service so kill off the
        /// client tunnel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _connectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // if we are already connected exit
            if (_currentConnectionStatusToService != ConnectionStatus.connecting)
            {
                _connectionTimer.Enabled = false;
                return;
            }

            // disable the transfer timer
            _dataTransferedTimer.Enabled = false;
            
            // multiple calls to this is ok
            _connectionTimer.Enabled = false;
            // Removal runs on its own thread and shuts this tunnel down after a short delay, so
            // this callback does not wait for it.
            _referenceToSocketTunnel.RemoveClientSocketTunnel(this);
        }

        /// <summary>
        /// ListenerClient and ClientToStreamingServer must be set before this is called. The handle
        /// is read and the first send is made here.
        /// </summary>
        internal void SetupAndRunTunneling()
        {
            _runThread = true;
            SendConnectToEncoderService();
            // we just attempted a connection so we must enable the close tunnel timer
            // if we don't get data transfers occuring
            if (_disposed == false)
                _connectionTimer.Enabled = true;

        }

        /// <summary>
        /// Sends a connect message to the stream server
        /// </summary>
        private void SendConnectToEncoderService()
        {
            ResetDataTransferTimer();
            // The OS socket handle, narrowed to 32 bits, serves as our id on the wire. Incoming
            // messages must carry it as TargetID to reach this tunnel.
            _uniqueIDBasedOnSocket = _listenerClientSocket.Handle.ToInt32();
            SocketTunnelMessage svrMsg = new SocketTunnelMessage();
            svrMsg.ServiceNumber = _serviceID;
            svrMsg.Command = (byte)SocketTunnelCommand.connect;
            // The remote socket is not known yet, so -1 is sent. The reply's MyID becomes the
            // service id.
            svrMsg.TargetID = -1
                ;
            // doing this gives you a 'uniqueish' id
            svrMsg.MyID = _uniqueIDBasedOnSocket;
            byte[] sendMsg = null;
            switch (_socketTunnelMessageVersion)
            {
                case 1:
                    sendMsg = svrMsg.GenerateDataForServerV1();
                    break;
                case 2:
                    sendMsg = svrMsg.GenerateDataForServerV2();
                    break;
            }

            // The status is set before the send so that a fast connectreply finds the tunnel in
            // the connecting state.
            _currentConnectionStatusToService = ConnectionStatus.connecting;
            _clientToStreamingServerSocket.ClientSimpleSendToStreamingServerData(sendMsg, _socketTunnelMessageVersion);
        }

        /// <summary>
        /// called by the clientStreamingServer to parse data to this client tunner
        /// </summary>
        /// <param name="passthroughMsg"></param>
        public void PassthroughMessageForClientListener(PassthroughMsg passthroughMsg)
        {
            // exit if we are not running anymore
            if (!_runThread)
                return;

            if (passthroughMsg == null)
                return;
            
            if (_listenerClientSocket == null)
                return;
            if (passthroughMsg.PassthroughType != PassthroughType.SocketBytesMsg)
                return;

            SocketBytesPtMsgV1 msgV1 = passthroughMsg as SocketBytesPtMsgV1;
            SocketBytesPtMsgV2 msgV2 = passthroughMsg as SocketBytesPtMsgV2;

            if (msgV1 == null && msgV2 == null)
                return;

            try
            {
                byte[] socketBytes = null;
                if (msgV1 != null)
                    socketBytes = msgV1.SocketBytes;

                if (msgV2 != null)
                    socketBytes = msgV2.SocketBytes;
                

                // load the data from the bytes
                SocketTunnelMessage message = new SocketTunnelMessage();
                bool messageLoaded = false;
                if (msgV1 != null)
                    messageLoaded = message.LoadFromBytesV1(socketBytes);

                if (msgV2 != null)
                    messageLoaded = message.LoadFromBytesV2(socketBytes);

                // bail out if message isn't the right number of bytes
                if (!messageLoaded)
                    return;

                // check the target id
                if (message.TargetID != _uniqueIDBasedOnSocket)
                    return;
                // check the service id
                if (message.ServiceNumber != _serviceID)
                    return;

                ResetDataTransferTimer();
                // since we got a message force a connection if we don't know it
                if (message.MyID != _uniqueIDForService)
                {
                    // This is the only case where a message from an unknown sender is accepted:
                    // the first connectreply, before a service id has been recorded.
                    if ((_uniqueIDForService == -1) && (message.Command == (byte)SocketTunnelCommand.connectreply))
                    {
                        // ignore connect reply
                    }
                    else
                    {
                        // tell the other side to terminate - never got out intended?
                        if (message.Command == (byte)SocketTunnelCommand.disconnect)
                            return;
                        // Answers a stray remote socket with a disconnect aimed at it, but keeps
                        // this tunnel registered. Stray disconnects are not answered, so two ends
                        // cannot keep disconnecting each other.
                        SafeSendDisconnect(message.MyID, false);
                        return;
                    }
                }

                // connection message
                switch (_currentConnectionStatusToService)
                {
                    case ConnectionStatus.connecting:
                        {
                            // process reply from server if its an OK
                            if (message.Command == (byte)SocketTunnelCommand.connectreply)
                            {
                                // service is connected
                                _currentConnectionStatusToService = ConnectionStatus.connected;
                                // keep note of the service ID
                                _uniqueIDForService = message.MyID;
                                // start listening the browser
                                KickOffListenerRead();
                            }
                            else
                                //disconnect
                                if (message.Command == (byte)SocketTunnelCommand.disconnect)
                                {
                                    // remove ourself from the tunnel tunnel
                                    _referenceToSocketTunnel.RemoveClientSocketTunnel(this);
                                }
                        }
                        break;
                    // A disconnect received while connected removes the tunnel. The check below
                    // runs inside this case, after the data branch.
                    case ConnectionStatus.connected:
                        {
                            // we are connected send the data to the listner
                            if (message.Command == (byte)SocketTunnelCommand.data)
                            {
                                try
                                {
                                    // The payload is written to the local client asynchronously.
                                    // Several sends may be outstanding at once, because nothing
                                    // waits for EndSend.
                                    _listenerClientSocket.BeginSend(message.DataPayLoad, 0, message.DataPayLoad.Length, SocketFlags.None, new AsyncCallback(EndSendToClientListener), null);
                                }
                                catch (SocketException ex)
                                {
                                    // for some reason BeginSend doesn't always fail if the corresponding
                                    // socket has failed - we need to catch this error
                                    if (ex.SocketErrorCode == SocketError.ConnectionAborted)
                                    {
                                        // blow away the local socket
                                        SafeSendDisconnect();
                                        return;
                                    }
                                    throw ex;
                                }
                            }
                        }
                    //disconnect
                    if (message.Command == (byte)SocketTunnelCommand.disconnect)
                        {
                            // remove ourself from the tunnel tunnel
                        _referenceToSocketTunnel.RemoveClientSocketTunnel(this);
                        }
                        break;
                }
            }
            catch (SocketException sx)
            {
                // Only an aborted connection triggers a disconnect. Any other failure leaves the
                // tunnel open, and it then depends on the idle timer.
                if (sx.SocketErrorCode == SocketError.ConnectionAborted)
                {
                    // blow away the local socket
                    SafeSendDisconnect();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// sends the data received from the stream server to he listener
        /// </summary>
        /// <param name="result"></param>
        private void EndSendToClientListener(IAsyncResult result)
        {
            // exit if we are not running anymore
            if (!_runThread)
                return;

            if (_listenerClientSocket == null)
                return;
            
            try
            {
                _listenerClientSocket.EndSend(result);
            }
            catch (SocketException)
            {
                // for some reason BeginSend doesn't always fail if the corresponding
                // socket has failed - we need to catch this error
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// kicks off an async read against the listener client socket which links in with
        /// the client app
        /// </summary>
        private void KickOffListenerRead()
        {
            // exit if we are not running anymore
            if (!_runThread)
                return;

            if (_listenerClientSocket == null)
                return;

            try
            {
                _listenerClientSocket.BeginReceive(_clientListenerBuffer, 0, _clientListenerBuffer.Length, SocketFlags.None, new AsyncCallback(EndClientListenerRecieve), null);
            }
            catch (Exception)
            {
                // if we have an error here we just want to send a disconnect out
                SafeSendDisconnect();
                return;
            }
        }

        /// <summary>
        /// called when we receieve async data from the browser listen client
        /// </summary>
        /// <param name="result"></param>
        private void EndClientListenerRecieve(IAsyncResult result)
        {
            // exit if we are not running anymore
            if (!_runThread)
                return;

            if (_listenerClientSocket == null)
                return;
            // Left at 0 so the throttle below still has a defined value. It is only reached after
            // a successful positive read.
            int numRead = 0;
            try
            {
                // enc the read
                numRead = _listenerClientSocket.EndReceive(result);
                // A zero-byte read means the local client closed its side.
                if (numRead > 0)
                {
                    if (_clientToStreamingServerSocket != null)
                    {
                        // buffer the data
                        byte[] dataReceived = new byte[numRead];
                        // The data is copied out because the shared buffer is reused by the next
                        // read, while the message object keeps a reference to its payload.
                        Buffer.BlockCopy(_clientListenerBuffer, 0, dataReceived, 0, numRead);
                        // we are connected so send the data onto the server
                        if (_currentConnectionStatusToService == ConnectionStatus.connected)
                        {
                            ResetDataTransferTimer();
                            SocketTunnelMessage outData = new SocketTunnelMessage();
                            outData.ServiceNumber = _serviceID;
                            outData.Command = (byte)SocketTunnelCommand.data;
                            outData.TargetID = _uniqueIDForService;
                            outData.MyID = _uniqueIDBasedOnSocket;
                            outData.DataPayLoad = dataReceived;
                            byte[] sendMsg = null;
                            switch (_socketTunnelMessageVersion)
                            {
                                case 1:
                                    sendMsg = outData.GenerateDataForServerV1();
                                    break;
                                case 2:
                                    sendMsg = outData.GenerateDataForServerV2();
                                    break;
                            }


                            _clientToStreamingServerSocket.ClientSimpleSendToStreamingServerData(sendMsg, _socketTunnelMessageVersion);
                        }
                    }
                }
                else
                {
                    // the sockets been closed we need to discon
                    SafeSendDisconnect();
                    return;
                }
            }
            catch (SocketException)
            {
                SafeSendDisconnect();
                return;
            }
            catch (Exception)
            {
                SafeSendDisconnect();
                return;
            }

            // otherwise restart the read
            int numBytesToSend = _maxKilobitsPerSecond / 8;
            Thread.Sleep((numRead + 80) / numBytesToSend);
            KickOffListenerRead();
        }
    }
}
