/*
 * Client-to-server message naming a user and a stream, plus a flag saying whether the user value
 * is a name. Each string is sent as a big-endian 32-bit length followed by ASCII bytes, with
 * length 0 standing for null or empty. The flag is a trailing boolean byte that the reader treats
 * as optional, so a message ending after the stream name decodes with UserIdIsName false.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class SetDynamicStreamMsg : CommsMsg, IClientToServerMsg
    {
        public String UserId { get; private set; }
        public String StreamName { get; private set; }
        public Boolean UserIdIsName { get; private set; }

        /// <summary>
        /// Shortcut that leaves UserIdIsName false.
        /// </summary>
        public SetDynamicStreamMsg(string userId, string streamName) : this(userId, streamName, false)
        {
        }

        public SetDynamicStreamMsg(string userId, string streamName, Boolean userIdIsName)
            : base((byte)ClientMsgType.SET_DYNAMIC_STREAM_MSG)
        {
            UserId = userId;
            StreamName = streamName;
            UserIdIsName = userIdIsName;
        }

        public SetDynamicStreamMsg(BinaryReader reader)
            : base(reader)
        {
            // A length of zero or less leaves the property null, so an empty string written by
            // WriteBytes comes back as null.
            int i = IPAddress.NetworkToHostOrder(reader.ReadInt32());
            if (i > 0)
            {
                UserId = Encoding.ASCII.GetString(reader.ReadBytes(LimitToRemaining(reader, i)));
            }
            i = IPAddress.NetworkToHostOrder(reader.ReadInt32());
            if (i > 0)
            {
                StreamName = Encoding.ASCII.GetString(reader.ReadBytes(LimitToRemaining(reader, i)));
            }
            // The flag is read only if a byte remains; otherwise the property keeps its default of
            // false.
            if (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                UserIdIsName = reader.ReadBoolean();
            }
        }

        /// <summary>
        /// Caps the requested length at the bytes left in the stream. The constructor only calls
        /// this for positive lengths, so no negative check is needed.
        /// </summary>
        private static int LimitToRemaining(BinaryReader reader, int length)
        {
            long remaining = Math.Max(0L, reader.BaseStream.Length - reader.BaseStream.Position);
            return (int)Math.Min((long)length, remaining);
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            base.BaseGetAsBytes(writer);
            if (String.IsNullOrEmpty(UserId))
            {
                writer.Write(IPAddress.HostToNetworkOrder(0));
            }
            else
            {
                writer.Write(IPAddress.HostToNetworkOrder(UserId.Length));
                writer.Write(Encoding.ASCII.GetBytes(UserId));
            }
            if (String.IsNullOrEmpty(StreamName))
            {
                writer.Write(IPAddress.HostToNetworkOrder(0));
            }
            else
            {
                writer.Write(IPAddress.HostToNetworkOrder(StreamName.Length));
                writer.Write(Encoding.ASCII.GetBytes(StreamName));
            }
            // The flag is always written, even though the reader also accepts its absence.
            writer.Write(UserIdIsName);
        }

        public override string ToString()
        {
            return String.Format("SetDynamicStreamMsg: UserId={0} StreamName={1} UserIdIsName={2}",
                String.IsNullOrEmpty(UserId) ? String.Empty : UserId,
                String.IsNullOrEmpty(StreamName) ? String.Empty : StreamName,
                UserIdIsName);
        }
    }
}
