/*
 * Encodes and decodes an authentication message that carries a user name, a password and three
 * optional strings: licence, date string and nonce. The base class handles a common header. After
 * it, each string travels as a 4-byte big-endian length followed by that many ASCII bytes, in the
 * order user, password, licence, date string, nonce. WriteBytes always writes all five fields. The
 * reading constructor requires the first two and reads each later one only while more than four
 * bytes remain, and ReadFieldLength checks every length before it is used.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class AuthenticateMsg : CommsMsg, IClientToServerMsg
    {
        public String User {get; private set;}
        public String Pass {get; private set;}
        public String Licence { get; private set; }
        public String DateString { get; private set; }
        public String Nonce { get; private set; }

        /// <summary>
        /// The base constructor reads the common header first, so the fields below start right
        /// after it. The checks below use the stream's Length and Position, so the stream must
        /// support both.
        /// </summary>
        public AuthenticateMsg(BinaryReader rdr)
            : base(rdr)
        {
            int intLen = ReadFieldLength(rdr);
            User = System.Text.Encoding.ASCII.GetString(rdr.ReadBytes(intLen));
            
            intLen = ReadFieldLength(rdr);
            Pass = System.Text.Encoding.ASCII.GetString(rdr.ReadBytes(intLen));

            // These are all optional arguments.
            if (rdr.BaseStream.Position < rdr.BaseStream.Length - 4)
            {
                // "Position < Length - 4" needs more than four bytes left, so a zero-length field
                // that is exactly the last four bytes is not read and its property stays null. For
                // example, if all three optional fields are empty, 12 bytes remain after Pass:
                // Licence and DateString become "" and Nonce stays null.
                intLen = ReadFieldLength(rdr);
                Licence = System.Text.Encoding.ASCII.GetString(rdr.ReadBytes(intLen));
            }
            if (rdr.BaseStream.Position < rdr.BaseStream.Length - 4)
            {
                intLen = ReadFieldLength(rdr);
                DateString = System.Text.Encoding.ASCII.GetString(rdr.ReadBytes(intLen));
            }
            if (rdr.BaseStream.Position < rdr.BaseStream.Length - 4)
            {
                intLen = ReadFieldLength(rdr);
                Nonce = System.Text.Encoding.ASCII.GetString(rdr.ReadBytes(intLen));
            }
        }

        /// <summary>
        /// Converts the big-endian length to host order, rejects negative values and limits the
        /// result to the bytes left in the stream. For example, a declared length of 100 with 10
        /// bytes left returns 10, so ReadBytes asks only for what is there.
        /// </summary>
        private static int ReadFieldLength(BinaryReader rdr)
        {
            int intLen = IPAddress.NetworkToHostOrder(rdr.ReadInt32());
            if (intLen < 0)
            {
                throw new InvalidDataException("Negative field length in AuthenticateMsg.");
            }
            long remaining = rdr.BaseStream.Length - rdr.BaseStream.Position;
            if (remaining < 0)
            {
                remaining = 0;
            }
            return (int)Math.Min((long)intLen, remaining);
        }

        /// <summary>
        /// The shorter constructors pass null for the optional fields they omit, and WriteBytes
        /// sends those as length 0.
        /// </summary>
        public AuthenticateMsg(String user, String pass)
            : this (user, pass, null)
        {
        }

        public AuthenticateMsg(String user, String pass, String licence)
            : this (user, pass, licence, null, null)
        {
        }

        public AuthenticateMsg(String user, String pass, String licence, String datestring, String nonce)
            : base (CommsMsgType.Authenticate)
        {
            User = user;
            Pass = pass;
            Licence = licence;
            DateString = datestring;
            Nonce = nonce;
        }

        /// <summary>
        /// The header is written before the fields because the reading constructor consumes it in
        /// that order.
        /// </summary>
        protected override void WriteBytes(BinaryWriter writer)
        {
            /// write the common part of the msg first
            BaseGetAsBytes(writer);

            // write the User
            if (String.IsNullOrEmpty(User))
            {
                writer.Write(IPAddress.HostToNetworkOrder(0));
            }
            else
            {
                // Length counts characters, and ASCII encoding gives one byte per character, so
                // the prefix equals the number of bytes written.
                writer.Write(IPAddress.HostToNetworkOrder(User.Length));
                writer.Write(Encoding.ASCII.GetBytes(User));
            }

            // write the Password
            if (String.IsNullOrEmpty(Pass))
            {
                writer.Write(IPAddress.HostToNetworkOrder(0));
            }
            else
            {
                writer.Write(IPAddress.HostToNetworkOrder(Pass.Length));
                writer.Write(Encoding.ASCII.GetBytes(Pass));
            }

            // write the licence
            if (String.IsNullOrEmpty(Licence))
            {
                writer.Write(IPAddress.HostToNetworkOrder(0));
            }
            else
            {
                writer.Write(IPAddress.HostToNetworkOrder(Licence.Length));
                writer.Write(Encoding.ASCII.GetBytes(Licence));
            }

            // write the datestring
            if (String.IsNullOrEmpty(DateString))
            {
                writer.Write(IPAddress.HostToNetworkOrder(0));
            }
            else
            {
                writer.Write(IPAddress.HostToNetworkOrder(DateString.Length));
                writer.Write(Encoding.ASCII.GetBytes(DateString));
            }

            // write the nonce
            if (String.IsNullOrEmpty(Nonce))
            {
                writer.Write(IPAddress.HostToNetworkOrder(0));
            }
            else
            {
                writer.Write(IPAddress.HostToNetworkOrder(Nonce.Length));
                writer.Write(Encoding.ASCII.GetBytes(Nonce));
            }
        }
        /// <summary>
        /// String.Format shows null properties as empty text.
        /// </summary>
        public override String ToString()
        {
            return String.Format("AuthenticateMsg: User={0}, Pass={1}, Licence={2}, DateString={3}, Nonce={4}",
                User, Pass, Licence, DateString, Nonce);
        }
    }

}
