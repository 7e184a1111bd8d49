using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using V264Player.Controls;

namespace V264Player
{
	/// <summary>
	/// Represents additional, non-main display windows
	/// </summary>
	[Serializable]
	public class AdditionalScreenInfo
	{
		/// <summary>
		/// Creates and initializes a new <see cref="AdditionalScreenInfo"/> object
		/// </summary>
		public AdditionalScreenInfo()
		{
			// These defaults apply to a new window and to any element missing from the saved XML,
			// since XmlSerializer runs this constructor before reading values.
			DisplayMode = DisplayMode.LeftPane;
			IndexOfSingleDisplay = 0;
			// DisplayModeLast is the mode to return to; it starts as Grid3x3 so leaving LeftPane
			// has a grid to fall back to.
			DisplayModeLast = DisplayMode.Grid3x3;
			// The list is created here so a window saved with no streams still has an empty list
			// rather than null.
			PlayerUrls = new List<string>();
			WindowState = FormWindowState.Normal;
			BorderStyle = FormBorderStyle.Sizable;
		}

		/// <summary>
		/// Creates and initializes a new <see cref="AdditionalScreenInfo"/> object
		/// </summary>
		/// <param name="id"></param>
		/// <param name="displayInfo"></param>
		/// <param name="location"></param>
		/// <param name="sizeOfWindow"></param>
		/// <param name="displayMode"></param>
		/// <param name="indexOfSingleDisplay"></param>
		/// <param name="displayModeLast"></param>
		/// <param name="showVMDGrid"></param>
		/// <param name="windowState"></param>
		/// <param name="urls"></param>
		/// <param name="borderStyle"></param>
		public AdditionalScreenInfo( Guid id, string displayInfo, Point location, Size sizeOfWindow, DisplayMode displayMode, int indexOfSingleDisplay, DisplayMode displayModeLast, bool showVMDGrid, FormWindowState windowState, List<string> urls, FormBorderStyle borderStyle)
		{
			// ID is left as Guid.Empty by the parameterless constructor, so only windows built
			// through this overload carry a real identifier.
			ID = id;
			DisplayInfo = displayInfo;
			Location = location;
			SizeOfWindow = sizeOfWindow;
			DisplayMode = displayMode;
			IndexOfSingleDisplay = indexOfSingleDisplay;
			DisplayModeLast = displayModeLast;
			ShowVMDGrid = showVMDGrid;
			// The caller's list is stored as given, so later changes to that list show up in this
			// object.
			PlayerUrls = urls;
			WindowState = windowState;
			BorderStyle = borderStyle;
		}

		/// <summary>
		/// Returns a string representation of AdditionalScreenInfo
		/// </summary>
		public override string ToString()
		{
			// Returns DisplayInfo as stored, which is null when the parameterless constructor was
			// used.
			return DisplayInfo;
		}

		#region Properties
		/// <summary>
		/// Gets or sets the window ID
		/// </summary>
		public Guid ID { get; set; }

		/// <summary>
		/// Gets or sets the info displayed for a multi-display window
		/// </summary>
		public string DisplayInfo { get; set; }

		/// <summary>
		/// Gets or sets the location of a window
		/// </summary>
		public Point Location { get; set; }

		/// <summary>
		/// Gets or sets the size of a window
		/// </summary>
		public Size SizeOfWindow { get; set; }

		/// <summary>
		/// Gets or sets the display mode associated with a window
		/// </summary>
		public DisplayMode DisplayMode { get; set; }

		/// <summary>
		/// Gets or sets the index of single dispaly
		/// </summary>
		public int IndexOfSingleDisplay { get; set; }

		/// <summary>
		/// Gets or sets the last display mode of the display window
		/// </summary>
		public DisplayMode DisplayModeLast { get; set; }

		/// <summary>
		/// Gets or sets the value that indicates whether an additional window is showing VMD grids
		/// </summary>
		public bool ShowVMDGrid { get; set; }

		/// <summary>
		/// Gets or sets the additional window state
		/// </summary>
		public FormWindowState WindowState { get; set; }

		/// <summary>
		/// Gets or sets the list of stream URLs in a window
		/// </summary>
		public List<string> PlayerUrls { get; set; }

		/// <summary>
		/// Gets or sets the border style
		/// </summary>
		public FormBorderStyle BorderStyle { get; set; }
		#endregion Properties
	}
}
