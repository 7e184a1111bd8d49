/*
 * A WinForms user control that turns button presses and slider moves into PTZ commands, raised to
 * its owner through PtzEvent. A pan/tilt mode check box switches the eight direction buttons
 * between two roles: when checked, a press sends a move (with the speed slider's value) and the
 * release sends Stop; when unchecked, a click sends a single Custom receiver command such as Up,
 * OK, Menu or Cancel. EnablePtzCommands stores the capability flags, and UpdateUI recomputes
 * visibility, enabled state, images and tooltips from those flags and the mode. The three sliders
 * share one throttle: MouseDown starts a timer, the first Scroll sends at once, later changes go
 * out from the timer tick at least 200 ms apart, and releasing the mouse flushes any unsent value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using V264Player.Controls.Properties;

namespace V264Player.Controls
{
    public partial class CanonMEControl : UserControl
    {
        /// <summary>
        /// Flags from the last EnablePtzCommands call; None makes UpdateUI disable every control.
        /// </summary>
        private PtzCapabilityFlags _ptzCapabilityFlags;
        private List<Auxiliary> _auxiliaries;
        /// <summary>
        /// Re-entry guard: UpdateUI may set checkBoxPTMode.Checked, which raises CheckedChanged and
        /// calls UpdateUI again; that nested call returns at once.
        /// </summary>
        private bool _inUpdatUI;

        /// <summary>
        /// Slider currently being dragged, set by StartTrackbarTimer and cleared by
        /// StopTrackbarTimer; the timer tick uses it to pick the slider and its selector argument.
        /// </summary>
        private TrackBar _trackbar;
        /// <summary>
        /// Value at mouse down or last value sent, compared against the slider so unchanged values
        /// are not sent again.
        /// </summary>
        private int _trackbarValue;
        /// <summary>
        /// Environment.TickCount of the last send during a drag; null means the next Scroll may
        /// send immediately.
        /// </summary>
        private int? _trackbarValueTime;

        /// <summary>
        /// Starts with an empty handler, so raising the event has a target even with no
        /// subscribers.
        /// </summary>
        public event EventHandler<PtzEventArgs> PtzEvent = delegate { };

        public CanonMEControl()
        {
            InitializeComponent();
            // Starts with no capabilities, so every command control is disabled or hidden until
            // the owner calls EnablePtzCommands.
            EnablePtzCommands(PtzCapabilityFlags.None);
        }

        public void EnablePtzCommands(PtzCapabilityFlags ptzCommands)
        {
            EnablePtzCommands(ptzCommands, null);
        }

        /// <summary>
        /// Replaces both the flags and the list, then rebuilds the UI state; like any WinForms
        /// control update, call it on the UI thread.
        /// </summary>
        public void EnablePtzCommands(PtzCapabilityFlags ptzCommands, List<Auxiliary> auxiliaries)
        {
            _ptzCapabilityFlags = ptzCommands;
            _auxiliaries = auxiliaries;
            UpdateUI();
        }

        /// <summary>
        /// Recomputes control states whenever Enabled changes, before the base class raises
        /// EnabledChanged.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            UpdateUI();
            base.OnEnabledChanged(e);
        }

        private void UpdateUI()
        {
            if (_inUpdatUI)
                return;
            _inUpdatUI = true;

            // Any capability at all enables the shared controls below.
            bool enabled = (_ptzCapabilityFlags != PtzCapabilityFlags.None);
            // Pan/tilt mode is offered only if at least one of the eight direction flags is set.
            bool enabledPT = ((_ptzCapabilityFlags & (PtzCapabilityFlags.Up | PtzCapabilityFlags.Down | PtzCapabilityFlags.Left | PtzCapabilityFlags.Right |
                PtzCapabilityFlags.UpLeft | PtzCapabilityFlags.UpRight | PtzCapabilityFlags.DownLeft | PtzCapabilityFlags.DownRight)) != 0);
            checkBoxPTMode.Visible = enabledPT;
            // Drops back to menu mode when direction support is gone, so a checked box cannot
            // outlive a change of capabilities.
            checkBoxPTMode.Checked = (checkBoxPTMode.Checked && enabledPT);
            checkBoxPTMode.BackgroundImage = (checkBoxPTMode.Checked ? Resources.pantilton : Resources.pantiltoff);

            labelCameraControl.Enabled = enabled;

            // Up-left exists only as a pan/tilt move, so it is hidden in menu mode rather than
            // disabled.
            buttonUpLeft.Visible = (checkBoxPTMode.Checked && ((_ptzCapabilityFlags & PtzCapabilityFlags.UpLeft) != 0));

            // In menu mode a direction button needs only some capability because it sends a Custom
            // command; in pan/tilt mode it needs its own flag. With flags Left|Right and the mode
            // checked, Up is disabled while Left and Right stay enabled.
            buttonUp.Enabled = (enabled && (!checkBoxPTMode.Checked || ((_ptzCapabilityFlags & PtzCapabilityFlags.Up) != 0)));
            // Up-right doubles as Cancel in menu mode, so its image and tooltip follow the mode.
            buttonUpRight.BackgroundImage = (checkBoxPTMode.Checked ? Resources.canonupright : Resources.cancel);
            toolTip.SetToolTip(buttonUpRight, (checkBoxPTMode.Checked ? "Up Right" : "Cancel"));
            buttonUpRight.Enabled = (enabled && (!checkBoxPTMode.Checked || ((_ptzCapabilityFlags & PtzCapabilityFlags.UpRight) != 0)));

            buttonLeft.Enabled = (enabled && (!checkBoxPTMode.Checked || ((_ptzCapabilityFlags & PtzCapabilityFlags.Left) != 0)));
            buttonRight.Enabled = (enabled && (!checkBoxPTMode.Checked || ((_ptzCapabilityFlags & PtzCapabilityFlags.Right) != 0)));

            // In menu mode down-left becomes a text button reading OK, with no image.
            buttonDownLeft.BackgroundImage = (checkBoxPTMode.Checked ? Resources.canondownleft : null);
            buttonDownLeft.Text = (checkBoxPTMode.Checked ? String.Empty : "OK");
            toolTip.SetToolTip(buttonDownLeft, (checkBoxPTMode.Checked ? "Down Left" : "OK"));
            buttonDownLeft.Enabled = (enabled && (!checkBoxPTMode.Checked || ((_ptzCapabilityFlags & PtzCapabilityFlags.DownLeft) != 0)));

            buttonDown.Enabled = (enabled && (!checkBoxPTMode.Checked || ((_ptzCapabilityFlags & PtzCapabilityFlags.Down) != 0)));
            // Down-right doubles as Menu in menu mode.
            buttonDownRight.BackgroundImage = (checkBoxPTMode.Checked ? Resources.canondownright : Resources.menu);
            toolTip.SetToolTip(buttonDownRight, (checkBoxPTMode.Checked ? "Down Right" : "Menu"));
            buttonDownRight.Enabled = (enabled && (!checkBoxPTMode.Checked || ((_ptzCapabilityFlags & PtzCapabilityFlags.DownRight) != 0)));

            // The speed slider appears only in pan/tilt mode with the Speed flag; when it is
            // disabled the direction handlers send speed 0.
            trackBarPanTiltSpeed.Visible = trackBarPanTiltSpeed.Enabled = (checkBoxPTMode.Checked && enabledPT && ((_ptzCapabilityFlags & PtzCapabilityFlags.Speed) != 0));

            // Lens, IR, shutter, gain, assign, ND and iris controls follow only the any-capability
            // test, with no per-flag check.
            labelLensControl.Enabled = labelZoom.Enabled = labelFocus.Enabled = buttonZoomOut.Enabled = buttonZoomIn.Enabled = buttonFocusNear.Enabled = buttonFocusFar.Enabled =
                labelZoomSpeed.Enabled = trackBarZoomSpeed.Enabled = buttonAF.Enabled = labelFocusPosition.Enabled = trackBarFocusPosition.Enabled = labelZoomPosition.Enabled = trackBarZoomPosition.Enabled =
                labelIR.Enabled = buttonIROff.Enabled = buttonIROn.Enabled =
                labelShutter.Enabled = buttonShutterUp.Enabled = buttonShutterDown.Enabled =
                labelGain.Enabled = buttonGainUp.Enabled = buttonGainDown.Enabled =
                labelAssign.Enabled = buttonAssign1.Enabled = buttonAssign2.Enabled = buttonAssign3.Enabled =
                labelND.Enabled = buttonNDUp.Enabled = buttonNDDown.Enabled =
                labelIris.Enabled = buttonIrisOpen.Enabled = buttonIrisClose.Enabled = enabled;

            _inUpdatUI = false;
        }

        /// <summary>
        /// Diagonal moves pass the slider value as both arguments; the 1–100 range fits a byte.
        /// </summary>
        private void buttonUpLeft_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.UpLeft, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0), (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        /// <summary>
        /// Release ends the held move; the mode check keeps menu-mode clicks from also sending
        /// Stop.
        /// </summary>
        private void buttonUpLeft_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// Straight moves pass one speed argument; the second becomes 0 through the overload chain.
        /// </summary>
        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Up, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        private void buttonUp_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// A click also fires MouseDown and MouseUp, so the opposite mode checks make each press
        /// send only one kind of command. Custom commands carry 0 as the first argument and the
        /// receiver command as the second.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            if (!checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Up);
        }

        private void buttonUpRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.UpRight, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0), (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        private void buttonUpRight_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// In menu mode this button sends Cancel.
        /// </summary>
        private void buttonUpRight_Click(object sender, EventArgs e)
        {
            if (!checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Cancel);
        }

        private void buttonLeft_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Left, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        private void buttonLeft_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            if (!checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Left);
        }

        /// <summary>
        /// When UpdateUI itself changes Checked, the re-entry guard turns this call into a no-op.
        /// </summary>
        private void checkBoxPTMode_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void buttonRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Right, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        private void buttonRight_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            if (!checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Right);
        }

        private void buttonDownLeft_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.DownLeft, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0), (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        private void buttonDownLeft_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// In menu mode this button sends OK.
        /// </summary>
        private void buttonDownLeft_Click(object sender, EventArgs e)
        {
            if (!checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.OK);
        }

        private void buttonDown_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Down, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        private void buttonDown_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            if (!checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Down);
        }

        private void buttonDownRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.DownRight, (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0), (byte)(trackBarPanTiltSpeed.Enabled ? trackBarPanTiltSpeed.Value : 0));
        }

        private void buttonDownRight_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// In menu mode this button sends Menu.
        /// </summary>
        private void buttonDownRight_Click(object sender, EventArgs e)
        {
            if (!checkBoxPTMode.Checked)
                OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Menu);
        }

        /// <summary>
        /// The assign buttons send the same command in either mode.
        /// </summary>
        private void buttonAssign1_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Assign1);
        }

        private void buttonAssign2_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Assign2);
        }

        private void buttonAssign3_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.Assign3);
        }

        /// <summary>
        /// Iris uses its own PtzCommand values instead of a Custom receiver command.
        /// </summary>
        private void buttonIrisOpen_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.IrisOpen);
        }

        private void buttonIrisClose_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.IrisClose);
        }

        private void buttonNDUp_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.NDUp);
        }

        private void buttonNDDown_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.NDDown);
        }

        /// <summary>
        /// IR on and off go out as Auxiliary commands with argument 1 and 2.
        /// </summary>
        private void buttonIROn_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Auxiliary, 1);
        }

        private void buttonIROff_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Auxiliary, 2);
        }

        private void buttonShutterUp_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.ShutterUp);
        }

        private void buttonShutterDown_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.ShutterDown);
        }

        private void buttonGainUp_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.GainUp);
        }

        private void buttonGainDown_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.GainDown);
        }

        private void buttonAF_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Custom, (byte)0, (byte)(int)PtzReceiverCommand.AF);
        }

        /// <summary>
        /// Focus and zoom are held actions: press starts, release sends Stop, with no speed
        /// argument.
        /// </summary>
        private void buttonFocusNear_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.FocusNear);
        }

        private void buttonFocusNear_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonFocusFar_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.FocusFar);
        }

        private void buttonFocusFar_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonZoomOut_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.ZoomOut);
        }

        private void buttonZoomOut_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonZoomIn_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.ZoomIn);
        }

        private void buttonZoomIn_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// Records this slider and its starting value and starts the throttle timer.
        /// </summary>
        private void trackBarZoomSpeed_MouseDown(object sender, MouseEventArgs e)
        {
            StartTrackbarTimer(trackBarZoomSpeed);
        }

        /// <summary>
        /// Capture is lost when the drag ends; sends the final value if it differs from the last
        /// one sent, then stops the throttle. Selector 1 marks zoom speed, 2 zoom position and 3
        /// focus position.
        /// </summary>
        private void trackBarZoomSpeed_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (trackBarZoomSpeed.Value != _trackbarValue)
                SendTrackbarValue(trackBarZoomSpeed, PtzCommand.Custom, 1);
            StopTrackbarTimer();
        }

        /// <summary>
        /// The tooltip shows the value as a percent; sending waits for the timer while a send time
        /// is recorded.
        /// </summary>
        private void trackBarZoomSpeed_Scroll(object sender, EventArgs e)
        {
            toolTip.SetToolTip(trackBarZoomSpeed, String.Format("{0}%", trackBarZoomSpeed.Value));
            if (!_trackbarValueTime.HasValue)
                SendTrackbarValue(trackBarZoomSpeed, PtzCommand.Custom, 1);
        }

        private void trackBarZoomPosition_MouseDown(object sender, MouseEventArgs e)
        {
            StartTrackbarTimer(trackBarZoomPosition);
        }

        private void trackBarZoomPosition_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (trackBarZoomPosition.Value != _trackbarValue)
                SendTrackbarValue(trackBarZoomPosition, PtzCommand.Custom, 2);
            StopTrackbarTimer();
        }

        private void trackBarZoomPosition_Scroll(object sender, EventArgs e)
        {
            toolTip.SetToolTip(trackBarZoomPosition, String.Format("{0}%", trackBarZoomPosition.Value));
            if (!_trackbarValueTime.HasValue)
                SendTrackbarValue(trackBarZoomPosition, PtzCommand.Custom, 2);
        }

        private void trackBarFocusPosition_MouseDown(object sender, MouseEventArgs e)
        {
            StartTrackbarTimer(trackBarFocusPosition);
        }

        private void trackBarFocusPosition_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (trackBarFocusPosition.Value != _trackbarValue)
                SendTrackbarValue(trackBarFocusPosition, PtzCommand.Custom, 3);
            StopTrackbarTimer();
        }

        private void trackBarFocusPosition_Scroll(object sender, EventArgs e)
        {
            toolTip.SetToolTip(trackBarFocusPosition, String.Format("{0}%", trackBarFocusPosition.Value));
            if (!_trackbarValueTime.HasValue)
                SendTrackbarValue(trackBarFocusPosition, PtzCommand.Custom, 3);
        }

        /// <summary>
        /// Example: a drag sends 40 at tick 1000 and the user moves to 55; a tick at 1150 does
        /// nothing because 150 is not above 200, and a tick at 1250 sends 55 and restarts the wait
        /// from 1250.
        /// </summary>
        private void timerTrackbar_Tick(object sender, EventArgs e)
        {
            if (!_trackbarValueTime.HasValue)
                return;

            // Subtracting raw TickCount values keeps the elapsed time right across its wraparound
            // in the default unchecked context.
            if (System.Environment.TickCount - _trackbarValueTime > 200)
            {
                if (_trackbar == trackBarZoomSpeed)
                {
                    if (trackBarZoomSpeed.Value != _trackbarValue)
                        SendTrackbarValue(trackBarZoomSpeed, PtzCommand.Custom, 1);
                }
                else if (_trackbar == trackBarZoomPosition)
                {
                    if (trackBarZoomPosition.Value != _trackbarValue)
                        SendTrackbarValue(trackBarZoomPosition, PtzCommand.Custom, 2);
                }
                else if (_trackbar == trackBarFocusPosition)
                {
                    if (trackBarFocusPosition.Value != _trackbarValue)
                        SendTrackbarValue(trackBarFocusPosition, PtzCommand.Custom, 3);
                }
            }
        }

        /// <summary>
        /// A null send time lets the first Scroll of the drag go out without waiting.
        /// </summary>
        private void StartTrackbarTimer(TrackBar trackBar)
        {
            if (trackBar == null)
                return;
            _trackbar = trackBar;
            _trackbarValue = trackBar.Value;
            _trackbarValueTime = null;
            timerTrackbar.Enabled = true;
        }

        /// <summary>
        /// Clearing the send time returns Scroll to sending every change at once.
        /// </summary>
        private void StopTrackbarTimer()
        {
            _trackbar = null;
            _trackbarValueTime = null;
            timerTrackbar.Enabled = false;
        }

        /// <summary>
        /// Raises the command with the selector as the first argument and the slider value as the
        /// second, then records what was sent. The time is stored only while the timer runs, so
        /// Scroll outside a drag keeps sending each change.
        /// </summary>
        private void SendTrackbarValue(TrackBar trackBar, PtzCommand command, byte arg1)
        {
            if (trackBar == null)
                return;
            OnPtzEvent(command, arg1, (byte)trackBar.Value);
            _trackbarValue = trackBar.Value;
            _trackbarValueTime = (timerTrackbar.Enabled ? Environment.TickCount : (int?)null);
        }

        /// <summary>
        /// The shorter overloads fill the missing arguments with 0.
        /// </summary>
        protected void OnPtzEvent(PtzCommand command)
        {
            OnPtzEvent(command, 0);
        }

        protected void OnPtzEvent(PtzCommand command, byte argument1)
        {
            OnPtzEvent(command, argument1, 0);
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, here the UI thread, before the input
        /// handler returns.
        /// </summary>
        protected void OnPtzEvent(PtzCommand command, byte argument1, byte argument2)
        {
            PtzEvent?.Invoke(this, new PtzEventArgs(command, argument1, argument2));
        }
    }
}
