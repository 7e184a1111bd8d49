/*
 * Keeps the latest GPS position of each stream and, when tracks are on, a list of positions from
 * GPS updates, then paints the checked pins on a panel with a projection fitted to every visible
 * point. Check state lives in the shared MapInfo's MapPinInformation list, which the checked list
 * box mirrors by index. RemoveInvalidGpsAndMapPins rebuilds that list box, so it runs after each
 * change to the pin list to keep the indices aligned. Each paint records every drawn pin's screen
 * point, and clicks are matched against those points, so only pins drawn by the last paint can be
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Map of the streams' GPS positions: the ticked streams' pins, and with showTracks the track
    /// of each since the window opened, drawn by their coordinates on a plain panel scaled to fit
    /// them. A click on a pin latches the stream in the main window; a double click opens it.
    /// </summary>
    internal partial class FormMapMulti : Form, IFormMap
    {
        /// <summary>
        /// Pin radius in pixels; PinAt also uses it as the click tolerance.
        /// </summary>
        private const int PinRadius = 6;
        /// <summary>
        /// Latest position per stream ID; each update replaces the previous one.
        /// </summary>
        private readonly Dictionary<string, GPSLocation> _locations = new Dictionary<string, GPSLocation>();
        /// <summary>
        /// Filled only when _showTracks is set and the update is a GPS update; a stream's track is
        /// dropped only when the stream is no longer available.
        /// </summary>
        private readonly Dictionary<string, List<GPSLocation>> _tracks = new Dictionary<string, List<GPSLocation>>();
        /// <summary>
        /// Highlight mode per stream; a stream with no entry has no highlight ring.
        /// </summary>
        private readonly Dictionary<string, int> _highlights = new Dictionary<string, int>();
        /// <summary>
        /// Screen point of each pin drawn by the last paint; PinAt reads it.
        /// </summary>
        private readonly Dictionary<string, PointF> _pinPoints = new Dictionary<string, PointF>();
        /// <summary>
        /// Holds the pin list and window placement; CurrentSettings returns this same instance
        /// after writing the placement into it.
        /// </summary>
        private readonly MapInfo _mapInfo;
        private readonly bool _showTracks;
        private readonly IMapWindowFunctions _mapWindowFunctions;

        /// <param name="checkAllPins">Tick every stream, as for a new map of all streams.</param>
        public FormMapMulti(List<GPSLocation> gpsLocations, bool showTracks, MapInfo mapInfo, bool checkAllPins, IMapWindowFunctions mapWindowFunctions, List<DeviceStreamNamePair> allAvailableStreams)
        {
            InitializeComponent();
            _mapInfo = mapInfo;
            _showTracks = showTracks;
            _mapWindowFunctions = mapWindowFunctions;
            foreach (GPSLocation location in gpsLocations)
            {
                // A later entry with the same ID overwrites an earlier one.
                _locations[location.ID] = location;
                // New streams get an unchecked blue pin, while pins already in mapInfo keep their
                // saved state.
                if (!_mapInfo.MapPinInformation.Any(x => x.ID == location.ID))
                    _mapInfo.MapPinInformation.Add(new MapPinInfo(location.ID, false, MarkerColours.Blue));
            }
            // This also ticks pins loaded from mapInfo, not only the ones just added.
            if (checkAllPins)
                _mapInfo.MapPinInformation.ForEach(x => x.Checked = true);
            // Size.Empty means no saved placement, so the default start position is kept.
            if (_mapInfo.SizeOfWindow != Size.Empty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = _mapInfo.Location;
                Size = _mapInfo.SizeOfWindow;
                WindowState = _mapInfo.WindowState;
            }
            // Besides pruning, this first fills the checked list box, which is empty until then.
            RemoveInvalidGpsAndMapPins(allAvailableStreams);
        }

        public string Id => _mapInfo.ID.ToString();

        public Guid FormGuid => _mapInfo.ID;

        public MapInfo CurrentSettings
        {
            get
            {
                // When the window is minimised or maximised, Bounds is not its normal size, so
                // RestoreBounds is saved instead.
                Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                _mapInfo.Location = bounds.Location;
                _mapInfo.SizeOfWindow = bounds.Size;
                _mapInfo.WindowState = WindowState;
                return _mapInfo;
            }
        }

        /// <summary>
        /// The stream a single-pin map (not IsPinned) was opened for, otherwise null.
        /// </summary>
        public string SinglePinMapStream => _mapInfo.IsPinned ? null : _mapInfo.MapPinInformation.FirstOrDefault(x => x.Checked)?.ID;

        public void UpdateLocation(string id, decimal lat, decimal lng, DateTime utcDateTime, bool gpsUpdate, List<DeviceStreamNamePair> allAvailableStreams)
        {
            // The position is stored even when gpsUpdate is false; only the track append depends
            // on it.
            var location = new GPSLocation(lat, lng, utcDateTime, id, true);
            _locations[id] = location;
            if (_showTracks && gpsUpdate)
            {
                // A stream's first GPS update creates its track.
                if (!_tracks.TryGetValue(id, out List<GPSLocation> track))
                    _tracks[id] = track = new List<GPSLocation>();
                track.Add(location);
            }
            // A new stream gets an unchecked pin, which the call below drops again if the stream
            // is not in allAvailableStreams.
            if (!_mapInfo.MapPinInformation.Any(x => x.ID == id))
                _mapInfo.MapPinInformation.Add(new MapPinInfo(id, false, MarkerColours.Blue));
            RemoveInvalidGpsAndMapPins(allAvailableStreams);
        }

        /// <summary>
        /// Drops the pins, positions and tracks of streams no longer available (all for null).
        /// </summary>
        public void RemoveInvalidGpsAndMapPins(List<DeviceStreamNamePair> allAvailableStreams)
        {
            // Streams match pin IDs by StreamName with the default, case-sensitive string
            // comparison.
            var valid = new HashSet<string>(allAvailableStreams?.Select(x => x.StreamName) ?? Enumerable.Empty<string>());
            _mapInfo.MapPinInformation.RemoveAll(x => !valid.Contains(x.ID));
            // ToList takes a copy of the keys, so removing from _locations does not change the
            // collection being looped over.
            foreach (string id in _locations.Keys.Where(x => !valid.Contains(x)).ToList())
            {
                _locations.Remove(id);
                _tracks.Remove(id);
            }
            // The handler is unhooked so that rebuilding the list writes nothing back into
            // MapPinInformation and reports no settings change.
            checkedListBoxPins.ItemCheck -= checkedListBoxPins_ItemCheck;
            checkedListBoxPins.Items.Clear();
            // Items are added in pin-list order, which the ItemCheck handler relies on when it
            // looks pins up by index.
            foreach (MapPinInfo pin in _mapInfo.MapPinInformation)
                checkedListBoxPins.Items.Add(pin.ID, pin.Checked);
            checkedListBoxPins.ItemCheck += checkedListBoxPins_ItemCheck;
            panelMap.Invalidate();
        }

        /// <param name="mode">0 or 1 for the two alternating highlight colours, -1 for none.</param>
        public void UpdateHighlight(List<string> streams, int mode)
        {
            // Every listed stream gets the same mode; streams not listed keep their current
            // highlight.
            foreach (string stream in streams)
            {
                if (mode == -1)
                    _highlights.Remove(stream);
                else
                    _highlights[stream] = mode;
            }
            panelMap.Invalidate();
        }

        private void checkedListBoxPins_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the box changes state, so the handler reads NewValue rather
            // than the list box.
            _mapInfo.MapPinInformation[e.Index].Checked = e.NewValue == CheckState.Checked;
            panelMap.Invalidate();
            _mapWindowFunctions.MapWindow_MapSettingsChange(this);
        }

        private void FormMapMulti_ResizeEnd(object sender, EventArgs e)
        {
            // ResizeEnd fires when the user finishes moving or resizing the window, so the new
            // placement is reported.
            _mapWindowFunctions.MapWindow_MapSettingsChange(this);
        }

        private void panelMap_Paint(object sender, PaintEventArgs e)
        {
            // The old points are cleared first, so pins that are no longer drawn cannot be hit.
            _pinPoints.Clear();
            var pins = _mapInfo.MapPinInformation.Where(x => x.Checked && _locations.ContainsKey(x.ID) && _locations[x.ID].IsValidGPS).ToList();
            // The bounds cover current positions plus every track point of drawn pins, so whole
            // tracks stay in view.
            var points = pins.Select(x => _locations[x.ID]).Concat(pins.Where(x => _tracks.ContainsKey(x.ID)).SelectMany(x => _tracks[x.ID])).ToList();
            // With nothing to draw, _pinPoints stays empty and clicks find no pin.
            if (points.Count == 0)
            {
                e.Graphics.DrawString("No GPS position", Font, Brushes.Gray, 10, 10);
                return;
            }

            // Equirectangular projection, one scale for both axes so distances keep their shape.
            double minLat = points.Min(x => (double)x.Lat), maxLat = points.Max(x => (double)x.Lat);
            double minLng = points.Min(x => (double)x.Lng), maxLng = points.Max(x => (double)x.Lng);
            // A degree of longitude shrinks by the cosine of the middle latitude; at 60° cosLat is
            // 0.5, so a 0.02° longitude span is drawn as wide as 0.01° of latitude.
            double cosLat = Math.Cos((minLat + maxLat) / 2 * Math.PI / 180);
            // The 0.001 floor keeps a single point, or a purely north-south or east-west spread,
            // from giving a zero span and a division by zero.
            double spanX = Math.Max((maxLng - minLng) * cosLat, 0.001), spanY = Math.Max(maxLat - minLat, 0.001);
            const int margin = 40;
            // The smaller scale makes both spans fit inside the margins. A 400×300 panel with
            // spanX 0.01 and spanY 0.005 gives min(320/0.01, 220/0.005) = 32000 px per degree.
            double scale = Math.Min((panelMap.Width - 2 * margin) / spanX, (panelMap.Height - 2 * margin) / spanY);
            double centreLng = (minLng + maxLng) / 2, centreLat = (minLat + maxLat) / 2;
            // The centre of the bounding box maps to the panel centre; Y is subtracted because
            // screen Y grows downward while latitude grows northward.
            Func<GPSLocation, PointF> toPoint = x => new PointF(
                (float)(panelMap.Width / 2 + ((double)x.Lng - centreLng) * cosLat * scale),
                (float)(panelMap.Height / 2 - ((double)x.Lat - centreLat) * scale));

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (MapPinInfo pin in pins)
            {
                // Grey is mapped explicitly; other MarkerColours values become a Color through
                // their enum name.
                Color colour = pin.Colour == MarkerColours.Grey ? Color.Gray : Color.FromName(pin.Colour.ToString());
                // DrawLines needs at least two points, so a one-point track is not drawn.
                if (_tracks.TryGetValue(pin.ID, out List<GPSLocation> track) && track.Count > 1)
                {
                    using (var pen = new Pen(colour, 2))
                        e.Graphics.DrawLines(pen, track.Select(toPoint).ToArray());
                }
                // The track is drawn before the pin so that the pin sits on top of it.
                PointF point = toPoint(_locations[pin.ID]);
                _pinPoints[pin.ID] = point;
                // The ring lies 4 px outside the pin: red for mode 0, orange for any other mode.
                if (_highlights.TryGetValue(pin.ID, out int mode))
                {
                    using (var pen = new Pen(mode == 0 ? Color.Red : Color.Orange, 3))
                        e.Graphics.DrawEllipse(pen, point.X - PinRadius - 4, point.Y - PinRadius - 4, 2 * PinRadius + 8, 2 * PinRadius + 8);
                }
                using (var brush = new SolidBrush(colour))
                    e.Graphics.FillEllipse(brush, point.X - PinRadius, point.Y - PinRadius, 2 * PinRadius, 2 * PinRadius);
                e.Graphics.DrawEllipse(Pens.Black, point.X - PinRadius, point.Y - PinRadius, 2 * PinRadius, 2 * PinRadius);
                e.Graphics.DrawString(pin.ID, Font, Brushes.Black, point.X + PinRadius + 2, point.Y - PinRadius);
            }
        }

        /// <summary>
        /// Uses a square of ±PinRadius around each pin centre rather than a circle, and returns
        /// null when no pin is hit.
        /// </summary>
        private string PinAt(Point location)
        {
            return _pinPoints.Where(x => Math.Abs(x.Value.X - location.X) <= PinRadius && Math.Abs(x.Value.Y - location.Y) <= PinRadius)
                .Select(x => x.Key).FirstOrDefault();
        }

        private void panelMap_MouseClick(object sender, MouseEventArgs e)
        {
            // A single click only reports the pin to the owner; nothing changes in this form.
            string id = PinAt(e.Location);
            if (id != null)
                _mapWindowFunctions.MapWindow_Webpage_pin_clicked(this, id);
        }

        private void panelMap_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Windows Forms raises MouseClick for the first click of a double click, so the
            // single-click report comes before this one.
            string id = PinAt(e.Location);
            if (id != null)
                _mapWindowFunctions.MapWindow_Webpage_popup_link_clicked(this, id);
        }
    }
}
