/*
 * Carries the details of one alert event for setting up its playback: when it happened, which
 * server and encoder raised it, its alert setting, the stream address and the display data.
 */
using V264Player.Alerts;
using System;
using System.Text;

namespace V264Player.Alerts
{
    /// <summary>
    /// used when setting up to play back events
    /// </summary>
    public class EventData
    {
        public EventData()
        {
        }
        public EventData(DateTime eventTime, string server, string encoder, AlertSetting alertSetting, string streamUrl, DisplayEventData ded)
        {
            EventTime = eventTime;
            // ToUniversalTime treats a time whose Kind is Unspecified as local time and leaves a
            // Utc value unchanged.
            EventTimeUTC = eventTime.ToUniversalTime();
            Server = server;
            Encoder = encoder;
            AlertSetting = alertSetting;
            StreamUrl = streamUrl;
            DED = ded;
        }

        public DateTime EventTimeUTC { get; set; }
        public DateTime EventTime { get; set; }
        public string Server { get; set; }
        public string Encoder { get; set; }
        public AlertSetting AlertSetting { get; set; }
        public string StreamUrl { get; set; }
        public DisplayEventData DED { get; set; }
    }
}
