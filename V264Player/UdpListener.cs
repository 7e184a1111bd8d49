/*
 * Receives UDP datagrams on one port and raises MessageReceived with each payload. Start opens a
 * dual-mode IPv6 socket where it can, or separate IPv6 and IPv4 sockets otherwise. Each socket
 * keeps one asynchronous receive pending because OnReceive re-arms it. The two client fields,
 * guarded by _objectLock, mark which sockets are live, so once Stop clears them, late callbacks do
 * nothing.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace V264Player {
    class UdpListener {
        private UdpClient _listenerV6;
        private UdpClient _listenerV4;

        private bool _started = false;

        /// <summary>
        /// Serializes Start, Stop and the receive callbacks over the client fields and _started.
        /// </summary>
        private object _objectLock = new object();

        public event EventHandler<UdpMessageEventArgs> MessageReceived = (a, b) => { };

        public UdpListener(int port) {
            this.Port = port;
        }

        private int Port { get; set; }

        public void Start() {
            lock (this._objectLock) {
                if (!this._started) {
                    try {
                        var ipv6 = new IPEndPoint(IPAddress.IPv6Any, this.Port);
                        var ipv4 = new IPEndPoint(IPAddress.Any, this.Port);
                        if (Socket.OSSupportsIPv6) {
                            this._listenerV6 = new UdpClient(AddressFamily.InterNetworkV6);
                            // When the OS major version is 6 or higher and IPv4 is available,
                            // clearing IPv6Only lets the IPv6 socket also receive IPv4 datagrams.
                            if (Environment.OSVersion.Version.Major >= 6 && Socket.OSSupportsIPv4) {
                                this._listenerV6.Client.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, 0);
                            }
                        }
                        if (Socket.OSSupportsIPv4) {
                            // A separate IPv4 socket is made only when the IPv6 socket cannot be
                            // dual-mode or was not created, since a dual-mode socket already
                            // covers IPv4.
                            if (Environment.OSVersion.Version.Major < 6 || (this._listenerV6 == null)) {
                                this._listenerV4 = new UdpClient(AddressFamily.InterNetwork);
                            }
                        }
                        if (this._listenerV6 != null) {
                            this._listenerV6.Client.Bind(ipv6);
                            this._listenerV6.BeginReceive(this.OnReceive, this._listenerV6);
                        }
                        if (this._listenerV4 != null) {
                            this._listenerV4.Client.Bind(ipv4);
                            this._listenerV4.BeginReceive(this.OnReceive, this._listenerV4);
                        }
                    } catch {
                        this.ClearListeners();
                        throw;
                    }
                    this._started = true;
                }
            }
        }

        public void Stop() {
            lock (this._objectLock) {
                if (this._started) {
                    this.ClearListeners();
                }
                // Reset even when not started, so calling Stop repeatedly is harmless.
                this._started = false;
            }
        }

        private void OnReceive(IAsyncResult result) {
            byte[] bytes = null;
            lock (this._objectLock) {
                var client = result.AsyncState as UdpClient;
                // Callbacks for a socket that Stop has cleared, or that an earlier Start created,
                // fail this check and are dropped, leaving bytes null.
                if ((object.ReferenceEquals(this._listenerV6, client)) || (object.ReferenceEquals(this._listenerV4, client))) {
                    IPEndPoint endpoint = new IPEndPoint(IPAddress.None, 0);
                    // The sender's endpoint is filled in here but is not passed on to handlers.
                    bytes = client.EndReceive(result, ref endpoint);
                    // Re-armed at once so the socket always has one receive pending.
                    client.BeginReceive(this.OnReceive, client);
                }                
            }
            // Raised outside the lock so handlers run without blocking Start, Stop or the other
            // socket's callback.
            this.OnMessageReceived(bytes);
        }

        private void OnMessageReceived(byte[] bytes) {
            if (bytes != null) {
                var handler = this.MessageReceived;
                if (handler != null) {
                    handler(this, new UdpMessageEventArgs(bytes));
                }
            }
        }

        private void ClearListeners() {
            if (this._listenerV6 != null) {
                try {
                    this._listenerV6.Close();
                } catch {
                } finally {
                    // Nulled in finally even if Close throws, which is what makes OnReceive ignore
                    // this socket's pending callback.
                    this._listenerV6 = null;
                }
            }
            if (this._listenerV4 != null) {
                try {
                    this._listenerV4.Close();
                } catch {
                } finally {
                    this._listenerV4 = null;
                }
            }
        }
    }
}
