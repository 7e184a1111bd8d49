/*
 * Wraps one alertEventType value and turns it into localized text taken from the project's
 * resources.
 */
using V264Player.Properties;
using System;

namespace V264Player.Alerts
{
    /// <summary>
    /// Serializable with its single Event field. ToString is overridden, so a control or list that
    /// shows an EventType by its string form displays the resource text rather than the enum name.
    /// </summary>
    [Serializable]
    public struct EventType
    {
        public alertEventType Event;

        public EventType(alertEventType alertEventType)
        {
            Event = alertEventType;
        }
        public override string ToString()
        {
            return GetDescription(Event);
        }
        /// <summary>
        /// Maps each event type that has a case to its resource string; Recording uses the
        /// TriggeredEventType_Rec entry rather than a name matching the enum value. Any value
        /// without a case, such as an integer cast to alertEventType that the enum does not define,
        /// falls to the default branch.
        /// </summary>
        public static string GetDescription(alertEventType value)
        {
            switch (value)
            {
                case alertEventType.encoderConnect:
                    return Resources.Encoder_connect;
                case alertEventType.encoderDisconnect:
                    return Resources.Encoder_disconnect;
                case alertEventType.TriggeredEventType_Unknown:
                    return Resources.TriggeredEventType_Unknown;
                case alertEventType.TriggeredEventType_IO:
                    return Resources.TriggeredEventType_IO;
                case alertEventType.TriggeredEventType_Bookmark:
                    return Resources.TriggeredEventType_Bookmark;
                case alertEventType.TriggeredEventType_VMD:
                    return Resources.TriggeredEventType_VMD;
                case alertEventType.TriggeredEventType_GPS:
                    return Resources.TriggeredEventType_GPS;
                case alertEventType.TriggeredEventType_ONVIF:
                    return Resources.TriggeredEventType_ONVIF;
                case alertEventType.TriggeredEventType_Tamper:
                    return Resources.TriggeredEventType_Tamper;
                case alertEventType.TriggeredEventType_Hardware:
                    return Resources.TriggeredEventType_Hardware;
                case alertEventType.TriggeredEventType_Vibration:
                    return Resources.TriggeredEventType_Vibration;
                case alertEventType.TriggeredEventType_Seismic:
                    return Resources.TriggeredEventType_Seismic;
                case alertEventType.TriggeredEventType_Pressure:
                    return Resources.TriggeredEventType_Pressure;
                case alertEventType.TriggeredEventType_Audio:
                    return Resources.TriggeredEventType_Audio;
                case alertEventType.TriggeredEventType_Device:
                    return Resources.TriggeredEventType_Device;
                case alertEventType.TriggeredEventType_ConfigurationChange:
                    return Resources.TriggeredEventType_ConfigurationChange;
                case alertEventType.TriggeredEventType_SystemMonitoring:
                    return Resources.TriggeredEventType_SystemMonitoring;
                case alertEventType.TriggeredEventType_Security:
                    return Resources.TriggeredEventType_Security;
                case alertEventType.TriggeredEventType_DiskError:
                    return Resources.TriggeredEventType_DiskError;
                case alertEventType.TriggeredEventType_Recording:
                    return Resources.TriggeredEventType_Rec;

                // The fallback gives the same Unknown text as TriggeredEventType_Unknown, so the
                // lookup returns a resource string even for unexpected values instead of throwing.
                default:
                    return Resources.TriggeredEventType_Unknown;
            }

        }
    }
}
