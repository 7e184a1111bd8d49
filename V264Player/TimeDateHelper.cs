using System;

namespace V264Player
{
    /// <summary>
    /// Used to calculate the time as it appears on the local computer.
    /// </summary>
    public class TimeDateHelper
    { 
        /// <summary>
        /// Pass in the time return by the Alert Message customizations, and it returns a DateTime of form
        /// DateTime.Now that can be used to display the local time given the offsets to convert to UTC and a
        /// daylifght offset.
        /// </summary>
        /// <param name="localTime"></param>
        /// <param name="offsetToUtc"></param>
        /// <param name="DLS"></param>
        /// <returns></returns>
        public static DateTime GetCurrentLocalTime(DateTime localTime, TimeSpan offsetToUtc, int DLS)
        {
            // Covert to unspecified so that we can do the additions.
            DateTime time = DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified);

            // The server offset is subtracted to get UTC. For example, 14:00 with an offset of
            // +10:00 and DLS 1 becomes 04:00 and then 03:00 UTC.
            time = time.Add(-offsetToUtc);
            time = time.AddHours(-DLS);

            // Unspecified is treated as UTC by ToLocalTime, so the result is in this computer's
            // zone. Values near DateTime.MinValue or MaxValue throw ArgumentOutOfRangeException
            // during the additions.
            return time.ToLocalTime();
        }
    }
}
