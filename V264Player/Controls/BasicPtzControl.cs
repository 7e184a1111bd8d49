/*
 * Turns presses on a grid of direction, zoom, preset and speed controls into PtzEvent
 * notifications. EnablePtzCommands maps capability flags onto each control's Enabled state.
 * Direction and zoom buttons raise a command with a speed on mouse-down and Stop on mouse-up,
 * while preset buttons raise Preset with their number on click. Every raise goes through the
 * OnPtzEvent overloads, which pad missing arguments with zero. Grayed copies of the six arrow and
 * zoom images are built once in the constructor and swapped in whenever a button or the whole
 * control changes enabled state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using V264Player.Controls.Properties;

namespace V264Player.Controls
{
	/// <summary>
	/// Raises <see cref="PtzEvent"/> when the user operates the pan, tilt and zoom controls.
	/// </summary>
	public partial class BasicPtzControl : UserControl
	{
		public BasicPtzControl()
		{
			InitializeComponent();

			// Must run before EnablePtzCommands below. Disabling the buttons fires their
			// EnabledChanged handlers, which assign the grayed images, and those fields would
			// otherwise still be null.
			CreateDisabledButtonImages();

			// Starts with every button and speed option disabled until the owner supplies the
			// stream's capabilities.
			EnablePtzCommands(PtzCapabilityFlags.None);
		}

		/// <summary>
		/// Enables or disables the controls based on the supplied <paramref name="ptzCommands"/>.
		/// </summary>
		/// <param name="ptzCommands">The commands which are allowed on this data stream.</param>
		public void EnablePtzCommands(PtzCapabilityFlags ptzCommands)
		{
			EnablePtzCommands(ptzCommands, null);
		}

		/// <summary>
		/// Enables or disables the controls based on the supplied <paramref name="ptzCommands"/>.
		/// </summary>
		/// <param name="ptzCommands">The commands which are allowed on this data stream.</param>
		/// <param name="auxiliaries">Auxiliaries of this data stream; not used by this control.</param>
		public void EnablePtzCommands(PtzCapabilityFlags ptzCommands, List<Auxiliary> auxiliaries)
		{
			// Each button is enabled only when its flag bit is set in ptzCommands, because the
			// masked value is nonzero exactly then.
			buttonUp.Enabled = (ptzCommands & PtzCapabilityFlags.Up) > 0;
			buttonDown.Enabled = (ptzCommands & PtzCapabilityFlags.Down) > 0;
			buttonLeft.Enabled = (ptzCommands & PtzCapabilityFlags.Left) > 0;
			buttonRight.Enabled = (ptzCommands & PtzCapabilityFlags.Right) > 0;
			buttonZoomIn.Enabled = (ptzCommands & PtzCapabilityFlags.ZoomIn) > 0;
			buttonZoomOut.Enabled = (ptzCommands & PtzCapabilityFlags.ZoomOut) > 0;
			// A single Presets flag governs all six preset buttons together.
			buttonPreset5.Enabled = buttonPreset6.Enabled =
				buttonPreset4.Enabled = buttonPreset3.Enabled =
				buttonPreset2.Enabled = buttonPreset1.Enabled = (ptzCommands & PtzCapabilityFlags.Presets) > 0;
			// The three speed options share the AbsolutePosition flag, so they are always enabled
			// or disabled as a group. GetSpeed relies on this by testing only the medium option.
			radioButtonMedium.Enabled = radioButtonSlow.Enabled =
				radioButtonFast.Enabled = (ptzCommands & PtzCapabilityFlags.AbsolutePosition) > 0;
		}

		private void buttonUp_MouseDown(object sender, MouseEventArgs e)
		{
			// Movement starts on press and carries the selected speed. The matching MouseUp sends
			// Stop, so motion lasts only while the button is held.
			OnPtzEvent(PtzCommand.Up, GetSpeed());
		}

		private void buttonUp_MouseUp(object sender, MouseEventArgs e)
		{
			// Stop is sent with both arguments zero, and it is the same for every direction and
			// zoom button.
			OnPtzEvent(PtzCommand.Stop);
		}

		private void buttonRight_MouseDown(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Right, GetSpeed());
		}

		private void buttonRight_MouseUp(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Stop);
		}

		private void buttonDown_MouseDown(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Down, GetSpeed());
		}

		private void buttonDown_MouseUp(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Stop);
		}

		private void buttonLeft_MouseDown(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Left, GetSpeed());
		}

		private void buttonLeft_MouseUp(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Stop);
		}

		private void buttonZoomIn_MouseDown(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.ZoomIn, GetSpeed());
		}

		private void buttonZoomIn_MouseUp(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Stop);
		}

		private void buttonZoomOut_MouseDown(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.ZoomOut, GetSpeed());
		}

		private void buttonZoomOut_MouseUp(object sender, MouseEventArgs e)
		{
			OnPtzEvent(PtzCommand.Stop);
		}

		private void buttonPreset1_Click(object sender, EventArgs e)
		{
			// The preset number travels in argument1 with argument2 left at zero, and buttons 1 to
			// 6 map to presets 1 to 6.
			OnPtzEvent(PtzCommand.Preset, (byte)1);
		}

		private void buttonPreset2_Click(object sender, EventArgs e)
		{
			OnPtzEvent(PtzCommand.Preset, (byte)2);
		}

		private void buttonPreset3_Click(object sender, EventArgs e)
		{
			OnPtzEvent(PtzCommand.Preset, (byte)3);
		}

		private void buttonPreset4_Click(object sender, EventArgs e)
		{
			OnPtzEvent(PtzCommand.Preset, (byte)4);
		}

		private void buttonPreset5_Click(object sender, EventArgs e)
		{
			OnPtzEvent(PtzCommand.Preset, (byte)5);
		}

		private void buttonPreset6_Click(object sender, EventArgs e)
		{
			OnPtzEvent(PtzCommand.Preset, (byte)6);
		}

		private void radioButtonSlow_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void radioButtonMedium_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void radioButtonFast_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Returns 20, 50 or 100 for slow, medium or fast, and 0 when the speed options are
		/// disabled. For example, with AbsolutePosition clear, radioButtonMedium is disabled and a
		/// press sends speed 0. With it set and only medium checked, which is the designer default,
		/// the press sends 50.
		/// </summary>
		private byte GetSpeed()
		{
			byte speed = 0;

			if (radioButtonMedium.Enabled)
			{
				if (radioButtonSlow.Checked)
				{
					speed = 20;
				}
				else if (radioButtonFast.Checked)
				{
					speed = 100;
				}
				else
				{
					speed = 50;
				}
			}

			return speed;
		}

		/// <summary>
		/// The shorter overloads fill omitted arguments with zero and forward to the three-argument
		/// form.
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
			// Copying to a local means the call uses the subscriber list as it stood when checked.
			var handler = this.PtzEvent;
			if (handler != null)
			{
				handler(this, new PtzEventArgs(command, argument1, argument2));
			}
		}

		/// <summary>
		/// Initialized with an empty delegate, so the event starts with one no-op subscriber.
		/// </summary>
		public event EventHandler<PtzEventArgs> PtzEvent = delegate { };

		private Image _disabledUpImage;
		private Image _disabledDownImage;
		private Image _disabledLeftImage;
		private Image _disabledRightImage;
		private Image _disabledZoomInImage;
		private Image _disabledZoomOutImage;

		/// <summary>
		/// Built once per instance from the embedded resources. The enabled-change handlers reuse
		/// these images rather than regenerating them.
		/// </summary>
		private void CreateDisabledButtonImages()
		{
			_disabledUpImage = GetGrayscaleImage(Resources.up);
			_disabledDownImage = GetGrayscaleImage(Resources.down);
			_disabledZoomInImage = GetGrayscaleImage(Resources.zoomin);
			_disabledZoomOutImage = GetGrayscaleImage(Resources.zoomout);
			_disabledLeftImage = GetGrayscaleImage(Resources.left);
			_disabledRightImage = GetGrayscaleImage(Resources.right);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// The whole control's Enabled chooses the image for all six image buttons at once,
			// before base raises EnabledChanged to outside subscribers.
			buttonUp.BackgroundImage = this.Enabled ? Resources.up : _disabledUpImage;
			buttonDown.BackgroundImage = this.Enabled ? Resources.down : _disabledDownImage;
			buttonLeft.BackgroundImage = this.Enabled ? Resources.left : _disabledLeftImage;
			buttonRight.BackgroundImage = this.Enabled ? Resources.right : _disabledRightImage;
			buttonZoomIn.BackgroundImage = this.Enabled ? Resources.zoomin : _disabledZoomInImage;
			buttonZoomOut.BackgroundImage = this.Enabled ? Resources.zoomout : _disabledZoomOutImage;

			base.OnEnabledChanged(e);
		}

		private Image GetGrayscaleImage(Image image)
		{
			// Cloning gives a canvas with the source's size and pixel format. The disabled
			// rendering of the original is then drawn over it at the origin.
			Image grayImage = (Image)image.Clone();

			using (Graphics g = Graphics.FromImage(grayImage))
			{
				ControlPaint.DrawImageDisabled(g, image, 0, 0, Color.Transparent);
			}

			return grayImage;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		/// <summary>
		/// Keeps each image button's picture in step with its own Enabled state as
		/// EnablePtzCommands toggles it.
		/// </summary>
		private void buttonUp_EnabledChanged(object sender, EventArgs e)
		{
			buttonUp.BackgroundImage = buttonUp.Enabled ? Resources.up : _disabledUpImage;
		}

		private void buttonLeft_EnabledChanged(object sender, EventArgs e)
		{
			buttonLeft.BackgroundImage = buttonLeft.Enabled ? Resources.left : _disabledLeftImage;
		}

		private void buttonRight_EnabledChanged(object sender, EventArgs e)
		{
			buttonRight.BackgroundImage = buttonRight.Enabled ? Resources.right : _disabledRightImage;
		}

		private void buttonDown_EnabledChanged(object sender, EventArgs e)
		{
			buttonDown.BackgroundImage = buttonDown.Enabled ? Resources.down : _disabledDownImage;
		}

		private void buttonZoomIn_EnabledChanged(object sender, EventArgs e)
		{
			buttonZoomIn.BackgroundImage = buttonZoomIn.Enabled ? Resources.zoomin : _disabledZoomInImage;
		}

		private void buttonZoomOut_EnabledChanged(object sender, EventArgs e)
		{
			buttonZoomOut.BackgroundImage = buttonZoomOut.Enabled ? Resources.zoomout : _disabledZoomOutImage;
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the ToolTip created in InitializeComponent, so disposing it releases
			// the tooltip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
