/*
 * Turns mouse drags into pan and tilt percentages. MouseDown starts dragging, reports once and
 * starts the timer, and MouseMove only moves the knob. Each timer tick reports the current offset,
 * and MouseUp stops the timer, recentres the knob and reports zero. The knob offset is state
 * shared by the mouse handlers, the timer and painting, and it is held inside a circle of radius
 * Reach.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player.Controls
{
    /// <summary>
    /// On-screen joystick: dragging the knob reports pan and tilt as percentages of the
    /// deflection (-100..100, tilt positive downwards) every Interval milliseconds while held, and
    /// 0,0 once when released.
    /// </summary>
    public class SonicJoystick : Control
    {
        public class JoystickEventArgs : EventArgs
        {
            public JoystickEventArgs(int panPercent, int tiltPercent)
            {
                PanPercent = panPercent;
                TiltPercent = tiltPercent;
            }

            public int PanPercent { get; private set; }
            public int TiltPercent { get; private set; }
        }

        /// <summary>
        /// Ticks resend the held position, so a steady deflection keeps producing events without
        /// further mouse movement.
        /// </summary>
        private readonly Timer _timer = new Timer();
        private Point _offset;
        private bool _dragging;

        /// <summary>
        /// The empty default handler lets Raise invoke the event without a null check.
        /// </summary>
        public event EventHandler<JoystickEventArgs> JoystickEvent = delegate { };

        public SonicJoystick()
        {
            DoubleBuffered = true;
            _timer.Tick += (s, e) => Raise();
        }

        public int Interval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = Math.Max(1, value); }
        }

        /// <summary>
        /// The farthest the knob centre may travel is half the shorter side minus the knob radius,
        /// never below 1, so the divisions in MoveKnob and Raise are never by zero. For example, a
        /// 120x120 control gives a knob radius of 20 and a reach of 40.
        /// </summary>
        private int Reach => Math.Max(1, Math.Min(Width, Height) / 2 - KnobRadius);
        private int KnobRadius => Math.Min(Width, Height) / 6;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _dragging = true;
            MoveKnob(e.Location);
            Raise();
            _timer.Start();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging) MoveKnob(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
            _timer.Stop();
            _offset = Point.Empty;
            Invalidate();
            Raise();
        }

        private void MoveKnob(Point p)
        {
            // Takes the offset from the centre, and if it is beyond Reach, scales the vector back
            // onto the circle while keeping its direction. For example, with Reach 40, a drag to
            // offset (60,80) has length 100 and becomes (24,32).
            int dx = p.X - Width / 2, dy = p.Y - Height / 2;
            var length = Math.Sqrt(dx * dx + dy * dy);
            if (length > Reach)
            {
                dx = (int)(dx * Reach / length);
                dy = (int)(dy * Reach / length);
            }
            _offset = new Point(dx, dy);
            Invalidate();
        }

        private void Raise()
        {
            // Integer division truncates toward zero, so an offset of 24 on a reach of 40 reports
            // 60, and full deflection along one axis reports ±100.
            JoystickEvent(this, new JoystickEventArgs(_offset.X * 100 / Reach, _offset.Y * 100 / Reach));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var c = new Point(Width / 2 + _offset.X, Height / 2 + _offset.Y);
            // The outer ring is inset by 1 pixel so its stroke stays inside the control, while the
            // knob is drawn at the centre plus the current offset.
            var outer = Math.Min(Width, Height) / 2 - 1;
            e.Graphics.DrawEllipse(SystemPens.ControlDark, Width / 2 - outer, Height / 2 - outer, 2 * outer, 2 * outer);
            e.Graphics.FillEllipse(SystemBrushes.ControlDarkDark, c.X - KnobRadius, c.Y - KnobRadius, 2 * KnobRadius, 2 * KnobRadius);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
