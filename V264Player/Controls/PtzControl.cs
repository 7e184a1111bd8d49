using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player.Controls
{
    /// <summary>
    /// The standard PTZ panel: eight direction buttons, zoom, focus and iris pairs and a speed
    /// slider. Pressing a button raises PtzEvent with the command and the speed, releasing it
    /// raises Stop, as the other PTZ panels do.
    /// </summary>
    public class PtzControl : UserControl
    {
        private readonly Dictionary<Button, PtzCapabilityFlags> _buttons = new Dictionary<Button, PtzCapabilityFlags>();
        private readonly TrackBar _speed = new TrackBar { Minimum = 1, Maximum = 100, TickFrequency = 10, Value = 50 };

        /// <summary>
        /// The empty delegate means raising the event never needs a null check.
        /// </summary>
        public event EventHandler<PtzEventArgs> PtzEvent = delegate { };
        public event EventHandler<SliderSpeedEventArgs> SliderSpeedChange = delegate { };

        public PtzControl()
        {
            Size = new Size(180, 190);
            AddButton("\u2196", 0, 0, PtzCommand.UpLeft, PtzCapabilityFlags.UpLeft);
            AddButton("\u2191", 1, 0, PtzCommand.Up, PtzCapabilityFlags.Up);
            AddButton("\u2197", 2, 0, PtzCommand.UpRight, PtzCapabilityFlags.UpRight);
            AddButton("\u2190", 0, 1, PtzCommand.Left, PtzCapabilityFlags.Left);
            AddButton("\u2192", 2, 1, PtzCommand.Right, PtzCapabilityFlags.Right);
            AddButton("\u2199", 0, 2, PtzCommand.DownLeft, PtzCapabilityFlags.DownLeft);
            AddButton("\u2193", 1, 2, PtzCommand.Down, PtzCapabilityFlags.Down);
            AddButton("\u2198", 2, 2, PtzCommand.DownRight, PtzCapabilityFlags.DownRight);
            AddButton("Z+", 3, 0, PtzCommand.ZoomIn, PtzCapabilityFlags.ZoomIn);
            AddButton("Z-", 4, 0, PtzCommand.ZoomOut, PtzCapabilityFlags.ZoomOut);
            AddButton("F+", 3, 1, PtzCommand.FocusNear, PtzCapabilityFlags.FocusNear);
            AddButton("F-", 4, 1, PtzCommand.FocusFar, PtzCapabilityFlags.FocusFar);
            AddButton("I+", 3, 2, PtzCommand.IrisOpen, PtzCapabilityFlags.IrisOpen);
            AddButton("I-", 4, 2, PtzCommand.IrisClose, PtzCapabilityFlags.IrisClose);
            // y 110 lies just below the three button rows, which end at 3 × 36 = 108.
            _speed.Location = new Point(0, 110);
            _speed.Width = 175;
            _speed.ValueChanged += (s, e) => SliderSpeedChange(this, new SliderSpeedEventArgs(_speed.Value));
            Controls.Add(_speed);
            // Every button and the slider start disabled until the owner passes the camera's
            // capabilities.
            EnablePtzCommands(PtzCapabilityFlags.None);
        }

        public int Speed
        {
            get { return _speed.Value; }
            // Values outside the range are clamped, because TrackBar.Value throws
            // ArgumentOutOfRangeException outside Minimum..Maximum.
            set { _speed.Value = Math.Max(_speed.Minimum, Math.Min(_speed.Maximum, value)); }
        }

        public void EnablePtzCommands(PtzCapabilityFlags ptzCommands)
        {
            EnablePtzCommands(ptzCommands, null);
        }

        /// <param name="auxiliaries">Not shown by this panel.</param>
        public void EnablePtzCommands(PtzCapabilityFlags ptzCommands, List<Auxiliary> auxiliaries)
        {
            foreach (var pair in _buttons)
            {
                // A button is enabled only when its own flag bit is present. The alias names set
                // the same bits.
                pair.Key.Enabled = (ptzCommands & pair.Value) != 0;
            }
            _speed.Enabled = (ptzCommands & PtzCapabilityFlags.Speed) != 0;
        }

        private void AddButton(string text, int column, int row, PtzCommand command, PtzCapabilityFlags flag)
        {
            // A 36-pixel grid with 34-pixel buttons leaves a 2-pixel gap. The centre cell of the
            // direction pad stays empty.
            var button = new Button { Text = text, Size = new Size(34, 34), Location = new Point(column * 36, row * 36) };
            // Both speed arguments carry the slider value. It stays within 1..100, so the byte
            // cast never truncates. When the Speed flag is off the slider is disabled but keeps
            // its value, and movements still send it.
            button.MouseDown += (s, e) => PtzEvent(this, new PtzEventArgs(command, (byte)Speed, (byte)Speed));
            // Release always sends Stop with no speed, whichever button was pressed.
            button.MouseUp += (s, e) => PtzEvent(this, new PtzEventArgs(PtzCommand.Stop));
            _buttons.Add(button, flag);
            Controls.Add(button);
        }
    }
}
