using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Reflection;
using System.Text;

using V264Player.SocketTunnels;
using V264Player.Controls;
namespace V264Player
{
	/// <summary>
	/// Represents configuration information that serves as the local settings for the player
	/// </summary>
	[Serializable]
	public class LocalUserSettings
	{
		/// <summary>
		/// Raise this whenever the saved event settings stop matching the current event types; any
		/// file with a lower version has its EventSettings rebuilt on load.
		/// </summary>
		private const int SETTINGS_FILE_VERSION = 1;

		/// <summary>
		/// Stays empty if the constructor fails, and every file operation then goes through an
		/// empty path.
		/// </summary>
		private string _pathToSettings = "";
		private List<ServerSetting> _serverSettings = new List<ServerSetting>();

		/// <summary>
		/// Gets or sets the list of settings related to the connected servers
		/// </summary>
		public List<ServerSetting> ServerSettings
		{
			get { return _serverSettings; }
			set { _serverSettings = value; }
		}

		#region Init
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalUserSettings"/> class
		/// </summary>
		/// <remarks>
		///	Sets the path to the configuration file
		/// </remarks> 
		public LocalUserSettings()
		{
			// Any failure while finding or preparing the settings folder is ignored, so
			// construction never throws.
			try
			{
				string dataFolderPath = Globals.ApplicationDataFolder;
				if (!Directory.Exists(dataFolderPath))
					Directory.CreateDirectory(dataFolderPath);

				// The settings file always lives in Globals.ApplicationDataFolder under the fixed
				// name LocalSettings.ls.
				_pathToSettings = Path.Combine(dataFolderPath, "LocalSettings.ls");
				// When there is no settings file yet, one is looked for under the roaming AppData
				// folder, named by the assembly company and assembly name, and copied across once.
				if (File.Exists(_pathToSettings) == false)
				{
					Assembly assembly = Assembly.GetExecutingAssembly();
					AssemblyCompanyAttribute company = Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute)) as AssemblyCompanyAttribute;
					AssemblyName assemblyName = assembly.GetName();
					// If the assembly has no AssemblyCompanyAttribute, company is null here and
					// the outer catch ends the lookup.
					string path2V264Player = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), company.Company), assemblyName.Name), "LocalSettings.ls");
					if (File.Exists(path2V264Player))
					{
						try
						{
							// A failed copy is ignored; Load then finds no file and falls back to
							// the defaults.
							File.Copy(path2V264Player, _pathToSettings);
						}
						catch
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion Init

		#region File Handling
		/// <summary>
		/// Called only after a successful Load, so the .BAK copy holds the last file that
		/// deserialized.
		/// </summary>
		private void DoBackupOfConfiguration()
		{
			string backupSettingsPath = string.Format("{0}.BAK", _pathToSettings);
			try
			{
				// Overwrite is true so each successful load replaces the previous backup; copy
				// failures are ignored.
				File.Copy(_pathToSettings, backupSettingsPath, true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Merges the newly serialized document into the one already on disk, one top-level element
		/// at a time. Elements found only in the old file are kept, which preserves values this
		/// version does not write, and a new element replaces the old one with the same name
		/// completely.
		/// </summary>
		private void CopyNewSettingsIntoOldFile(XmlDocument xmlDocNew, XmlDocument xmlDocOld)
		{
			if (xmlDocNew == null || xmlDocOld == null)
			{
				return;
			}

			// root
			XmlElement root = xmlDocNew.DocumentElement;
			// If either root is not LocalUserSettings the merge does nothing, and Save then
			// rewrites the old document unchanged.
			if (root.Name != "LocalUserSettings")
			{
				return;
			}

			XmlElement rootOld = xmlDocOld.DocumentElement;
			if (rootOld.Name != "LocalUserSettings")
			{
				return;
			}

			// For Each Element
			foreach (object o in root.ChildNodes)
			{
				XmlElement element = o as XmlElement;
				if (element != null)
				{
					bool foundOldSettingsMatch = false;
					foreach (object o2 in rootOld.ChildNodes)
					{
						XmlElement oldElement = o2 as XmlElement;
						if (oldElement != null)
						{
							// Only the first old element with a matching name is updated; a second
							// element with the same name stays as it is.
							if (oldElement.Name == element.Name)
							{
								oldElement.InnerXml = element.InnerXml;
								foundOldSettingsMatch = true;
								break;
							}
						}
					}

					if (!foundOldSettingsMatch)
					{
						// An element missing from the old file is added at the end of the root.
						// Attributes are not copied, because only InnerXml is transferred.
						XmlElement newChildElementNode	= xmlDocOld.CreateElement(element.Name);
						newChildElementNode.InnerXml	= element.InnerXml;
						rootOld.AppendChild(newChildElementNode);
					}
				}
			}
		}

		/// <summary>
		/// Saves the configuration file.  If the file does not exist it will be created
		/// </summary>
		public bool Save()
		{
			// Every failure, including a malformed existing file, gives false; a corrupt file
			// therefore blocks saving until it is replaced.
			try
			{
				// Serialize
				using (StringWriter sw = new StringWriter())
				{
					// Serialize Current Settings to XmlString
					XmlSerializer xSerializer = new XmlSerializer(GetType());
					xSerializer.Serialize(sw, this);
					string newSettingsXml = sw.ToString();

					// When a file exists it is merged rather than overwritten, so elements this
					// build does not write are kept.
					if (File.Exists(_pathToSettings))
					{
						// load current settings xml
						string oldSettingsXml = File.ReadAllText(_pathToSettings);

						// instantiate oldxmlDoc and load oldSettingsXml
						XmlDocument xmlDocOld = new XmlDocument();
						xmlDocOld.LoadXml(oldSettingsXml);

						// instantiate newxmlDoc and load newSettingsXml
						XmlDocument xmlDocNew = new XmlDocument();
						xmlDocNew.LoadXml(newSettingsXml);

						CopyNewSettingsIntoOldFile(xmlDocNew, xmlDocOld);

						// The merged document is written as UTF-8, while a brand-new file is
						// written with File.WriteAllText's default encoding.
						using (TextWriter textWriter = new StreamWriter(_pathToSettings, false, Encoding.UTF8))
						{
							xmlDocOld.Save(textWriter);
						}
					}
					else
					{
						File.WriteAllText(_pathToSettings, newSettingsXml);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		 
		/// <summary>
		/// Loads the configuration file
		/// </summary>
		public bool Load()
		{
			try
			{
				if (File.Exists(_pathToSettings))
				{
					// Deserializes into a temporary instance and copies values across, because
					// XmlSerializer cannot fill the current object. A property left out of this
					// list is never loaded.
					string xml = File.ReadAllText(_pathToSettings);

					XmlSerializer xSerializer = new XmlSerializer(GetType());
					TextReader reader = new StringReader(xml);
					LocalUserSettings lus = (LocalUserSettings)xSerializer.Deserialize(reader);

					ServerSettings							= lus.ServerSettings;
					HasUpgradedSettings						= lus.HasUpgradedSettings;
					Alarms_HighlightVideoOnAlert			= lus.Alarms_HighlightVideoOnAlert;
					Alarms_AlarmsLatchStreamNode			= lus.Alarms_AlarmsLatchStreamNode;
					AutoLogin								= lus.AutoLogin;
					AverageFileSizeLowerPercentage			= lus.AverageFileSizeLowerPercentage;
					AverageFileSizeUpperPercentage			= lus.AverageFileSizeUpperPercentage;
					BasicPTZControl							= lus.BasicPTZControl;
					ConnectionProfiles						= lus.ConnectionProfiles;
					DarkTheme								= lus.DarkTheme;
					DebugShowLocalTime						= lus.DebugShowLocalTime;
					DecryptDownloadedFiles					= lus.DecryptDownloadedFiles;
					DeleteEncryptedOnDecrypt				= lus.DeleteEncryptedOnDecrypt;
					DeleteStitchedFiles						= lus.DeleteStitchedFiles;
					DisplayMode								= lus.DisplayMode;
					FileSizeLargeColor						= lus.FileSizeLargeColor;
					FileSizeMediumColor						= lus.FileSizeMediumColor;
					FileSizeSmallColor						= lus.FileSizeSmallColor;
					FormLocation							= lus.FormLocation;
					FormPlaybackLocation					= lus.FormPlaybackLocation;
					FormPlaybackSize						= lus.FormPlaybackSize;
					FormPlaybackWindowState					= lus.FormPlaybackWindowState;
					FormSize								= lus.FormSize;
					FormWindowState							= lus.FormWindowState;
					HighlightFileSizes						= lus.HighlightFileSizes;
					HorizontalSplitterPos					= lus.HorizontalSplitterPos;
					InitialLatencyWarning					= lus.InitialLatencyWarning;
					JoystickDeadZonePercent					= lus.JoystickDeadZonePercent;
					JoystickInterval						= lus.JoystickInterval;
					JoystickReverseZoom						= lus.JoystickReverseZoom;
					JoystickSpeedPercent					= lus.JoystickSpeedPercent;
					JoystickUse								= lus.JoystickUse;
					MajorLatencyWarning						= lus.MajorLatencyWarning;
					MapServer								= lus.MapServer;
					MapSystem								= lus.MapSystem;
					MaxSocketTunnelKilobitsPerSecond		= lus.MaxSocketTunnelKilobitsPerSecond;
					PlaybackJumpBackPeriodSeconds			= lus.PlaybackJumpBackPeriodSeconds;
					PlaybackJumpForwardPeriodSeconds		= lus.PlaybackJumpForwardPeriodSeconds;
					PlaybackMuted							= lus.PlaybackMuted;
					PlaybackVolume							= lus.PlaybackVolume;
					RememberOpenedStreams					= lus.RememberOpenedStreams;
					SaveLocation							= lus.SaveLocation;
					SelectedConnectionProfile				= lus.SelectedConnectionProfile;
					SnapshotOverwrite						= lus.SnapshotOverwrite;
					SocketTunnelConnectionProfiles			= lus.SocketTunnelConnectionProfiles;
					SocketTunnelGenericCommand				= lus.SocketTunnelGenericCommand;
					SocketTunnelSaveUserPassordForSSH		= lus.SocketTunnelSaveUserPassordForSSH;
					SocketTunnelSSHCommand					= lus.SocketTunnelSSHCommand;
					SocketTunnnelSSHMode = lus.SocketTunnnelSSHMode;
					VerticalSplitterPos = lus.VerticalSplitterPos;
					SoftwareDecodeFPS = lus.SoftwareDecodeFPS;
					ShowLabels = lus.ShowLabels;
					ShowAllEventsForEncoderStreams = lus.ShowAllEventsForEncoderStreams;
					MapShowAllEncoderStreams = lus.MapShowAllEncoderStreams;
					// EventSettings is replaced by the loaded list, so an empty list or an older
					// version number both trigger the rebuild below.
					EventSettings = lus.EventSettings;
					SettingsFileVersion = lus.SettingsFileVersion;
					// Example: a file without a SettingsFileVersion element keeps the initializer
					// value -1; -1 is less than 1, so its events are reset and the file is saved
					// again.
					if (EventSettings.Count == 0 || SettingsFileVersion < SETTINGS_FILE_VERSION)
					{
						// At some point VideoEventType were changed and will cause an Index Out of Range exception.
						// The following two lines corrects this by updating the Events list when an index out of range exception will occur.
						SettingsFileVersion = SETTINGS_FILE_VERSION;
						EventsSettings eventsSettings = new EventsSettings();
						eventsSettings.Reset();
						EventSettings = eventsSettings.Settings;
						// Save runs before UseDebugInfo is copied, so the file written here holds
						// this object's default UseDebugInfo, and the merge overwrites the stored
						// value.
						Save();
					}
					UseDebugInfo = lus.UseDebugInfo;

					// The backup is taken after the possible save above, so it holds the upgraded
					// file.
					DoBackupOfConfiguration();
					return true;
				}
				else
				{
					// At some point VideoEventType were changed and will cause an Index Out of Range exception.
					// The following two lines corrects this by updating the Events list when an index out of range exception will occur.
					if (EventSettings.Count == 0 || SettingsFileVersion < SETTINGS_FILE_VERSION)
					{
						// With no file, the defaults are brought up to date in memory only;
						// nothing is written until Save is called.
						SettingsFileVersion = SETTINGS_FILE_VERSION;
						EventsSettings eventsSettings = new EventsSettings();
						eventsSettings.Reset();
						EventSettings = eventsSettings.Settings;
					}
				}
				// false means no file was found; the in-memory settings are then the defaults.
				return false;
			}
			catch (Exception ex)
			{
				// Only the inner exception is passed on, so an error without an inner exception
				// reaches callers with no cause attached.
				throw new System.Configuration.ConfigurationException("Configuration load", ex.InnerException, _pathToSettings, 0);
			}
		}
		#endregion File Handling

		#region Properties

		/// <summary>
		/// Gets or sets the settings file version
		/// </summary>
		public int SettingsFileVersion { get; set; } = -1;
		/// <summary>
		/// Gets or sets the value that indicates whether to highlight viewers when alerts are triggered
		/// </summary>
		public bool Alarms_HighlightVideoOnAlert { get; set; } = true;
		/// <summary>
		/// Gets or sets the the value that indicates whether to latch alarms in the stream tree
		/// </summary>
		public bool Alarms_AlarmsLatchStreamNode { get; set; } = true;
		/// <summary>
		/// Gets or sets lower threshold percentage for coloring file sizes
		/// </summary>
		public int AverageFileSizeLowerPercentage { get; set; } = 50;
		/// <summary>
		/// Gets or sets upper threshold percentage for coloring file sizes
		/// </summary>
		public int AverageFileSizeUpperPercentage { get; set; } = 120;
		/// <summary>
		/// Gets or sets the value that indicates whether to auto-login the last server
		/// </summary>
		public bool AutoLogin { get; set; } = false;
		/// <summary>
		/// Gets or sets the value that indicates whether basic PTZ controls are used
		/// </summary>
		public bool BasicPTZControl { get; set; } = false;
		/// <summary>
		/// Gets or sets the connection profiles
		/// </summary>
		public ConnectionProfiles ConnectionProfiles { get; set; } = new ConnectionProfiles();
		/// <summary>
		/// Gets or sets the dark theme value
		/// </summary>
		public bool DarkTheme { get; set; } = true;
		/// <summary>
		/// Gets or sets a value indicating whether to show local time for debugging
		/// </summary>
		public bool DebugShowLocalTime { get; set; } = false;
		/// <summary>
		/// Gets or sets a value indicating whether to decrypt downloaded files
		/// </summary>
		public bool DecryptDownloadedFiles { get; set; } = true;
		/// <summary>
		/// Gets or sets a value indicating whether to delete encrypted files after decrypting
		/// </summary>
		public bool DeleteEncryptedOnDecrypt { get; set; } = true;
		/// <summary>
		/// Gets or sets a value indicating whether to delete stitched files
		/// </summary>
		public bool DeleteStitchedFiles { get; set; } = true;
		/// <summary>
		/// Gets or sets the display mode for displaying camera output
		/// </summary>
		public DisplayMode DisplayMode { get; set; } = DisplayMode.Grid3x3;
		/// <summary>
		/// Color cannot be written as XML directly, so each color is kept in an ignored property
		/// and stored through a string property under the element name.
		/// </summary>
		[XmlIgnore]
		public Color FileSizeLargeColor { get; set; } = Color.FromArgb(255, 128, 128);
		[XmlElement("FileSizeLargeColor")]
		public string XmlFileSizeLargeColor
		{
			get { return Globals.SerializeColor(FileSizeLargeColor); }
			// If the stored text cannot be read, the color falls back to the same value as the
			// property initializer.
			set { FileSizeLargeColor = Globals.DeserializeColor(value, Color.FromArgb(255, 128, 128)); }
		}
		[XmlIgnore]
		public Color FileSizeMediumColor { get; set; } = Color.FromArgb(128, 255, 128);
		[XmlElement("FileSizeMediumColor")]
		public string XmlFileSizeMediumColor
		{
			get { return Globals.SerializeColor(FileSizeMediumColor); }
			set { FileSizeMediumColor = Globals.DeserializeColor(value, Color.FromArgb(128, 255, 128)); }
		}
		[XmlIgnore]
		public Color FileSizeSmallColor { get; set; } = Color.White;
		[XmlElement("FileSizeSmallColor")]
		public string XmlFileSizeSmallColor
		{
			get { return Globals.SerializeColor(FileSizeSmallColor); }
			set { FileSizeSmallColor = Globals.DeserializeColor(value, Color.White); }
		}
		/// <summary>
		/// Gets or sets the main form location
		/// </summary>
		public Point FormLocation { get; set; } = new Point(0, 0);
		/// <summary>
		/// Gets or sets the playback form state
		/// </summary>
		public FormWindowState FormPlaybackWindowState { get; set; }
		/// <summary>
		/// Gets or sets the playback form location
		/// </summary>
		public Point FormPlaybackLocation { get; set; } = new Point(0, 0);
		/// <summary>
		/// Gets or sets the playback form size
		/// </summary>
		public Size FormPlaybackSize { get; set; } = new Size(0, 0);
		/// <summary>
		/// Gets or sets the main form size
		/// </summary>
		public Size FormSize { get; set; } = new Size(0, 0);
		/// <summary>
		/// Gets or sets the state of the form
		/// </summary>
		public FormWindowState FormWindowState { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether to highlight file sizes when viewing playback data
		/// </summary>
		public bool HighlightFileSizes { get; set; }
		/// <summary>
		/// Gets or sets the horizontal splitter position
		/// </summary>
		public int HorizontalSplitterPos { get; set; }
		/// <summary>
		/// Gets or sets the initial latency warning time, in milliseconds
		/// </summary>
		public int InitialLatencyWarning { get; set; } = 500;
		/// <summary>
		/// Gets or sets the joystick dead zone
		/// </summary>
		public int JoystickDeadZonePercent { get; set; } = 20;
		/// <summary>
		/// Gets or sets the joystick interval
		/// </summary>
		public int JoystickInterval { get; set; } = 1000;
		/// <summary>
		/// Gets or sets the value that indicates whether to reverse zoom direction
		/// </summary>
		public bool JoystickReverseZoom { get; set; }
		/// <summary>
		/// Gets or sets the joystick speed
		/// </summary>
		public int JoystickSpeedPercent { get; set; } = 75;
		/// <summary>
		/// Gets or sets the value that indicates whether to use a joystick
		/// </summary>
		public bool JoystickUse { get; set; } = true;
		/// <summary>
		/// Gets or sets the time, in milliseconds, before the system gives a warning
		/// </summary>
		public int MajorLatencyWarning { get; set; } = 3000;
		/// <summary>
		/// Gets or sets the server address for loading map
		/// </summary>
		public string MapServer { get; set; } = "";
		/// <summary>
		/// Gets or sets the map server origin
		/// </summary>
		public string MapSystem { get; set; } = "openstreetmap";
		/// <summary>
		/// Gets or sets the max socket tunnel bit rate
		/// </summary>
		public int MaxSocketTunnelKilobitsPerSecond { get; set; } = 300;
		/// <summary>
		/// Gets or sets the playback jump back period
		/// </summary>
		public uint PlaybackJumpBackPeriodSeconds { get; set; } = 10;
		/// <summary>
		/// Gets or sets the playback jump-forward period
		/// </summary>
		public uint PlaybackJumpForwardPeriodSeconds { get; set; } = 30;
		/// <summary>
		/// Gets or sets the value that indicates whether playback sound is muted
		/// </summary>
		public bool PlaybackMuted { get; set; }
		/// <summary>
		/// Gets or sets the playback volume
		/// </summary>
		public int PlaybackVolume { get; set; } = 50;
		/// <summary>
		/// Gets or sets the value that indicates whether to remember opened streams
		/// </summary>
		public bool RememberOpenedStreams { get; set; } = true;
		/// <summary>
		/// Gets or sets the location for saving files
		/// </summary>
		public string SaveLocation { get; set; } = "";
		/// <summary>
		/// Gets or sets the last connection profile used
		/// </summary>
		public int SelectedConnectionProfile { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether to overwrite existing snapshot files
		/// </summary>
		public bool SnapshotOverwrite { get; set; }
		/// <summary>
		/// Gets or sets the socket tunnel connection profiles
		/// </summary>
		public SocketTunnelConnectionProfiles SocketTunnelConnectionProfiles { get; set; } = new SocketTunnelConnectionProfiles();
		/// <summary>
		/// Gets or sets the user-defined socket tunnel command
		/// </summary>
		public string SocketTunnelGenericCommand { get; set; } = "";
		/// <summary>
		/// Gets or sets a value indicating whether to save the user password for SSH
		/// </summary>
		public bool SocketTunnelSaveUserPassordForSSH { get; set; } = true;
		/// <summary>
		/// Gets or sets the socket tunnel SSH command
		/// </summary>
		public string SocketTunnelSSHCommand { get; set; } = "";
		/// <summary>
		/// Gets or sets the value that indicates whether to SSH mode is enabled
		/// </summary>
		public bool SocketTunnnelSSHMode { get; set; }
		/// <summary>
		/// Gets or sets the vertical splitter position
		/// </summary>
		public int VerticalSplitterPos { get; set; }
		/// <summary>
		/// Gets or sets the maximum FPS for software decode
		/// </summary>
		public int SoftwareDecodeFPS { get; set; } = 15;
		/// <summary>
		/// Gets or sets a value indicating whether to show labels
		/// </summary>
		public bool ShowLabels { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether all events for encoder streams are shown
		/// </summary>
		public bool ShowAllEventsForEncoderStreams { get; set; } = true;
		/// <summary>
		/// Gets or sets a value indicating whether to show all encoder streams in the map
		/// </summary>
		public bool MapShowAllEncoderStreams { get; set; } = true;
		/// <summary>
		/// Gets/sets the settings for events the user wants to receive
		/// </summary>
		public BindingList<EventSetting> EventSettings { get; set; } = new BindingList<EventSetting>();
		/// <summary>
		/// Loaded from and saved to the file like the other settings; nothing here sets it to true.
		/// </summary>
		public bool HasUpgradedSettings { get; set; } = false;

		/// <summary>
		/// Gets/sets a value indicating whether to show debug information
		/// </summary>
		public bool UseDebugInfo { get; set; } = false;
		#endregion Properties
	}
}
