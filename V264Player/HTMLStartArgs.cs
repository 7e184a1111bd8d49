/*
 * Bundles settings into one object: a host, two ports, a stream, a camera number, and a local time
 * with its UTC and daylight offsets, set either to defaults or all at once.
 */
using System;

namespace V264Player
{
    public class HtmlStartArgs
    {
        public string ExternalHost { get; set; }
        public int NormalPort { get; set; }
        public int SSLPort { get; set; }
        public string Stream { get; set; }
        public int Camera { get; set; }
        public DateTime LocalTime { get; set; }
        public TimeSpan UTCOffset { get; set; }
        /// <summary>
        /// Unlike UTCOffset this is a plain int, and the code fixes no unit for it.
        /// </summary>
        public int DaylightSavingOffset { get; set; }
        /// <summary>
        /// Ports default to -1, outside the 0–65535 TCP range, and strings default to empty rather
        /// than null.
        /// </summary>
        public HtmlStartArgs()
        {
            ExternalHost = "";
            NormalPort = -1;
            SSLPort = -1;
            Stream = "";
            Camera = 1;
            LocalTime = DateTime.MinValue;
            UTCOffset = new TimeSpan(0);
            DaylightSavingOffset = 0;
        }

        /// <summary>
        /// Copies each argument unchanged and does no range or null checks.
        /// </summary>
        public HtmlStartArgs(string externalHost, int normalPort, int sslPort, string stream, int camera, DateTime localTime, TimeSpan utcOffset, int daylightSavingOffset)
        {
            ExternalHost = externalHost;
            NormalPort = normalPort;
            SSLPort = sslPort;
            Stream = stream;
            Camera = camera;
            LocalTime = localTime;
            UTCOffset = utcOffset;
            DaylightSavingOffset = daylightSavingOffset;
        }
    }
}
