/*
 * Plays one media file through LibVLCSharp in a Windows Forms window and keeps the buttons, the
 * position slider, the time labels and the volume controls in step with the player. Load restores
 * the saved window and volume settings and starts a one-shot timer. The timer tick creates the
 * LibVLC instance and the MediaPlayer, subscribes to its events, and then either plays the file
 * passed in or shows the open dialog. Player events call back through BeginInvokeIfRequired into
 * UpdateUI, SetVolume, SetRate and OnTimeChanged, which share the mute flag, the speed fraction
 * and the slider range. Closing detaches and disposes the player, then saves the settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LibVLCSharp.Shared;
using LibVLCSharp.WinForms;

namespace V264Player
{
    /// <summary>
    /// Layout:
    /// 
    /// 0---------------------------------------------------........-+
    /// |   Spd    00:00 progress 59:59                             |
    /// |   LibVLCSharp.WinForms.VideoView                          |
    /// + << < -> > X |                            Vol  skin  vol [] |
    /// +--------------------------------------------------.........-+
    /// 
    /// </summary>
    public partial class FormPlayback : Form
    {
        /// <summary>
        /// Path of the last file played or chosen; buttonOpen_Click starts its dialog in this
        /// file's directory.
        /// </summary>
        private string _playbackFile;
        private LibVLC? _libVLC;
        private bool _muted;
        /// <summary>
        /// When true, timerStart_Tick shows the open dialog even if a file path was given;
        /// buttonOpen_Click resets it to false.
        /// </summary>
        private bool _openDirectory;
        /// <summary>
        /// Pixels assumed to be unused at each end of a slider track; the click-to-position
        /// formulas subtract it from X and twice from the width.
        /// </summary>
        private const int PIXEL_MARGIN = 10;
        /// <summary>
        /// Non-null only while the left button drags the position slider; set in
        /// trackBarMedia_MouseDown and cleared when mouse capture ends.
        /// </summary>
        private TrackBarMouseDownState? _trackBarMouseDownState;
        /// <summary>
        /// Playback rate is _speedNumerator / _speedDenominator, both powers of two from 1 to 8.
        /// The speed buttons only ever move one of them off 1, so the rate runs from 1/8 to 8.
        /// </summary>
        private int _speedNumerator = 1;
        private int _speedDenominator = 1;
        /// <summary>
        /// Borderless window that holds videoView1 while in fullscreen; null when the view sits in
        /// panelVideoPlaceHolder.
        /// </summary>
        private Form? _formFullscreen;

        /// <summary>
        /// Stores the path so the open dialog starts in its directory, then raises the open
        /// button's Click handler.
        /// </summary>
        internal void OpenDirectoryFromPath(string path)
        {
            _playbackFile = path;
            buttonOpen.PerformClick();
        }

        public FormPlayback(string playbackFile)
        {
            InitializeComponent();
            _playbackFile = playbackFile;
        }

        /// <summary>
        /// Snapshot taken when a slider drag starts: whether the player was playing, so it can
        /// resume on release, and the last second sought to.
        /// </summary>
        private sealed class TrackBarMouseDownState
        {
            public TrackBarMouseDownState(bool playing)
            {
                // -1 matches no slider value, so the first MouseDownSeek after a press always
                // seeks.
                Position = -1;
                Playing = playing;
            }

            public int Position { get; set; }
            public bool Playing { get; set; }
        }

        public bool OpenDirectory
        {
            get
            {
                return _openDirectory;
            }

            set
            {
                _openDirectory = value;
            }
        }

        private void FormPlayback_Load(object sender, EventArgs e)
        {
            // timerStart defers player creation until after Load returns; the form's message loop
            // must run before the tick can fire.
            Icon = global::Branding.Resources.app;
            LoadSettings();
            timerStart.Enabled = true;
        }

        private void FormPlayback_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching the view before Stop and Dispose means the view does not hold a player
            // that is being disposed. Every handler added in timerStart_Tick is removed here.
            MediaPlayer? mediaPlayer = videoView1.MediaPlayer;
            if (mediaPlayer != null)
            {
                // Detach first
                videoView1.MediaPlayer = null;
                mediaPlayer.Stop();
                mediaPlayer.LengthChanged -= MediaPlayer_LengthChanged;
                mediaPlayer.TimeChanged -= MediaPlayer_TimeChanged;
                mediaPlayer.SeekableChanged -= MediaPlayer_SeekableChanged;
                mediaPlayer.MediaChanged -= MediaPlayer_MediaChanged;
                mediaPlayer.NothingSpecial -= MediaPlayer_NothingSpecial;
                mediaPlayer.Opening -= MediaPlayer_Opening;
                mediaPlayer.Buffering -= MediaPlayer_Buffering;
                mediaPlayer.Playing -= MediaPlayer_Playing;
                mediaPlayer.Paused -= MediaPlayer_Paused;
                mediaPlayer.Stopped -= MediaPlayer_Stopped;
                mediaPlayer.EndReached -= MediaPlayer_EndReached;
                mediaPlayer.EncounteredError -= MediaPlayer_EncounteredError;
                mediaPlayer.Dispose();
            }

            // Runs whether or not a player was ever created.
            SaveSettings();
        }

        /// <summary>
        /// One-shot: the timer turns itself off first, so the player and LibVLC are created once.
        /// </summary>
        private void timerStart_Tick(object sender, EventArgs e)
        {
            timerStart.Enabled = false;

            if (!this.DesignMode)
            {
                Core.Initialize();
            }

            videoView1.MediaPlayer = new MediaPlayer(_libVLC = new LibVLC());
            videoView1.MediaPlayer.LengthChanged += MediaPlayer_LengthChanged;
            videoView1.MediaPlayer.TimeChanged += MediaPlayer_TimeChanged;
            videoView1.MediaPlayer.SeekableChanged += MediaPlayer_SeekableChanged;
            videoView1.MediaPlayer.MediaChanged += MediaPlayer_MediaChanged;
            videoView1.MediaPlayer.NothingSpecial += MediaPlayer_NothingSpecial;
            videoView1.MediaPlayer.Opening += MediaPlayer_Opening;
            videoView1.MediaPlayer.Buffering += MediaPlayer_Buffering;
            videoView1.MediaPlayer.Playing += MediaPlayer_Playing;
            videoView1.MediaPlayer.Paused += MediaPlayer_Paused;
            videoView1.MediaPlayer.Stopped += MediaPlayer_Stopped;
            videoView1.MediaPlayer.EndReached += MediaPlayer_EndReached;
            videoView1.MediaPlayer.EncounteredError += MediaPlayer_EncounteredError;
            videoView1.MediaPlayer.EnableKeyInput = false;
            videoView1.MediaPlayer.EnableMouseInput = false;

            // A given file plays at once unless OpenDirectory is set; both the empty-path case and
            // the OpenDirectory case fall through to the open dialog.
            if (!string.IsNullOrEmpty(_playbackFile) && !OpenDirectory)
            {
                PlaybackFile(_playbackFile);
                return;
            }

            buttonOpen.PerformClick();
        }

        /// <summary>
        /// Callable from any thread: BeginInvoke queues the prompt on the UI thread and returns
        /// without waiting for the user.
        /// </summary>
        public void FileReady(string filename)
        {
            BeginInvoke(new FileReadyDelegate(InvokedFileReady), filename);
        }

        private delegate void FileReadyDelegate(string filename);

        /// <summary>
        /// Asks whether to play the finished download; the default button is the third (Cancel),
        /// and only Yes starts playback.
        /// </summary>
        public void InvokedFileReady(string filename)
        {
            if (MyMessageBoxForm.Show(
                this,
                string.Format(
                    V264Player.Properties.Resources.DownloadFileReady_StartFilePlayback_FormatString,
                    Path.GetFileName(filename),
                    Environment.NewLine),
                V264Player.Properties.Resources.Playback,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button3) == DialogResult.Yes)
            {
                 PlaybackFile(filename);
            }
        }

        /// <summary>
        /// These state events do no work of their own; each one queues a full UpdateUI so the
        /// controls match the player's new state.
        /// </summary>
        private void MediaPlayer_NothingSpecial(object? sender, EventArgs e)
        {
            SafeUpdateUI();
        }

        private void MediaPlayer_Opening(object? sender, EventArgs e)
        {
            SafeUpdateUI();
        }

        private void MediaPlayer_Buffering(object? sender, MediaPlayerBufferingEventArgs e)
        {
            SafeUpdateUI();
        }

        private void MediaPlayer_Playing(object? sender, EventArgs e)
        {
            SafeUpdateUI();
        }

        private void MediaPlayer_Paused(object? sender, EventArgs e)
        {
            SafeUpdateUI();
        }

        private void MediaPlayer_Stopped(object? sender, EventArgs e)
        {
            SafeUpdateUI();
        }

        private void MediaPlayer_EndReached(object? sender, EventArgs e)
        {
            SafeUpdateUI();
        }

        private void MediaPlayer_EncounteredError(object? sender, EventArgs e)
        {
            SafeUpdateUI();
        }

        /// <summary>
        /// A new media always starts at x1: the speed resets, then SetVolume lifts any speed mute
        /// and SetRate applies rate 1.
        /// </summary>
        private void MediaPlayer_MediaChanged(object? sender, MediaPlayerMediaChangedEventArgs e)
        {
            this.BeginInvokeIfRequired(() =>
            {
                _speedNumerator = _speedDenominator = 1;
                SetVolume();
                SetRate();
            });
        }

        private void MediaPlayer_SeekableChanged(object? sender, MediaPlayerSeekableChangedEventArgs e)
        {
            this.BeginInvokeIfRequired(() =>
            {
                // libvlc reports Seekable as an integer, so any non-zero value turns on the skip
                // buttons and the position slider.
                buttonSkipForward.Enabled = buttonSkipBackward.Enabled = trackBarMedia.Enabled = e.Seekable != 0;
            });
        }

        private void MediaPlayer_LengthChanged(object? sender, MediaPlayerLengthChangedEventArgs e)
        {
            this.BeginInvokeIfRequired(() =>
            {
                // The slider works in whole seconds: a length of 3,725,400 ms gives Maximum 3725,
                // and the part below a second is dropped.
                trackBarMedia.Maximum = (int)(e.Length / 1000L);
            });
        }

        private void MediaPlayer_TimeChanged(object? sender, MediaPlayerTimeChangedEventArgs e)
        {
            this.BeginInvokeIfRequired(() =>
            {
                OnTimeChanged(e.Time);
            });
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenDirectory = false;

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // Directory.Exists returns false for null, so with no earlier file the dialog
                // keeps its default folder.
                string? directory = string.IsNullOrEmpty(_playbackFile) ? null : Path.GetDirectoryName(_playbackFile);
                if (Directory.Exists(directory))
                {
                    ofd.RestoreDirectory = true;
                    ofd.InitialDirectory = directory;
                }
                // A new TopMost form is passed as the dialog's owner.
                if (ofd.ShowDialog(new Form { TopMost = true }) == DialogResult.OK)
                {
                    PlaybackFile(ofd.FileName);
                }
            }
        }

        private void buttonPlayPause_Click(object sender, EventArgs e)
        {
            if (videoView1.MediaPlayer.IsPlaying)
            {
                videoView1.MediaPlayer.Pause();
            }
            else
            {
                videoView1.MediaPlayer.Play();
                // Volume is set again on every play, so the current slider and mute state are
                // applied.
                SetVolume();
            }
        }

        private void buttonSkipForward_Click(object sender, EventArgs e)
        {
            {
                // Jumps 30 s forward, capped at the media length; back skips are 10 s.
                videoView1.MediaPlayer.Time = Math.Min(videoView1.MediaPlayer.Time + 30000L, videoView1.MediaPlayer.Length);

                // While paused, the slider and labels are refreshed here from the new time
                // directly instead of waiting for a TimeChanged event.
                if (videoView1.MediaPlayer.State == VLCState.Paused)
                {
                    OnTimeChanged(videoView1.MediaPlayer.Time);
                }
            }
        }

        private void buttonSkipBackward_Click(object sender, EventArgs e)
        {
            {
                videoView1.MediaPlayer.Time = Math.Max(0L, videoView1.MediaPlayer.Time - 10000L);

                if (videoView1.MediaPlayer.State == VLCState.Paused)
                {
                    OnTimeChanged(videoView1.MediaPlayer.Time);
                }
                // After the end, stepping back shows the new time and then calls Pause on the
                // player.
                if (videoView1.MediaPlayer.State == VLCState.Ended)
                {
                    OnTimeChanged(videoView1.MediaPlayer.Time);
                    videoView1.MediaPlayer.Pause();
                }
            }
        }

        private void buttonMute_Click(object sender, EventArgs e)
        {
            // Flips the user mute; SetVolume also forces silence at speeds beyond x2 or below
            // x1/2, whatever this flag says.
            _muted = !_muted;
            SetVolume();
        }

        private void buttonSpeedUp_Click(object sender, EventArgs e)
        {
            // Steps through 1/8, 1/4, 1/2, 1, 2, 4, 8: the denominator is halved while it is above
            // 1, then the numerator is doubled. At x8 the method returns without changing
            // anything.
            if (_speedDenominator > 1)
            {
                _speedDenominator /= 2;
            }
            else if (_speedNumerator < 8)
            {
                _speedNumerator *= 2;
            }
            else
            {
                return;
            }
            // Volume goes first, since crossing the x2 or x1/2 bound turns the speed mute on or
            // off.
            SetVolume();
            SetRate();
        }

        private void buttonSpeedDown_Click(object sender, EventArgs e)
        {
            // Mirror of speed up: the numerator is halved back to 1 first, then the denominator is
            // doubled up to 8.
            if (_speedNumerator > 1)
            {
                _speedNumerator /= 2;
            }
            else if (_speedDenominator < 8)
            {
                _speedDenominator *= 2;
            }
            else
            {
                return;
            }
            SetVolume();
            SetRate();
        }

        /// <summary>
        /// Every 500 ms during a drag, seeks to the slider value if it has moved since the last
        /// seek.
        /// </summary>
        private void timerTrackbar_Tick(object sender, EventArgs e)
        {
            MouseDownSeek();
        }

        private void MouseDownSeek()
        {
            // Compares the stored second with the current slider value, stores the new value, and
            // seeks only when they differ, so a still slider does not seek again.
            if (_trackBarMouseDownState?.Position != (_trackBarMouseDownState.Position = trackBarMedia.Value))
            {
                // Slider seconds become milliseconds: value 1800 seeks to 1,800,000 ms.
                videoView1.MediaPlayer.Time = 1000 * _trackBarMouseDownState.Position;
            }
        }

        private void trackBarMedia_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Moves the slider to the click point: value = (X - 10) / (Width - 20) * range,
                // clamped to the range. With Width 220, X 110 and Maximum 3600, this gives 100 /
                // 200 * 3600 = 1800.
                trackBarMedia.Value = Math.Max(trackBarMedia.Minimum, Math.Min(trackBarMedia.Maximum, (int)(((double)e.X - (double)PIXEL_MARGIN) / ((double)trackBarMedia.Width - (double)PIXEL_MARGIN * 2) * (trackBarMedia.Maximum - trackBarMedia.Minimum))));
                // Playing state is saved before pausing, so the release handler knows whether to
                // resume.
                _trackBarMouseDownState = new TrackBarMouseDownState(videoView1.MediaPlayer.IsPlaying);
                if (videoView1.MediaPlayer.IsPlaying)
                {
                    videoView1.MediaPlayer.Pause();
                }
                MouseDownSeek();
                timerTrackbar.Enabled = true;
            }
        }

        /// <summary>
        /// While dragging with the left button, the slider follows the pointer with the same
        /// formula; the timer and the release do the seeking.
        /// </summary>
        private void trackBarMedia_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                trackBarMedia.Value = Math.Max(trackBarMedia.Minimum, Math.Min(trackBarMedia.Maximum, (int)(((double)e.X - (double)PIXEL_MARGIN) / ((double)trackBarMedia.Width - (double)PIXEL_MARGIN * 2) * (trackBarMedia.Maximum - trackBarMedia.Minimum))));
            }
        }

        /// <summary>
        /// The drag ends here when the trackbar loses capture: a final seek to where the slider
        /// stopped, play again if it was playing at the press, then clear the state. The timer is
        /// turned off in every case.
        /// </summary>
        private void trackBarMedia_MouseCaptureChanged(object? sender, EventArgs e)
        {
            if (_trackBarMouseDownState != null)
            {
                MouseDownSeek();
                if (_trackBarMouseDownState.Playing)
                {
                    videoView1.MediaPlayer.Play();
                }
                _trackBarMouseDownState = null;
            }
            timerTrackbar.Enabled = false;
        }

        /// <summary>
        /// Sets the volume to the click point instead of stepping. With Width 120 and X 60: (60 -
        /// 10) / (120 - 20) * 100 = 50.
        /// </summary>
        private void trackBarVolume_MouseDown(object sender, MouseEventArgs e)
        {
            int margin = PIXEL_MARGIN;
            trackBarVolume.Value = Math.Max(trackBarVolume.Minimum, Math.Min(trackBarVolume.Maximum, (int)(((double)e.X - (double)margin) / ((double)trackBarVolume.Width - (double)margin * 2) * (trackBarVolume.Maximum - trackBarVolume.Minimum))));
        }

        private void trackBarVolume_ValueChanged(object sender, EventArgs e)
        {
            // Value 0 counts as mute and any other value unmutes, so this overwrites an earlier
            // mute-button choice.
            _muted = trackBarVolume.Value.Equals(0);
            SetVolume();
        }

        private void buttonFullscreen_Click(object sender, EventArgs e)
        {
            GoFullScreen(true);
        }

        /// <summary>
        /// Double-click toggles: it enters fullscreen when there is no fullscreen window and closes
        /// it otherwise.
        /// </summary>
        private void videoView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GoFullScreen(_formFullscreen == null);
        }

        private void GoFullScreen(bool fullscreen)
        {
            if (fullscreen)
            {
                if (_formFullscreen == null)
                {
                    // The single videoView1 moves between windows: out of the placeholder and into
                    // a new borderless form that covers the screen the main form is on.
                    panelVideoPlaceHolder.Controls.Remove(videoView1);
                    _formFullscreen = new FormPlaybackFS();
                    _formFullscreen.BackColor = BackColor;
                    _formFullscreen.Bounds = Screen.GetBounds(this);
                    _formFullscreen.FormClosing += FullscreenForm_FormClosing;
                    _formFullscreen.CreateControl();
                    _formFullscreen.Controls.Add(videoView1);
                    _formFullscreen.Show();
                }
            }
            else
            {
                if (_formFullscreen != null)
                {
                    // Closing raises FullscreenForm_FormClosing, which does the move back.
                    _formFullscreen.Close();
                }
            }
        }

        /// <summary>
        /// Handles every way the fullscreen window closes: the view goes back into the placeholder,
        /// and the window is unhooked, disposed and forgotten so the next fullscreen builds a new
        /// one.
        /// </summary>
        private void FullscreenForm_FormClosing(object? sender, FormClosingEventArgs e)
        {
            if (_formFullscreen != null)
            {
                _formFullscreen.Controls.Remove(videoView1);
                panelVideoPlaceHolder.Controls.Add(videoView1);
                _formFullscreen.FormClosing -= FullscreenForm_FormClosing;
                _formFullscreen.Dispose();
                _formFullscreen = null;
            }
        }

        private void LoadSettings()
        {
            // Runs before the player exists, and setting the slider raises
            // trackBarVolume_ValueChanged, which sets _muted from the value. The saved mute flag
            // is read after that so it wins.
            trackBarVolume.Value = Program.LocalSettings.PlaybackVolume;
            _muted = Program.LocalSettings.PlaybackMuted;
            // Saved bounds are used only when both size and location are non-empty and the
            // rectangle touches some screen's working area, so a window saved on a screen that is
            // gone opens at the default place.
            if (Program.LocalSettings.FormPlaybackSize != Size.Empty && Program.LocalSettings.FormPlaybackLocation != Point.Empty && IsVisibleOnAnyScreen(new Rectangle(Program.LocalSettings.FormPlaybackLocation, Program.LocalSettings.FormPlaybackSize)))
            {
                Location = Program.LocalSettings.FormPlaybackLocation;
                Size = Program.LocalSettings.FormPlaybackSize;
            }
            // A minimized state is not restored, so the window never opens minimized.
            if (Program.LocalSettings.FormPlaybackWindowState != FormWindowState.Minimized)
            {
                WindowState = Program.LocalSettings.FormPlaybackWindowState;
            }
        }

        private void SaveSettings()
        {
            Program.LocalSettings.PlaybackVolume = trackBarVolume.Value;
            Program.LocalSettings.PlaybackMuted = _muted;
            // When maximized or minimized, RestoreBounds holds the normal-state bounds, so the
            // next start has a usable normal size.
            Program.LocalSettings.FormPlaybackLocation = (WindowState == FormWindowState.Normal) ? Location : RestoreBounds.Location;
            Program.LocalSettings.FormPlaybackSize = (WindowState == FormWindowState.Normal) ? Size : RestoreBounds.Size;
            Program.LocalSettings.FormPlaybackWindowState = WindowState;
            Program.LocalSettings.Save();
        }

        private bool IsVisibleOnAnyScreen(Rectangle rect)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }
            return false;
        }

        private void PlaybackFile(string filename)
        {
            // The chosen file also becomes _playbackFile, so the next open dialog starts in its
            // folder. Requires the LibVLC instance from timerStart_Tick.
            videoView1.MediaPlayer.Media = new Media(_libVLC!, _playbackFile = filename);
            // Sets LibVLC's file-caching option (in milliseconds) on this media before Play.
            videoView1.MediaPlayer.Media.AddOption(":file-caching=3500");
            videoView1.MediaPlayer.Play();
        }

        private void OnTimeChanged(long timeInMilliseconds)
        {
            // Milliseconds are cut to whole seconds and clamped into the slider range before the
            // slider is set.
            int position = (int)(timeInMilliseconds / 1000L);
            trackBarMedia.Value = Math.Max(trackBarMedia.Minimum, Math.Min(trackBarMedia.Maximum, position));
            labelStart.Text = TimeSpan.FromSeconds(position).ToString();
            // The end label shows time left, from the unclamped second: Maximum 3725 at 600,000 ms
            // gives "00:10:00" elapsed and "00:52:05" left.
            labelEnd.Text = TimeSpan.FromSeconds(trackBarMedia.Maximum - position).ToString();
        }

        private void SetVolume()
        {
            // Audio is silenced by the user mute, or by any speed beyond x2 or below x1/2.
            bool muted = _muted || _speedNumerator > 2 || _speedDenominator > 2;
            // SetVolume can run before timerStart_Tick creates the player, for example when
            // LoadSettings changes the volume slider, so the volume is only applied once a player
            // exists.
            if (videoView1.MediaPlayer != null)
            {
                videoView1.MediaPlayer.Volume = muted ? 0 : trackBarVolume.Value;
            }
            UpdateUI();
        }

        private void SetRate()
        {
            // The integer fraction is turned into a float rate, for example 1 / 4 = 0.25.
            videoView1.MediaPlayer.SetRate((float)_speedNumerator / _speedDenominator);
            UpdateUI();
        }

        /// <summary>
        /// Player events call this; the UI work goes through BeginInvokeIfRequired, like the other
        /// player event handlers.
        /// </summary>
        private void SafeUpdateUI()
        {
            this.BeginInvokeIfRequired(() =>
            {
                UpdateUI();
            });
        }

        private void UpdateUI()
        {
            // Speed reads "x2" or "x8", or "x1/4" when slowed; the "/n" part shows only when the
            // denominator is above 1.
            labelSpeed.Text = string.Format("x{0}{1}", _speedNumerator, _speedDenominator > 1 ? string.Format("/{0}", _speedDenominator) : string.Empty);
            // Volume controls are shown only when the current media has an audio track (AudioTrack
            // is not -1), and they are usable only between x1/2 and x2, where the speed mute is
            // off.
            buttonMute.Visible = labelVolume.Visible = trackBarVolume.Visible = videoView1.MediaPlayer != null && videoView1.MediaPlayer.AudioTrack != -1;
            buttonMute.Enabled = labelVolume.Enabled = trackBarVolume.Enabled = _speedNumerator <= 2 && _speedDenominator <= 2;
            buttonMute.Image = (_muted || _speedNumerator > 2 || _speedDenominator > 2) ? global::V264Player.Properties.Resources.playback_muteon : global::V264Player.Properties.Resources.playback_muteoff;
            labelVolume.Text = string.Format("{0}%", trackBarVolume.Value);
            bool done = false;
            if (videoView1.MediaPlayer != null)
            {
                /// https://code.videolan.org/videolan/LibVLCSharp/-/blob/3.4.2/docs/guide/forms/ux.md
                switch (videoView1.MediaPlayer.State)
                {
                    case VLCState.NothingSpecial:
                    case VLCState.Opening:
                    case VLCState.Buffering:
                    case VLCState.Error:
                        break;
                    // Playing and Paused differ only in the play/pause image. Skip buttons follow
                    // IsSeekable, and the slider is enabled only when the length is known and
                    // positive.
                    case VLCState.Playing:
                        buttonOpen.Enabled = true;
                        buttonFullscreen.Enabled = true;
                        buttonPlayPause.Enabled = true;
                        buttonPlayPause.Image = global::V264Player.Properties.Resources.playback_pause;
                        buttonSkipForward.Enabled = (videoView1.MediaPlayer?.IsSeekable ?? false);
                        buttonSkipBackward.Enabled = (videoView1.MediaPlayer?.IsSeekable ?? false);
                        buttonSpeedDown.Enabled = true;
                        buttonSpeedUp.Enabled = true;
                        trackBarMedia.Enabled = videoView1.MediaPlayer!.Length > 0L;
                        done = true;
                        break;
                    case VLCState.Paused:
                        buttonOpen.Enabled = true;
                        buttonFullscreen.Enabled = true;
                        buttonPlayPause.Enabled = true;
                        buttonPlayPause.Image = global::V264Player.Properties.Resources.playback_play;
                        buttonSkipForward.Enabled = (videoView1.MediaPlayer?.IsSeekable ?? false);
                        buttonSkipBackward.Enabled = (videoView1.MediaPlayer?.IsSeekable ?? false);
                        buttonSpeedDown.Enabled = true;
                        buttonSpeedUp.Enabled = true;
                        trackBarMedia.Enabled = videoView1.MediaPlayer!.Length > 0L;
                        done = true;
                        break;
                    // A stop disables seeking and speed, and OnTimeChanged(0) resets the slider
                    // and labels to the start.
                    case VLCState.Stopped:
                        buttonOpen.Enabled = true;
                        buttonFullscreen.Enabled = false;
                        buttonPlayPause.Enabled = true;
                        buttonPlayPause.Image = global::V264Player.Properties.Resources.playback_play;
                        buttonSkipForward.Enabled = false;
                        buttonSkipBackward.Enabled = false;
                        buttonSpeedDown.Enabled = false;
                        buttonSpeedUp.Enabled = false;
                        trackBarMedia.Enabled = false;
                        OnTimeChanged(0L);
                        done = true;
                        break;
                    case VLCState.Ended:
                        buttonOpen.Enabled = true;
                        buttonFullscreen.Enabled = false;
                        buttonPlayPause.Enabled = true;
                        buttonPlayPause.Image = global::V264Player.Properties.Resources.playback_play;
                        buttonSkipForward.Enabled = false;
                        buttonSkipBackward.Enabled = false;
                        buttonSpeedDown.Enabled = false;
                        buttonSpeedUp.Enabled = false;
                        trackBarMedia.Enabled = false;
                        // Stop moves the player from Ended to Stopped, off the UI thread: libvlc
                        // raises Stopped inside Stop, so the event queues this method to the UI
                        // thread, where the Stopped case resets the time display to zero.
                        MediaPlayer player = videoView1.MediaPlayer;
                        System.Threading.ThreadPool.QueueUserWorkItem(_ => player.Stop());
                        done = true;
                        break;
                }
            }
            // No player yet, or a transient or error state (NothingSpecial, Opening, Buffering,
            // Error): only Open stays usable.
            if (!done)
            {
                buttonOpen.Enabled = true;
                buttonFullscreen.Enabled = false;
                buttonPlayPause.Enabled = false;
                buttonPlayPause.Image = global::V264Player.Properties.Resources.playback_play;
                buttonSkipForward.Enabled = false;
                buttonSkipBackward.Enabled = false;
                buttonSpeedDown.Enabled = false;
                buttonSpeedUp.Enabled = false;
                trackBarMedia.Enabled = false;
            }
        }
    }
}
