/*
 * Carries the payload of one received UDP datagram to MessageReceived handlers.
 */
using System;

namespace V264Player {
    public class UdpMessageEventArgs : EventArgs {

        public UdpMessageEventArgs(byte[] bytes) {
            this.Bytes = bytes;
        }

        public byte[] Bytes { get; private set; }
    }
}
