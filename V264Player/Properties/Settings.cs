namespace V264Player.Properties
{
    using System.ComponentModel;
    using System.Configuration;
    using V264Player;
    using V264Player.Controls;
    using V264Player.SocketTunnels;

    /// <summary>
    /// Class for granularly managing items to store in the settings repository
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.3.0.0")]
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        #region Definitions
        /// <summary>
        /// The single instance of this <see cref="Settings"></see> class
        /// </summary>
        private static Properties.Settings defaultInstance = ((Properties.Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Properties.Settings())));
        #endregion
        #region Properties

        /// <summary>
        /// The single instance of this <see cref="Settings"></see> class
        /// </summary>
        public static Properties.Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Gets/sets whether to upgrade the application settings
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool UpgradeSettings
        {
            get
            {
                return (bool)this["UpgradeSettings"];
            }
            set
            {
                this["UpgradeSettings"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the form size
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("0, 0")]
        public System.Drawing.Size FormSize
        {
            get
            {
                return ((System.Drawing.Size)(this["FormSize"]));
            }
            set
            {
                this["FormSize"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the form location
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("0, 0")]
        public System.Drawing.Point FormLocation
        {
            get
            {
                return ((System.Drawing.Point)(this["FormLocation"]));
            }
            set
            {
                this["FormLocation"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the form window state
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("Normal")]
        public System.Windows.Forms.FormWindowState FormWindowState
        {
            get
            {
                return ((System.Windows.Forms.FormWindowState)(this["FormWindowState"]));
            }
            set
            {
                this["FormWindowState"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the horizontal splitter position
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("0")]
        public int HorizontalSplitterPos
        {
            get
            {
                return ((int)(this["HorizontalSplitterPos"]));
            }
            set
            {
                this["HorizontalSplitterPos"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the main form display mode
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("GridNine")]
        public DisplayMode DisplayMode
        {
            get
            {
                return ((DisplayMode)(this["DisplayMode"]));
            }
            set
            {
                this["DisplayMode"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the saved connection profiles for V264 connections
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode()]
        public global::V264Player.ConnectionProfiles ConnectionProfiles
        {
            get
            {
                return ((global::V264Player.ConnectionProfiles)(this["ConnectionProfiles"]));
            }
            set
            {
                this["ConnectionProfiles"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the selected/last connection profile
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("0")]
        public int SelectedConnectionProfile
        {
            get
            {
                return ((int)(this["SelectedConnectionProfile"]));
            }
            set
            {
                this["SelectedConnectionProfile"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the threshold used to warn about how many files would be downloaded at the same time from the non-UDP stream sets under a multi-select
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("400")]
        public int LargeFileCountWarning
        {
            get
            {
                return ((int)(this["LargeFileCountWarning"]));
            }
        }

        /// <summary>
        /// Gets/sets the vertical splitter position
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("0")]
        public int VerticalSplitterPos
        {
            get
            {
                return ((int)(this["VerticalSplitterPos"]));
            }
            set
            {
                this["VerticalSplitterPos"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the threshold to open a file from a stream via non-UDP that would cause opening VLC instead (in seconds)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("8")]
        public int StreamConnectionThreshold
        {
            get
            {
                return ((int)(this["StreamConnectionThreshold"]));
            }
        }

        /// <summary>
        /// Gets/sets the map system used
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("openstreetmap")]
        public string MapSystem
        {
            get
            {
                return ((string)(this["MapSystem"]));
            }
            set
            {
                this["MapSystem"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to use basic or extended PTZ controls
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool BasicPTZControl
        {
            get
            {
                return ((bool)(this["BasicPTZControl"]));
            }
            set
            {
                this["BasicPTZControl"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the save location
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("")]
        public string SaveLocation
        {
            get
            {
                return ((string)(this["SaveLocation"]));
            }
            set
            {
                this["SaveLocation"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to overwrite snapshots if the target already exists
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool SnapshotOverwrite
        {
            get
            {
                return ((bool)(this["SnapshotOverwrite"]));
            }
            set
            {
                this["SnapshotOverwrite"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to automatically log into streams we know the login for and have the "Remember Me" flag set
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool AutoLogin
        {
            get
            {
                return ((bool)(this["AutoLogin"]));
            }
            set
            {
                this["AutoLogin"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to highlight rows in the file list that are considered average for file size
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool HighlightFileSizes
        {
            get
            {
                return ((bool)(this["HighlightFileSizes"]));
            }
            set
            {
                this["HighlightFileSizes"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the file list background color when the file size is considered small
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("White")]
        public System.Drawing.Color FileSizeSmallColor
        {
            get
            {
                return ((System.Drawing.Color)(this["FileSizeSmallColor"]));
            }
            set
            {
                this["FileSizeSmallColor"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the file list background color when the file size is considered average
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("128, 255, 128")]
        public System.Drawing.Color FileSizeMediumColor
        {
            get
            {
                return ((System.Drawing.Color)(this["FileSizeMediumColor"]));
            }
            set
            {
                this["FileSizeMediumColor"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the file list background color when the file size is considered large
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("255, 128, 128")]
        public System.Drawing.Color FileSizeLargeColor
        {
            get
            {
                return ((System.Drawing.Color)(this["FileSizeLargeColor"]));
            }
            set
            {
                this["FileSizeLargeColor"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the joystick dead zone percentage
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("20")]
        public int JoystickDeadZonePercent
        {
            get
            {
                return ((int)(this["JoystickDeadZonePercent"]));
            }
            set
            {
                this["JoystickDeadZonePercent"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the joystick default speed percentage
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("75")]
        public int JoystickSpeedPercent
        {
            get
            {
                return ((int)(this["JoystickSpeedPercent"]));
            }
            set
            {
                this["JoystickSpeedPercent"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to reverse how the z-axis (usually from twisting the joystick handle) works for zooming
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool JoystickReverseZoom
        {
            get
            {
                return ((bool)(this["JoystickReverseZoom"]));
            }
            set
            {
                this["JoystickReverseZoom"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether joystick support is enabled
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool JoystickUse
        {
            get
            {
                return ((bool)(this["JoystickUse"]));
            }
            set
            {
                this["JoystickUse"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the polling interval for joystick input
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("1000")]
        public int JoystickInterval
        {
            get
            {
                return ((int)(this["JoystickInterval"]));
            }
            set
            {
                this["JoystickInterval"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the form text
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("")]
        public string FormText
        {
            get
            {
                return ((string)(this["FormText"]));
            }
        }

        /// <summary>
        /// Gets/sets the max Kb/s allowed on a single socket tunnel (0 to disable)
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("300")]
        public int MaxSocketTunnelKilobitsPerSecond
        {
            get
            {
                return ((int)(this["MaxSocketTunnelKilobitsPerSecond"]));
            }
            set
            {
                this["MaxSocketTunnelKilobitsPerSecond"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the socket tunnel timeout period in minutes
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("60")]
        public int SocketTunnelDataTimeoutPeriodInMinutes
        {
            get
            {
                return ((int)(this["SocketTunnelDataTimeoutPeriodInMinutes"]));
            }
        }

        /// <summary>
        /// Gets/sets the socket tunnel generic login timeout period in minutes
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("5")]
        public int SocketTunnelGenericTimeoutInMinutes
        {
            get
            {
                return ((int)(this["SocketTunnelGenericTimeoutInMinutes"]));
            }
        }

        /// <summary>
        /// Gets/sets the socket tunnel SSH login timeout period in minutes
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("15")]
        public int SocketTunnelSSHTimeoutInMinutes
        {
            get
            {
                return ((int)(this["SocketTunnelSSHTimeoutInMinutes"]));
            }
        }

        /// <summary>
        /// Gets/sets the socket tunnel web browser timeout period in minutes
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("30")]
        public int SocketTunnelBrowserTimeoutInMinutes
        {
            get
            {
                return ((int)(this["SocketTunnelBrowserTimeoutInMinutes"]));
            }
        }

        /// <summary>
        /// Gets/sets the form playback size
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("0, 0")]
        public System.Drawing.Size FormPlaybackSize
        {
            get
            {
                return ((System.Drawing.Size)(this["FormPlaybackSize"]));
            }
            set
            {
                this["FormPlaybackSize"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the form playback location
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("0, 0")]
        public System.Drawing.Point FormPlaybackLocation
        {
            get
            {
                return ((System.Drawing.Point)(this["FormPlaybackLocation"]));
            }
            set
            {
                this["FormPlaybackLocation"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the form playback window state
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("Normal")]
        public System.Windows.Forms.FormWindowState FormPlaybackWindowState
        {
            get
            {
                return ((System.Windows.Forms.FormWindowState)(this["FormPlaybackWindowState"]));
            }
            set
            {
                this["FormPlaybackWindowState"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to automatically decrypt downloaded files
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool DecryptDownloadedFiles
        {
            get
            {
                return ((bool)(this["DecryptDownloadedFiles"]));
            }
            set
            {
                this["DecryptDownloadedFiles"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to delete the encrypted version of files after decrypting them
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool DeleteEncryptedOnDecrypt
        {
            get
            {
                return ((bool)(this["DeleteEncryptedOnDecrypt"]));
            }
            set
            {
                this["DeleteEncryptedOnDecrypt"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to delete locally stitched files after finishing stitching them
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool DeleteStitchedFiles
        {
            get
            {
                return ((bool)(this["DeleteStitchedFiles"]));
            }
            set
            {
                this["DeleteStitchedFiles"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to highlight the video player when an alarm is recieved from the selected stream
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool Alarms_HighlightVideoOnAlert
        {
            get
            {
                return ((bool)(this["Alarms_HighlightVideoOnAlert"]));
            }
            set
            {
                this["Alarms_HighlightVideoOnAlert"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the amount of time to jump back when using playback controls.  
        /// 0 will jump to the very beginning.  
        /// Positive value indicates this many seconds.  
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("10")]
        public uint PlaybackJumpBackPeriodSeconds
        {
            get
            {
                return ((uint)(this["PlaybackJumpBackPeriodSeconds"]));
            }
            set
            {
                this["PlaybackJumpBackPeriodSeconds"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the amount of time to jump forward when using playback controls.  
        /// 0 will jump to the very end.  
        /// Positive value indicates this many seconds.  
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("30")]
        public uint PlaybackJumpForwardPeriodSeconds
        {
            get
            {
                return ((uint)(this["PlaybackJumpForwardPeriodSeconds"]));
            }
            set
            {
                this["PlaybackJumpForwardPeriodSeconds"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the playback player volume as a percentage
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("50")]
        public int PlaybackVolume
        {
            get
            {
                return ((int)(this["PlaybackVolume"]));
            }
            set
            {
                this["PlaybackVolume"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to mute the playback player
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool PlaybackMuted
        {
            get
            {
                return ((bool)(this["PlaybackMuted"]));
            }
            set
            {
                this["PlaybackMuted"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the map server for OpenStreetMap used in the PTZ control
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("")]
        public string MapServer
        {
            get
            {
                return ((string)(this["MapServer"]));
            }
            set
            {
                this["MapServer"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to remember the opened streams between session launchs
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool RememberOpenedStreams
        {
            get
            {
                return ((bool)(this["RememberOpenedStreams"]));
            }
            set
            {
                this["RememberOpenedStreams"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the amount of latency to start warning about when using varying levels of red
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("500")]
        public int InitialLatencyWarning
        {
            get
            {
                return ((int)(this["InitialLatencyWarning"]));
            }
            set
            {
                this["InitialLatencyWarning"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the amount of latency to start warning about with full red
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("3000")]
        public int MajorLatencyWarning
        {
            get
            {
                return ((int)(this["MajorLatencyWarning"]));
            }
            set
            {
                this["MajorLatencyWarning"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to use local times for pre-recorded playback
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool DebugShowLocalTime
        {
            get
            {
                return ((bool)(this["DebugShowLocalTime"]));
            }
            set
            {
                this["DebugShowLocalTime"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether to use a dark mode for all of the UI
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool DarkTheme
        {
            get
            {
                return ((bool)(this["DarkTheme"]));
            }
            set
            {
                this["DarkTheme"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the lower percentage of the average file size used to indicate a file is smaller than the average size
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("50")]
        public int AverageFileSizeLowerPercentage
        {
            get
            {
                return ((int)(this["AverageFileSizeLowerPercentage"]));
            }
            set
            {
                this["AverageFileSizeLowerPercentage"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the upper percentage of the average file size used to indicate a file is larger than the average size
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("120")]
        public int AverageFileSizeUpperPercentage
        {
            get
            {
                return ((int)(this["AverageFileSizeUpperPercentage"]));
            }
            set
            {
                this["AverageFileSizeUpperPercentage"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the saved connection profiles for socket tunnel connections
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode()]
        public global::V264Player.SocketTunnels.SocketTunnelConnectionProfiles SocketTunnelConnectionProfiles
        {
            get
            {
                return ((global::V264Player.SocketTunnels.SocketTunnelConnectionProfiles)(this["SocketTunnelConnectionProfiles"]));
            }
            set
            {
                this["SocketTunnelConnectionProfiles"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the pattern used to launch an SSH instance for socket tunneling
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("")]
        public string SocketTunnelSSHCommand
        {
            get
            {
                return ((string)(this["SocketTunnelSSHCommand"]));
            }
            set
            {
                this["SocketTunnelSSHCommand"] = value;
            }
        }

        /// <summary>
        /// Gets/sets where we are allowed to store the password for the SSH-based tunnel on disk in plain text (unencrypted)
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("True")]
        public bool SocketTunnelSaveUserPassordForSSH
        {
            get
            {
                return ((bool)(this["SocketTunnelSaveUserPassordForSSH"]));
            }
            set
            {
                this["SocketTunnelSaveUserPassordForSSH"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether the plugin should use the transient SSH mode (TCP CONNECT) to have a more secure/private connection per launch
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("False")]
        public bool SocketTunnnelSSHMode
        {
            get
            {
                return ((bool)(this["SocketTunnnelSSHMode"]));
            }
            set
            {
                this["SocketTunnnelSSHMode"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the pattern used to launch an external program that is based on a local socket for socket tunneling
        /// </summary>
        [global::System.Configuration.UserScopedSetting(), global::System.Diagnostics.DebuggerNonUserCode(), global::System.Configuration.DefaultSettingValue("")]
        public string SocketTunnelGenericCommand
        {
            get
            {
                return ((string)(this["SocketTunnelGenericCommand"]));
            }
            set
            {
                this["SocketTunnelGenericCommand"] = value;
            }
        }
        #endregion

        #region Constructor
        public Settings()
        {
        }
        #endregion

        #region Event Processing
        #region SettingChangingEventHandler(object,SettingChangingEventArgs)
        /// <summary>
        /// Processes the SettingChanging event of the settings class
        /// </summary>
        /// <param name="sender">The settings class instance raising the event</param>
        /// <param name="e">The event arguments for the SettingChanging event</param>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e)
        {
        }
        #endregion

        #region SettingsSavingEventHandler(object,CancelEventArgs)
        /// <summary>
        /// Processes the SettingsSaving event of the settings class
        /// </summary>
        /// <param name="sender">The settings class instance raising the event</param>
        /// <param name="e">The event arguments for the SettingsSaving event</param>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Processes/overrides the save method to ensure we use global ownership of the mutex lock on disk for access
        /// </summary>
        public override void Save()
        {
            try
            {
                // Use mutex ownership to write to shared variables
                bool mutex_owned;
                using (var mutex = new System.Threading.Mutex(false, string.Format("Global\\SETTINGS{0}", V264Player.Globals.AssemblyGuid), out mutex_owned))
                {
                    if (!(mutex.WaitOne()))
                        return;

                    try
                    {
                        base.Save();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
