/*
 * Modal dialog that collects pre- and post-event minutes and a stream, then narrows
 * SelectedEventData to that stream before closing with OK. The caller must set SelectedEventData
 * and Encoders before showing it, since Load reads both directly. Preroll, Postroll and
 * PlayVideoWhenFinishedDownload change only on a successful confirm, and only Download and Play
 * sets the last to true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace V264Player
{
    internal partial class FormSelectPrePostRoll : Form
    {
        /// <summary>
        /// These defaults of 1 are what the caller reads if the dialog closes without a successful
        /// confirm.
        /// </summary>
        private int _preroll = 1;
        private int _postroll = 1;
        private StreamTreeNode _tempTreeNode;
        private bool _playVideoWhenFinishedDownload = false;
        private bool _combine = false;

        public FormSelectPrePostRoll()
        {
            InitializeComponent();
        }

        public int Preroll { get { return _preroll; } }
        public int Postroll { get { return _postroll; } }
        public bool Combine { get { return _combine; } }

        public List<DisplayEventData> SelectedEventData { get; internal set; }
        public bool PlayVideoWhenFinishedDownload{ get { return _playVideoWhenFinishedDownload; } }
        public StreamTreeNode StreamTreeNode { get{ return _tempTreeNode; } }

        /// <summary>
        /// Stored on the tree node; reads give null and writes are dropped when there is no node.
        /// </summary>
        public DataFileList VideoDataFileList
        {
            get { return _tempTreeNode?.VideoDataFileList; }
            internal set
            {
                if (_tempTreeNode!= null)
                {
                    _tempTreeNode.VideoDataFileList = value;
                }
            }
        }

        /// <summary>
        /// When true, Load resets the post-event value to 0 before the user sees it.
        /// </summary>
        public bool PostRollToZero { get; internal set; }
        public List<string> Encoders { get; internal set; }

        /// <summary>
        /// Download and Play is offered only for exactly one event and then becomes the Enter-key
        /// button. The stream list is enabled only when there are two or more encoders, and the
        /// first one is preselected.
        /// </summary>
        private void FormSelectPrePostRoll_Load(object sender, EventArgs e)
        {
            btnDownloadAndPlay.Enabled = SelectedEventData.Count == 1;
            if (btnDownloadAndPlay.Enabled)
            {
                this.AcceptButton = btnDownloadAndPlay;
            }
            if (this.PostRollToZero)
            {
                numericUpDownPostRoll.Value = 0;
            }

            if (this.Encoders.Count > 0)
            {
                this.cmbStreamSelect.Enabled = this.txtStreamToSelect.Enabled = this.Encoders.Count > 1;
                foreach (string s in this.Encoders)
                {
                    this.cmbStreamSelect.Items.Add(s);
                }
                this.cmbStreamSelect.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns empty when no encoders were supplied, which FilterDataOnEncoder treats as no
        /// filtering.
        /// </summary>
        string GetSelectedEncoder()
        {      
            if (this.cmbStreamSelect.Items.Count == 0)
            {
                return "";
            }
            return this.cmbStreamSelect.SelectedItem.ToString();
        }


        /// <summary>
        /// Keeps events already on the selected stream, swaps in an event's matching primary or
        /// sub-item data for others, and drops events with no match. With stream B selected, an
        /// event on B stays, an event on A with a B sub-item is replaced by that sub-item's data,
        /// and an event only on A is removed.
        /// </summary>
        void FilterDataOnEncoder()
        {
            string selectedEncoder = GetSelectedEncoder();
            if (selectedEncoder.Length == 0)
            {
                return;
            }
            List<DisplayEventData> newSelectedEventData = new List<DisplayEventData>();
            foreach (DisplayEventData ded in this.SelectedEventData)
            {
                // if the event data's encoder is equal the selected encoder just add it
                if (ded.StreamName == selectedEncoder)
                {
                   newSelectedEventData.Add(ded);
                }
                else // see if there is subitem that matches the encoder
                {
                    EventAndLiveMessage matchingEvent = ded.GetMatchingEventForStreamAsPrimaryOrSubitem(selectedEncoder);
                    if (matchingEvent != null)
                    {
                        newSelectedEventData.Add(matchingEvent.DED);
                        
                    }
                }
            }
            // The list is replaced even when it ends up empty, so after a cancel the caller sees
            // the filtered list.
            this.SelectedEventData = newSelectedEventData;
        }

        /// <summary>
        /// Filtering runs first, and an empty result shows a message and closes with Cancel. The
        /// spinners allow 0 to 120, and their decimal values are truncated to int.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FilterDataOnEncoder();
            if (SelectedEventData== null  || SelectedEventData.Count== 0)
            {
                MyMessageBoxForm.Show(this, "No Events to process", "Processing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            _preroll = (int)numericUpDownPreRoll.Value;
            _postroll = (int)numericUpDownPostRoll.Value;

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Same steps as button1_Click, and also flags that playback should follow the download.
        /// </summary>
        private void btnDownloadAndPlay_Click(object sender, EventArgs e)
        {
            FilterDataOnEncoder();
            if (SelectedEventData == null || SelectedEventData.Count == 0)
            {
                MyMessageBoxForm.Show(this, "No Events to process", "Processing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            _preroll = (int)numericUpDownPreRoll.Value;
            _postroll = (int)numericUpDownPostRoll.Value;
            _playVideoWhenFinishedDownload = true;

            this.DialogResult = DialogResult.OK;
        }
    }
}
