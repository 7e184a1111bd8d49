/*
 * Converts tunnel messages to and from raw bytes in two layouts. Both put a fixed header first
 * (service number, command byte, target id, sender id, all ids big-endian) and treat every
 * remaining byte as payload. V1 stores the service number in one byte and V2 stores it in four.
 * Callers fill the properties and call a Generate method to send, or call a LoadFromBytes method
 * and then read the properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace V264Player.SocketTunnels
{
   
    internal class SocketTunnelMessage
    {
        /// <summary>
        /// V1 header: 1 service byte, 1 command byte, 4 target bytes, 4 sender bytes; V2 widens the
        /// service field to 4 bytes, giving 13.
        /// </summary>
        private const int MINIMUM_MESSAGE_LENGTH_V1 = 10; // 10 bytes min len
        private const int MINIMUM_MESSAGE_LENGTH_V2 = 13; // 13 bytes min len

        public bool LoadFromBytesV1(byte[] dataFromServer)
        {
            // simple enough to do manually
            if (dataFromServer == null)
                return false;
            // Shorter input returns false and leaves the fields unchanged; an input exactly the
            // header length loads with an empty, non-null payload.
            if (dataFromServer.Length < MINIMUM_MESSAGE_LENGTH_V1)
                return false;
            // In V1 the service number is a single unsigned byte, so it loads as 0 to 255.
            _serviceNumber = dataFromServer[0];
            _cmd = dataFromServer[1];
            // BitConverter reads host order, so the big-endian wire value is swapped back; bytes
            // 00 00 00 07 at offset 2 give a target id of 7.
            int rawVal = BitConverter.ToInt32(dataFromServer, 2);
            _targetID = System.Net.IPAddress.NetworkToHostOrder(rawVal);
            
            rawVal = BitConverter.ToInt32(dataFromServer, 6);
            _myID = System.Net.IPAddress.NetworkToHostOrder(rawVal);

            // The payload is everything after the header, so a 25-byte V1 input yields a 15-byte
            // payload.
            int dataLength = dataFromServer.Length - MINIMUM_MESSAGE_LENGTH_V1;

            _dataPayLoad = new byte[dataLength];
            Buffer.BlockCopy(dataFromServer, MINIMUM_MESSAGE_LENGTH_V1, _dataPayLoad, 0, dataLength);

            return true;
        }

        public bool LoadFromBytesV2(byte[] dataFromServer)
        {
            // simple enough to do manually
            if (dataFromServer == null)
                return false;
            if (dataFromServer.Length < MINIMUM_MESSAGE_LENGTH_V2)
                return false;

            // V2 reads the service number as a full big-endian int at offset 0, which moves the
            // command to offset 4.
            int rawVal = BitConverter.ToInt32(dataFromServer, 0);
            _serviceNumber = System.Net.IPAddress.NetworkToHostOrder(rawVal);

            _cmd = dataFromServer[4];
            rawVal = BitConverter.ToInt32(dataFromServer, 5);
            _targetID = System.Net.IPAddress.NetworkToHostOrder(rawVal);

            rawVal = BitConverter.ToInt32(dataFromServer, 9);
            _myID = System.Net.IPAddress.NetworkToHostOrder(rawVal);

            int dataLength = dataFromServer.Length - MINIMUM_MESSAGE_LENGTH_V2;
            
            _dataPayLoad = new byte[dataLength];
            Buffer.BlockCopy(dataFromServer, MINIMUM_MESSAGE_LENGTH_V2, _dataPayLoad, 0, dataLength);
            return true;
        }

        public byte[] GenerateDataForServerV1()
        {
            // simple enough to do manually
            List<byte> msg = new List<byte>();

            // The cast keeps only the low byte, so a service number of 300 is written as 44 and
            // reads back as 44.
            msg.Add((byte)_serviceNumber);
            msg.Add(_cmd);

            byte[] targetBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(_targetID));
            msg.AddRange(targetBytes);


            byte[] myIdBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(_myID));
            msg.AddRange(myIdBytes);

            // With no payload set, the output is just the header (10 bytes in V1, 13 in V2), as
            // for connect and disconnect commands.
            if (_dataPayLoad != null)
                msg.AddRange(_dataPayLoad);
            return msg.ToArray();

        }

        public byte[] GenerateDataForServerV2()
        {

            // simple enough to do manually
            List<byte> msg = new List<byte>();

            byte[] serviceIdBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(_serviceNumber));
            msg.AddRange(serviceIdBytes);

            msg.Add(_cmd);

            byte[] targetBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(_targetID));
            msg.AddRange(targetBytes);


            byte[] myIdBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(_myID));
            msg.AddRange(myIdBytes);

            if (_dataPayLoad != null)
                msg.AddRange(_dataPayLoad);
            return msg.ToArray();
        }

        private int _serviceNumber;
        /// <summary>
        /// Gets or sets the service number
        /// </summary>
        public int ServiceNumber
        {
            get { return _serviceNumber; }
            set { _serviceNumber = value; }
        }
        private byte _cmd;
        /// <summary>
        /// Gets or sets the command number
        /// </summary>
        public byte Command
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        /// <summary>
        /// Stays -1 until it is set or a load overwrites it.
        /// </summary>
        private int _targetID = -1;
        /// <summary>
        /// Gets or sets the target id
        /// </summary>
        public int TargetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private int _myID;
        /// <summary>
        /// Gets or sets the 'my' id
        /// </summary>
        public int MyID
        {
            get { return _myID; }
            set { _myID = value; }
        }
        private byte[] _dataPayLoad;
        /// <summary>
        /// Gets or sets the data payload
        /// </summary>
        public byte[] DataPayLoad
        {
            get { return _dataPayLoad; }
            set { _dataPayLoad = value; }
        }
    }
}
