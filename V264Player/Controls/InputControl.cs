/*
 * Shows one radio button per stream input, stacked from the spot where the "unavailable" label
 * sits. The label is shown only when there are no inputs. Checking a button raises
 * InputSelectedEvent with that input's id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player.Controls
{
    using static InputControl2;

	public partial class InputControl : UserControl
    {
        /// <summary>
        /// Keeps the buttons added at runtime so the next SetStreamInputs call can unhook and
        /// remove them.
        /// </summary>
        List<RadioButton> _radioButtons = new List<RadioButton>();

		/// <summary>
		/// Starts with an empty handler, so the event is never null when raised.
		/// </summary>
		public event EventHandler<InputSelectedEventArgs> InputSelectedEvent = (a, b) => { };

		public InputControl()
        {
            DoubleBuffered = true;

            InitializeComponent();
        }

        public void SetStreamInputs(StreamInput[] streamInputs)
        {
            SuspendLayout();

            foreach (var radioButton in _radioButtons)
            {
                // Unhooks before removing, so discarded buttons can no longer raise selections.
                radioButton.CheckedChanged -= RadioButton_CheckedChanged;
                Controls.Remove(radioButton);
            }
            _radioButtons.Clear();

            labelUnavailable.Visible = streamInputs.Length == 0;

            if (streamInputs.Length > 0)
            {
                var location = labelUnavailable.Location;

                foreach (var streamInput in streamInputs)
                {
                    var radioButton = new RadioButton();
                    radioButton.Tag = streamInput.Id;
                    radioButton.Text = streamInput.Name;
                    radioButton.Checked = streamInput.Selected;
                    radioButton.Location = location;
                    radioButton.Width = Width - location.X;
                    Controls.Add(radioButton);
                    _radioButtons.Add(radioButton);

                    radioButton.CheckedChanged += RadioButton_CheckedChanged;

                    // Places the next button directly below this one.
                    location = new Point(radioButton.Bounds.X, radioButton.Bounds.Bottom);
                }
            }

            ResumeLayout();
        }

        void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so only the newly checked
            // one reports.
            if (sender is RadioButton radioButton && radioButton.Checked) 
            {
                OnInputSelected((int)radioButton.Tag);
            }
        }

        protected void OnInputSelected(int inputId)
        {
            InputSelectedEvent?.Invoke(this, new InputSelectedEventArgs((byte)inputId));
        }
    }
}
