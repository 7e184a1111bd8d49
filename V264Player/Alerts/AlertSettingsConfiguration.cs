/*
 * Keeps the alert configuration for streaming servers and their encoders in memory and moves it to
 * and from an XML file shaped as Config, StreamingServer, Encoder and AlertSetting elements. Load
 * rebuilds the server list from the file and gives every encoder the same nine alert types in a
 * fixed order. When a server's config_version was missing or below 1, Load upgrades it and saves
 * the file again. Save writes every server, SaveServer overwrites the file with a single server,
 * and ImportFromAndMerge splices another file's servers and encoders into the file on disk before
 * calling Load. Each of these takes the same named mutex around its file access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using V264Player.Properties;

namespace V264Player.Alerts
{
    /// <summary>
    /// List of the alert events that are to be registered by an encoder.
    /// </summary>
    public class EncoderAlertSettings
    {
        /// <summary>
        /// Starts empty and stays empty until Reset fills it or Load adds the entries read from the
        /// file; the Settings setter swaps in a different list object rather than copying into this
        /// one.
        /// </summary>
        private BindingList<AlertSetting> _settings = new BindingList<AlertSetting>();
        /// <summary>
        /// Name identifies the encoder: imports match on it, the comparer sorts by it, and Load
        /// drops encoders whose name is empty.
        /// </summary>
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public BindingList<AlertSetting> Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }
        /// <summary>
        /// DisplayName starts equal to the name; unlike the two-argument constructor, there is no
        /// fallback logic, so an empty name gives an empty display name.
        /// </summary>
        public EncoderAlertSettings(string name)
        {
            Name = name;
            DisplayName = Name;
        }
        /// <summary>
        /// Load passes the displayName attribute here, and XmlElement.GetAttribute returns an empty
        /// string when the attribute is absent, so files without it fall back to showing the
        /// encoder name.
        /// </summary>
        public EncoderAlertSettings(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
            // A null displayName or name throws here, because Length is read without a null check.
            if ((DisplayName.Length == 0) && (Name.Length > 0))
            {
                DisplayName = Name;
            }
        }
        /// <summary>
        /// Replaces any current entries with one entry for each of the nine supported alert types,
        /// in the same order SortEncoderAlarmTypes produces, with empty strings for the four text
        /// arguments.
        /// </summary>
        public void Reset()
        {
            _settings.Clear();
            _settings.Add(new AlertSetting(new EventType(alertEventType.encoderConnect), false, "","","",""));
            _settings.Add(new AlertSetting(new EventType(alertEventType.encoderDisconnect), false, "","","",""));
            _settings.Add(new AlertSetting(new EventType(alertEventType.TriggeredEventType_IO), false, "", "", "", ""));
            _settings.Add(new AlertSetting(new EventType(alertEventType.TriggeredEventType_GPS), false, "", "", "", ""));
            _settings.Add(new AlertSetting(new EventType(alertEventType.TriggeredEventType_VMD), false, "", "", "", ""));
            _settings.Add(new AlertSetting(new EventType(alertEventType.TriggeredEventType_Bookmark), false, "", "", "", ""));
            _settings.Add(new AlertSetting(new EventType(alertEventType.TriggeredEventType_ONVIF), false, "", "", "", ""));
            _settings.Add(new AlertSetting(new EventType(alertEventType.TriggeredEventType_Recording), false, "", "", "", ""));


            // The Device entry is the only one created with true, matching the upgrade path in
            // Load that switches Device entries on.
            _settings.Add(new AlertSetting(new EventType(alertEventType.TriggeredEventType_Device), true, "", "", "", ""));
        }
        /// <summary>
        /// Decides whether AddEncodersToServers writes the encoder's AlertSetting children: it
        /// returns true as soon as one entry is enabled or has a non-empty info, source or data
        /// filter. MediaPath is not considered, so an encoder whose only data is a media path is
        /// written without children. Example: nine entries, all disabled with empty filters, return
        /// false and the encoder is saved as a bare element.
        /// </summary>
        public bool HasGotSettingsToSave()
        {
            foreach (AlertSetting aset in _settings)
            {
                if (aset.Enabled || (aset.InfoFilter.Length > 0) || (aset.SourceFilter.Length > 0) || (aset.DataFilter.Length > 0))
                {
                    return true;
                }
            }
            return false;
        }

    }
    /// <summary>
    /// One streaming server's entry in the configuration: its name, the alert settings of each of
    /// its encoders, and the config_version number stored with it.
    /// </summary>
    public class StreamingServerEncoderAlerts
    {
        private List<EncoderAlertSettings> _encoderList = new List<EncoderAlertSettings>();
        /// <summary>
        /// Starts at 0 when the object is created outside Load. Save writes that 0 to the file, and
        /// the next Load treats any value below 1 as needing the upgrade, so it becomes 1, Device
        /// entries are switched on and the file is saved again.
        /// </summary>
        private int _config_Version;

        /// <summary>
        /// The server name is matched against the name attribute on import with case-sensitive
        /// equality, and by SaveServer with case ignored.
        /// </summary>
        public string Name { get; set; }
        public List<EncoderAlertSettings> EncoderList
        {
            get { return _encoderList; }
            set { _encoderList = value; }
        }
        public int Config_Version
        {
            get { return _config_Version; }
            set { _config_Version = value; }
        }
        
        public StreamingServerEncoderAlerts(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Holds the list of servers that Load fills and that Save and SaveServer write; Load clears
    /// this list in place, so a reference a caller obtained earlier through Settings is emptied
    /// too.
    /// </summary>
    public class AlertsConfiguration
    {
        #region Public methods
        /// <summary>
        /// Loads the settings from the configuration file
        /// </summary>
        public bool Load(string path)
        {
            // Returns true only when the whole file was read; a missing or malformed file, or any
            // exception below, is swallowed and gives false. _settings is cleared before parsing,
            // so after a failure it holds only the servers completed before the exception.
            try
            {
                bool hackForUpgradingNeeded;
                // Every process uses the same machine-wide mutex name, so loads, saves and merges
                // of the alerts file never overlap. The out flag only reports whether this call
                // created the mutex. It is reset before being reused as the upgrade flag, so a fresh
                // mutex alone does not trigger the upgrade and the re-save.
                using (Mutex mut = new Mutex(false, string.Format("Global\\Alerts{0}", Globals.AssemblyGuid), out hackForUpgradingNeeded))
                {
                    // The flag is never reset between servers, so once one server needs the
                    // upgrade, every later server in the file has its Device entries enabled as
                    // well.
                    hackForUpgradingNeeded = false;
                    if (mut.WaitOne())
                    {
                        try
                        {
                            _settings.Clear();
                            XmlDocument doc = new XmlDocument();
                            doc.Load(path);

                            XmlElement root = doc.DocumentElement;

                            // Root children are read with an as-cast, so comments and whitespace
                            // nodes at this level are skipped.
                            for (int i = 0; i < root.ChildNodes.Count; i++)
                            {
                                XmlElement serverSetting = root.ChildNodes[i] as XmlElement;
                                if (serverSetting != null)
                                {
                                    // A missing name attribute gives an empty server name, and
                                    // such a server is still kept.
                                    StreamingServerEncoderAlerts settings = new StreamingServerEncoderAlerts(serverSetting.GetAttribute("name"));

                                    // Example: no config_version attribute gives an empty string,
                                    // version 1 and the upgrade flag; "abc" fails TryParse, leaves
                                    // 0 and is raised to 1 with the flag; "3" is kept as 3 with no
                                    // upgrade.
                                    string config_ver = serverSetting.GetAttribute("config_version");
                                    if (string.IsNullOrEmpty(config_ver))
                                    {
                                        //hack needed
                                        hackForUpgradingNeeded = true;
                                        settings.Config_Version = 1;
                                    }
                                    else
                                    {
                                        int configVersionInt = 0;
                                        int.TryParse(config_ver, out configVersionInt);
                                        settings.Config_Version = configVersionInt;
                                        if (settings.Config_Version < 1)
                                        {
                                            settings.Config_Version = 1;
                                            hackForUpgradingNeeded = true;
                                        }
                                    }

                                    // iterate over the alert settings 
                                    for (int j = 0; j < serverSetting.ChildNodes.Count; j++)
                                    {
                                        // Direct cast: a child of a StreamingServer that is not an
                                        // element, such as a comment, throws here and Load returns
                                        // false.
                                        XmlElement encoderSettings = (XmlElement)serverSetting.ChildNodes[j];
                                        EncoderAlertSettings eAlertSettings = new EncoderAlertSettings(encoderSettings.GetAttribute("name"), encoderSettings.GetAttribute("displayName"));

                                        // Encoders with an empty or missing name attribute are
                                        // left out of memory, so the next Save removes them from
                                        // the file.
                                        if (eAlertSettings.Name.Length > 0)
                                        {
                                            foreach (XmlElement settingNode in encoderSettings.ChildNodes)
                                            {
                                                AlertSetting settingNew = new AlertSetting();
                                                // eventType, enabled and mediaPath are required: a
                                                // missing one makes the indexer return null, and the
                                                // resulting exception fails the whole Load. The
                                                // integer is cast without a range check, and values
                                                // outside the nine supported types are removed later
                                                // by EnsureEncoderHasAllAlarmTypes. bool.Parse
                                                // accepts the True and False text that
                                                // AddEncodersToServers writes.
                                                settingNew.EventType = new EventType((alertEventType)int.Parse(settingNode.Attributes["eventType"].Value));
                                                settingNew.Enabled = bool.Parse(settingNode.Attributes["enabled"].Value);
                                                settingNew.MediaPath = settingNode.Attributes["mediaPath"].Value;
                                                // The three filters are optional: a missing
                                                // attribute throws inside its own try, the exception
                                                // is ignored, and the filter keeps the value that
                                                // AlertSetting's parameterless constructor gave it.
                                                try
                                                {
                                                    settingNew.SourceFilter = settingNode.Attributes["sourceFilter"].Value;
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    settingNew.InfoFilter = settingNode.Attributes["infoFilter"].Value;
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    settingNew.DataFilter = settingNode.Attributes["dataFilter"].Value;
                                                }
                                                catch
                                                {
                                                }
                                                
                                                eAlertSettings.Settings.Add(settingNew);
                                            }
                                            // Ensure that all possible alert types are in the encoder settings
                                            EnsureEncoderHasAllAlarmTypes(eAlertSettings);
                                            // Runs after the completion step so that all nine
                                            // entries, including ones just added, end up in one
                                            // fixed order; duplicate entries of one type are also
                                            // reduced to the first here.
                                            SortEncoderAlarmTypes(eAlertSettings);
                                            if (eAlertSettings.Settings.Count == 0)
                                            {
                                                eAlertSettings.Reset();
                                            }
                                            // This runs after the missing types were added, so
                                            // Device is switched on even when it was absent from
                                            // the file and has just been added as disabled.
                                            if (hackForUpgradingNeeded)
                                            {
                                                foreach (AlertSetting setting in eAlertSettings.Settings)
                                                {
                                                    if (setting.EventType.Event == alertEventType.TriggeredEventType_Device)
                                                    {
                                                        setting.Enabled = true;
                                                    }
                                                }
                                            }
                                            // Only named encoders reach the list; a server with no
                                            // valid encoders is still added, with an empty list.
                                            settings.EncoderList.Add(eAlertSettings);
                                        }
                                    }
                                    _settings.Add(settings);
                                }
                            }

                            // Writes the upgraded versions back so the next Load does not repeat
                            // the upgrade. Save builds its own Mutex with the same name. This
                            // thread already owns it, and a Windows mutex can be acquired again by
                            // its owner, so the call does not block, and Save's release balances
                            // its own wait.
                            if (hackForUpgradingNeeded)
                            {
                                Save(path);
                            }
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            mut.ReleaseMutex();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// To ensure that allert settings are in a fixed order for new and old encoders
        /// </summary>
        /// <param name="encoder"></param>
        private void SortEncoderAlarmTypes(EncoderAlertSettings encoder)
        {
            // Builds a new list from the old one in Reset's fixed order, taking the first entry of
            // each of the nine types through FindIndexForType. Entries of any other type, and any
            // later duplicates, are left out. The Settings setter stores the new list object, so a
            // binding or reference to the old BindingList does not see the result.
            if (encoder == null)
            {
                return;
            }
            BindingList<AlertSetting> settings = encoder.Settings;
            encoder.Settings = new BindingList<AlertSetting>();

            // Example: an old list of Device, encoderConnect, Device becomes encoderConnect,
            // Device, and the second Device is dropped.
            var index = FindIndexForType(settings, alertEventType.encoderConnect);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }
            index = FindIndexForType(settings, alertEventType.encoderDisconnect);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }

            index = FindIndexForType(settings, alertEventType.TriggeredEventType_IO);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }
            index = FindIndexForType(settings, alertEventType.TriggeredEventType_GPS);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }
            index = FindIndexForType(settings, alertEventType.TriggeredEventType_VMD);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }
            index = FindIndexForType(settings, alertEventType.TriggeredEventType_Bookmark);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }
            index = FindIndexForType(settings, alertEventType.TriggeredEventType_ONVIF);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }
            index = FindIndexForType(settings, alertEventType.TriggeredEventType_Recording);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }

            index = FindIndexForType(settings, alertEventType.TriggeredEventType_Device);
            if (index != -1)
            {
                AlertSetting setting = settings[index];
                encoder.Settings.Add(setting);
            }
        }

        /// <summary>
        /// Linear scan that returns the index of the first entry whose event equals typeToFind, or
        /// -1 when there is none or the list is null or empty.
        /// </summary>
        private int FindIndexForType(BindingList<AlertSetting> settings, alertEventType typeToFind)
        {
            if ((settings == null) || (settings.Count == 0))
            {
                return -1;
            }

            int indexFound = -1;
            for (int i = 0; i < settings.Count; i++)
            {
                if (settings[i].EventType.Event == typeToFind)
                {
                    indexFound = i;
                    break;
                }
            }

            return indexFound;
        }

        /// <summary>
        /// Ensure that all settings types are available for settings
        /// </summary>
        /// <param name="encoder"></param>
        private void EnsureEncoderHasAllAlarmTypes(EncoderAlertSettings encoder)
        {
            // Adds an entry for each of the nine supported types the encoder lacks, deletes
            // entries of any other type, and clears every MediaPath. Duplicates are not removed
            // here; SortEncoderAlarmTypes drops them. Example: entries encoderConnect,
            // encoderConnect, Tamper gain the eight other supported types and lose Tamper, leaving
            // ten entries, which the sort then reduces to nine.
            if (encoder == null)
            {
                return;
            }
            Array alarmOptions = Enum.GetValues(typeof(alertEventType));

            //Add to the ok list as new alert types are added to the video server
            Dictionary<alertEventType, bool> addAlarmsList = new Dictionary<alertEventType, bool>();
            addAlarmsList.Add(alertEventType.encoderConnect,false);
            addAlarmsList.Add(alertEventType.encoderDisconnect,false);
            addAlarmsList.Add(alertEventType.TriggeredEventType_IO, false);
            addAlarmsList.Add(alertEventType.TriggeredEventType_GPS, false);
            addAlarmsList.Add(alertEventType.TriggeredEventType_VMD, false);
            addAlarmsList.Add(alertEventType.TriggeredEventType_Bookmark, false);
            addAlarmsList.Add(alertEventType.TriggeredEventType_ONVIF, false);
            addAlarmsList.Add(alertEventType.TriggeredEventType_Recording, false);

            addAlarmsList.Add(alertEventType.TriggeredEventType_Device, true);


            foreach (alertEventType trigType in addAlarmsList.Keys)
            {
                bool found = false;
                foreach (AlertSetting settings in encoder.Settings)
                {
                    if (settings.EventType.Event == trigType)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // Added disabled with empty strings; in Load, a Device entry added here is
                    // enabled afterwards only when the upgrade flag is set.
                    encoder.Settings.Add(new AlertSetting(new EventType(trigType), false, "", "", "", ""));
                }
            }

            // now remove unused alarms not supported by the system
            for (int i = encoder.Settings.Count - 1; i > -1; i--)
            {
                // Walking from the end keeps RemoveAt from shifting entries that have not been
                // checked yet.
                var trigTypeEnum = encoder.Settings[i];
                if (!addAlarmsList.Keys.Contains(trigTypeEnum.EventType.Event))
                {
                    encoder.Settings.RemoveAt(i);
                }
            }

            // Media paths read from the file are discarded here, so after Load every setting has
            // an empty MediaPath, and a Save that follows without changes writes mediaPath as
            // empty.
            foreach (AlertSetting settings in encoder.Settings)
            {
                settings.MediaPath = "";
            }

        }

        /// <summary>
        /// Import and merge the result with the current configuration
        /// </summary>
        /// <param name="configurationPath"></param>
        /// <param name="importFilePath"></param>
        public bool ImportFromAndMerge(string configurationPath, string importFilePath)
        {
            // Merges the import file into the configuration file on disk, not into the in-memory
            // list, and then reloads; the result is Load's result. A matching encoder node is
            // replaced whole by the imported one, an unmatched encoder is appended to its server,
            // and an unmatched server is appended to the root together with all its encoders. The
            // local server element keeps its own attributes, including config_version.
            try
            {
                bool createdNew;
                using (Mutex mut = new Mutex(false, string.Format("Global\\Alerts{0}", Globals.AssemblyGuid), out createdNew))
                {
                    if (mut.WaitOne())
                    {
                        try
                        {
                            // first read existing config
                            XmlDocument docInternal = new XmlDocument();
                            // If either file is missing or is not XML, the exception returns false
                            // before anything is written.
                            docInternal.Load(configurationPath);

                            XmlElement rootInternal = docInternal.DocumentElement;


                            XmlDocument doc = new XmlDocument();
                            doc.Load(importFilePath);

                            XmlElement root = doc.DocumentElement;

                            // iterate over each server setting in the external file
                            for (int i = 0; i < root.ChildNodes.Count; i++)
                            {
                                // Every root child of the import file is treated as a server node.
                                // A node without a name attribute, such as a comment, makes the
                                // Attributes lookup fail and aborts the merge with nothing saved.
                                XmlNode serverSettingsImport = root.ChildNodes[i];

                                // Now compare to internal settings
                                bool found = false;
                                // Only the first local server with the same name receives the
                                // merge, because of the break that follows it.
                                for (int j = 0; j < rootInternal.ChildNodes.Count; j++)
                                {
                                    XmlNode serverSettingInternal = rootInternal.ChildNodes[j];

                                    // find a maching streaming server setting in the local file
                                    if (serverSettingsImport.Attributes["name"].Value == serverSettingInternal.Attributes["name"].Value)
                                    {
                                        // iterate over encoder nodes in the import file
                                        found = true;
                                        // Example: local server A has encoders E1 and E2, and the
                                        // imported A has E2 and E3; the result is A with E1, the
                                        // imported E2 in E2's old position, and E3 appended at the
                                        // end.
                                        for (int k = 0; k < serverSettingsImport.ChildNodes.Count; k++)
                                        {
                                            bool foundSetting = false;

                                            // Find matching encoder, replace or add node
                                            XmlNode nodeImport = serverSettingsImport.ChildNodes[k];

                                            // for each encoder in the import file, find a matching encoder in the local file
                                            for (int l = 0; l < serverSettingInternal.ChildNodes.Count; l++)
                                            {
                                                XmlNode nodeInternal = serverSettingInternal.ChildNodes[l];
                                                if (nodeImport.Attributes["name"].Value == nodeInternal.Attributes["name"].Value)
                                                {
                                                    foundSetting = true;
                                                    // ImportNode copies the node and its whole subtree
                                                    // into docInternal; a node owned by the import
                                                    // document cannot be inserted into another document
                                                    // directly.
                                                    XmlNode tempImport = docInternal.ImportNode(nodeImport, true);
                                                    serverSettingInternal.ReplaceChild(tempImport, nodeInternal);
                                                    break;
                                                }
                                            }
                                            if (!foundSetting)
                                            {
                                                XmlNode tempImport = docInternal.ImportNode(nodeImport, true);
                                                serverSettingInternal.AppendChild(tempImport);
                                            }
                                        }
                                        // finished merging want to break
                                        break;
                                    }
                                }
                                // new streaming server not found in local file
                                if (!found)
                                {
                                    // Import the server node into the destination document.
                                    XmlNode tempNode = docInternal.ImportNode(serverSettingsImport, true);
                                    rootInternal.AppendChild(tempNode);
                                }
                            }
                            // The configuration file is overwritten only after every import node
                            // has been merged, so an exception in the loops leaves it unchanged.
                            docInternal.Save(configurationPath);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        finally
                        {
                            // The mutex is released here, before the Load call below, and Load
                            // acquires it again itself, so another process can change the file in
                            // between.
                            mut.ReleaseMutex();
                        }
                    }
                }
                // reload the local config
                return Load(configurationPath);
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void SaveServer(string path, string streamingServer)
        {
            // Overwrites the file with a Config root that holds only the server whose name equals
            // streamingServer, ignoring case. The other servers in memory are not written, so
            // afterwards they are no longer in the file. If no server matches, the file gets an
            // empty Config element. Errors are swallowed, and the method gives no sign of failure.
            try
            {
                bool createdNew;
                using (Mutex mut = new Mutex(false, string.Format("Global\\Alerts{0}", Globals.AssemblyGuid), out createdNew))
                {
                    if (mut.WaitOne())
                    {
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            //create the xml declaretion and get the xml tag
                            XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                            // A new XmlDocument has no document element yet, so root is null and
                            // InsertBefore adds the declaration as the last, and only, child;
                            // Config is appended after it and becomes the root.
                            XmlElement root = doc.DocumentElement;

                            //insert the xmldecalaration before the xml tag
                            doc.InsertBefore(xmlDeclaration, root);
                            XmlElement element1 = doc.CreateElement(string.Empty, "Config", string.Empty);
                            // append the element in the xml node
                            doc.AppendChild(element1);

                            // Sorting changes the in-memory order of every server and of each
                            // server's encoders, not just the one written.
                            _settings.Sort(new StreamingServerEncoderAlertsComparer());
                            for (int i = 0; i < _settings.Count; i++)
                            {
                                StreamingServerEncoderAlerts ssea = _settings[i];
                                ssea.EncoderList.Sort(new AlertEncoderSettingComparer());

                                if (ssea.Name.ToLower() == streamingServer.ToLower())
                                {
                                    XmlElement serverElement = doc.CreateElement(string.Empty, "StreamingServer", string.Empty);
                                    // create a new XmlAttribute in the destination document.
                                    XmlAttribute xmlAttribute = doc.CreateAttribute("name");
                                    // get the value from original node
                                    xmlAttribute.Value = ssea.Name;
                                    // append this new attribute
                                    serverElement.Attributes.Append(xmlAttribute);

                                    // create a new XmlAttribute in the destination document.
                                    xmlAttribute = doc.CreateAttribute("config_version");
                                    // get the value from original node
                                    xmlAttribute.Value = ssea.Config_Version.ToString();
                                    // append this new attribute
                                    serverElement.Attributes.Append(xmlAttribute);
                                    AddEncodersToServers(ssea, doc, serverElement);
                                    element1.AppendChild(serverElement);
                                }
                            }

                            doc.Save(path);
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            mut.ReleaseMutex();
                        }
                    }
                }
            }
            catch (Exception )
            {
            }
        }

        private void AddEncodersToServers(StreamingServerEncoderAlerts ssea, XmlDocument doc, XmlElement serverElement)
        {
            // Writes one Encoder element per encoder, in the list's current order, always with
            // name and displayName. AlertSetting children are written only when
            // HasGotSettingsToSave is true. A bare Encoder element reloads through Load as nine
            // disabled entries, and Device is turned on only if that server needs the upgrade.
            for (int j = 0; j < ssea.EncoderList.Count; j++)
            {
                EncoderAlertSettings encoderSetting = ssea.EncoderList[j];

                XmlElement encoderElement = doc.CreateElement(string.Empty, "Encoder", string.Empty);
                // create a new XmlAttribute in the destination document.
                XmlAttribute xmlAttribute = doc.CreateAttribute("name");
                // get the value from original node
                xmlAttribute.Value = encoderSetting.Name;
                // append this new attribute
                encoderElement.Attributes.Append(xmlAttribute);

                // create a new XmlAttribute in the destination document.
                xmlAttribute = doc.CreateAttribute("displayName");
                // get the value from original node
                xmlAttribute.Value = encoderSetting.DisplayName;
                // append this new attribute
                encoderElement.Attributes.Append(xmlAttribute);

                if (encoderSetting.HasGotSettingsToSave())
                {
                    foreach (AlertSetting settingsNew in encoderSetting.Settings)
                    {
                        XmlElement setting = doc.CreateElement(string.Empty, "AlertSetting", string.Empty);
                        xmlAttribute = doc.CreateAttribute("eventType");
                        // eventType is stored as the enum's integer value, which Load parses back
                        // with int.Parse; enabled is written by bool.ToString as True or False.
                        xmlAttribute.Value = ((int)settingsNew.EventType.Event).ToString();
                        setting.Attributes.Append(xmlAttribute);
                        xmlAttribute = doc.CreateAttribute("enabled");
                        xmlAttribute.Value = settingsNew.Enabled.ToString();
                        setting.Attributes.Append(xmlAttribute);
                        xmlAttribute = doc.CreateAttribute("mediaPath");
                        xmlAttribute.Value = settingsNew.MediaPath;
                        setting.Attributes.Append(xmlAttribute);

                        xmlAttribute = doc.CreateAttribute("sourceFilter");
                        xmlAttribute.Value = settingsNew.SourceFilter;
                        setting.Attributes.Append(xmlAttribute);
                        xmlAttribute = doc.CreateAttribute("infoFilter");
                        xmlAttribute.Value = settingsNew.InfoFilter;
                        setting.Attributes.Append(xmlAttribute);
                        xmlAttribute = doc.CreateAttribute("dataFilter");
                        xmlAttribute.Value = settingsNew.DataFilter;
                        setting.Attributes.Append(xmlAttribute);

                        encoderElement.AppendChild(setting);
                    }

                }
                serverElement.AppendChild(encoderElement);
            }
        }

        /// <summary>
        /// Writes the current configuration of all streaming servers to the file
        /// </summary>
        /// <param name="path"></param>
        public void Save(string path)
        {
            // Rewrites the whole file from _settings: every server with its name, config_version
            // and encoders, sorted by name. Like SaveServer, it swallows every exception and
            // reports nothing; Load calls it while already holding the mutex.
            try
            {
                bool createdNew;
                using (Mutex mut = new Mutex(false, string.Format("Global\\Alerts{0}", Globals.AssemblyGuid), out createdNew))
                {
                    if (mut.WaitOne())
                    {
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            //create the xml declaretion and get the xml tag
                            XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                            // root is null here, so the declaration goes in first and Config
                            // becomes the root element.
                            XmlElement root = doc.DocumentElement;

                            //insert the xmldecalaration before the xml tag
                            doc.InsertBefore(xmlDeclaration, root);
                            XmlElement element1 = doc.CreateElement(string.Empty, "Config", string.Empty);
                            // append the element in the xml node
                            doc.AppendChild(element1);

                            // Sorting happens in place, so the servers in Settings and each
                            // EncoderList keep the saved order afterwards.
                            _settings.Sort(new StreamingServerEncoderAlertsComparer());
                            for (int i = 0; i < _settings.Count; i++)
                            {
                                StreamingServerEncoderAlerts ssea = _settings[i];
                                ssea.EncoderList.Sort(new AlertEncoderSettingComparer());

                                XmlElement serverElement = doc.CreateElement(string.Empty, "StreamingServer", string.Empty);
                                // create a new XmlAttribute in the destination document.
                                XmlAttribute xmlAttribute = doc.CreateAttribute("name");
                                // get the value from original node
                                xmlAttribute.Value = ssea.Name;
                                // append this new attribute
                                serverElement.Attributes.Append(xmlAttribute);
                                // create a new XmlAttribute in the destination document.
                                xmlAttribute = doc.CreateAttribute("config_version");
                                // get the value from original node
                                xmlAttribute.Value = ssea.Config_Version.ToString();
                                // append this new attribute
                                serverElement.Attributes.Append(xmlAttribute);


                                AddEncodersToServers(ssea, doc, serverElement);

                                element1.AppendChild(serverElement);
                            }

                            doc.Save(path);
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            mut.ReleaseMutex();
                        }
                    }
                }
            }
            catch (Exception )
            {
            }
        }
        #endregion Public methods

        /// <summary>
        /// Settings for each streaming server
        /// </summary>
        private List<StreamingServerEncoderAlerts> _settings = new List<StreamingServerEncoderAlerts>();
        /// <summary>
        /// Settings that are used in the application
        /// </summary>
        public List<StreamingServerEncoderAlerts> Settings
        {
            // Returns the live list; Load, Save and SaveServer work on whatever list was last
            // assigned here, and Load clears it in place.
            get { return _settings; }
            set { _settings = value; }
        }
    }

    /// <summary>
    /// Used to sort the streaming server Alert configurations
    /// </summary>
    public class StreamingServerEncoderAlertsComparer : IComparer<StreamingServerEncoderAlerts>
    {
        /// <summary>
        /// Orders servers by Name with string.CompareTo, which uses the current culture's
        /// comparison; Save and SaveServer sort with it before writing.
        /// </summary>
        int IComparer<StreamingServerEncoderAlerts>.Compare(StreamingServerEncoderAlerts x, StreamingServerEncoderAlerts y)
        {
            return x.Name.CompareTo(y.Name);
        }
    }
    /// <summary>
    /// Used to sort the encoder alert configuration lists
    /// </summary>
    public class AlertEncoderSettingComparer : IComparer<EncoderAlertSettings>
    {
        int IComparer<EncoderAlertSettings>.Compare(EncoderAlertSettings x, EncoderAlertSettings y)
        {
            // Same name ordering for the encoders within one server, applied before they are
            // written.
            return x.Name.CompareTo(y.Name);
        }
    }
}
