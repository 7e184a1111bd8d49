/*
 * A WinForms timer calls Poll on each tick, so polling, device opening and every event run on the
 * UI thread. Poll opens a controller lazily when none is held, reads its state and compares it
 * with the pan, tilt, zoom and button values stored from the last tick; only differences raise
 * events. The same stored pan and tilt drive OnPaint. Release drops the device and resets that
 * stored state, either from Stop or after any exception in Poll, and the next tick then searches
 * for a controller again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;

namespace V264Player.Controls.Joystick
{
    /// <summary>
    /// Polls the first attached DirectInput game controller every Interval milliseconds between
    /// Start and Stop. It raises PanTilt and Zoom (-100..100, tilt positive up, inside
    /// DeadZonePercent counted as 0) when they change, ButtonDown and ButtonUp with the button
    /// index, and Connected/Disconnected as a controller comes and goes. It draws the stick
    /// position.
    /// </summary>
    class JoystickControl : UserControl
    {
        private const int AXIS_RANGE = 65535;
        private readonly Timer _timer = new Timer { Interval = 100 };
        private Device _device;
        private int _pan, _tilt, _zoom;
        /// <summary>
        /// Raw button bytes from the previous poll. Empty means every button counts as up, so a
        /// button already held when a controller connects raises ButtonDown on the first poll.
        /// </summary>
        private byte[] _buttons = new byte[0];

        public event EventHandler<EventArgs> Connected = delegate { };
        public event EventHandler<EventArgs> Disconnected = delegate { };
        public event EventHandler<PanTiltEventArgs> PanTilt = delegate { };
        public event EventHandler<ZoomEventArgs> Zoom = delegate { };
        public event EventHandler<IntEventArgs> ButtonDown = delegate { };
        public event EventHandler<IntEventArgs> ButtonUp = delegate { };

        public JoystickControl()
        {
            DoubleBuffered = true;
            _timer.Tick += (s, e) => Poll();
        }

        public int DeadZonePercent { get; set; }

        public bool ReverseZoom { get; set; }

        /// <summary>
        /// Poll period in milliseconds; 0 or less leaves the current period.
        /// </summary>
        public int Interval
        {
            get { return _timer.Interval; }
            set { if (value > 0) _timer.Interval = value; }
        }

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
            // Releasing here raises Disconnected if a device was open; a later Start reopens one
            // on the next tick.
            Release();
        }

        private void Poll()
        {
            try
            {
                if (_device == null)
                {
                    // Only the first attached controller is taken. With none attached, Poll
                    // returns and tries again on the next tick.
                    foreach (DeviceInstance instance in Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly))
                    {
                        _device = new Device(instance.InstanceGuid);
                        _device.SetDataFormat(DeviceDataFormat.Joystick);
                        _device.Acquire();
                        Connected(this, EventArgs.Empty);
                        break;
                    }
                    if (_device == null) return;
                }
                _device.Poll();
                var state = _device.CurrentJoystickState;
                // Tilt is negated so that raw Y 0, which Scale maps to -100, becomes +100.
                int pan = Scale(state.X), tilt = -Scale(state.Y), zoom = ReverseZoom ? -Scale(state.Z) : Scale(state.Z);
                // Pan and tilt share one event and one redraw; zoom is not drawn, so it does not
                // invalidate.
                if (pan != _pan || tilt != _tilt)
                {
                    _pan = pan;
                    _tilt = tilt;
                    PanTilt(this, new PanTiltEventArgs(pan, tilt));
                    Invalidate();
                }
                if (zoom != _zoom)
                {
                    _zoom = zoom;
                    Zoom(this, new ZoomEventArgs(zoom));
                }
                var buttons = state.GetButtons();
                for (var i = 0; i < buttons.Length; i++)
                {
                    // The high bit of a button byte marks it pressed. Indexes beyond the previous
                    // array count as released.
                    var was = i < _buttons.Length && (_buttons[i] & 0x80) != 0;
                    var now = (buttons[i] & 0x80) != 0;
                    if (now && !was) ButtonDown(this, new IntEventArgs(i));
                    if (!now && was) ButtonUp(this, new IntEventArgs(i));
                }
                _buttons = buttons;
            }
            catch (Exception)
            {
                // Any failure, such as a controller being unplugged, drops the device rather than
                // stopping the timer.
                Release();
            }
        }

        /// <summary>
        /// Maps 0..65535 to -100..100 with the dead zone around the centre.
        /// </summary>
        private int Scale(int raw)
        {
            // Integer arithmetic: raw 65535 gives 100 and raw 0 gives -100. Raw 32767 gives
            // 6553400 / 65535 = 99, minus 100 = -1, so the centre reads -1 unless DeadZonePercent
            // is at least 1.
            var percent = (raw * 200 / AXIS_RANGE) - 100;
            return Math.Abs(percent) <= DeadZonePercent ? 0 : Math.Max(-100, Math.Min(100, percent));
        }

        private void Release()
        {
            if (_device == null) return;
            try
            {
                _device.Unacquire();
                _device.Dispose();
            }
            catch (Exception)
            {
            }
            _device = null;
            // Zeroing lets the dot return to the centre, and a reconnected stick that is off
            // centre raises PanTilt again.
            _pan = _tilt = _zoom = 0;
            _buttons = new byte[0];
            Invalidate();
            Disconnected(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int cx = ClientSize.Width / 2, cy = ClientSize.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, cx, 0, cx, ClientSize.Height);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, cy, ClientSize.Width, cy);
            // For example, width 200 gives cx 100, and pan 50 puts the dot at x 150. Tilt is
            // subtracted because screen y grows downward.
            int x = cx + _pan * cx / 100, y = cy - _tilt * cy / 100;
            e.Graphics.FillEllipse(_device == null ? SystemBrushes.ControlDark : Brushes.Green, x - 4, y - 4, 8, 8);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stop();
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
