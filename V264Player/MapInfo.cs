/*
 * Serializable records of saved map window state. MapInfo holds a window's id, position, size,
 * window state, pinned flag and per-pin settings. MapPinInfo holds one pin's id, checked flag and
 * marker colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player
{
    [Serializable]
    public class MapPinInfo
    {
        public MapPinInfo()
        {
        }

        public MapPinInfo(string id, bool isChecked, MarkerColours colour)
        {
            ID = id;
            Checked = isChecked;
            Colour = colour;
        }

        public string ID { get; set; }

        public bool Checked { get; set; }

        public MarkerColours Colour { get; set; }
    }

    [Serializable]
    public class MapInfo
    {
        public MapInfo()
        {
            // Each default-constructed MapInfo gets a new Guid, starts pinned, and has an empty
            // pin list rather than null.
            ID = System.Guid.NewGuid();
            IsPinned = true;
            MapPinInformation = new List<MapPinInfo>();
        }

        /// <summary>
        /// The given pin list is stored by reference, so later changes to that list show up here.
        /// </summary>
        public MapInfo(Guid id, Point location, Size sizeOfWindow, FormWindowState windowState, bool isPinned, string singleMapStreamId, List<MapPinInfo> mapPinInformation)
        {
            ID = id;
            Location = location;
            SizeOfWindow = sizeOfWindow;
            WindowState = windowState;
            IsPinned = isPinned;
            MapPinInformation = mapPinInformation;
        }

        public Guid ID { get; set; }

        public bool IsPinned { get; set; }
        public Point Location { get; set; }
        public Size SizeOfWindow { get; set; }
        public FormWindowState WindowState { get; set; }
        public List<MapPinInfo> MapPinInformation { get; set; }
    }
}
