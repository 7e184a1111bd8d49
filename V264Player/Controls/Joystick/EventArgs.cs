using System;

namespace V264Player.Controls.Joystick
{
    /// <summary>
    /// Event arguments class that has a simple propery of typ int.
    /// </summary>
    class IntEventArgs : EventArgs
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="val">
        /// New value
        /// </param>
        public IntEventArgs(int val)
        {
            // The value is set only here, so a handler receives exactly the number given when the
            // event was raised.
            Value = val;
        }

        /// <summary>
        /// Immutable value of type int
        /// </summary>
        public int Value { get; private set; }
    }

    /// <summary>
    /// Event argument class for pan-tilt
    /// </summary>
    class PanTiltEventArgs : EventArgs
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="pan">
        /// New pan value
        /// </param>
        /// <param name="tilt">
        /// New tilt value
        /// </param>
        public PanTiltEventArgs(int pan, int tilt)
        {
            // Pan and tilt travel together in one object, so a handler sees both axes from the
            // same joystick position rather than one stale axis.
            Pan = pan;
            Tilt = tilt;
        }

        /// <summary>
        /// Pan value
        /// </summary>
        public int Pan { get; private set; }

        /// <summary>
        /// Tilt value
        /// </summary>
        public int Tilt { get; private set; }
    }

    /// <summary>
    /// Event argument class for zoom
    /// </summary>
    class ZoomEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="zoom">
        /// New zoom value
        /// </param>
        public ZoomEventArgs(int zoom)
        {
            // Only the constructor sets Zoom, so handlers cannot alter the value seen by later
            // subscribers.
            Zoom = zoom;
        }

        /// <summary>
        /// Zoom value
        /// </summary>
        public int Zoom { get; private set; }
    }
}
