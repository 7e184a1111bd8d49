namespace V264Player
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Timers;
    using System.Windows.Forms;
    using Properties;
    using XComponent.SliderBar;

    public class FormDirectPlay : Form
    {
        private IFormDirectPlay _callback;
        /// <summary>
        /// This flag is set by Play and every advanced button except Resume Live, and cleared only
        /// by ResumedNormalPlay. It gates playback requests coming from the sliders and the timer.
        /// </summary>
        private bool _startedToPlay;
        private bool _syncStreams;
        private StreamTreeNode _selectedTreeNode;
        /// <summary>
        /// Elapsed runs on a thread-pool thread because no SynchronizingObject is set, so
        /// DoDirectPlayback is called off the UI thread from here. At 333 ms it fires about three
        /// times a second while a slider is held.
        /// </summary>
        private System.Timers.Timer _playbackTimer = new System.Timers.Timer(333);
        private List<StreamTreeNode> _activeStreamNodes = new List<StreamTreeNode>();
        private List<StreamTreeNode> _streamNodesNotToSync = new List<StreamTreeNode>();
        private bool _wasSyncTurnedOn;
        private IContainer components;
        private Button btnPlay;
        private ComboBox cmbCamera;
        private Label label1;
        private MACTrackBar trackBarHours;
        private MACTrackBar trackbarMinutes;
        private Label txtTime;
        private Label txtTimeSet;
        private ToolTip toolTip1;
        private Button btnAdvPlayBk_Rewd;
        private Button btnAdvPlayBk_PlaybackSpeed_Faster;
        private Button btnAdvPlayBk_PlaybackSpeed_Slower;
        private Button btnAdvPlayBk_FastFwd;
        private Button btnAdvPlayBk_StepForward;
        private Button btnAdvPlayBk_Play;
        private Button btnAdvPlayBk_Stop;
        private Button btnAdvPlayBk_StepBack;
        private DateTimePicker dateTimePicker;
        private Label txtHours;
        private Label txtMinutes;
        private Button btnSyncStreamConfig;
        private Button btnToggleStreamSync;

        #region Public Methods And Operators

        public FormDirectPlay(IFormDirectPlay callback)
        {
            this.InitializeComponent();
            this.ReallyCloseForm = false;
            this.Cameras = new List<string>();
            this.SelectedCamera = string.Empty;
            this._callback = callback;
            this._playbackTimer.Elapsed += new ElapsedEventHandler(this._playbackTimer_Elapsed);
            // This must come after InitializeComponent because it touches the sync button, the
            // tooltip and the camera box.
            this.UpdateSyncStreamsButtonImage();
        }

        public bool SyncStreams
        {
            get
            {
                return this._syncStreams;
            }
            set
            {
                this._syncStreams = value;
                this.UpdateSyncStreamsButtonImage();
            }
        }

        /// <summary>
        /// This builds a new list on each read. It holds the active streams minus the ones excluded
        /// from sync and minus the selected stream, and it is empty when no streams are active.
        /// </summary>
        internal List<StreamTreeNode> SyncStreamsToUse
        {
            get
            {
                var activeStreamsToUse = new List<StreamTreeNode>();

                foreach (var activeStreamNode in this._activeStreamNodes)
                {
                    if (!this._streamNodesNotToSync.Contains(activeStreamNode) && activeStreamNode != this._selectedTreeNode)
                    {
                        activeStreamsToUse.Add(activeStreamNode);
                    }
                }

                return activeStreamsToUse;
            }
        }

        public List<string> Cameras { get; internal set; }

        public string SelectedCamera { get; internal set; }

        public int Hours { get; set; }

        public int Minutes { get; set; }

        public int Seconds { get; set; }

        public DateTime CurrentDay
        {
            get
            {
                // Only the date part is returned. The time of day comes from Hours, Minutes and
                // Seconds.
                return this.dateTimePicker.Value.Date;
            }

            set
            {
                this.dateTimePicker.Value = value;
            }
        }

        public int CameraIndex
        {
            get
            {
                // This is -1 when no camera is selected, for example when SelectedCamera is not in
                // Cameras.
                return this.cmbCamera.SelectedIndex;
            }
        }

        public bool ReallyCloseForm { get; set; }
        #endregion

        #region Methods

        public string HeaderText
        {
            get => Text;
            set => Text = $"{Resources.Direct_Play_String} - {value}";
        }

        private void FormDirectPlay_Load(object sender, EventArgs e)
        {
        }

        public void ReInitialise()
        {
            this.cmbCamera.Items.Clear();
            this.cmbCamera.SelectedText = string.Empty;

            foreach (string camera in this.Cameras)
            {
                int index = this.cmbCamera.Items.Add(camera);

                if (camera == this.SelectedCamera)
                {
                    this.cmbCamera.SelectedIndex = index;
                }
            }

            // This is the inverse of the slider mapping. 14:22:40 gives 56 on the hours slider and
            // 22 * 4 + 40 / 15 = 90 on the minutes slider. Seconds are rounded down to a quarter
            // minute. Position 0 is where a slider wraps, so midnight takes position 1 (still hour
            // 0) and the first quarter minute of an hour takes 00:15.
            this.trackBarHours.Value = Math.Max(this.Hours * 4, this.trackBarHours.Minimum + 1);
            this.trackbarMinutes.Value = Math.Max(this.Minutes * 4 + this.Seconds / 15, this.trackbarMinutes.Minimum + 1);
            // The handlers are called directly so that Hours, Minutes, Seconds and the time text
            // are refreshed even when the slider value did not change.
            this.trackBarHours_ValueChanged(null, this.trackBarHours.Value);
            this.trackbarMinutes_ValueChanged(null, this.trackbarMinutes.Value);

            // Closing always turns sync off, but the user's last toggle is kept in
            // _wasSyncTurnedOn, so reopening restores it.
            if (_wasSyncTurnedOn)
            {
                this.SyncStreams = true;
            }
        }

        /// <summary>
        /// The hours slider counts quarter hours from 0 to 95, and Hours = value / 4 truncated, so
        /// 50 gives 12. Hitting either end wraps the thumb to the other side and moves the date by
        /// one day: 95 jumps to 4 on the next day, and 0 jumps to 91 on the previous day.
        /// </summary>
        private void trackBarHours_ValueChanged(object sender, decimal value)
        {
            if (value == this.trackBarHours.Maximum)
            {
                trackBarHours.Value = 4;
                // Moves the pointer onto the wrapped thumb so that an ongoing drag carries on from
                // there.
                Cursor.Position = trackBarHours.PointToScreen(new Point(15, 5));
                dateTimePicker.Value = dateTimePicker.Value.Date.AddDays(1);
            }
            else if (value == this.trackBarHours.Minimum)
            {
                trackBarHours.Value = this.trackBarHours.Maximum - 4;
                Cursor.Position = trackBarHours.PointToScreen(new Point(this.trackBarHours.Width - 15, 5));
                dateTimePicker.Value = dateTimePicker.Value.Date.AddDays(-1);
            }
            
            this.Hours = (int)(this.trackBarHours.Value / 4);

            this.SetTimeText();
        }

        /// <summary>
        /// The minutes slider counts quarter minutes from 0 to 240. 123 gives minute 123 / 4 = 30
        /// and second (123 % 4) * 15 = 45.
        /// </summary>
        private void trackbarMinutes_ValueChanged(object sender, decimal value)
        {
            // Reaching an end rolls into the neighbouring hour by moving the hours slider one hour
            // (4 steps), so it can also wrap the day.
            if (value == this.trackbarMinutes.Maximum)
            {
                this.trackBarHours.Value = Math.Min(this.trackBarHours.Value + 4, this.trackBarHours.Maximum);
                trackbarMinutes.Value = 1;
                this.Minutes = 0;
                this.Seconds = 15;
                Cursor.Position = this.trackbarMinutes.PointToScreen(new Point(15, 5));
            }
            else if (value == this.trackbarMinutes.Minimum)
            {
                this.trackBarHours.Value = Math.Max(trackBarHours.Value - 4, this.trackBarHours.Minimum);
                this.trackbarMinutes.Value = this.trackbarMinutes.Maximum - 1;
                this.Minutes = 59;
                this.Seconds = 45;
                Cursor.Position = this.trackbarMinutes.PointToScreen(new Point(this.trackbarMinutes.Width - 15, 5));
            }

            this.Minutes = (int)(this.trackbarMinutes.Value / 4);
            this.Seconds = (int)(this.trackbarMinutes.Value % 4) * 15;

            this.SetTimeText();
        }

        private void SetTimeText()
        {
            this.txtTimeSet.Text = string.Format("{0:00}:{1:00}:{2:00}", this.Hours, this.Minutes, this.Seconds);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            this._startedToPlay = true;
            this._callback.DoDirectPlayback(this);
        }

        private void FormDirectPlay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden instead of closed, so its camera, time and sync state survive
            // until ReallyCloseForm is set.
            if (!this.ReallyCloseForm)
            {
                e.Cancel = true;
                this.Hide();
            }

            // Synced streams are sent the same call as the Resume Live button before sync is
            // dropped.
            if (this.SyncStreams)
            {
                this.btnAdvPlayBk_Stop_MouseDown(null, null);
            }

            this.SyncStreams = false;
        }

        private void cmbCamera_DrawItem(object sender, DrawItemEventArgs e)
        {
            Brush brush = Brushes.Black;
            Point point = new Point(2, e.Index * e.Bounds.Height + 1);
            // e.Index is -1 when there is no item to draw. Item 0 is drawn in that case.
            int index = e.Index >= 0 ? e.Index : 0;

            e.Graphics.FillRectangle(new SolidBrush(this.cmbCamera.BackColor), new Rectangle(point, e.Bounds.Size));
            e.Graphics.DrawString(this.cmbCamera.Items[index].ToString(), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
        }

        private void trackbarMinutes_MouseDown(object sender, MouseEventArgs e)
        {
            // Capture keeps mouse messages on the slider after the pointer leaves it, so MouseUp
            // still arrives and stops the timer.
            this.trackbarMinutes.Capture = true;

            // Once playback has started, a held slider keeps re-requesting playback through the
            // timer, and MouseUp sends one final request at the released position.
            if (this._startedToPlay)
            {
                if (!this._playbackTimer.Enabled)
                {
                    this._playbackTimer.Enabled = true;
                }
            }
        }

        private void trackbarMinutes_MouseUp(object sender, MouseEventArgs e)
        {
            this.trackbarMinutes.Capture = false;

            this._playbackTimer.Enabled = false;

            if (this._startedToPlay)
            {
                this._callback.DoDirectPlayback(this);
            }
        }

        private void trackBarHours_MouseDown(object sender, MouseEventArgs e)
        {
            this.trackBarHours.Capture = true;

            if (this._startedToPlay)
            {
                if (!this._playbackTimer.Enabled)
                {
                    this._playbackTimer.Enabled = true;
                }
            }
        }

        private void trackBarHours_MouseUp(object sender, MouseEventArgs e)
        {
            this.trackBarHours.Capture = false;

            this._playbackTimer.Enabled = false;

            if (this._startedToPlay)
            {
                this._callback.DoDirectPlayback(this);
            }
        }

        /// <summary>
        /// After this call, slider moves only change the chosen time until Play or an advanced
        /// button is pressed again.
        /// </summary>
        public void ResumedNormalPlay()
        {
            this._startedToPlay = false;            
        }

        private void _playbackTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this._startedToPlay)
            {
                this._callback.DoDirectPlayback(this);
            }
        }

        private void btnAdvPlayBk_StepBack_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_StepBack_MouseDown(sender, e);
            this._startedToPlay = true;
        }

        private void btnAdvPlayBk_Rewd_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_Rewd_MouseDown(sender, e);
            this._startedToPlay = true;
        }

        private void btnAdvPlayBk_Play_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_Play_MouseDown(sender, e);
            this._startedToPlay = true;
        }

        private void btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown(sender, e);
            this._startedToPlay = true;
        }

        private void btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown(sender, e);
            this._startedToPlay = true;
        }

        private void btnAdvPlayBk_FastFwd_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_FastFwd_MouseDown(sender, e);
            this._startedToPlay = true;
        }

        private void btnAdvPlayBk_StepForward_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_StepForward_MouseDown(sender, e);
            this._startedToPlay = true;
        }

        private void btnAdvPlayBk_Stop_MouseDown(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_Stop_MouseDown(sender, e);
        }

        /// <summary>
        /// Rewind and fast forward also report release, so they can act while the button is held.
        /// </summary>
        private void btnAdvPlayBk_Rewd_MouseUp(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_Rewd_MouseUp(sender, e);
        }

        private void btnAdvPlayBk_FastFwd_MouseUp(object sender, MouseEventArgs e)
        {
            _callback.btnAdvPlayBk_FastFwd_MouseUp(sender, e);
        }

        public void EnableAdvancedPlaybackControls(bool enable)
        {
            this.btnAdvPlayBk_StepBack.Visible = enable;
            this.btnAdvPlayBk_Rewd.Visible = enable;
            this.btnAdvPlayBk_Play.Visible = enable;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Visible = enable;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Visible = enable;
            this.btnAdvPlayBk_FastFwd.Visible = enable;
            this.btnAdvPlayBk_StepForward.Visible = enable;
        }

        public void EnableStartStreaming(bool enable)
        {
            this.cmbCamera.Enabled = this.btnPlay.Enabled = enable;
        }

        public void EnableResumeStream(bool enable)
        {
            this.btnAdvPlayBk_Stop.Visible = enable;
        }

        #endregion

        private void btnSyncStreamConfig_Click(object sender, EventArgs e)
        {
            var syncStreamConfigForm = new FormSelectStreamsForSync();
            syncStreamConfigForm.Owner = this;
            syncStreamConfigForm.SetActiveAndSelectedStreamNodes(this._activeStreamNodes, this._streamNodesNotToSync, this._selectedTreeNode);
            syncStreamConfigForm.TopMost = true;
            syncStreamConfigForm.ShowDialog();
        }

        private void btnToggleStreamSync_Click(object sender, EventArgs e)
        {
            this.SyncStreams = !this.SyncStreams;
            // Remembers the user's own choice, separately from the reset done on closing.
            this._wasSyncTurnedOn = this.SyncStreams;
        }

        private void UpdateSyncStreamsButtonImage()
        {
            if (this._syncStreams)
            {
                this.btnToggleStreamSync.BackgroundImage = Resources.green_chain;
                this.toolTip1.SetToolTip(this.btnToggleStreamSync, Resources.StreamSynchronization_On);
                // The camera cannot be changed while streams are synced. EnableStartStreaming also
                // sets this, and whichever runs last wins.
                this.cmbCamera.Enabled = false;
            }
            else
            {
                this.btnToggleStreamSync.BackgroundImage = Resources.blue_chain;
                this.toolTip1.SetToolTip(this.btnToggleStreamSync, Resources.StreamSynchronization_Off);
                this.cmbCamera.Enabled = true;
            }
        }

        internal void UpdateActiveTreeNodes(List<StreamTreeNode> streamNodes)
        {
            // Keeps the caller's list itself rather than a copy, so later edits by the caller show
            // up in SyncStreamsToUse.
            this._activeStreamNodes = streamNodes;
        }

        internal void UpdateSelectedTreeNode(StreamTreeNode selectedTreeNode)
        {
            this._selectedTreeNode = selectedTreeNode;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPlay = new System.Windows.Forms.Button();
            this.cmbCamera = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.Label();
            this.txtTimeSet = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnAdvPlayBk_Rewd = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_PlaybackSpeed_Faster = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_PlaybackSpeed_Slower = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_FastFwd = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_StepForward = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Play = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Stop = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_StepBack = new System.Windows.Forms.Button();
            this.btnSyncStreamConfig = new System.Windows.Forms.Button();
            this.btnToggleStreamSync = new System.Windows.Forms.Button();
            this.trackbarMinutes = new XComponent.SliderBar.MACTrackBar();
            this.trackBarHours = new XComponent.SliderBar.MACTrackBar();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.txtHours = new System.Windows.Forms.Label();
            this.txtMinutes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnPlay
            // 
            this.btnPlay.FlatAppearance.BorderSize = 0;
            this.btnPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlay.Image = global::V264Player.Properties.Resources.play_start;
            this.btnPlay.Location = new System.Drawing.Point(408, 93);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(54, 23);
            this.btnPlay.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnPlay, "Stream Video From Selected Date Time");
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // cmbCamera
            // 
            this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCamera.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbCamera.FormattingEnabled = true;
            this.cmbCamera.Location = new System.Drawing.Point(64, 6);
            this.cmbCamera.Name = "cmbCamera";
            this.cmbCamera.Size = new System.Drawing.Size(178, 21);
            this.cmbCamera.TabIndex = 1;
            this.cmbCamera.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbCamera_DrawItem);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Camera:";
            // 
            // txtTime
            // 
            this.txtTime.AutoSize = true;
            this.txtTime.Location = new System.Drawing.Point(368, 38);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(33, 13);
            this.txtTime.TabIndex = 23;
            this.txtTime.Text = "Time:";
            // 
            // txtTimeSet
            // 
            this.txtTimeSet.AutoSize = true;
            this.txtTimeSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTimeSet.Location = new System.Drawing.Point(405, 38);
            this.txtTimeSet.Name = "txtTimeSet";
            this.txtTimeSet.Size = new System.Drawing.Size(57, 13);
            this.txtTimeSet.TabIndex = 25;
            this.txtTimeSet.Text = "00:00:00";
            // 
            // btnAdvPlayBk_Rewd
            // 
            this.btnAdvPlayBk_Rewd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdvPlayBk_Rewd.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Rewd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_Rewd.Image = global::V264Player.Properties.Resources.playbackAdv_Rwd;
            this.btnAdvPlayBk_Rewd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_Rewd.Location = new System.Drawing.Point(40, 92);
            this.btnAdvPlayBk_Rewd.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvPlayBk_Rewd.Name = "btnAdvPlayBk_Rewd";
            this.btnAdvPlayBk_Rewd.Size = new System.Drawing.Size(20, 24);
            this.btnAdvPlayBk_Rewd.TabIndex = 26;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_Rewd, "Rewind");
            this.btnAdvPlayBk_Rewd.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Rewd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Rewd_MouseDown);
            this.btnAdvPlayBk_Rewd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Rewd_MouseUp);
            // 
            // btnAdvPlayBk_PlaybackSpeed_Faster
            // 
            this.btnAdvPlayBk_PlaybackSpeed_Faster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Image = global::V264Player.Properties.Resources.playbackAdv_SpeedUp;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Location = new System.Drawing.Point(88, 92);
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Name = "btnAdvPlayBk_PlaybackSpeed_Faster";
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Size = new System.Drawing.Size(14, 12);
            this.btnAdvPlayBk_PlaybackSpeed_Faster.TabIndex = 33;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_PlaybackSpeed_Faster, "Speed up");
            this.btnAdvPlayBk_PlaybackSpeed_Faster.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown);
            // 
            // btnAdvPlayBk_PlaybackSpeed_Slower
            // 
            this.btnAdvPlayBk_PlaybackSpeed_Slower.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Image = global::V264Player.Properties.Resources.playbackAdv_SpeedDown;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Location = new System.Drawing.Point(88, 104);
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Name = "btnAdvPlayBk_PlaybackSpeed_Slower";
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Size = new System.Drawing.Size(14, 12);
            this.btnAdvPlayBk_PlaybackSpeed_Slower.TabIndex = 32;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_PlaybackSpeed_Slower, "Slow down");
            this.btnAdvPlayBk_PlaybackSpeed_Slower.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown);
            // 
            // btnAdvPlayBk_FastFwd
            // 
            this.btnAdvPlayBk_FastFwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdvPlayBk_FastFwd.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_FastFwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_FastFwd.Image = global::V264Player.Properties.Resources.playbackAdv_FFwd;
            this.btnAdvPlayBk_FastFwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_FastFwd.Location = new System.Drawing.Point(108, 92);
            this.btnAdvPlayBk_FastFwd.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvPlayBk_FastFwd.Name = "btnAdvPlayBk_FastFwd";
            this.btnAdvPlayBk_FastFwd.Size = new System.Drawing.Size(20, 24);
            this.btnAdvPlayBk_FastFwd.TabIndex = 31;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_FastFwd, "Fast forward");
            this.btnAdvPlayBk_FastFwd.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_FastFwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_FastFwd_MouseDown);
            this.btnAdvPlayBk_FastFwd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_FastFwd_MouseUp);
            // 
            // btnAdvPlayBk_StepForward
            // 
            this.btnAdvPlayBk_StepForward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdvPlayBk_StepForward.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_StepForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_StepForward.Image = global::V264Player.Properties.Resources.playbackAdv_JumpForward;
            this.btnAdvPlayBk_StepForward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_StepForward.Location = new System.Drawing.Point(128, 92);
            this.btnAdvPlayBk_StepForward.Name = "btnAdvPlayBk_StepForward";
            this.btnAdvPlayBk_StepForward.Size = new System.Drawing.Size(18, 24);
            this.btnAdvPlayBk_StepForward.TabIndex = 30;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_StepForward, "Next minute");
            this.btnAdvPlayBk_StepForward.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_StepForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_StepForward_MouseDown);
            // 
            // btnAdvPlayBk_Play
            // 
            this.btnAdvPlayBk_Play.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdvPlayBk_Play.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Play.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_Play.Image = global::V264Player.Properties.Resources.playbackAdv_Pause;
            this.btnAdvPlayBk_Play.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_Play.Location = new System.Drawing.Point(64, 92);
            this.btnAdvPlayBk_Play.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvPlayBk_Play.Name = "btnAdvPlayBk_Play";
            this.btnAdvPlayBk_Play.Size = new System.Drawing.Size(24, 24);
            this.btnAdvPlayBk_Play.TabIndex = 29;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_Play, "Play / Pause");
            this.btnAdvPlayBk_Play.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Play.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Play_MouseDown);
            // 
            // btnAdvPlayBk_Stop
            // 
            this.btnAdvPlayBk_Stop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdvPlayBk_Stop.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_Stop.Image = global::V264Player.Properties.Resources.playbackAdv_Stop;
            this.btnAdvPlayBk_Stop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_Stop.Location = new System.Drawing.Point(146, 92);
            this.btnAdvPlayBk_Stop.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvPlayBk_Stop.Name = "btnAdvPlayBk_Stop";
            this.btnAdvPlayBk_Stop.Size = new System.Drawing.Size(24, 24);
            this.btnAdvPlayBk_Stop.TabIndex = 28;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_Stop, "Resume Live");
            this.btnAdvPlayBk_Stop.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Stop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Stop_MouseDown);
            // 
            // btnAdvPlayBk_StepBack
            // 
            this.btnAdvPlayBk_StepBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdvPlayBk_StepBack.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_StepBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPlayBk_StepBack.Image = global::V264Player.Properties.Resources.playbackAdv_JumpBack;
            this.btnAdvPlayBk_StepBack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdvPlayBk_StepBack.Location = new System.Drawing.Point(22, 92);
            this.btnAdvPlayBk_StepBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvPlayBk_StepBack.Name = "btnAdvPlayBk_StepBack";
            this.btnAdvPlayBk_StepBack.Size = new System.Drawing.Size(18, 24);
            this.btnAdvPlayBk_StepBack.TabIndex = 27;
            this.toolTip1.SetToolTip(this.btnAdvPlayBk_StepBack, "Previous minute");
            this.btnAdvPlayBk_StepBack.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_StepBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_StepBack_MouseDown);
            // 
            // btnSyncStreamConfig
            // 
            this.btnSyncStreamConfig.BackgroundImage = global::V264Player.Properties.Resources.sync_stream_config;
            this.btnSyncStreamConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSyncStreamConfig.FlatAppearance.BorderSize = 0;
            this.btnSyncStreamConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSyncStreamConfig.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSyncStreamConfig.Location = new System.Drawing.Point(208, 92);
            this.btnSyncStreamConfig.Margin = new System.Windows.Forms.Padding(0);
            this.btnSyncStreamConfig.Name = "btnSyncStreamConfig";
            this.btnSyncStreamConfig.Size = new System.Drawing.Size(34, 25);
            this.btnSyncStreamConfig.TabIndex = 37;
            this.toolTip1.SetToolTip(this.btnSyncStreamConfig, "Configure Streams");
            this.btnSyncStreamConfig.UseVisualStyleBackColor = true;
            this.btnSyncStreamConfig.Click += new System.EventHandler(this.btnSyncStreamConfig_Click);
            // 
            // btnToggleStreamSync
            // 
            this.btnToggleStreamSync.BackgroundImage = global::V264Player.Properties.Resources.blue_chain;
            this.btnToggleStreamSync.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnToggleStreamSync.FlatAppearance.BorderSize = 0;
            this.btnToggleStreamSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToggleStreamSync.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnToggleStreamSync.Location = new System.Drawing.Point(243, 94);
            this.btnToggleStreamSync.Margin = new System.Windows.Forms.Padding(0);
            this.btnToggleStreamSync.Name = "btnToggleStreamSync";
            this.btnToggleStreamSync.Size = new System.Drawing.Size(46, 20);
            this.btnToggleStreamSync.TabIndex = 38;
            this.toolTip1.SetToolTip(this.btnToggleStreamSync, "Synchronization - off");
            this.btnToggleStreamSync.UseVisualStyleBackColor = true;
            this.btnToggleStreamSync.Click += new System.EventHandler(this.btnToggleStreamSync_Click);
            // 
            // trackbarMinutes
            // 
            this.trackbarMinutes.BackColor = System.Drawing.Color.Transparent;
            this.trackbarMinutes.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.trackbarMinutes.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.trackbarMinutes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(125)))), ((int)(((byte)(123)))));
            this.trackbarMinutes.IndentHeight = 6;
            this.trackbarMinutes.LargeChange = 5;
            this.trackbarMinutes.Location = new System.Drawing.Point(18, 60);
            this.trackbarMinutes.Maximum = 240;
            this.trackbarMinutes.Minimum = 0;
            this.trackbarMinutes.Name = "trackbarMinutes";
            this.trackbarMinutes.Size = new System.Drawing.Size(455, 27);
            this.trackbarMinutes.TabIndex = 22;
            this.trackbarMinutes.TextTickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbarMinutes.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(146)))), ((int)(((byte)(148)))));
            this.trackbarMinutes.TickFrequency = 4;
            this.trackbarMinutes.TickHeight = 4;
            this.trackbarMinutes.TrackerColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(136)))), ((int)(((byte)(188)))));
            this.trackbarMinutes.TrackerSize = new System.Drawing.Size(10, 10);
            this.trackbarMinutes.TrackLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(93)))), ((int)(((byte)(90)))));
            this.trackbarMinutes.TrackLineHeight = 3;
            this.trackbarMinutes.Value = 120;
            this.trackbarMinutes.ValueChanged += new XComponent.SliderBar.ValueChangedHandler(this.trackbarMinutes_ValueChanged);
            this.trackbarMinutes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackbarMinutes_MouseDown);
            this.trackbarMinutes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbarMinutes_MouseUp);
            // 
            // trackBarHours
            // 
            this.trackBarHours.BackColor = System.Drawing.Color.Transparent;
            this.trackBarHours.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.trackBarHours.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.trackBarHours.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(125)))), ((int)(((byte)(123)))));
            this.trackBarHours.IndentHeight = 6;
            this.trackBarHours.LargeChange = 5;
            this.trackBarHours.Location = new System.Drawing.Point(17, 33);
            this.trackBarHours.Maximum = 95;
            this.trackBarHours.Minimum = 0;
            this.trackBarHours.Name = "trackBarHours";
            this.trackBarHours.Size = new System.Drawing.Size(352, 27);
            this.trackBarHours.TabIndex = 21;
            this.trackBarHours.TextTickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarHours.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(146)))), ((int)(((byte)(148)))));
            this.trackBarHours.TickFrequency = 4;
            this.trackBarHours.TickHeight = 4;
            this.trackBarHours.TrackerColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(136)))), ((int)(((byte)(188)))));
            this.trackBarHours.TrackerSize = new System.Drawing.Size(10, 10);
            this.trackBarHours.TrackLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(93)))), ((int)(((byte)(90)))));
            this.trackBarHours.TrackLineHeight = 3;
            this.trackBarHours.Value = 48;
            this.trackBarHours.ValueChanged += new XComponent.SliderBar.ValueChangedHandler(this.trackBarHours_ValueChanged);
            this.trackBarHours.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarHours_MouseDown);
            this.trackBarHours.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarHours_MouseUp);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Location = new System.Drawing.Point(271, 7);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(193, 20);
            this.dateTimePicker.TabIndex = 34;
            // 
            // txtHours
            // 
            this.txtHours.AutoSize = true;
            this.txtHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHours.Location = new System.Drawing.Point(3, 38);
            this.txtHours.Name = "txtHours";
            this.txtHours.Size = new System.Drawing.Size(16, 13);
            this.txtHours.TabIndex = 35;
            this.txtHours.Text = "H";
            // 
            // txtMinutes
            // 
            this.txtMinutes.AutoSize = true;
            this.txtMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMinutes.Location = new System.Drawing.Point(3, 65);
            this.txtMinutes.Name = "txtMinutes";
            this.txtMinutes.Size = new System.Drawing.Size(17, 13);
            this.txtMinutes.TabIndex = 36;
            this.txtMinutes.Text = "M";
            // 
            // FormDirectPlay
            // 
            this.AcceptButton = this.btnPlay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 126);
            this.Controls.Add(this.btnToggleStreamSync);
            this.Controls.Add(this.btnSyncStreamConfig);
            this.Controls.Add(this.txtMinutes);
            this.Controls.Add(this.txtHours);
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.btnAdvPlayBk_Rewd);
            this.Controls.Add(this.btnAdvPlayBk_PlaybackSpeed_Faster);
            this.Controls.Add(this.btnAdvPlayBk_PlaybackSpeed_Slower);
            this.Controls.Add(this.btnAdvPlayBk_FastFwd);
            this.Controls.Add(this.btnAdvPlayBk_StepForward);
            this.Controls.Add(this.btnAdvPlayBk_Play);
            this.Controls.Add(this.btnAdvPlayBk_Stop);
            this.Controls.Add(this.btnAdvPlayBk_StepBack);
            this.Controls.Add(this.txtTimeSet);
            this.Controls.Add(this.txtTime);
            this.Controls.Add(this.trackbarMinutes);
            this.Controls.Add(this.trackBarHours);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbCamera);
            this.Controls.Add(this.btnPlay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDirectPlay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Historic Play";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDirectPlay_FormClosing);
            this.Load += new System.EventHandler(this.FormDirectPlay_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
