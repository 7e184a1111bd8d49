using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using V264Player.Controls;

namespace V264Player
{
	/// <summary>
	/// Stores the plethora of settings/information related to the main screen
	/// </summary>
	[System.Serializable]
	public class MainScreenSettings
	{
		/// <summary>
		/// Gets or sets the location of window
		/// </summary>
		public Point Location { get; set; }

		/// <summary>
		/// Gets or sets the window size
		/// </summary>
		public Size SizeOfWindow { get; set; }

		/// <summary>
		/// Gets or sets the display mode of the main display window
		/// </summary>
		public DisplayMode DisplayMode { get; set; }

		/// <summary>
		/// Gets or sets the last display mode of the display window
		/// </summary>
		public DisplayMode DisplayModeLast { get; set; }

		/// <summary>
		/// Gets or sets the index of single display
		/// </summary>
		public int IndexOfSingleDisplay { get; set; }

		/// <summary>
		/// Gets or sets the value that indicates whether to show VMD grids
		/// </summary>
		public bool ShowVMDGrid { get; set; }

		/// <summary>
		/// Gets or sets the window state
		/// </summary>
		public FormWindowState WindowState { get; set; }

		/// <summary>
		/// Gets or sets the location of the horizontal splitter
		/// </summary>
		public int HorizontalSplitterPos { get; set; }

		/// <summary>
		/// Gets or sets the location of the vertical splitter
		/// </summary>
		public int VerticalSplitterPos { get; set; }

		/// <summary>
		/// Gets or sets the list of stream URLs in a window
		/// </summary>
		public List<string> PlayerUrls { get; set; }

		/// <summary>
		/// Gets or sets the lovation of the event recording splitter
		/// </summary>
		public int EventRecordingSplitterPos { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="MainScreenSettings"/> class
		/// </summary>
		public MainScreenSettings()
		{
			// These defaults match AdditionalScreenInfo, except that the main window starts
			// maximized.
			DisplayMode = DisplayMode.LeftPane;
			IndexOfSingleDisplay = 0;
			DisplayModeLast = DisplayMode.Grid3x3;
			// Only PlayerUrls is created here; Location, SizeOfWindow and the splitter positions
			// stay at zero until something sets them.
			PlayerUrls = new List<string>();
			// Maximized is the state used when no saved WindowState element is present.
			WindowState = FormWindowState.Maximized;
		}
	}
}
