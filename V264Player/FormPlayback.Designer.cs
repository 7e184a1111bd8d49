namespace V264Player
{
    public partial class FormPlayback
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlayback));
            trackBarMedia = new System.Windows.Forms.TrackBar();
            timerTrackbar = new System.Windows.Forms.Timer(components);
            panelSpeed = new System.Windows.Forms.Panel();
            labelSpeed = new System.Windows.Forms.Label();
            labelEnd = new System.Windows.Forms.Label();
            labelStart = new System.Windows.Forms.Label();
            videoView1 = new LibVLCSharp.WinForms.VideoView();
            trackBarVolume = new System.Windows.Forms.TrackBar();
            labelVolume = new System.Windows.Forms.Label();
            buttonFullscreen = new System.Windows.Forms.Button();
            buttonPlayPause = new System.Windows.Forms.Button();
            buttonSkipBackward = new System.Windows.Forms.Button();
            buttonSkipForward = new System.Windows.Forms.Button();
            buttonOpen = new System.Windows.Forms.Button();
            buttonMute = new System.Windows.Forms.Button();
            buttonSpeedDown = new System.Windows.Forms.Button();
            buttonSpeedUp = new System.Windows.Forms.Button();
            panelVideoPlaceHolder = new System.Windows.Forms.Panel();
            timerStart = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)trackBarMedia).BeginInit();
            panelSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)videoView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trackBarVolume).BeginInit();
            panelVideoPlaceHolder.SuspendLayout();
            SuspendLayout();
            // 
            // trackBarMedia
            // 
            resources.ApplyResources(trackBarMedia, "trackBarMedia");
            trackBarMedia.LargeChange = 0;
            trackBarMedia.Name = "trackBarMedia";
            trackBarMedia.SmallChange = 0;
            trackBarMedia.TickStyle = System.Windows.Forms.TickStyle.None;
            trackBarMedia.MouseCaptureChanged += trackBarMedia_MouseCaptureChanged;
            trackBarMedia.MouseDown += trackBarMedia_MouseDown;
            trackBarMedia.MouseMove += trackBarMedia_MouseMove;
            // 
            // timerTrackbar
            // 
            timerTrackbar.Interval = 500;
            timerTrackbar.Tick += timerTrackbar_Tick;
            // 
            // panelSpeed
            // 
            resources.ApplyResources(panelSpeed, "panelSpeed");
            panelSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelSpeed.Controls.Add(labelSpeed);
            panelSpeed.Name = "panelSpeed";
            // 
            // labelSpeed
            // 
            resources.ApplyResources(labelSpeed, "labelSpeed");
            labelSpeed.Name = "labelSpeed";
            labelSpeed.Tag = "";
            // 
            // labelEnd
            // 
            resources.ApplyResources(labelEnd, "labelEnd");
            labelEnd.Name = "labelEnd";
            // 
            // labelStart
            // 
            resources.ApplyResources(labelStart, "labelStart");
            labelStart.Name = "labelStart";
            // 
            // videoView1
            // 
            resources.ApplyResources(videoView1, "videoView1");
            videoView1.BackColor = System.Drawing.Color.Black;
            videoView1.MediaPlayer = null;
            videoView1.Name = "videoView1";
            videoView1.MouseDoubleClick += videoView1_MouseDoubleClick;
            // 
            // trackBarVolume
            // 
            resources.ApplyResources(trackBarVolume, "trackBarVolume");
            trackBarVolume.Maximum = 100;
            trackBarVolume.Name = "trackBarVolume";
            trackBarVolume.TickFrequency = 10;
            trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            trackBarVolume.Value = 50;
            trackBarVolume.ValueChanged += trackBarVolume_ValueChanged;
            trackBarVolume.MouseDown += trackBarVolume_MouseDown;
            // 
            // labelVolume
            // 
            resources.ApplyResources(labelVolume, "labelVolume");
            labelVolume.Name = "labelVolume";
            // 
            // buttonFullscreen
            // 
            resources.ApplyResources(buttonFullscreen, "buttonFullscreen");
            buttonFullscreen.Image = Properties.Resources.playback_fullscreen;
            buttonFullscreen.Name = "buttonFullscreen";
            buttonFullscreen.Click += buttonFullscreen_Click;
            // 
            // buttonPlayPause
            // 
            resources.ApplyResources(buttonPlayPause, "buttonPlayPause");
            buttonPlayPause.Image = Properties.Resources.playback_play;
            buttonPlayPause.Name = "buttonPlayPause";
            buttonPlayPause.Click += buttonPlayPause_Click;
            // 
            // buttonSkipBackward
            // 
            resources.ApplyResources(buttonSkipBackward, "buttonSkipBackward");
            buttonSkipBackward.Image = Properties.Resources.playback_skipback;
            buttonSkipBackward.Name = "buttonSkipBackward";
            buttonSkipBackward.Click += buttonSkipBackward_Click;
            // 
            // buttonSkipForward
            // 
            resources.ApplyResources(buttonSkipForward, "buttonSkipForward");
            buttonSkipForward.Image = Properties.Resources.playback_skipforward;
            buttonSkipForward.Name = "buttonSkipForward";
            buttonSkipForward.Click += buttonSkipForward_Click;
            // 
            // buttonOpen
            // 
            resources.ApplyResources(buttonOpen, "buttonOpen");
            buttonOpen.Image = Properties.Resources.playback_open;
            buttonOpen.Name = "buttonOpen";
            buttonOpen.Click += buttonOpen_Click;
            // 
            // buttonMute
            // 
            resources.ApplyResources(buttonMute, "buttonMute");
            buttonMute.Image = Properties.Resources.playback_muteoff;
            buttonMute.Name = "buttonMute";
            buttonMute.Click += buttonMute_Click;
            // 
            // buttonSpeedDown
            // 
            resources.ApplyResources(buttonSpeedDown, "buttonSpeedDown");
            buttonSpeedDown.Image = Properties.Resources.playback_slower;
            buttonSpeedDown.Name = "buttonSpeedDown";
            buttonSpeedDown.Click += buttonSpeedDown_Click;
            // 
            // buttonSpeedUp
            // 
            resources.ApplyResources(buttonSpeedUp, "buttonSpeedUp");
            buttonSpeedUp.Image = Properties.Resources.playback_faster;
            buttonSpeedUp.Name = "buttonSpeedUp";
            buttonSpeedUp.Click += buttonSpeedUp_Click;
            // 
            // panelVideoPlaceHolder
            // 
            resources.ApplyResources(panelVideoPlaceHolder, "panelVideoPlaceHolder");
            panelVideoPlaceHolder.BackColor = System.Drawing.Color.Black;
            panelVideoPlaceHolder.Controls.Add(videoView1);
            panelVideoPlaceHolder.Name = "panelVideoPlaceHolder";
            // 
            // timerStart
            // 
            timerStart.Tick += timerStart_Tick;
            // 
            // FormPlayback
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(buttonFullscreen);
            Controls.Add(labelVolume);
            Controls.Add(trackBarVolume);
            Controls.Add(buttonPlayPause);
            Controls.Add(trackBarMedia);
            Controls.Add(panelSpeed);
            Controls.Add(labelEnd);
            Controls.Add(labelStart);
            Controls.Add(buttonSkipBackward);
            Controls.Add(buttonSkipForward);
            Controls.Add(buttonOpen);
            Controls.Add(buttonMute);
            Controls.Add(buttonSpeedDown);
            Controls.Add(buttonSpeedUp);
            Controls.Add(panelVideoPlaceHolder);
            Name = "FormPlayback";
            FormClosing += FormPlayback_FormClosing;
            Load += FormPlayback_Load;
            ((System.ComponentModel.ISupportInitialize)trackBarMedia).EndInit();
            panelSpeed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)videoView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)trackBarVolume).EndInit();
            panelVideoPlaceHolder.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonPlayPause;
        private System.Windows.Forms.TrackBar trackBarMedia;
        private System.Windows.Forms.Timer timerTrackbar;
        private System.Windows.Forms.Panel panelSpeed;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Button buttonSkipBackward;
        private System.Windows.Forms.Button buttonSkipForward;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonMute;
        private System.Windows.Forms.Button buttonSpeedDown;
        private System.Windows.Forms.Button buttonSpeedUp;
        private LibVLCSharp.WinForms.VideoView videoView1;
        private System.Windows.Forms.TrackBar trackBarVolume;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.Button buttonFullscreen;
        private System.Windows.Forms.Panel panelVideoPlaceHolder;
        private System.Windows.Forms.Timer timerStart;
    }
}
