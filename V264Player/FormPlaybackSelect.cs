/*
 * Fills the input drop-down in the order of the given list, so the selected index reads back the
 * matching StreamInput. NotifyAndClose may be called from another thread: it queues a message box
 * on the UI thread and then closes the dialog with Abort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using V264Player.Controls;

namespace V264Player
{
    /// <summary>
    /// Picks the input, start time and number of minutes of recorded video to download.
    /// </summary>
    internal partial class FormPlaybackSelect : Form
    {
        private readonly List<StreamInput> _streamInputs;
        /// <summary>
        /// Set while the message box is open, so notices queued in the meantime are dropped.
        /// </summary>
        private bool _dialogShow;

        public FormPlaybackSelect(string streamName, List<StreamInput> streamInputs)
        {
            InitializeComponent();
            StreamName = streamName;
            _streamInputs = streamInputs;
            Text = string.Format("{0} - Download", streamName);
            foreach (StreamInput streamInput in streamInputs)
            {
                comboBoxInput.Items.Add(string.Format("{0}: {1}", streamInput.Id, streamInput.Name));
            }
            // An empty streamInputs throws here, because index 0 does not exist.
            comboBoxInput.SelectedIndex = 0;
            // Local time, ten minutes back.
            dateTimePickerStart.Value = DateTime.Now.AddMinutes(-10);
        }

        public string StreamName { get; private set; }

        public StreamInput StreamInput
        {
            get { return _streamInputs[comboBoxInput.SelectedIndex]; }
        }

        public DateTime Start
        {
            get { return dateTimePickerStart.Value; }
        }

        public int Minutes
        {
            get { return (int)numericUpDownMinutes.Value; }
        }

        public void NotifyAndClose(string messageText, string messageCaption)
        {
            // BeginInvoke needs the form's window handle to exist already.
            BeginInvoke((MethodInvoker)(() =>
            {
                if (_dialogShow)
                    return;
                _dialogShow = true;
                MyMessageBoxForm.Show(this, messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.Abort;
                _dialogShow = false;
            }));
        }
    }
}
