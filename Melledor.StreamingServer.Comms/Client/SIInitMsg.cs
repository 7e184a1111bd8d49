/*
 * Carries a list of opaque byte arrays from server to client. The reader constructor expects a
 * one-byte count and then, for each entry, a big-endian 32-bit length followed by that many bytes.
 * WriteBytes emits the same layout after what BaseGetAsBytes writes, so the two sides stay
 * symmetric.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class SIInitMsg : CommsMsg, IServerToClientMsg
    {
        public byte[][] InitData { get; private set; }

        public SIInitMsg(byte[][] initData)
            : base((byte)ClientMsgType.SI_INIT_MSG)
        {
            InitData = initData;
        }

        public SIInitMsg(BinaryReader rdr)
            : base(rdr)
        {
            byte count = rdr.ReadByte();
            var initData = new List<byte[]>();
            for (byte i = 0; i < count; i++)
            {
                // The length is in network byte order: on a little-endian host the bytes 00 00 00
                // 05 read as 0x05000000 and are converted back to 5.
                var length = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
                var bytes = rdr.ReadBytes(LimitToRemaining(rdr, length));
                initData.Add(bytes);
            }

            InitData = initData.ToArray();
        }

        /// <summary>
        /// Rejects a negative length and otherwise caps it at the bytes left in the stream. A
        /// length of 100 with 40 bytes left reads 40, so a truncated entry comes back short instead
        /// of failing.
        /// </summary>
        private static int LimitToRemaining(BinaryReader rdr, int length)
        {
            if (length < 0)
                throw new InvalidDataException("Invalid init data length.");
            long remaining = Math.Max(0L, rdr.BaseStream.Length - rdr.BaseStream.Position);
            return (int)Math.Min((long)length, remaining);
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);
            // The count is a single byte, so the reader's loop sees at most 255 entries.
            writer.Write((byte)InitData.Length);
            foreach (var item in InitData)
            {
                writer.Write(IPAddress.HostToNetworkOrder(item.Length));
                writer.Write(item);
            }
        }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append("SIInitMsg: Count=");
            result.Append(InitData.Length);
            foreach (var item in InitData)
            {
                result.AppendFormat(", {0} bytes", item.Length);
            }

            return result.ToString();
        }
    }
}
