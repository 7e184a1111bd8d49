using System;
using System.Collections.Generic;
using System.Windows.Forms;
using V264Player.Controls;

namespace V264Player
{
	/// <summary>
	/// Contains info about a server for LocalConfiguration
	/// </summary>
	[Serializable]
	public class ServerSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ServerSetting"/> class
		/// </summary>
		public ServerSetting()
		{
			// Empty strings rather than null keep the Host and User elements present in the XML
			// and safe to compare after loading.
			Host = "";
			User = "";
			// A port of 0 here means the port has not been set yet.
			Port = 0;
			// Each server owns its own main screen layout, additional windows and maps, so these
			// start as fresh empty objects.
			MainScreen = new MainScreenSettings();
			AdditionalScreensInfo = new List<AdditionalScreenInfo>();
			MapInfos = new List<MapInfo>();
		}

		/// <summary>
		/// Creates and initializes a new <see cref="ServerSetting"/> object
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		/// <param name="user"></param>
		public ServerSetting(string host, int port, string user)
		{
			// Only the connection details are taken from the caller; the layout parts always start
			// empty, as in the parameterless constructor.
			Host = host;
			User = user;
			Port = port;
			MainScreen = new MainScreenSettings();
			AdditionalScreensInfo = new List<AdditionalScreenInfo>();
			MapInfos = new List<MapInfo>();
		}

		#region Properties
		/// <summary>
		/// Gets or sets the IP address of the server
		/// </summary>
		public string Host { get; set; }

		/// <summary>
		/// Gets or sets the user name to login the server with
		/// </summary>
		public string User { get; set; }

		/// <summary>
		/// Gets or sets the port for connecting to the server
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// Gets the settings associated with the main screen
		/// </summary>
		public MainScreenSettings MainScreen { get; set; }

		/// <summary>
		/// Gets the settings associate with additional display screens
		/// </summary>
		public List<AdditionalScreenInfo> AdditionalScreensInfo { get; set; }

		/// <summary>
		/// User Maps
		/// </summary>
		public List<MapInfo> MapInfos { get; set; }
		#endregion							 
	}
}
