/*
 * Keeps the user's alert rules per streaming server and encoder, turns incoming encoder events
 * into UI highlights and built-in sounds, and saves, resets, imports and exports those rules.
 * ProcessAlert matches an event against the encoder's rules and queues at most one alert in
 * _eventDataList, which also starts a 250 ms timer. On each tick ProcessAlerts moves queued alerts
 * into per-encoder buffers and holds them until they are old enough. It pairs a disconnect with a
 * quick following connect so that neither is raised, and drops repeats within the same second. It
 * then calls the callback and hands one event through _eventSoundToPlay to a player thread that
 * waits on _resetEvents. Configuration access is serialised by _lockObject, the alert queue and
 * buffers by locking _eventDataList, and the sound slot by _eventToPlayLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.IO;
using System.Media;

namespace V264Player.Alerts
{
    /// <summary>
    /// Owns the background player thread and the alert timer from construction onward; the thread
    /// keeps looping until Stop signals the run event.
    /// </summary>
    public class AlertsSystem
    {
        /// <summary>
        /// An event in a buffer must be at least this old (half a second) before ProcessAlerts will
        /// raise it or try to pair it.
        /// </summary>
        private const int EVENT_TIME_CHECK_PERIOD_IN_MILLI_SECONDS = 500;
        /// <summary>
        /// Largest gap between a disconnect and the next connect for the two to count as a profile
        /// switch and be suppressed. It is also the age at which an unpaired disconnect is raised.
        /// </summary>
        private const int PROFILE_SWITCH_CHECK_PERIOD_IN_MILLI_SECONDS = 1000;

        /// <summary>
        /// Index into _resetEvents. WaitHandle.WaitAny returns the lowest signalled index, so a
        /// stop request at index 0 wins over a pending sound at index 1.
        /// </summary>
        private const int WAIT_HANDLE_RUN_THREAD = 0;
        private const int WAIT_HANDLE_PLAY_FILE = 1;
        private const int MAX_NUMBER_OF_EVENTS_TO_BUFFER = 10;
        /// <summary>
        /// File name joined to Globals.AlertsConfigurationFolder by every method that rebuilds
        /// _fullConfigurationPath.
        /// </summary>
        public const string ALERTS_CONFIG_FILENAME = "alerts.alertconfig";
        
        private IAlertCallbacks _callback;

        /// <summary>
        /// The timer only gets its handler here. It stays disabled until AddAlertForProcessing
        /// queues the first alert. Both wait handles are created before the thread starts, because
        /// Run waits on them at once.
        /// </summary>
        public AlertsSystem(IAlertCallbacks callback)
        {
            _callback = callback;
            _timerProcessAlerts.Elapsed += new ElapsedEventHandler(_timerProcessAlerts_Elapsed);

            _resetEvents[WAIT_HANDLE_RUN_THREAD] = new ManualResetEvent(false);
            _resetEvents[WAIT_HANDLE_PLAY_FILE] = new ManualResetEvent(false);
            Thread t = new Thread(() => { Run(); });
            t.Start();
        }

        // deconstructor
        ~AlertsSystem()
        {
            // Only signals the run event. The player thread then leaves its loop the next time
            // WaitAny returns.
            Stop();
        }

        /// <summary>
        /// Path last built by a load, save, import or delete. DeleteAllServers saves to whatever
        /// value is stored here.
        /// </summary>
        private string _fullConfigurationPath = "";
        private AlertsConfiguration _alertsConfiguration = new AlertsConfiguration();

        /// <summary>
        /// Guards _alertsConfiguration. ProcessAlert takes this lock and then locks _eventDataList
        /// inside AddAlertForProcessing, so it is taken before that list's lock.
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// Rebuilds the config path, stores it for later saves, and loads the file into the
        /// existing configuration object.
        /// </summary>
        public void LoadUsersConfiguration()
        {
            lock (_lockObject)
            {
                string folder = Globals.AlertsConfigurationFolder;
                _fullConfigurationPath = Path.Combine(folder, ALERTS_CONFIG_FILENAME);

                _alertsConfiguration.Load(this._fullConfigurationPath);
            }
        }

        /// <summary>
        /// Rebuilds and stores the path the same way as LoadUsersConfiguration, then writes the
        /// current in-memory settings. The reset methods call it while already holding _lockObject,
        /// which works because C# locks are re-entrant.
        /// </summary>
        public void SaveUsersConfiguration()
        {
            lock (_lockObject)
            {
                string folder = Globals.AlertsConfigurationFolder;
                _fullConfigurationPath = Path.Combine(folder, ALERTS_CONFIG_FILENAME);

                _alertsConfiguration.Save(this._fullConfigurationPath);
            }
        }

        /// <summary>
        /// Returns the first server whose name matches, ignoring case, or null when none does.
        /// </summary>
        public StreamingServerEncoderAlerts GetStreamingServer(string name)
        {
            lock (_lockObject)
            {
                StreamingServerEncoderAlerts server = null;

                foreach (StreamingServerEncoderAlerts item in _alertsConfiguration.Settings)
                {
                    if (item.Name.ToLower() == name.ToLower())
                    {
                        server = item;
                        break;
                    }
                }

                return (server);
            }
        }

        /// <summary>
        /// Adds a server by name unless one already matches ignoring case, in which case the
        /// existing entry is returned and the new object is dropped. Only memory changes; nothing
        /// is written to disk here.
        /// </summary>
        public StreamingServerEncoderAlerts AddStreamingServer(string name)
        {
            lock (_lockObject)
            {
                StreamingServerEncoderAlerts server = new StreamingServerEncoderAlerts(name);

                foreach (StreamingServerEncoderAlerts item in _alertsConfiguration.Settings)
                {
                    if (item.Name.ToLower() == server.Name.ToLower())
                    {
                        return (item);
                    }
                }

                // Set only on servers created here. An existing match is returned without this
                // version being touched.
                server.Config_Version = 1;

                this._alertsConfiguration.Settings.Add(server);

                return (server);
            }
        }

        /// <summary>
        /// Returns a new list, so callers can add or remove without changing the configuration. The
        /// server objects inside it are the same ones held in the configuration.
        /// </summary>
        public List<StreamingServerEncoderAlerts> GetAllStreamingServers()
        {
            lock (_lockObject)
            {
                List<StreamingServerEncoderAlerts> list = new List<StreamingServerEncoderAlerts>();

                foreach (StreamingServerEncoderAlerts item in _alertsConfiguration.Settings)
                {
                    list.Add(item);
                }

                return (list);
            }
        }

        /// <summary>
        /// Empties the server list and writes it at once to _fullConfigurationPath.
        /// </summary>
        public void DeleteAllServers()
        {
            lock (_lockObject)
            {
                this._alertsConfiguration.Settings.Clear();

                this._alertsConfiguration.Save(_fullConfigurationPath);
            }
        }

        // Get Encoder settings if encoder does not exist create a new one and return new settings.
        public EncoderAlertSettings GetEncoder(string streamingServer, string encoderDeviceID)
        {
            lock (_lockObject)
            {
                foreach (StreamingServerEncoderAlerts server in this._alertsConfiguration.Settings)
                {
                    if (server.Name.ToLower() == streamingServer.ToLower())
                    {
                        foreach (EncoderAlertSettings item in server.EncoderList)
                        {
                            if (item.Name.ToLower() == encoderDeviceID.ToLower())
                            {
                                return item;
                            }
                        }

                        break;
                    }
                }

                // Its not found so create it and return it
                EncoderAlertSettings newEncoderItem = new EncoderAlertSettings(encoderDeviceID);
                newEncoderItem.Reset();

                return (newEncoderItem);
            }
        }

        /// <summary>
        /// Replaces an encoder whose name matches ignoring case, or appends it to a server that
        /// already exists. If the server itself is missing, a server entry is made only when eas
        /// has at least one setting. Nothing is saved to disk here.
        /// </summary>
        public void UpdateEncoder(string streamingServer, EncoderAlertSettings eas)
        {
            lock (_lockObject)
            {
                bool serverFound = false;

                foreach (StreamingServerEncoderAlerts server in this._alertsConfiguration.Settings)
                {
                    if (server.Name.ToLower() == streamingServer.ToLower())
                    {
                        serverFound = true;
                        bool encoderFound = false;

                        for (int i = 0; i < server.EncoderList.Count; i++)
                        {
                            // Replacing the list slot means later lookups return the caller's eas
                            // object, not the old one.
                            if (server.EncoderList[i].Name.ToLower() == eas.Name.ToLower())
                            {
                                server.EncoderList[i] = eas;
                                encoderFound = true;
                                break;
                            }
                        }

                        if (encoderFound)
                        {
                            break;
                        }

                        // we have a server but not this encoder, add them
                        server.EncoderList.Add(eas);

                        break;
                    }
                }

                // An encoder with no settings for an unknown server is discarded, so empty server
                // entries are not created.
                if (!serverFound && eas.Settings.Count > 0)
                {
                    // Need to make a server item here
                    StreamingServerEncoderAlerts sea = new StreamingServerEncoderAlerts(streamingServer);
                    sea.EncoderList.Add(eas);

                    this._alertsConfiguration.Settings.Add(sea);
                }
            }
        }

        /// <summary>
        /// Looks up the encoder's rules, and a shared default from GetEncoder when there are none.
        /// Only the first enabled rule whose event type and all three filters match is queued, so
        /// each call adds at most one alert.
        /// </summary>
        public void ProcessAlert(  string streamingServer, string encoderDeviceID, alertEventType alertType, 
                                            string streamUrl, DisplayEventData ded)
        {
            lock (_lockObject)
            {
                EncoderAlertSettings encoder = this.GetEncoder(streamingServer, encoderDeviceID);

                if (encoder == null)
                {
                    return;
                }

                // Rules are tried in list order. An earlier matching rule hides any later one for
                // the same event.
                foreach (AlertSetting setting in encoder.Settings)
                {
                    if (setting.EventType.Event == alertType && setting.Enabled
                        && AlertsSystem.IsMatchingFilter(ded.Source, setting.SourceFilter)
                        && AlertsSystem.IsMatchingFilter(ded.Information, setting.InfoFilter)
                        && AlertsSystem.IsMatchingFilter(ded.Data, setting.DataFilter))
                    {
                        this.AddAlertForProcessing(  streamingServer, encoder.DisplayName,
                                                     setting, streamUrl, ded);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a comma-separated filter hits a target string. A null or empty filter
        /// matches anything. Otherwise an empty target never matches. When every non-empty filter
        /// piece parses as an int, it matches if any number also appears among the target's pieces.
        /// Example: filter "1,3" with target "2,3" gives true. If any piece is text, it matches
        /// when a piece is a case-insensitive substring of the target. Example: filter "vid" with
        /// target "Video 1" gives true.
        /// </summary>
        public static bool IsMatchingFilter(string target, string inputFilter)
        {
            if (inputFilter == null)
            {
                return true;
            }

            if (inputFilter.Length == 0)
            {
                return true;
            }

            if (inputFilter.Length > 0 && target.Length == 0)
            {
                return false;
            }

            List<string> inputFilters = new List<string>();

            // Empty pieces are dropped, so ",," counts as no filter at all. Pieces are not
            // trimmed, so in "video, audio" the second piece keeps its leading space for the text
            // comparison.
            foreach (string s in inputFilter.Split(','))
            {
                if (s.Length > 0)
                {
                    inputFilters.Add(s);
                }
            }

            if (inputFilters.Count == 0)
            {
                // No filters specified so just match
                return true;
            }

            // See if the values are numbers. We could have sources entered by name eg video
            List<int> filterNumbers = new List<int>();

            foreach (string s in inputFilters)
            {
                int number = 0;

                // int.TryParse with default styles accepts surrounding spaces, so "1, 3" still
                // takes the numeric path.
                if (int.TryParse(s, out number))
                {
                    filterNumbers.Add(number);
                }
            }

            // A single text piece switches the whole filter to substring matching. In "1,video"
            // the "1" then matches any target containing the character 1.
            if (filterNumbers.Count == inputFilters.Count)
            {
                // These are all numbers so compare numbers
                List<int> targetNumbers = new List<int>();

                // Target pieces that are not numbers are ignored in numeric mode, so target "abc"
                // with filter "5" gives false.
                foreach (string s in target.Split(','))
                {
                    if (s.Length > 0)
                    {
                        int number = 0;

                        if (int.TryParse(s, out number))
                        {
                            targetNumbers.Add(number);
                        }
                    }
                }

                foreach (int number in filterNumbers)
                {
                    if (targetNumbers.Contains(number))
                    {
                        return true;
                    }
                }
            }
            else
            {
                // One or more inputs is text "video, audio", compare strings
                foreach (string s in inputFilters)
                {
                    if (target.ToLower().Contains(s.ToLower()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Guards the single sound slot shared between the timer thread, which fills it, and the
        /// player thread, which empties it.
        /// </summary>
        private object _eventToPlayLock = new object();
        /// <summary>
        /// Holds the one event waiting for or being played. While it is not null, ProcessAlerts
        /// does not queue another sound.
        /// </summary>
        private EventData _eventSoundToPlay;
        /// <summary>
        /// Per-encoder buffers, keyed "server_encoder", that keep events across timer ticks until
        /// they are old enough to raise or pair.
        /// </summary>
        private Dictionary<string, List<EventData>> _poppedItemsDict = new Dictionary<string, List<EventData>>();

        /// <summary>
        /// Queues an alert for the timer. The encoder argument is the encoder's display name, and
        /// it becomes part of the buffer key in ProcessAlerts.
        /// </summary>
        private void AddAlertForProcessing( string streamingServer, string encoder, AlertSetting alert,
                                            string streamUrl, DisplayEventData ded)
        {
            if (alert == null)
            {
                return;
            }

            lock (_eventDataList)
            {
                // Stamped with local time. ProcessAlerts measures event age by its UTC copy
                // against DateTime.UtcNow.
                _eventDataList.Add(new EventData(System.DateTime.Now, streamingServer, encoder, alert, streamUrl, ded));

                // Starts the timer on the first alert. The tick handler re-enables it after each
                // run, so once started it keeps firing.
                if (!this._timerProcessAlerts.Enabled)
                {
                    this._timerProcessAlerts.Enabled = true;
                }
            }
        }

        #region Do Alerting
        private List<EventData> _eventDataList = new List<EventData>();
        private System.Timers.Timer _timerProcessAlerts = new System.Timers.Timer(250.0);  // 1/4 a second

        /// <summary>
        /// Runs on a thread-pool thread. Taking the queue lock and disabling the timer keeps
        /// overlapping ticks from running ProcessAlerts at the same time.
        /// </summary>
        private void _timerProcessAlerts_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (_eventDataList)
            {
                _timerProcessAlerts.Enabled = false;

                this.ProcessAlerts();

                _timerProcessAlerts.Enabled = true;
            }
        }

        /// <summary>
        /// Index 0 asks the player thread to stop and index 1 says a sound is in the slot. Both are
        /// manual-reset, so they stay signalled until someone resets them.
        /// </summary>
        ManualResetEvent[] _resetEvents = new ManualResetEvent[2];

        /// <summary>
        /// A single pass runs every tick. It drains the queue into per-encoder buffers, picks out
        /// the events that are ready, removes repeats, notifies the callback and hands at most one
        /// event to the player thread. Any exception in the pass is caught and discarded, so the
        /// tick handler still re-enables the timer.
        /// </summary>
        private void ProcessAlerts()
        {
            try
            {
                lock (_eventDataList)
                {
                    DateTime currentTime = DateTime.UtcNow;

                    // Move fresh alerts into a buffer per encoder
                    foreach (EventData ed in _eventDataList)
                    {
                        // Example: server "srvA" with encoder "Cam1" gives the key "srvA_Cam1".
                        // Events from the same encoder share a buffer and stay in arrival order.
                        string key = string.Format("{0}_{1}", ed.Server, ed.Encoder);

                        if (!_poppedItemsDict.ContainsKey(key))
                        {
                            _poppedItemsDict.Add(key, new List<EventData>());
                        }

                        _poppedItemsDict[key].Add(ed);
                    }

                    _eventDataList.Clear();

                    // Remove keys of events with 0 count
                    List<string> dictKeysToRemove = new List<string>();
                    bool gotSomething = false;

                    // Buffers left empty by earlier ticks are removed. If none holds anything, the
                    // pass ends before any pairing work.
                    foreach (string key in _poppedItemsDict.Keys)
                    {
                        List<EventData> eventsForKey = _poppedItemsDict[key];

                        if (eventsForKey.Count == 0)
                        {
                            dictKeysToRemove.Add(key);
                        }
                        else if(eventsForKey.Count > 0)
                        {
                            gotSomething = true;
                        }
                    }

                    foreach (string key in dictKeysToRemove)
                    {
                        _poppedItemsDict.Remove(key);
                    }

                    if (!gotSomething)
                    {
                        return;
                    }

                    List<EventData> dataToRaise = new List<EventData>();

                    // Process the buffers
                    // Go through each item in buffer seeing if we need to do something with it.
                    // If the item is already in the _dataToRaise list then ignore it
                    // should be at the head of a buffer to work
                    // move along the buffer processing items
                    //   
                    //  For each big enough time event, either:
                    //      add single event to list
                    //      match with next event, add to list and skip next event
                    // Between encoder connect / disconnect messages might be profile switches finding these is complex

                    // Find switches
                    // Find the last in a buffer, is it OLD then all of matching stream are old so process all of these as single events.
                    foreach (string bufferKey in _poppedItemsDict.Keys)
                    {
                        // eventsFound marks indices already dealt with in this pass, so a connect
                        // paired with an earlier disconnect is not raised again. eventsToRemove
                        // lists the indices to delete from the buffer afterward.
                        List<EventData> buffer = _poppedItemsDict[bufferKey];
                        List<int> eventsFound = new List<int>();
                        List<int> eventsToRemove = new List<int>();

                        // Buffer events younger than EVENT_TIME_CHECK_PERIOD_IN_MILLI_SECONDS are
                        // skipped and stay for a later tick.
                        for (int i = 0; i < buffer.Count; i++)
                        {
                            // Check if i is in found list, if so skip it
                            if (!eventsFound.Contains(i))
                            {
                                EventData ed = buffer[i];
                                TimeSpan ts = currentTime - ed.EventTimeUTC;

                                if (ts >= new TimeSpan(0, 0, 0, 0, EVENT_TIME_CHECK_PERIOD_IN_MILLI_SECONDS)) // We are OK to work with this one
                                {
                                    // We need a little logic here to work out which are switches
                                    // if we have a disconnect then a connect.
                                    // But the Encoder might have actually switched to a new stream with a different profile ID.
                                    // or the new encode settings did not need a reconnection
                                    //
                                    // The way to discover is to see if a connect is about 2 seconds after the disconnect, as we know it takes
                                    // about 2 seconds to go through the re-connection process. We also have to keep in mind that we can miss
                                    // messages due to being offline at the time.
                                    if ((ed.AlertSetting.EventType.Event == alertEventType.encoderConnect || ed.AlertSetting.EventType.Event == alertEventType.encoderDisconnect))
                                    {
                                        // A disconnect looks ahead for the first unpaired connect.
                                        // Example: a disconnect at t=0 and a connect at t=0.6 s
                                        // are 600 ms apart, at most 1000 ms, so both are removed
                                        // and neither is raised. With the connect at t=1.4 s, only
                                        // the disconnect is raised now, and the connect is raised
                                        // alone on a later check.
                                        if (ed.AlertSetting.EventType.Event == alertEventType.encoderDisconnect)
                                        {
                                            // See i there is a "connect" after this one
                                            for (int j = i + 1; j < buffer.Count; j++)
                                            {
                                                if (eventsFound.Contains(j))
                                                {
                                                    continue;
                                                }

                                                EventData ed2 = buffer[j];

                                                if (ed2.AlertSetting.EventType.Event == alertEventType.encoderConnect)
                                                {
                                                    TimeSpan spanBetweenTimes = ed2.EventTimeUTC - ed.EventTimeUTC;

                                                    // The connect's own age is not checked, so a connect
                                                    // newer than 500 ms can still be paired and removed
                                                    // with its disconnect.
                                                    if (spanBetweenTimes <= new TimeSpan(0, 0, 0, 0, PROFILE_SWITCH_CHECK_PERIOD_IN_MILLI_SECONDS))
                                                    {
                                                        // We have a normal disconnect / connect pair - do NOT raise these events as we did after
                                                        // version 1.
                                                        if (!eventsToRemove.Contains(i))
                                                        {
                                                            eventsToRemove.Add(i);
                                                        }

                                                        if (!eventsToRemove.Contains(j))
                                                        {
                                                            eventsToRemove.Add(j);
                                                        }

                                                        // These two events are a pair, skip them in processing
                                                        if (!eventsFound.Contains(i))
                                                        {
                                                            eventsFound.Add(i);
                                                        }

                                                        if (eventsFound.Contains(j))
                                                        {
                                                            // If we have found them both then no point in going on
                                                            break;
                                                        }

                                                        eventsFound.Add(j);

                                                        // found our match no point in going on
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // The connect came too late to be a switch, so raise the disconnect now
                                                        dataToRaise.Add(ed);

                                                        // Be sure to get rid of this from the current buffer
                                                        if (!eventsToRemove.Contains(i))
                                                        {
                                                            eventsToRemove.Add(i);
                                                        }

                                                        if (!eventsFound.Contains(i))
                                                        {
                                                            eventsFound.Add(i);
                                                        }

                                                        break;
                                                    }
                                                }
                                            }

                                            // If we have managed to find a connection event then stop
                                            if (!eventsToRemove.Contains(i))
                                            {
                                                // A disconnect with no connect after it is raised
                                                // once the newest event in the buffer is at least
                                                // 1000 ms after it, or it is at least 1000 ms old.
                                                // Example: a lone disconnect that is 700 ms old hits
                                                // the break, which ends work on this whole buffer
                                                // for the tick, so later events wait with it. At
                                                // 1000 ms old it is raised.
                                                if (buffer[buffer.Count - 1].EventTimeUTC - ed.EventTimeUTC >= new TimeSpan(0, 0, 0, 0, PROFILE_SWITCH_CHECK_PERIOD_IN_MILLI_SECONDS)
                                                    || currentTime - ed.EventTimeUTC >= new TimeSpan(0, 0, 0, 0, PROFILE_SWITCH_CHECK_PERIOD_IN_MILLI_SECONDS))
                                                {
                                                    // it's old so raise it!
                                                    dataToRaise.Add(ed);

                                                    // Be sure to get rid of this from the current buffer
                                                    if (!eventsToRemove.Contains(i))
                                                    {
                                                        eventsToRemove.Add(i);
                                                    }

                                                    if (!eventsFound.Contains(i))
                                                    {
                                                        eventsFound.Add(i);
                                                    }
                                                }
                                                else
                                                {
                                                    // Too recent to decide, wait for later events
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // This is a connect event
                                            if (!eventsFound.Contains(i))
                                            {
                                                // A connect that no earlier disconnect claimed is
                                                // raised as soon as it is old enough.
                                                dataToRaise.Add(ed);

                                                // Be sure to get rid of this from the current buffer
                                                if (!eventsToRemove.Contains(i))
                                                {
                                                    eventsToRemove.Add(i);
                                                }

                                                if (!eventsFound.Contains(i))
                                                {
                                                    eventsFound.Add(i);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This is all other events, Send it off
                                        dataToRaise.Add(ed);

                                        // Be sure to get rid of this from the current buffer
                                        if (!eventsToRemove.Contains(i))
                                        {
                                            // Every other event type is raised once it is old
                                            // enough, with no pairing.
                                            eventsToRemove.Add(i);
                                        }

                                        if (!eventsFound.Contains(i))
                                        {
                                            eventsFound.Add(i);
                                        }
                                    }
                                }
                            }
                        }

                        // Remove from the original buffer those items that were raised
                        eventsToRemove.Sort();
                        // Indices are sorted and removed from highest to lowest so earlier indices
                        // stay valid. Example: [3,1] becomes [1,3], then index 3 is removed, then
                        // index 1.
                        for (int i = eventsToRemove.Count - 1; i > -1; i--)
                        {
                            int index = eventsToRemove[i];
                            buffer.RemoveAt(index);
                        }
                    }

                    // EventCompareTime sorts by the local EventTime, newest first, before
                    // duplicates are removed.
                    if (dataToRaise.Count == 0)
                    {
                        // Nothing to do so return now
                        return;
                    }

                    // sort list by time in descending order
                    dataToRaise.Sort(new EventCompareTime());

                    // now remove all items that are considered matching ie in the same second.
                    // Create a list of indexes to remove
                    List<EventData> removeList = new List<EventData>();

                    // Among events with the same server, encoder and type in the same calendar
                    // second, only the first after sorting, the newest, is kept. Example:
                    // disconnects at 12:00:05.900 and 12:00:05.200 leave just the .900 one. Events
                    // at 05.900 and 06.100 are both kept even though only 200 ms apart.
                    for (int i = 0; i < dataToRaise.Count; i++)
                    {
                        EventData ed1 = dataToRaise[i];

                        for (int j = i + 1; j < dataToRaise.Count; j++)
                        {
                            EventData ed2 = dataToRaise[j];

                            // removeList.Contains stops an event from being listed twice when it
                            // repeats more than one earlier event.
                            if (ed2.Encoder == ed1.Encoder
                                && TimeEqualsUpToSeconds(ed2.EventTimeUTC, ed1.EventTimeUTC)
                                && ed2.Server == ed1.Server
                                && ed2.AlertSetting.EventType.Event == ed1.AlertSetting.EventType.Event
                                && !removeList.Contains(ed2))
                            {
                                // Need to remove the second one
                                removeList.Add(ed2);
                            }
                        }
                    }

                    // remove the items in removeList
                    foreach (EventData ed in removeList)
                    {
                        dataToRaise.Remove(ed);
                    }

                    // Now make the alerts that are due
                    if (this._callback != null)
                    {
                        // Perform alert actions
                        foreach (EventData ed in dataToRaise)
                        {
                            // if streaming server is older than STREAMING_SERVER_ENCODER_CONNECT_DISCONNECT_EVENTS
                            // AND
                            // This is a 'encoder connect' alert OR a 'encoder disconnect' alert
                            // THEN
                            // Add this to the event list only, all other alert features are disabled.
                            if ((ed.AlertSetting.EventType.Event == alertEventType.encoderConnect || ed.AlertSetting.EventType.Event == alertEventType.encoderDisconnect))
                            {
                                // Servers below the version constant only get connect and
                                // disconnect events added to the live events list, with the rule's
                                // Enabled state. The continue skips the border highlight for them.
                                if (Globals.ServerVersion < Globals.STREAMING_SERVER_ENCODER_CONNECT_DISCONNECT_EVENTS)
                                {
                                    if (ed.DED != null)
                                    {
                                        ed.DED.UpdateAlertedEvent(ed.AlertSetting.Enabled);
                                    }

                                    this._callback.AddConnectDisconnectToLiveEventsUI(ed, ed.AlertSetting.Enabled);
                                   
                                    continue;
                                }
                            }

                            if (ed.AlertSetting.Enabled)
                            {
                                if (ed.DED != null)
                                {
                                    ed.DED.UpdateAlertedEvent(true);
                                }

                                // The last argument is false only for disconnect alerts and true
                                // for all other event types.
                                this._callback.HighlightStreamBoarder(  ed.StreamUrl, 
                                                                        this.HighlightVideoOnAlert, 
                                                                        !(ed.AlertSetting.EventType.Event == alertEventType.encoderDisconnect)
                                                                        );
                            }
                        }
                    }

                    // Now we might have some NEW events that are to be replaced by our own internal sounds.
                    // Update the dataToRaise list to get rid of these.
                    List<EventData> copyDataToRaise = new List<EventData>(dataToRaise);
                    // Keeps only rules that are still enabled. The setting objects are shared with
                    // the configuration, so methods such as ResetAllEvents or ClearEncoder can
                    // have disabled them since the alert was queued.
                    dataToRaise.Clear();

                    foreach (EventData ed in copyDataToRaise)
                    {
                        if (ed.AlertSetting.Enabled)
                        {
                            dataToRaise.Add(ed);
                        }
                    }

                    lock (_eventToPlayLock)
                    {
                        // A sound is started only when the slot is empty. Events ready while one
                        // is still playing get no sound.
                        if (dataToRaise.Count > 0 && _eventSoundToPlay == null)
                        {
                            // After the descending sort, the last item is the oldest remaining
                            // event, and it is the one given a sound. The Set below wakes Run.
                            _eventSoundToPlay = dataToRaise[dataToRaise.Count - 1];
                            dataToRaise.Clear();

                            // Play this event now
                            // onto the next step ie play sound
                            _resetEvents[WAIT_HANDLE_PLAY_FILE].Set();
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Passed unchanged to the callback with every highlight request.
        /// </summary>
        public bool HighlightVideoOnAlert { get; internal set; }

        /// <summary>
        /// Compares calendar fields down to the second, ignoring milliseconds and DateTimeKind.
        /// Example: 10:15:30.100 and 10:15:30.999 count as equal, while 10:15:30.999 and
        /// 10:15:31.000 do not.
        /// </summary>
        public bool TimeEqualsUpToSeconds(DateTime dt1, DateTime dt2)
        {
            return dt1.Year == dt2.Year
                && dt1.Month == dt2.Month
                && dt1.Day == dt2.Day
                && dt1.Hour == dt2.Hour
                && dt1.Minute == dt2.Minute
                && dt1.Second == dt2.Second;
        }

        /// <summary>
        /// Player thread loop. It blocks until either handle is signalled, plays the slot for a
        /// play signal, and leaves once the run event is set.
        /// </summary>
        private void Run()
        {
            // WaitOne(0) only tests the run event without blocking. After Stop, WaitAny returns
            // index 0, the switch does nothing, and this test ends the loop.
            while (!_resetEvents[WAIT_HANDLE_RUN_THREAD].WaitOne(0)) 
            {
                EventData eventData;

                int waitEventResult = System.Threading.WaitHandle.WaitAny(this._resetEvents);

                switch (waitEventResult)
                {
                    case WAIT_HANDLE_PLAY_FILE:
                        { 
                            // Get a local copy of the alert to play
                            eventData = null;
                            
                            // The event is copied under the lock, but playback runs outside it, so
                            // ProcessAlerts is not blocked for the length of a sound.
                            lock (_eventToPlayLock)
                            {
                                eventData = _eventSoundToPlay;
                            }

                            this.PlayEvent(eventData);
                            
                            lock (_eventToPlayLock)
                            {
                                // The play event is reset before the slot is cleared, under the
                                // same lock as ProcessAlerts, so the Set for the next sound is
                                // never wiped.
                                this._resetEvents[WAIT_HANDLE_PLAY_FILE].Reset();
                                _eventSoundToPlay = null;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Picks a built-in sound stream by event type: one each for connect and disconnect, and a
        /// general one for every other type. Playback in this class reads only these resources, not
        /// any rule's MediaPath.
        /// </summary>
        private Stream GetMediaFromInternalResources(alertEventType aet)
        {
            Stream strm = null;

            switch (aet)
            {
                case alertEventType.encoderConnect:
                    {
                        strm = Properties.Resources.Alert_EncoderConnect;
                        break;
                    }
                case alertEventType.encoderDisconnect:
                    {
                        strm = Properties.Resources.Alert_EncoderDisconnect;
                        break;
                    }
                default:
                    {
                        strm = Properties.Resources.Alert_General;
                        break;
                    }
            }

            return (strm);
        }

        /// <summary>
        /// Plays one event's built-in sound on the calling thread. It returns at once for a null
        /// event or a rule that has been disabled since it was queued.
        /// </summary>
        private void PlayEvent (EventData eventToPlay)
        {
            if (eventToPlay == null)
            {
                return;
            }

            AlertSetting set = eventToPlay.AlertSetting;

            if (!set.Enabled)
            {
                return;
            }

            try
            {
                Stream strm = null;
                strm = this.GetMediaFromInternalResources(set.EventType.Event);

                try
                {
                    if (strm != null)
                    {
                        using (SoundPlayer simpleSound = new SoundPlayer(strm))
                        {
                            // PlaySync blocks the player thread until the sound ends. The slot
                            // stays filled for that time, which is what holds back further sounds.
                            simpleSound.PlaySync();

                            simpleSound.Dispose();
                        }

                        strm.Close();
                        strm.Dispose();
                    }
                }
                catch (Exception e)
                {
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Signals the player thread to leave its loop. The timer is not stopped here.
        /// </summary>
        internal void Stop()
        {
            this._resetEvents[WAIT_HANDLE_RUN_THREAD].Set();
        }

        #endregion

        /// <summary>
        /// Clears MediaPath on every rule of every server and encoder, then saves the configuration
        /// file.
        /// </summary>
        internal void ResetAllAlertsToDefaultMedia()
        {
            lock (_lockObject)
            {
                foreach (StreamingServerEncoderAlerts server in this._alertsConfiguration.Settings)
                {
                    foreach (EncoderAlertSettings encoder in server.EncoderList)
                    {
                        foreach (AlertSetting setting in encoder.Settings)
                        {
                            setting.MediaPath = "";
                        }
                    }
                }

                this.SaveUsersConfiguration();
            }
        }
        /// <summary>
        /// Same as ResetAllAlertsToDefaultMedia, but only for servers whose name matches ignoring
        /// case. The file is saved even when nothing matched.
        /// </summary>
        internal void ResetAlertsToDefaultMedia(string server)
        {
            lock (_lockObject)
            {
                foreach (StreamingServerEncoderAlerts serverItem in this._alertsConfiguration.Settings)
                {
                    if (serverItem.Name.ToLower() == server.ToLower())
                    {
                        foreach (EncoderAlertSettings encoder in serverItem.EncoderList)
                        {
                            foreach (AlertSetting setting in encoder.Settings)
                            {
                                setting.MediaPath = "";
                            }
                        }
                    }
                }

                this.SaveUsersConfiguration();
            }
        }
        /// <summary>
        /// Disables every rule of the named server and clears its media. Queued events for those
        /// rules then drop out at the Enabled filter in ProcessAlerts.
        /// </summary>
        internal void ResetAllEvents(string server)
        {
            lock (_lockObject)
            {
                foreach (StreamingServerEncoderAlerts serverItem in this._alertsConfiguration.Settings)
                {
                    if (serverItem.Name.ToLower() == server.ToLower())
                    {
                        foreach (EncoderAlertSettings encoder in serverItem.EncoderList)
                        {
                            foreach (AlertSetting setting in encoder.Settings)
                            {
                                setting.Enabled = false;
                                setting.MediaPath = "";
                            }
                        }
                    }
                }

                this.SaveUsersConfiguration();
            }
        }
        /// <summary>
        /// Writes the whole configuration to another file without changing _fullConfigurationPath.
        /// Failures are swallowed, so the caller gets no signal when a write fails.
        /// </summary>
        internal void ExportTo(string fileName)
        {
            lock (_lockObject)
            {
                try
                {
                    _alertsConfiguration.Save(fileName);
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// Exports only the named server through SaveServer, with failures swallowed the same way.
        /// </summary>
        internal void ExportServerTo(string fileNameToExportTo, string streamingServer)
        {
            lock (_lockObject)
            {
                try
                {
                    _alertsConfiguration.SaveServer(fileNameToExportTo, streamingServer);
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// Replaces the user's config file with the chosen file and reloads it.
        /// </summary>
        internal void ImportFrom(string fileName)
        {
            lock (_lockObject)
            {
                try
                {
                    // Firstly copy the file to the right level
                    string folder = Globals.AlertsConfigurationFolder;
                    _fullConfigurationPath = Path.Combine(folder, ALERTS_CONFIG_FILENAME);
                    // The overwrite flag lets the copy replace an existing file. If the copy
                    // throws, the Load below is skipped and the old in-memory settings stay.
                    File.Copy(fileName, _fullConfigurationPath, true);
                    _alertsConfiguration.Load(_fullConfigurationPath);
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// Merges the given file into the configuration stored at the rebuilt user path, with the
        /// merge work done by the configuration object.
        /// </summary>
        internal void ImportFromAndMerge(string filename)
        {
            lock (_lockObject)
            {
                try
                {
                    string folder = Globals.AlertsConfigurationFolder;
                    _fullConfigurationPath = Path.Combine(folder, ALERTS_CONFIG_FILENAME);

                    _alertsConfiguration.ImportFromAndMerge(_fullConfigurationPath, filename);
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// Removes the first stored server whose name matches the argument ignoring case, so the
        /// argument need not be the same object. The file is saved only when something was removed.
        /// </summary>
        internal void DeleteServer(StreamingServerEncoderAlerts server)
        {
            if (server == null)
            {
                return;
            }

            lock (_lockObject)
            {
                StreamingServerEncoderAlerts serverItemToDelete = null;

                foreach (StreamingServerEncoderAlerts serverItem in this._alertsConfiguration.Settings)
                {
                    if (serverItem.Name.ToLower() == server.Name.ToLower())
                    {
                        serverItemToDelete = serverItem;
                        break;
                    }
                }

                if (serverItemToDelete != null)
                {
                    this._alertsConfiguration.Settings.Remove(serverItemToDelete);

                    string folder = Globals.AlertsConfigurationFolder;
                    _fullConfigurationPath = Path.Combine(folder, ALERTS_CONFIG_FILENAME);
                    this._alertsConfiguration.Save(_fullConfigurationPath);
                }
            }
        }
        /// <summary>
        /// Disables and clears media for every rule of one encoder under the first matching server,
        /// then saves. The encoder entry itself stays in the list. It returns early for an empty
        /// server name or a null encoder.
        /// </summary>
        internal void ClearEncoder(string streamingServer, EncoderAlertSettings enc)
        {
            if (string.IsNullOrEmpty(streamingServer) || enc == null)
            {
                return;
            }

            lock (_lockObject)
            {
                foreach (StreamingServerEncoderAlerts serverItem in this._alertsConfiguration.Settings)
                {
                    if (serverItem.Name.ToLower() == streamingServer.ToLower())
                    {
                        EncoderAlertSettings encoderItem = null;

                        foreach (EncoderAlertSettings encItem in serverItem.EncoderList)
                        {
                            if (encItem.Name.ToLower() == enc.Name.ToLower())
                            {
                                encoderItem = encItem;
                                break;
                            }
                        }

                        if (encoderItem != null)
                        {
                            
                                foreach (AlertSetting asItem in encoderItem.Settings)
                                {
                                    asItem.Enabled = false;
                                    asItem.MediaPath = "";
                                }

                                string folder = Globals.AlertsConfigurationFolder;
                                _fullConfigurationPath = Path.Combine(folder, ALERTS_CONFIG_FILENAME);
                                this._alertsConfiguration.Save(_fullConfigurationPath);

                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Orders events by their local EventTime, newest first, for the duplicate pass in
    /// ProcessAlerts.
    /// </summary>
    public class EventCompareTime : IComparer<EventData>
    {
        #region IComparer<EventData> Members

        /// <summary>
        /// A null sorts before any non-null event. Two nulls compare as equal.
        /// </summary>
        public int Compare(EventData x, EventData y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                return -1;
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }

                // The older event gets 1 and so goes after the newer one, which gives the
                // descending order ProcessAlerts depends on when it picks the last item.
                if (x.EventTime < y.EventTime)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }
        #endregion
    }
}
