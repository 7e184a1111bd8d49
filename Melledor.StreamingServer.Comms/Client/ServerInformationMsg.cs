/*
 * Server-to-client message reporting the server version and licence state. The wire layout is
 * three single bytes for major, minor and build, then ASCII JSON text running to the end of the
 * stream with LicenceExpired, ExpireDate and FullVersion properties. The reader takes the three
 * bytes first and parses the JSON only if bytes remain. A message with just the three bytes
 * therefore still yields a version while the licence fields keep their defaults.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
    public class ServerInformationMsg : CommsMsg, IServerToClientMsg
    {
        private Version _serverVersion = new Version("0.0.0.0");
        private bool _licenceExpired;
        private DateTime _expiryDate = DateTime.MaxValue;

        public ServerInformationMsg(Version serverVersion) : base((byte)ClientMsgType.SERVER_INFO_MSG)
        {
            _serverVersion = serverVersion;
        }

        public ServerInformationMsg(BinaryReader rdr)
            : base(rdr)
        {
            int major = rdr.ReadByte();
            int minor = rdr.ReadByte();
            int build = rdr.ReadByte();

            // The three bytes cannot carry a revision, so it is set to 0 here; a FullVersion
            // property in the JSON replaces this value later.
            _serverVersion = new Version(major, minor, build, 0);

            // Any exception while reading or parsing the JSON tail is swallowed. Properties
            // handled before the failure keep their parsed values, and later ones keep their
            // defaults.
            try
            {
                // Newly added members.
                if(rdr.BaseStream.Position <rdr.BaseStream.Length )
                {
                    byte[] rem = rdr.ReadBytes((int)(rdr.BaseStream.Length - rdr.BaseStream.Position));
                    // Parse bytes as string and convert to JSON.
                    string str = Encoding.ASCII.GetString(rem);
                    // The whole tail must be a single JSON object; property names not matched by
                    // the switch below are ignored.
                    JObject json = JObject.Parse(str);

                    foreach (var token in json.Children())
                    {
                        if (token is JProperty jsonProp) 
                            switch (jsonProp.Name)
                            {
                                case "LicenceExpired":
                                    // bool.Parse ignores case, so it accepts the token's text for
                                    // a JSON true or false, which is what WriteBytes emits.
                                    _licenceExpired = bool.Parse(jsonProp.Value.ToString());
                                    break;
                                case "ExpireDate":
                                    try
                                    {
                                        // The date is first parsed in the current culture. If that
                                        // throws, it is retried with the invariant short-date
                                        // pattern "d" (month/day/year), and a failure there falls
                                        // through to the outer catch.
                                        _expiryDate = DateTime.Parse(jsonProp.Value.ToString());
                                    }
                                    catch
                                    {
                                        System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                                        string format = "d";
                                        _expiryDate = DateTime.ParseExact(jsonProp.Value.ToString(), format, provider);
                                    }
                                    break;
                                case "FullVersion":
                                    // FullVersion carries all four components, so it can supply a
                                    // revision and components above 255 that the leading bytes
                                    // cannot hold.
                                    Version.TryParse(jsonProp.Value.ToString(), out _serverVersion);
                                    break;
                            }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public Version ServerVersion
        {
            get { return _serverVersion; }
            set { _serverVersion = value; }
        }

        /// <summary>
        /// LicenceExpired and ExpiryDate have no setters, so only a message built from a reader can
        /// hold values other than the defaults.
        /// </summary>
        public bool LicenceExpired
        {
            get { return _licenceExpired; }
        }

        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
        }

        protected override void WriteBytes(BinaryWriter writer)
        {
            // Do NOT alter original order as this is an original member!!

            base.BaseGetAsBytes(writer);

            // Each component is narrowed to a byte for the fixed part; the complete version also
            // goes into the JSON below.
            writer.Write((byte)_serverVersion.Major);
            writer.Write((byte)_serverVersion.Minor);
            writer.Write((byte)_serverVersion.Build);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("{");
            // The JSON is built by hand, with lower-case true/false and a date from
            // ToShortDateString, which follows the sender's current culture and must be accepted
            // by the reader's two-step date parse.
            sb.AppendLine("\"LicenceExpired\" : " + LicenceExpired.ToString().ToLower() + ",");
            sb.AppendLine($"\"ExpireDate\" : \"{ExpiryDate.ToShortDateString()}\",");
            sb.AppendLine($"\"FullVersion\" : \"{_serverVersion.ToString()}\"");
            sb.AppendLine("}");

            // The text has no length prefix, which is why the reader treats everything to the end
            // of the stream as JSON.
            writer.Write(Encoding.ASCII.GetBytes(sb.ToString()));
        }
    }
}
