/*
 * A WinForms panel for driving a pan-tilt-zoom camera: each button press becomes a PtzEvent
 * carrying a PtzCommand and up to two byte arguments, which the host application handles.
 * Hold-to-act buttons (arrows, zoom, focus, iris) send a command on MouseDown and Stop on MouseUp.
 * One-shot buttons send a fixed command and code on Click. EnablePtzCommands turns a
 * PtzCapabilityFlags value into per-control Enabled states. Arrow buttons swap between their
 * resource image and a precomputed grey copy whenever their enabled state changes, so the grey
 * copies must exist before anything disables a button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace V264Player.Controls
{
    public partial class IxnotroPtzControl : UserControl
    {
        /// <summary>
        /// Builds the designer controls, prepares the grey arrow images, then disables every
        /// command until the host reports the camera's capabilities.
        /// </summary>
        public IxnotroPtzControl()
        {
            InitializeComponent();
            // Must run before EnablePtzCommands below: disabling the arrow buttons fires their
            // EnabledChanged handlers, which read the _disabled* fields and would get null images
            // if those were not built yet.
            CreateDisabledButtonImages();
            //initially enable nothing
            EnablePtzCommands(PtzCapabilityFlags.None);
        }

        /// <summary>
        /// Grey copies of the eight arrow images, made once in the constructor by GetGrayscaleImage
        /// and reused on every enable or disable.
        /// </summary>
        Image _disabledUpImage;
        Image _disabledDownImage;
        Image _disabledLeftImage;
        Image _disabledRightImage;
        Image _disabledUpLeftImage;
        Image _disabledUpRightImage;
        Image _disabledDownLeftImage;
        Image _disabledDownRightImage;

        /// <summary>
        /// Starts with an empty delegate so raising it never needs a null check, even with no
        /// subscribers. Handlers run synchronously on the UI thread inside the button's mouse or
        /// click handler.
        /// </summary>
        public event EventHandler<PtzEventArgs> PtzEvent = delegate { };

        /// <summary>
        /// Gets or sets the speed slider; the designer gives it a range of 1 to 100 and a starting
        /// value of 50.
        /// </summary>
        public int Speed
        {
            get
            {
                return trackBarSpeed.Value;
            }
            set
            {
                // Clamps instead of letting TrackBar throw on out-of-range values: 150 becomes
                // 100, 0 or a negative number becomes 1.
                trackBarSpeed.Value = Math.Max(trackBarSpeed.Minimum, Math.Min(trackBarSpeed.Maximum, value));
            }
        }

        public void EnablePtzCommands(PtzCapabilityFlags ptzCommands)
        {
            EnablePtzCommands(ptzCommands, auxiliaries: null);
        }
        /// <summary>
        /// Each button is enabled only if its flag is set; a section label is enabled if any flag
        /// of its section is set. Passing PtzCapabilityFlags.None therefore disables every control,
        /// which is how the constructor starts.
        /// </summary>
        public void EnablePtzCommands(PtzCapabilityFlags ptzCommands, List<Auxiliary> auxiliaries)
        {
            buttonUp.Enabled = (ptzCommands & PtzCapabilityFlags.Up) > 0;
            buttonDown.Enabled = (ptzCommands & PtzCapabilityFlags.Down) > 0;

            buttonLeft.Enabled = (ptzCommands & PtzCapabilityFlags.Left) > 0;
            buttonRight.Enabled = (ptzCommands & PtzCapabilityFlags.Right) > 0;

            buttonUpLeft.Enabled = (ptzCommands & PtzCapabilityFlags.UpLeft) > 0;
            buttonUpRight.Enabled = (ptzCommands & PtzCapabilityFlags.UpRight) > 0;

            buttonDownLeft.Enabled = (ptzCommands & PtzCapabilityFlags.DownLeft) > 0;
            buttonDownRight.Enabled = (ptzCommands & PtzCapabilityFlags.DownRight) > 0;

            buttonZoomIn.Enabled = (ptzCommands & PtzCapabilityFlags.ZoomIn) > 0;
            buttonZoomOut.Enabled = (ptzCommands & PtzCapabilityFlags.ZoomOut) > 0;
            // Zoom label lights up if either zoom direction is supported, e.g. ZoomIn alone still
            // enables it.
            labelZoom.Enabled = 0 != (ptzCommands & (PtzCapabilityFlags.ZoomIn | PtzCapabilityFlags.ZoomOut));

            buttonFocusNear.Enabled = (ptzCommands & PtzCapabilityFlags.FocusNear) > 0;
            buttonFocusFar.Enabled = (ptzCommands & PtzCapabilityFlags.FocusFar) > 0;
            
            // Auto and manual focus share the one FocusAuto flag, so both buttons are either
            // enabled or disabled together.
            buttonAutoFocus.Enabled
            = buttonManualFocus.Enabled
            = (ptzCommands & PtzCapabilityFlags.FocusAuto) > 0;

            // Focus label follows any of the near, far or auto focus flags.
            labelFocus.Enabled = 0 != (ptzCommands & (PtzCapabilityFlags.FocusFar | PtzCapabilityFlags.FocusNear | PtzCapabilityFlags.FocusAuto));

            labelBacklight.Enabled = buttonBacklightOn.Enabled = buttonBacklightOff.Enabled = (ptzCommands & PtzCapabilityFlags.Backlight) != 0;
            labelExposure.Enabled = buttonAutoExposure.Enabled = buttonManualExposure.Enabled = (ptzCommands & PtzCapabilityFlags.Exposure) != 0;
            buttonIrisOpen.Enabled = (ptzCommands & PtzCapabilityFlags.IrisOpen) != 0;
            buttonIrisClose.Enabled = (ptzCommands & PtzCapabilityFlags.IrisClose) != 0;
            labelIris.Enabled = 0 != (ptzCommands & (PtzCapabilityFlags.IrisOpen | PtzCapabilityFlags.IrisClose));
            labelShutter.Enabled = buttonShutterPlus.Enabled = buttonShutterMinus.Enabled = 0 != (ptzCommands & PtzCapabilityFlags.Shutter);
            // Gain, picture and invert controls (this line and the next two) are gated by the
            // Shutter flag, as are the shutter controls above.
            labelGain.Enabled = buttonGainPlus.Enabled = buttonGainMinus.Enabled = 0 != (ptzCommands & PtzCapabilityFlags.Shutter);
            labelPicture.Enabled = buttonPictureBW.Enabled = buttonPictureNormal.Enabled = (ptzCommands & PtzCapabilityFlags.Shutter) != 0;
            labelInvert.Enabled = buttonInvertNormal.Enabled = buttonInvertReverse.Enabled = buttonInvertSave.Enabled = (ptzCommands & PtzCapabilityFlags.Shutter) != 0;

            // When this leaves the slider disabled, the movement and zoom handlers send speed 0
            // instead of the slider value.
            trackBarSpeed.Enabled = (ptzCommands & PtzCapabilityFlags.PanTiltSpeed) != 0;
        }

        /// <summary>
        /// Diagonal moves put the same speed in both arguments; with the slider at 70 this raises
        /// UpLeft with 70 and 70. The slider range of 1 to 100 fits a byte without wrapping.
        /// </summary>
        private void buttonUpLeft_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.UpLeft, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0), (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        /// <summary>
        /// Every hold-to-act button ends with Stop on release, so the camera moves only while the
        /// button is held down.
        /// </summary>
        private void buttonUpLeft_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// Straight moves send speed as the first argument only; the second defaults to 0 through
        /// the OnPtzEvent overloads.
        /// </summary>
        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Up, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        private void buttonUp_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonUpRight_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.UpRight, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0), (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        private void buttonUpRight_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonRight_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Right, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        private void buttonRight_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonDownRight_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.DownRight, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0), (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        private void buttonDownRight_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonDown_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Down, (byte)(trackBarSpeed.Enabled?trackBarSpeed.Value:0));
        }

        private void buttonDown_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonDownLeft_MouseDown(object sender, MouseEventArgs e)
        {

            OnPtzEvent(PtzCommand.DownLeft, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0), (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        private void buttonDownLeft_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonLeft_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Left, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        private void buttonLeft_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// Zoom uses the same slider value as pan and tilt, or 0 when the slider is disabled.
        /// </summary>
        private void buttonZoomIn_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.ZoomIn, (byte)(trackBarSpeed.Enabled ? trackBarSpeed.Value : 0));
        }

        private void buttonZoomIn_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonZoomOut_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.ZoomOut, (byte)(trackBarSpeed.Enabled?trackBarSpeed.Value:0));
        }

        private void buttonZoomOut_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// Focus and iris commands carry no speed: both arguments are 0.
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

        private void buttonIrisOpen_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.IrisOpen);
        }

        private void buttonIrisOpen_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        private void buttonIrisClose_MouseDown(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.IrisClose);
        }

        private void buttonIrisClose_MouseUp(object sender, MouseEventArgs e)
        {
            OnPtzEvent(PtzCommand.Stop);
        }

        /// <summary>
        /// One-shot commands send on Click rather than MouseDown, and no Stop follows. Backlight
        /// uses argument 1 for on and 0 for off.
        /// </summary>
        private void buttonBacklightOn_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Backlight, (byte)1, (byte)0);
        }

        private void buttonBacklightOff_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Backlight, (byte)0, (byte)0);
        }

        /// <summary>
        /// Auto and manual focus share the AutoFocus command and differ only in the first argument,
        /// 0 for auto and 2 for manual; exposure below follows the same 0 and 2 pattern.
        /// </summary>
        private void buttonAutoFocus_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.AutoFocus, (byte)0, (byte)0);
        }

        private void buttonManualFocus_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.AutoFocus, (byte)2, (byte)0);
        }

        private void buttonAutoExposure_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Exposure, (byte)0, (byte)0);
        }

        private void buttonManualExposure_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.Exposure, (byte)2, (byte)0);
        }

        /// <summary>
        /// Shutter, gain, picture and invert buttons all send CameraCommand and are told apart by
        /// the first argument: 1 shutter minus, 2 shutter plus, 3 gain minus, 4 gain plus, 5 black
        /// and white, 6 normal picture, 7 invert reverse, 8 invert normal, 9 invert save.
        /// </summary>
        private void buttonShutterMinus_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)1, (byte)0);
        }

        private void buttonShutterPlus_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)2, (byte)0);
        }

        private void buttonGainMinus_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)3, (byte)0);
        }

        private void buttonGainPlus_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)4, (byte)0);
        }
        private void buttonPictureBW_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)5, (byte)0);
        }

        private void buttonPictureNormal_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)6, (byte)0);
        }
        private void buttonInvertReverse_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)7, (byte)0);
        }

        private void buttonInvertNormal_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)8, (byte)0);
        }
        private void buttonInvertSave_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.CameraCommand, (byte)9, (byte)0);
        }

        /// <summary>
        /// The three overloads chain downward, filling missing arguments with 0, so all commands
        /// reach PtzEvent through the three-argument form.
        /// </summary>
        protected void OnPtzEvent(PtzCommand command)
        {
            OnPtzEvent(command, 0);
        }
        protected void OnPtzEvent(PtzCommand command, byte argument1)
        {
            OnPtzEvent(command, argument1, 0);
        }
        protected void OnPtzEvent(PtzCommand command, byte argument1, byte argument2)
        {
            this.PtzEvent(this, new PtzEventArgs(command, argument1, argument2));
        }

        /// <summary>
        /// Converts each arrow resource once so that enabling and disabling only swaps references
        /// instead of redrawing.
        /// </summary>
        void CreateDisabledButtonImages()
        {
            _disabledUpImage = GetGrayscaleImage(Properties.Resources.up);
            _disabledDownImage = GetGrayscaleImage(Properties.Resources.down);
            _disabledLeftImage = GetGrayscaleImage(Properties.Resources.left);
            _disabledRightImage = GetGrayscaleImage(Properties.Resources.right);
            _disabledUpLeftImage = GetGrayscaleImage(Properties.Resources.upleft);
            _disabledUpRightImage = GetGrayscaleImage(Properties.Resources.upright);
            _disabledDownLeftImage = GetGrayscaleImage(Properties.Resources.downleft);
            _disabledDownRightImage = GetGrayscaleImage(Properties.Resources.downright);
        }

        /// <summary>
        /// Reacts to the whole control being enabled or disabled, setting all eight arrow images
        /// from the control's own state before the base call.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            buttonUp.BackgroundImage = this.Enabled ? Properties.Resources.up : _disabledUpImage;
            buttonDown.BackgroundImage = this.Enabled ? Properties.Resources.down : _disabledDownImage;
            buttonLeft.BackgroundImage = this.Enabled ? Properties.Resources.left : _disabledLeftImage;
            buttonRight.BackgroundImage = this.Enabled ? Properties.Resources.right : _disabledRightImage;
            buttonUpLeft.BackgroundImage = this.Enabled ? Properties.Resources.upleft : _disabledUpLeftImage;
            buttonUpRight.BackgroundImage = this.Enabled ? Properties.Resources.upright : _disabledUpRightImage;
            buttonDownLeft.BackgroundImage = this.Enabled ? Properties.Resources.downleft : _disabledDownLeftImage;
            buttonDownRight.BackgroundImage = this.Enabled ? Properties.Resources.downright : _disabledDownRightImage;
            // The base call passes the change on to the child controls, so each arrow's
            // EnabledChanged handler below can then reapply its image from that button's own
            // effective state.
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Cloning gives a drawing surface with the source's size and format; the disabled
        /// rendering of the source is then painted onto it at the origin. Graphics.FromImage throws
        /// for indexed pixel formats, so the resource images must use a format it accepts. The
        /// caller owns the returned image.
        /// </summary>
        Image GetGrayscaleImage(Image image)
        {
            Image grayScale = (Image)image.Clone();
            using (Graphics g = Graphics.FromImage(grayScale))
            {
                ControlPaint.DrawImageDisabled(g, image, 0, 0, Color.Transparent);
            }
            return grayScale;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// These handlers keep each arrow's picture in step with its Enabled flag:
        /// EnablePtzCommands or a parent change triggers them, and they choose between the shared
        /// resource image and the grey copy.
        /// </summary>
        private void buttonUpLeft_EnabledChanged(object sender, EventArgs e)
        {
            buttonUpLeft.BackgroundImage = buttonUpLeft.Enabled ? Properties.Resources.upleft : _disabledUpLeftImage;
        }

        private void buttonUp_EnabledChanged(object sender, EventArgs e)
        {
            buttonUp.BackgroundImage = buttonUp.Enabled ? Properties.Resources.up : _disabledUpImage;
        }

        private void buttonUpRight_EnabledChanged(object sender, EventArgs e)
        {
            buttonUpRight.BackgroundImage = buttonUpRight.Enabled ? Properties.Resources.upright : _disabledUpRightImage;
        }

        private void buttonLeft_EnabledChanged(object sender, EventArgs e)
        {
            buttonLeft.BackgroundImage = buttonLeft.Enabled ? Properties.Resources.left : _disabledLeftImage;
        }

        private void buttonRight_EnabledChanged(object sender, EventArgs e)
        {
            buttonRight.BackgroundImage = buttonRight.Enabled ? Properties.Resources.right : _disabledRightImage;
        }

        private void buttonDownLeft_EnabledChanged(object sender, EventArgs e)
        {
            buttonDownLeft.BackgroundImage = buttonDownLeft.Enabled ? Properties.Resources.downleft : _disabledDownLeftImage;
        }

        private void buttonDown_EnabledChanged(object sender, EventArgs e)
        {
            buttonDown.BackgroundImage = buttonDown.Enabled ? Properties.Resources.down : _disabledDownImage;
        }

        private void buttonDownRight_EnabledChanged(object sender, EventArgs e)
        {
            buttonDownRight.BackgroundImage = buttonDownRight.Enabled ? Properties.Resources.downright : _disabledDownRightImage;
        }

        /// <summary>
        /// Shows the current value as a percentage, e.g. at 75 the tooltip reads the localized
        /// Speed text followed by " = 75%". The designer sets Value to 50 before wiring this
        /// handler, so until the first change the tooltip is the designer's resource string.
        /// </summary>
        private void trackBarSpeed_ValueChanged(object sender, EventArgs e)
        {
            toolTip.SetToolTip(trackBarSpeed, string.Format("{0} = {1}%", Properties.Resources.Speed, trackBarSpeed.Value));
        }
    }
}
