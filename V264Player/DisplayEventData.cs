using System;
using V264Player.Alerts;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    /// <summary>
    /// Contains the information required by display events.
    /// Event log or alert list
    /// </summary>

    public class DisplayEventData 
    {
        /// <summary>
        /// DateTime.MinValue means the time has not been updated yet. EventTimeInCurrentTimeZone
        /// returns the raw EventTime until CurrentUTC is set to any other value.
        /// </summary>
        private DateTime _currentUTC = DateTime.MinValue;   // Only set when the time has been updated.  

        /// <summary>
        /// Generic constructor, needed to allow the data to be initiated from a PropertiesMessage
        /// after create a new instance of this class.
        /// </summary>
        public DisplayEventData() 
        {

        }

        /// <summary>
        /// Constructor that allows the client to initiate the instance 
        /// </summary>
        /// <param name="isLive"></param>
        /// <param name="eventTime"></param>
        /// <param name="eventType"></param>
        /// <param name="streamName"></param>
        /// <param name="source"></param>
        /// <param name="information"></param>
        /// <param name="data"></param>
        public DisplayEventData(bool isLive, 
                                DateTime eventTime,
                                TriggeredEventTypes eventType,
                                string streamName,
                                string source,
                                string information,
                                string data,
                                TimeSpan localOffsetToUTC,
                                int dlsOffset,
                                string sourceDescription) 
        {
            IsLive = isLive;
            EventTime = eventTime;
            EventType = eventType;
            StreamName = streamName;
            Source = source;
            Information = information;
            Data = data;
            LocalOffsetToUTC = localOffsetToUTC;
            DayLightSavingOffset = dlsOffset;
            SourceDesc = sourceDescription;

            // Make sure this is always false, to prevent values for getting set in this instance rather
            // then in the alartting manager.  
            AlertedEvent = false;

            //Calculate the STreamName
            String simplifiedName;
            // The simplified name is computed once here. StreamName has a private setter, so the
            // two cannot drift apart after construction. The parameterless constructor leaves both
            // null.
            Globals.GetSimplifiedName(streamName, out simplifiedName);
            SimplifiedStreamName = simplifiedName;
        }

        /// <summary>
        /// Updated indicate that this event has triggered an alert
        /// </summary>
        public bool AlertedEvent { get; private set; }
        /// <summary>
        /// This is the only way to change AlertedEvent after construction, because the property
        /// setter is private.
        /// </summary>
        public void UpdateAlertedEvent(bool alerted)
        {
            AlertedEvent = alerted;
        }

        /// <summary>
        /// Used to indicate if the event is live or historic
        /// </summary>
        public bool IsLive { get; set; }

        /// <summary>
        /// The time the event happened at(UTC)
        /// </summary>
        public DateTime EventTime { get; set; }

        /// <summary>
        /// The type of event
        /// </summary>
        public TriggeredEventTypes EventType { get; set; }

        /// <summary>
        /// Name of the stream that triggered the alert
        /// </summary>
        public string StreamName { get; private set; }

        /// <summary>
        /// Simplified name ot the string name.  This is the suffix of the actual camera
        /// name without and '{extra text}:' field.  Most use to remove text fields that represent 
        /// filters, i.e 'R:' for right filter.
        /// </summary>
        public string SimplifiedStreamName { get; private set; }

        /// <summary>
        /// The source of the alert 
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Additional information
        /// </summary>
        public string Information { get; set; }

        /// <summary>
        /// The raw data associated with the event.
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// The time the server is in relative to UTC
        /// </summary>
        public TimeSpan LocalOffsetToUTC { get; set; }

        /// <summary>
        /// Additional hours to account for daylight saving
        /// </summary>
        public int DayLightSavingOffset { get; set; }

        /// <summary>
        /// Description is lookup on another class
        /// </summary>
        public string EventTypeDesc
        {
            get
            {
                return Alerts.EventType.GetDescription((Alerts.alertEventType)EventType);
            }
        }

        /// <summary>
        /// Description of the source
        /// </summary>
        public string SourceDesc { get; set; }

        /// <summary>
        /// Get this current time as local to the video server, this must be updated after 
        /// CurrentUTC has been updated
        /// </summary>
        public DateTime EventTimeInCurrentTimeZone
        {
            get
            {
                // This compares against the sentinel. Until CurrentUTC is set through the internal
                // setter, no offset or daylight saving correction is applied.
                if (CurrentUTC == DateTime.MinValue)
                {
                    return EventTime;
                }
                else
                {
                    // The offsets are the ones stored on this event. CurrentUTC only decides
                    // whether a conversion happens; its value does not enter the calculation.
                    return TimeDateHelper.GetCurrentLocalTime(EventTime, 
                                                              LocalOffsetToUTC, 
                                                              DayLightSavingOffset);
                }
            }
        }

        public string InfoDataDisplay
        {
            get
            {

                // Form feed characters in Information are shown as three spaces. Information must
                // not be null here, because Replace is called on it directly.
                return Information.Replace("\u000C", "   "); 
            }
        }

        /// <summary>
        /// The setter is internal, so only this assembly can switch the event over to converted
        /// display times.
        /// </summary>
        public DateTime CurrentUTC 
        {
            get { return _currentUTC; }
            internal set { _currentUTC = value; } 
        }

        #region Static Methods

        /// <summary>
        /// Compares an event from the LiveMessage with the event in the event log
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool MatchingLiveEvent(DisplayEventData lhs, DisplayEventData rhs)
        {
            // A null on either side never matches, even when both sides are null.
            if (lhs == null || rhs == null)
                return false;

            // EventTime is compared exactly, including ticks. The DateTime Kind is not part of
            // this equality.
            if (lhs.EventTime != rhs.EventTime )
                return false;

            if (lhs.EventType != rhs.EventType )
                return false;

            // String comparisons are ordinal and case sensitive. Two null strings count as equal.
            if (lhs.StreamName != rhs.StreamName )
                return false;

            if (lhs.Source != rhs.Source )
                return false;

            if (lhs.Information != rhs.Information )
                return false;

            if (lhs.Data != rhs.Data )
                return false;

            return true;
        }

        /// <summary>
        /// Compares an event from the LiveMessage with the event in the event log, where the stream name is ignored
        /// because it is only used to determine the log key.
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool MatchingLiveEventNoStreamNameCheck(DisplayEventData lhs, DisplayEventData rhs)
        {
            // This is the same rule as MatchingLiveEvent, minus the StreamName check.
            if (lhs == null || rhs == null)
                return false;

            if (lhs.EventTime != rhs.EventTime )
                return false;

            if (lhs.EventType != rhs.EventType )
                return false;

            if (lhs.Source != rhs.Source )
                return false;

            if (lhs.Information != rhs.Information )
                return false;

            if (lhs.Data != rhs.Data )
                return false;

            return true;
        }

        #region Methods for grouped events
        /// <summary>
        /// Test if the current event has the specific stream
        /// </summary>
        /// <param name="streamName"></param>
        /// <returns></returns>
        public bool HasMatchingStreamAsPrimaryOfSubItem(string streamName)
        {
            // The primary stream is checked first. Child events are only searched when it does not
            // match.
            if (StreamName == streamName)
                return true;
          
            // We only care about the subItems its in those where we've got a 
            // matchup.
            if (Tag2 != null)
            {
                // Tag2 is treated as grouped child events only when it is a List<object>. Any
                // other type, and any element that is not an EventAndLiveMessage, is ignored.
                var childEvents = Tag2 as System.Collections.Generic.List<object>;
                if (childEvents != null)
                {
                    for (int i = 0; i < childEvents.Count; i++)
                    {
                        EventAndLiveMessage ed = childEvents[i] as EventAndLiveMessage;
                        // The first child whose DED stream name matches wins.
                        if (ed != null && ed.DED.StreamName == streamName)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Get Event and LiveMessageTylp
        /// </summary>
        /// <param name="streamName"></param>
        /// <returns></returns>
        internal EventAndLiveMessage GetMatchingEventForStreamAsPrimaryOrSubitem(string streamName)
        {
            // Only the child events are searched; this event's own StreamName is not checked. The
            // result is null when Tag2 is not a List<object> or no child matches.
            if (Tag2 != null)
            {
                var childEvents = Tag2 as System.Collections.Generic.List<object>;
                if (childEvents != null)
                {
                    for (int i = 0; i < childEvents.Count; i++)
                    {
                        EventAndLiveMessage ed = childEvents[i] as EventAndLiveMessage;
                        if (ed != null && ed.DED.StreamName == streamName)
                            return ed;
                    }
                }
            }
            return null;
        }
        #endregion
        #endregion
        
        /// <summary>
        /// This holds the grouped child events used by the two lookup methods above.
        /// </summary>
        public object Tag2
        {
            get;
            set;
        }
    }
}
