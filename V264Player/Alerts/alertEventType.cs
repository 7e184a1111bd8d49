/*
 * Lists the kinds of alert event, each paired with a readable label through DescriptionAttribute,
 * which code can read by reflection to show it. Encoder connect and disconnect take negative codes
 * below the unknown value of -1, and triggered event kinds run from 1 to 17. No member has the
 * value 0.
 */
using System.ComponentModel;

namespace V264Player.Alerts
{
    public enum alertEventType
    {
        /// <summary>
        /// Encoder connection changes use -3 and -2, which keeps them apart from the positive
        /// triggered-event codes.
        /// </summary>
        [Description("Encoder connect")] encoderConnect = -3,
        [Description("Encoder disconnect")] encoderDisconnect = -2,
        
        /// <summary>
        /// No member is 0, so a default or zero-initialized alertEventType matches no name here,
        /// not even this unknown value.
        /// </summary>
        [Description("Triggered Event Type Unknown")]
        TriggeredEventType_Unknown = -1,

        /// <summary>
        /// Triggered kinds are numbered one after another from 1. Casting any integer outside
        /// -3..-1 or 1..17 gives an unnamed value.
        /// </summary>
        [Description("Triggered Event Type IO")] 
        TriggeredEventType_IO = 1,

        [Description("Triggered Event Type Bookmark")]
        TriggeredEventType_Bookmark = 2,

        [Description("Triggered Event Type VMD")]
        TriggeredEventType_VMD = 3,

        [Description("Triggered Event Type GPS")]
        TriggeredEventType_GPS = 4,

        [Description("Triggered Event Type ONVIF")]
        TriggeredEventType_ONVIF = 5,

        [Description("Triggered Event Type Tamper")]
        TriggeredEventType_Tamper = 6,

        [Description("Triggered Event Type Hardware")]
        TriggeredEventType_Hardware = 7,
        
        [Description("Triggered Event Type Vibration")]
        TriggeredEventType_Vibration = 8,

        [Description("Triggered Event Type Seismic")]
        TriggeredEventType_Seismic = 9,

        [Description("Triggered Event Type Pressure")]
        TriggeredEventType_Pressure = 10,

        [Description("Triggered Event Type Audio")]
        TriggeredEventType_Audio = 11,

        [Description("Triggered Event Type Device")]
        TriggeredEventType_Device = 12,

        [Description("Triggered Event Type Configuration Change")]
        TriggeredEventType_ConfigurationChange = 13,

        [Description("Triggered Event Type System Monitoring")]
        TriggeredEventType_SystemMonitoring = 14,

        [Description("Triggered Event Type Security")]
        TriggeredEventType_Security = 15,

        [Description("Triggered Event Type Disk Error")]
        TriggeredEventType_DiskError = 16,

        /// <summary>
        /// This is the highest code, so a new kind added after it would take 18 to keep the
        /// numbering unbroken.
        /// </summary>
        [Description("Triggered Event Type Recording")]
        TriggeredEventType_Recording = 17,
    }
}
