/*
 * Lays out up to sixteen video players in a grid or single-window view, starts and stops them to
 * match the layout, and routes user actions and state changes between them and the host. The
 * constructor creates every player once, and DisplayMode, PositionPlayers and the Enabled override
 * decide which players are shown and running. One player at a time can be selected. Its PTZ,
 * profile, preset, input, push-to-talk and URL state is mirrored into the panel's own properties,
 * whose private setters raise the panel's change events only when a value differs. Most Send
 * methods act on that selected player alone. Almost every member takes _playerLock, and because C#
 * locks are re-entrant, nested calls on the same thread do not deadlock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using ZensaRio.Controls;

namespace V264Player.Controls
{
    public partial class MultiVideoPanel : UserControl
    {
        /// <summary>
        /// Raised after a player double-click has toggled between single view and the previous
        /// grid.
        /// </summary>
        public delegate void Del_PlayerCtrlDoubleClick();

        /// <summary>
        /// The event args carry only whether a player is now selected, not which one.
        /// </summary>
        public delegate void Del_SelectedPlayerChanged(
            object sender,
            EventArgsPlayerControl args);

        /// <summary>
        /// Relays a player's ShowHideBorder notification to the panel's host.
        /// </summary>
        public delegate void Del_ShowHideBorder();

        /// <summary>
        /// Fixed size of _playerControls. Every index-based loop and the IndexOfSingleDisplay range
        /// check rely on this bound, and GetPlayerCount never returns more than it.
        /// </summary>
        private const int MAX_PLAYERS = 16;

        /// <summary>
        /// Starts as an empty capabilities object rather than null; SelectPlayer(null) restores an
        /// empty object the same way.
        /// </summary>
        private PtzCapabilities _ptzCapabilities = new PtzCapabilities();

        /// <summary>
        /// Index of the player shown in Single mode. It is also updated while in grid modes, so the
        /// window to show is already known when Single is entered.
        /// </summary>
        private int _indexOfSingleDisplay;
        /// <summary>
        /// Keeps the Resize handler from laying out players until the constructor has passed
        /// InitializeComponent.
        /// </summary>
        private bool _initializeComponentComplete;
        private PlayerControl[] _playerControls;
        /// <summary>
        /// Guards _playerControls, the selection and the mode fields. All public entry points that
        /// touch players take it.
        /// </summary>
        private readonly object _playerLock = new object();
        private Presets _presets;
        private bool _showVMDGrid;

        /// <summary>
        /// The current layout and the grid to return to from Single. Both start at the nine-window
        /// grid.
        /// </summary>
        private DisplayMode _mode = DisplayMode.GridNine;
        private DisplayMode _modeLast = DisplayMode.GridNine;

        private int _rendererOverride;
        private string _recordingsFolderLocation = string.Empty;
        private bool _validateServerCertificate = true;
        private bool _allowRecording = true;
        private bool _allowSnapshot = true;

        /// <summary>
        /// The player whose state the mirrored properties reflect; null when none is selected.
        /// </summary>
        private PlayerControl _selectedPlayer;
        private string _selectedURL;

        private enPtzLockStatus _ptzLockStatus;
        private ProfileOptions _profileOptions;
        private CycleInputOptions _cycleInputOptions;
        /// <summary>
        /// Starts as an empty array, not null, so comparisons and callers get an empty list when
        /// nothing is selected; SelectPlayer(null) resets it the same way.
        /// </summary>
        private StreamInput[] _streamInputs = new StreamInput[0];
        private Profile[] _profiles = new Profile[0];
        private PTTStatus _pushToTalkStatus = PTTStatus.Unavailable;
        /// <summary>
        /// Initial codec value; SelectPlayer(null) restores this same value when the selection is
        /// cleared.
        /// </summary>
        private byte _pushToTalkCodec = 255;

        /// <summary>
        /// Each of these events starts with an empty handler, so it is never null, even when the
        /// host has subscribed nothing.
        /// </summary>
        public event EventHandler StreamInputsChanged = (a, b) => { };

        public event EventHandler PtzCapabilitiesChanged = (a, b) => { };

        public event EventHandler PlayerStreamClosed = (a, b) => { };

        public event EventHandler PtzLockStatusChanged = (a, b) => { };

        public event EventHandler UrlChanged = (a, b) => { };

        public event EventHandler SelectedURLChanged = (a, b) => { };

        public event EventHandler<SnapshotEventArgs> SnapshotImage = (a, b) => { };

        public event EventHandler ProfilesChanged = (a, b) => { };

        public event EventHandler ProfileOptionsChanged = (a, b) => { };

        public event EventHandler PresetsChanged = (a, b) => { };

        public event EventHandler CycleInputOptionsChanged = (a, b) => { };

        public event EventHandler PushToTalkStatusChanged = (a, b) => { };

        public event EventHandler PushToTalkCodecChanged = (a, b) => { };

        public event EventHandler<ByteArrayEventArgs> PushToTalkDataReceived = (a, b) => { };

        /// <summary>
        /// Unlike most events here, this one has no default handler and is invoked with the
        /// null-conditional operator.
        /// </summary>
        public event Del_PlayerCtrlDoubleClick PlayerCtrlDoubleClick;

        public event Del_SelectedPlayerChanged SelectedPlayerChanged =
            (a, b) => { };

        /// <summary>
        /// The order matters: players are created, added as child controls and wired before
        /// PositionPlayers sizes them for the initial nine-window grid.
        /// </summary>
        public MultiVideoPanel()
        {
            InitializeComponent();
            // Set before CreatePlayers so Resize events after this point lay out players. Resizes
            // raised inside InitializeComponent are ignored, because the players do not exist yet.
            _initializeComponentComplete = true;
            DoubleBuffered = true;
            CreatePlayers();
            foreach (var control in _playerControls)
            {
                Controls.Add(control);
                control.ShowHideBorder += Control_ShowHideBorder;
            }
            // Without this call all players stay hidden at their off-screen creation position
            // until the first resize.
            PositionPlayers();
        }

        private void Control_ShowHideBorder()
        {
            OnShowHideBorder();
        }

        /// <summary>
        /// Applies the flag to all sixteen players, hidden ones included, so a player keeps the
        /// setting when it becomes visible later.
        /// </summary>
        public void SetPlayersAllowCameraMove(bool allow)
        {
            lock (_playerLock)
            {
                foreach (var player in _playerControls)
                {
                    player.AllowCameraMove = allow;
                }
            }
        }

        public int IndexOfSingleDisplay
        {
            get { return _indexOfSingleDisplay; }
            // The setter only stores the index; it does not re-layout or start players. Anything
            // outside 0..15 falls back to 0, so 16 becomes 0 and -1 becomes 0.
            set
            {
                _indexOfSingleDisplay = value;
                if (_indexOfSingleDisplay >= MAX_PLAYERS || _indexOfSingleDisplay < 0)
                {
                    _indexOfSingleDisplay = 0;
                }
            }
        }

        /// <summary>
        /// Scans all sixteen players, hidden ones included, and answers for the first one whose URL
        /// matches exactly (case-sensitive). Returns null when no player has that URL, so callers
        /// can tell "not open" apart from "not H.265".
        /// </summary>
        public bool? HasOpenPlayerWithURLH265Codec(string url)
        {
            lock (_playerLock)
            {
                foreach (var player in _playerControls)
                {
                    if (player.URL == url)
                    {
                        return player.Is265Stream;
                    }
                }

                return null;
            }
        }

        public event Del_ShowHideBorder ShowHideBorder;

        public void OnShowHideBorder()
        {
            ShowHideBorder?.Invoke();
        }

        /// <summary>
        /// The next five properties follow the same pattern. Setting an equal value does nothing.
        /// Otherwise the value is pushed to every player under the lock and only then stored, so
        /// the getter reports the new value once all players have it.
        /// </summary>
        public int RendererOverride
        {
            get { return _rendererOverride; }
            set
            {
                if (_rendererOverride != value)
                {
                    lock (_playerLock)
                    {
                        foreach (var player in _playerControls)
                        {
                            player.RendererOverride = value;
                        }
                        _rendererOverride = value;
                    }
                }
            }
        }

        public string RecordingsFolderLocation
        {
            get { return _recordingsFolderLocation; }
            set
            {
                if (_recordingsFolderLocation != value)
                {
                    lock (_playerLock)
                    {
                        foreach (var player in _playerControls)
                        {
                            player.RecordingsFolderLocation = value;
                        }
                        _recordingsFolderLocation = value;
                    }
                }
            }
        }

        public bool ValidateServerCertificate
        {
            get { return _validateServerCertificate; }
            set
            {
                if (_validateServerCertificate != value)
                {
                    lock (_playerLock)
                    {
                        foreach (var player in _playerControls)
                        {
                            player.ValidateServerCertificate = value;
                        }
                        _validateServerCertificate = value;
                    }
                }
            }
        }

        public bool AllowRecording
        {
            get { return _allowRecording; }
            set
            {
                if (_allowRecording != value)
                {
                    lock (_playerLock)
                    {
                        foreach (var player in _playerControls)
                        {
                            player.AllowRecording = value;
                        }
                        _allowRecording = value;
                    }
                }
            }
        }

        public bool AllowSnapshot
        {
            get { return _allowSnapshot; }
            set
            {
                if (_allowSnapshot != value)
                {
                    lock (_playerLock)
                    {
                        foreach (var player in _playerControls)
                        {
                            player.AllowSnapshot = value;
                        }
                        _allowSnapshot = value;
                    }
                }
            }
        }

        /// <summary>
        /// Hides Control.Enabled, so this logic runs only when the property is set through a
        /// MultiVideoPanel reference. Enabling starts the players the current layout shows and
        /// stops the rest. Disabling stops all sixteen.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if (value != base.Enabled)
                {
                    lock (_playerLock)
                    {
                        // Worked example: in GridFour the count is 4, so players 0 to 3 are
                        // started and 4 to 15 are stopped. In Single only _indexOfSingleDisplay is
                        // started and the count is not used.
                        var instanceCount = GetPlayerCount(_mode);
                        for (var i = 0; i < MAX_PLAYERS; i++)
                        {
                            if (value)
                            {
                                if (DisplayMode == DisplayMode.Single)
                                {
                                    if (i == _indexOfSingleDisplay)
                                    {
                                        _playerControls[i].Start();
                                    }
                                    else
                                    {
                                        _playerControls[i].Stop();
                                    }
                                }
                                else
                                {
                                    if (i >= instanceCount)
                                    {
                                        _playerControls[i].Stop();
                                    }
                                    else
                                    {
                                        _playerControls[i].Start();
                                    }
                                }
                            }
                            else
                            {
                                _playerControls[i].Stop();
                            }
                        }

                        // The base flag is changed after the players, and only when the value
                        // actually differs from the current state.
                        base.Enabled = value;
                    }
                }
            }
        }

        public DisplayMode DisplayModeLast
        {
            get { return _modeLast; }
            // Single is never stored as the mode to return to: assigning Single stores GridNine
            // instead, so reverting from Single always lands on a grid.
            set
            {
                _modeLast = value;
                if (_modeLast == DisplayMode.Single)
                {
                    _modeLast = DisplayMode.GridNine;
                }
            }
        }

        public DisplayMode DisplayMode
        {
            get { return _mode; }
            // The setter does its work even when the value equals the current mode, so assigning
            // the same mode re-applies layout and start/stop. Entering Single from a grid first
            // saves that grid in _modeLast for the double-click revert.
            set
            {
                lock (_playerLock)
                {
                    if (_mode != DisplayMode.Single && value == DisplayMode.Single)
                    {
                        _modeLast = _mode;
                    }

                    _mode = value;
                    // Choosing the window for Single starts from the first selected player that
                    // has a URL. If the chosen index still has no URL, the later scans move the
                    // index to a window with a stream. If no player has a URL at all, the index
                    // stays as it was.
                    if (_mode == DisplayMode.Single)
                    {
                        // Look for selected window that is showing an stream
                        for (var i = 0; i < MAX_PLAYERS; i++)
                        {
                            var playerControl = _playerControls[i];
                            if (playerControl.Selected && !String.IsNullOrEmpty(playerControl.URL))
                            {
                                _indexOfSingleDisplay = i;
                                break;
                            }
                        }

                        bool foundPlayer = false;
                        var ctrl = _playerControls[_indexOfSingleDisplay];
                        // the new selected player should never be a black empty window
                        if (string.IsNullOrEmpty(ctrl.URL))
                        {
                            // is there a selected player with an stream?
                            for (var i = 0; i < MAX_PLAYERS; i++)
                            {
                                ctrl = _playerControls[i];
                                if (ctrl.Selected && !String.IsNullOrEmpty(ctrl.URL))
                                {
                                    _indexOfSingleDisplay = i;
                                    break;
                                }
                            }

                            // no selected player with stream ... find next in order with an stream
                            if (!foundPlayer)
                            {
                                // Look for window that is showing an stream
                                for (var i = 0; i < MAX_PLAYERS; i++)
                                {
                                    ctrl = _playerControls[i];
                                    if (!String.IsNullOrEmpty(ctrl.URL))
                                    {
                                        foundPlayer = true;
                                        _indexOfSingleDisplay = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Layout and repaint come before Start/Stop, so players are already sized and
                    // visible when they begin playing.
                    PositionPlayers();
                    Refresh();
                    // Reads the Enabled override, which returns base.Enabled. While the panel is
                    // disabled, a mode change only stops players.
                    if (Enabled)
                    {
                        var instanceCount = GetPlayerCount(value);
                        for (var i = 0; i < MAX_PLAYERS; i++)
                        {
                            if (DisplayMode == DisplayMode.Single)
                            {
                                if (i == _indexOfSingleDisplay)
                                {
                                    // IsSingle is set on every player, so exactly the shown player
                                    // carries the flag in Single and none do in grid modes.
                                    _playerControls[i].IsSingle = true;
                                    _playerControls[i].Start();
                                }
                                else
                                {
                                    _playerControls[i].IsSingle = false;
                                    _playerControls[i].Stop();
                                }
                            }
                            else
                            {
                                _playerControls[i].IsSingle = false;
                                if (i >= instanceCount)
                                {
                                    _playerControls[i].Stop();
                                }
                                else
                                {
                                    _playerControls[i].Start();
                                }
                            }
                        }
                    }
                    else
                    {
                        for (var i = 0; i < MAX_PLAYERS; i++)
                        {
                            _playerControls[i].Stop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must agree with the columns and rows in PositionPlayers. For example, GridThreeXTwo
        /// gives 6 here and a 3 by 2 grid there. Any mode not listed counts as 1, and
        /// PositionPlayers likewise falls back to a 1 by 1 layout.
        /// </summary>
        private int GetPlayerCount(DisplayMode displayMode)
        {
            var instanceCount = 1;

            switch (displayMode)
            {
                case DisplayMode.Single:
                    instanceCount = 1;
                    break;

                case DisplayMode.GridOneXTwo:
                    instanceCount = 2;
                    break;

                case DisplayMode.GridTwo:
                    instanceCount = 2;
                    break;

                case DisplayMode.GridThreeXTwo:
                    instanceCount = 6;
                    break;

                case DisplayMode.GridFour:
                    instanceCount = 4;
                    break;

                case DisplayMode.GridNine:
                    instanceCount = 9;
                    break;

                case DisplayMode.GridFourXThree:
                    instanceCount = 12;
                    break;

                case DisplayMode.GridSixteen:
                    instanceCount = 16;
                    break;
            }

            return instanceCount;
        }

        /// <summary>
        /// Creates all sixteen players once for the panel's lifetime; later mode changes only move,
        /// show, hide, start and stop them. Each starts hidden off-screen at (-1000, -1000) until
        /// PositionPlayers places it. Every player event is subscribed here, and the handlers below
        /// tell players apart only through the sender argument.
        /// </summary>
        private void CreatePlayers()
        {
            lock (_playerLock)
            {
                _playerControls = new PlayerControl[MAX_PLAYERS];
                for (var i = 0; i < MAX_PLAYERS; i++)
                {
                    var playerControl = new PlayerControl();
                    playerControl.Location = new Point(-1000, -1000);
                    playerControl.Visible = false;
                    playerControl.MouseDown += playerControl_MouseDown;
                    playerControl.Click += playerControl_Click;
                    playerControl.DoubleClick += playerControl_DoubleClick;
                    playerControl.ProfilesChanged += playerControl_ProfilesChanged;
                    playerControl.PtzCapabilitiesChanged += playerControl_PtzCapabilitiesChanged;
                    playerControl.PtzLockStatusChanged += playerControl_PtzLockStatusChanged;
                    playerControl.StreamInputsChanged += playerControl_StreamInputsChanged;
                    playerControl.ProfileOptionsChanged += playerControl_ProfileOptionsChanged;
                    playerControl.PresetsChanged += PlayerControl_PresetsChanged;
                    playerControl.CycleInputOptionsChanged += playerControl_CycleInputOptionsChanged;
                    playerControl.PushToTalkStatusChanged += playerControl_PushToTalkStatusChanged;
                    playerControl.PushToTalkCodecChanged += playerControl_PushToTalkCodecChanged;
                    playerControl.PushToTalkDataReceived += playerControl_PushToTalkDataReceived;
                    playerControl.SnapshotImage += playerControl_SnapshotImage;
                    playerControl.UrlChanged += playerControl_UrlChanged;
                    playerControl.PlayerStreamClosed += PlayerControl_PlayerStreamClosed;
                    _playerControls[i] = playerControl;
                }
            }
        }

        /// <summary>
        /// The private setter raises PtzCapabilitiesChanged only when the new value differs from
        /// the old one under !=.
        /// </summary>
        public PtzCapabilities PtzCapabilities
        {
            get => _ptzCapabilities;
            private set
            {
                if (_ptzCapabilities != value)
                {
                    _ptzCapabilities = value;
                    OnPtzCapabilitiesChanged();
                }
            }
        }

        /// <summary>
        /// Capability changes from players that are not selected are ignored, so the panel property
        /// always reflects the selected player. The same Selected check gates the lock-status,
        /// stream-input, profile, profile-option, preset, cycle-option and push-to-talk handlers
        /// below.
        /// </summary>
        private void playerControl_PtzCapabilitiesChanged(object sender, EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    PtzCapabilities = playerControl.PtzCapabilities;
                }
            }
        }

        private void OnPtzCapabilitiesChanged()
        {
            PtzCapabilitiesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same pattern as the capability handler: only the selected player's lock status reaches
        /// the panel property and its event.
        /// </summary>
        private void playerControl_PtzLockStatusChanged(
            object sender,
            EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    PtzLockStatus = playerControl.PtzLockStatus;
                }
            }
        }

        /// <summary>
        /// Raises PtzLockStatusChanged only on an actual change of value.
        /// </summary>
        public enPtzLockStatus PtzLockStatus
        {
            get { return _ptzLockStatus; }
            private set
            {
                if (_ptzLockStatus != value)
                {
                    _ptzLockStatus = value;
                    OnPtzLockStatusChanged();
                }
            }
        }

        private void OnPtzLockStatusChanged()
        {
            PtzLockStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Arrays are compared element by element through ArraysEqual rather than by reference.
        /// Re-assigning a new array with the same elements therefore raises no StreamInputsChanged
        /// event.
        /// </summary>
        public StreamInput[] StreamInputs
        {
            get { return _streamInputs; }
            private set
            {
                if (!ArraysEqual(value, _streamInputs))
                {
                    _streamInputs = value;
                    OnStreamInputsChanged();
                }
            }
        }

        /// <summary>
        /// Looks through all sixteen players, visible or not, for an exact URL match and returns a
        /// new list copied from that player's inputs. Returns null when no player has the URL.
        /// Callers may change the returned list without affecting the player.
        /// </summary>
        public List<StreamInput> StreamInputsForUrl(string url)
        {
            lock (_playerLock)
            {
                foreach (var player in _playerControls)
                {
                    if (player != null && player.URL == url)
                    {
                        return new List<StreamInput>(player.StreamInputs);
                    }
                }
            }

            return null;
        }

        private void playerControl_StreamInputsChanged(object sender,
            EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    StreamInputs = playerControl.StreamInputs;
                }
            }
        }

        private void OnStreamInputsChanged()
        {
            StreamInputsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises SelectedURLChanged only when the string differs, using ordinal string equality.
        /// </summary>
        public string SelectedURL
        {
            get => _selectedURL;
            private set
            {
                if (_selectedURL != value)
                {
                    _selectedURL = value;
                    OnSelectedURLChanged();
                }
            }
        }

        /// <summary>
        /// Forwarded with the closing player as the sender, not the panel, so subscribers can tell
        /// which player closed.
        /// </summary>
        private void PlayerControl_PlayerStreamClosed(object sender, EventArgs e)
        {
            OnPlayerStreamClosed(sender);
        }

        private void OnPlayerStreamClosed(object sender)
        {
            PlayerStreamClosed?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// When the player whose URL changed is selected, its slot is recorded as the
        /// single-display index. Entering Single later then shows that stream.
        /// </summary>
        private void playerControl_UrlChanged(object sender, EventArgs e)
        {
            PlayerControl playerControl = null;
            lock (_playerLock)
            {
                // If player is selected, record the window index
                playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    for (var i = 0; i < MAX_PLAYERS; i++)
                    {
                        if (_playerControls[i] == playerControl)
                        {
                            _indexOfSingleDisplay = i;
                            break;
                        }
                    }
                }
            }
            // SelectedURL is updated outside the lock, so SelectedURLChanged handlers run without
            // holding _playerLock.
            if (playerControl != null && playerControl.Selected)
            {
                SelectedURL = playerControl.URL;
            }
            // The event's sender is the new URL string, not the panel. It is null when the sender
            // was not a PlayerControl or the URL was cleared.
            UrlChanged?.Invoke(playerControl?.URL, e);
        }

        private void OnSelectedURLChanged()
        {
            SelectedURLChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Snapshot args from any player, selected or not, are re-raised unchanged with the panel
        /// as sender.
        /// </summary>
        private void playerControl_SnapshotImage(object sender, SnapshotEventArgs e)
        {
            OnSnapshotImage(e);
        }

        private void OnSnapshotImage(SnapshotEventArgs e)
        {
            SnapshotImage?.Invoke(this, e);
        }

        /// <summary>
        /// Like StreamInputs, uses element-wise comparison, so ProfilesChanged fires only when the
        /// contents or the length differ.
        /// </summary>
        public Profile[] Profiles
        {
            get { return _profiles; }
            private set
            {
                if (!ArraysEqual(value, _profiles))
                {
                    _profiles = value;
                    OnProfilesChanged();
                }
            }
        }

        private void playerControl_ProfilesChanged(object sender, EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    Profiles = playerControl.Profiles;
                }
            }
        }

        private void OnProfilesChanged()
        {
            ProfilesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Compared with !=, and raises ProfileOptionsChanged only when that comparison reports a
        /// difference.
        /// </summary>
        public ProfileOptions ProfileOptions
        {
            get { return _profileOptions; }
            private set
            {
                if (_profileOptions != value)
                {
                    _profileOptions = value;
                    OnProfileOptionsChanged();
                }
            }
        }

        /// <summary>
        /// Copied from the selected player in the preset handler and in SelectPlayer; set to an
        /// empty string when the selection is cleared.
        /// </summary>
        public string LastPreSetSent { get; private set; }

        /// <summary>
        /// Presets can be null. SelectPlayer(null) sets it to null, which raises PresetsChanged if
        /// a value was set before.
        /// </summary>
        public Presets Presets
        {
            get { return _presets; }
            private set
            {
                if (_presets != value)
                {
                    _presets = value;
                    OnPesetsChanged();
                }
            }
        }

        private void playerControl_ProfileOptionsChanged(object sender, EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    ProfileOptions = playerControl.ProfileOptions;
                }
            }
        }

        /// <summary>
        /// LastPreSetSent is copied before Presets, so PresetsChanged handlers already see the
        /// matching last-sent value.
        /// </summary>
        private void PlayerControl_PresetsChanged(object sender, EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    LastPreSetSent = playerControl.LastPreSetSent;
                    Presets = playerControl.Presets;
                }
            }
        }

        private void OnProfileOptionsChanged()
        {
            ProfileOptionsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnPesetsChanged()
        {
            PresetsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises CycleInputOptionsChanged only when the new value differs under !=. It is null
        /// when no player is selected.
        /// </summary>
        public CycleInputOptions CycleInputOptions
        {
            get { return _cycleInputOptions; }
            private set
            {
                if (_cycleInputOptions != value)
                {
                    _cycleInputOptions = value;
                    OnCycleInputOptionsChanged();
                }
            }
        }

        private void playerControl_CycleInputOptionsChanged(object sender, EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    CycleInputOptions = playerControl.CycleInputOptions;
                }
            }
        }

        private void OnCycleInputOptionsChanged()
        {
            CycleInputOptionsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Defaults to Unavailable, which is also the value restored when the selection is cleared.
        /// </summary>
        public PTTStatus PushToTalkStatus
        {
            get { return _pushToTalkStatus; }
            private set
            {
                if (_pushToTalkStatus != value)
                {
                    _pushToTalkStatus = value;
                    OnPushToTalkStatusChanged();
                }
            }
        }

        /// <summary>
        /// Only the selected player's push-to-talk status reaches the panel property.
        /// </summary>
        private void playerControl_PushToTalkStatusChanged(
            object sender,
            EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    PushToTalkStatus = playerControl.PushToTalkStatus;
                }
            }
        }

        private void OnPushToTalkStatusChanged()
        {
            PushToTalkStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises PushToTalkCodecChanged only on a change.
        /// </summary>
        public byte PushToTalkCodec
        {
            get { return _pushToTalkCodec; }
            private set
            {
                if (_pushToTalkCodec != value)
                {
                    _pushToTalkCodec = value;
                    OnPushToTalkCodecChanged();
                }
            }
        }

        /// <summary>
        /// Only the selected player's codec is mirrored into the panel property.
        /// </summary>
        private void playerControl_PushToTalkCodecChanged(
            object sender,
            EventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && playerControl.Selected)
                {
                    PushToTalkCodec = playerControl.PushToTalkCodec;
                }
            }
        }

        private void OnPushToTalkCodecChanged()
        {
            PushToTalkCodecChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike the other handlers, this one does not check Selected: audio from any player that
        /// is not muted is forwarded. The same args object is re-raised with the panel as sender.
        /// </summary>
        private void playerControl_PushToTalkDataReceived(
            object sender,
            ByteArrayEventArgs e)
        {
            lock (_playerLock)
            {
                var playerControl = sender as PlayerControl;
                if (playerControl != null && !playerControl.Mute)
                {
                    OnPushToTalkDataReceived(e);
                }
            }
        }

        private void OnPushToTalkDataReceived(byte[] bytes)
        {
            OnPushToTalkDataReceived(new ByteArrayEventArgs(bytes));
        }

        private void OnPushToTalkDataReceived(ByteArrayEventArgs e)
        {
            PushToTalkDataReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Reads the selected player without taking the lock and returns 0 when nothing is
        /// selected.
        /// </summary>
        public int SelectedPlayerLatencyMS
        {
            get
            {
                if (_selectedPlayer != null)
                {
                    return _selectedPlayer.LatencyMS;
                }
                return 0;
            }
        }

        /// <summary>
        /// This and the single-target Send methods below act only on the selected player and
        /// silently do nothing when no player is selected.
        /// </summary>
        public void SendPtzLockForSelectedPlayer()
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.SendPtzLockRequest();
                }
            }
        }

        /// <summary>
        /// Sends the command to every player whose URL equals the given one exactly
        /// (case-sensitive), hidden ones included. If the same stream is open in several windows,
        /// each of them receives it. Players with no URL are skipped.
        /// </summary>
        public void SendPtzCommand(
            string url,
            PtzCommand command,
            byte argument1,
            byte argument2)
        {
            lock (_playerLock)
            {
                for (var i = 0; i < _playerControls.Length; i++)
                {
                    var p = _playerControls[i];
                    if (p != null)
                    {
                        if (String.IsNullOrEmpty(p.URL))
                        {
                            continue;
                        }
                        if (p.URL != url) continue;

                        p.SendPtzCommand(
                            command,
                            argument1,
                            argument2);
                    }
                }
            }
        }

        /// <summary>
        /// Overload without a URL: the command goes only to the selected player.
        /// </summary>
        public void SendPtzCommand(
            PtzCommand command,
            byte argument1,
            byte argument2)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.SendPtzCommand(
                        command,
                        argument1,
                        argument2);
                }
            }
        }

        public void SendInputChangeCommand(int inputId)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.SendInputChangeCommand(inputId);
                }
            }
        }

        public void SendProfileOptions(ProfileOptions profileOptions)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.SendProfileOptions(profileOptions);
                }
            }
        }

        public void SendGoToPreset(SinglePreset preset)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.SendGoToPreset(preset);
                }
            }
        }

        /// <summary>
        /// Passes the description to the selected player, which raises PresetsChanged when its list
        /// changes.
        /// </summary>
        public void SetPreset(string description)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.SetPreset(description);
                }
            }
        }

        public void DeletePreset(SinglePreset preset)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.DeletePreset(preset);
                }
            }
        }

        public void SendCycleInputOptions(CycleInputOptions cycleInputOptions)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.SendCycleInputOptions(cycleInputOptions);
                }
            }
        }

        public void PushToTalkRequest(bool start)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.PushToTalkRequest(start);
                }
            }
        }

        /// <summary>
        /// Audio buffers go only to the selected player. With no selection they are dropped.
        /// </summary>
        public void PushToTalkSendAudio(byte[] buffer)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != null)
                {
                    _selectedPlayer.PushToTalkSendAudio(buffer);
                }
            }
        }

        /// <summary>
        /// A left click and a right-button press both select the clicked player. A right press
        /// selects on MouseDown, before any context menu the host may show.
        /// </summary>
        private void playerControl_Click(object sender, EventArgs e)
        {
            SelectPlayer(sender as PlayerControl);
        }

        private void playerControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SelectPlayer(sender as PlayerControl);
            }
        }

        /// <summary>
        /// In a grid, a double-click saves the current grid, deselects every other player and
        /// switches to Single showing the clicked one. In Single it returns to the saved grid.
        /// Setting DisplayMode here re-enters _playerLock on the same thread, which a C# lock
        /// allows.
        /// </summary>
        private void playerControl_DoubleClick(object sender, EventArgs e)
        {
            lock (_playerLock)
            {
                if (_mode != DisplayMode.Single)
                {
                    _modeLast = DisplayMode;
                    // Switch to single display of clicked player
                    var foundPlayer = false;
                    // Reset to 0 first, so the index is valid even if the sender is not one of
                    // this panel's players. In that case foundPlayer stays false and the mode does
                    // not change.
                    _indexOfSingleDisplay = 0;
                    for (var i = 0; i < MAX_PLAYERS; i++)
                    {
                        if (_playerControls[i] == sender)
                        {
                            _indexOfSingleDisplay = i;
                            foundPlayer = true;
                        }
                        else
                        {
                            _playerControls[i].Selected = false;
                        }
                    }

                    if (foundPlayer)
                    {
                        DisplayMode = DisplayMode.Single;
                        // DoClick runs after the mode switch, when the clicked player is already
                        // the shown single window.
                        _playerControls[_indexOfSingleDisplay].DoClick();
                    }
                }
                else
                {
                    // Revert to last display mode
                    if (_modeLast != DisplayMode)
                    {
                        DisplayMode = _modeLast;
                    }
                }
            }
            // Raised outside the lock in both directions, including when a grid double-click did
            // not match any player.
            PlayerCtrlDoubleClick?.Invoke();
        }

        /// <summary>
        /// Applied to all sixteen players, so hidden players already have the speed when they are
        /// shown.
        /// </summary>
        public void SetPTZSpeed(int speed)
        {
            lock (_playerLock)
            {
                foreach (var playerControl in _playerControls)
                {
                    playerControl?.SetPTZSpeed(speed);
                }
            }
        }

        /// <summary>
        /// Matching is case-insensitive through ToUpper. If the selected player already shows the
        /// URL, the selection is kept and no events fire. Otherwise the first visible player with
        /// that URL is selected. A null or empty uri, or no visible match, clears the selection and
        /// returns false.
        /// </summary>
        public bool SelectURL(string uri)
        {
            lock (_playerLock)
            {
                if (!string.IsNullOrEmpty(uri))
                {
                    var uriUpper = uri.ToUpper();

                    // First try find already selected player
                    foreach (var playerControl in _playerControls)
                    {
                        if (playerControl.Selected
                            && !String.IsNullOrEmpty(playerControl.URL)
                            && playerControl.URL.ToUpper() == uriUpper)
                        {
                            return true;
                        }
                    }

                    // Then select first visible player
                    foreach (var playerControl in _playerControls)
                    {
                        if (playerControl.Visible
                            && !String.IsNullOrEmpty(playerControl.URL)
                            && playerControl.URL.ToUpper() == uriUpper)
                        {
                            SelectPlayer(playerControl);
                            return true;
                        }
                    }
                }

                // Else deselect all
                SelectPlayer(null);
                return false;
            }
        }

        /// <summary>
        /// Case-insensitive like SelectURL. Only visible players count, so a stream kept in a
        /// player hidden by the current layout reports false.
        /// </summary>
        public bool IsStreamingUrl(string uri)
        {
            lock (_playerLock)
            {
                if (!string.IsNullOrEmpty(uri))
                {
                    var uriUpper = uri.ToUpper();

                    foreach (var playerControl in _playerControls)
                    {
                        if (playerControl.Visible
                            && !String.IsNullOrEmpty(playerControl.URL)
                            && playerControl.URL.ToUpper() == uriUpper)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Pushes the flag to every player, only on an actual change.
        /// </summary>
        public bool ShowVMDGrid
        {
            get { return _showVMDGrid; }
            set
            {
                lock (_playerLock)
                {
                    if (_showVMDGrid != value)
                    {
                        _showVMDGrid = value;
                        foreach (var playerControl in _playerControls)
                        {
                            playerControl.ShowVMDGrid = _showVMDGrid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive match using string.Compare with ignoreCase. It only sets Highlight to
        /// true on matching players and never clears it on others.
        /// </summary>
        public void Highlight(string url)
        {
            lock (_playerLock)
            {
                foreach (var playerControl in _playerControls)
                {
                    if (string.Compare(playerControl.URL, url, true) == 0)
                    {
                        playerControl.Highlight = true;
                    }
                }
            }
        }

        /// <summary>
        /// Compares only the last '/'-separated segment of each player's URL, case-sensitively. For
        /// example, a URL ending in /cam1 matches stream "cam1". A null URL is treated as an empty
        /// string.
        /// </summary>
        public void HightLightMode(string stream, int highlightMode)
        {
            lock (_playerLock)
            {
                foreach (var playerControl in _playerControls)
                {
                    var url = playerControl.URL == null ? "" : playerControl.URL;
                    var splits = url.Split(new [] {'/'});
                    url = "";
                    if (splits.Length > 0)
                    {
                        url = splits[splits.Length - 1];
                    }
                    if (url == stream)
                    {
                        playerControl.HightLightMode = highlightMode;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection directly, without SelectPlayer. The mirrored properties keep their
        /// last values, and SelectedPlayerChanged is not raised.
        /// </summary>
        public void DeselectAllDisplays()
        {
            lock (_playerLock)
            {
                foreach (var playerControl in _playerControls)
                {
                    playerControl.Selected = false;
                }

                _selectedPlayer = null;
            }
        }

        /// <summary>
        /// Routes each mirrored value through its private setter with the value it already holds;
        /// each setter compares before storing and raising its event.
        /// </summary>
        public void ResetPropertiesOnSelected()
        {
            Profiles = Profiles;
            PtzCapabilities = PtzCapabilities;
            Presets = Presets;
            StreamInputs = StreamInputs;
            ProfileOptions = ProfileOptions;
            CycleInputOptions = CycleInputOptions;
            PushToTalkStatus = PushToTalkStatus;
            PushToTalkCodec = PushToTalkCodec;
            SelectedURL = SelectedURL;
            PtzLockStatus = PtzLockStatus;
        }

        /// <summary>
        /// Does nothing when the given player is already selected. Otherwise it marks only that
        /// player Selected, copies all of its state into the panel properties (each raising its own
        /// event on change), and finally raises SelectedPlayerChanged. Passing null clears every
        /// player's Selected flag and resets the properties to the same defaults as the field
        /// initializers.
        /// </summary>
        private void SelectPlayer(PlayerControl playerControl)
        {
            lock (_playerLock)
            {
                if (_selectedPlayer != playerControl)
                {
                    foreach (var player in _playerControls)
                    {
                        player.Selected = (player == playerControl);
                    }

                    _selectedPlayer = playerControl;

                    if (playerControl != null)
                    {
                        // SelectedURL and PtzLockStatus are copied first. LastPreSetSent comes
                        // before Presets, so PresetsChanged handlers see the matching last-sent
                        // value.
                        SelectedURL = playerControl.URL;
                        PtzLockStatus = playerControl.PtzLockStatus;
                        Profiles = playerControl.Profiles;
                        PtzCapabilities = playerControl.PtzCapabilities;
                        LastPreSetSent = playerControl.LastPreSetSent;
                        Presets = playerControl.Presets;
                        StreamInputs = playerControl.StreamInputs;
                        ProfileOptions = playerControl.ProfileOptions;
                        CycleInputOptions = playerControl.CycleInputOptions;
                        PushToTalkCodec = playerControl.PushToTalkCodec;
                        PushToTalkStatus = playerControl.PushToTalkStatus;
                    }
                    else
                    {
                        SelectedURL = null;
                        // Resets the lock status to the enum's zero value.
                        PtzLockStatus = 0;
                        Profiles = new Profile[0];
                        PtzCapabilities = new PtzCapabilities();
                        LastPreSetSent = "";
                        Presets = null;
                        StreamInputs = new StreamInput[0];
                        ProfileOptions = null;
                        CycleInputOptions = null;
                        PushToTalkStatus = PTTStatus.Unavailable;
                        PushToTalkCodec = 255;
                    }

                    OnSelectedPlayerChanged(_selectedPlayer);
                }
            }
        }

        private void OnSelectedPlayerChanged(PlayerControl playerControl)
        {
            SelectedPlayerChanged?.Invoke(
                this,
                new EventArgsPlayerControl(playerControl != null));
        }

        /// <summary>
        /// Hides all sixteen players, then sizes and shows the ones the current mode displays, in
        /// row-major order starting at index 0. Cell sizes use integer division. For example, a
        /// 1000 by 600 panel in GridNine gives 333 by 200 cells, leaving a one-pixel strip on the
        /// right uncovered.
        /// </summary>
        private void PositionPlayers()
        {
            lock (_playerLock)
            {
                SuspendLayout();

                var panelW = ClientRectangle.Size.Width;
                var panelH = ClientRectangle.Size.Height;

                var columns = 1;
                var rows = 1;

                switch (_mode)
                {
                    case DisplayMode.Single:
                        columns = rows = 1;
                        break;

                    case DisplayMode.GridOneXTwo:
                        columns = 1;
                        rows = 2;
                        break;

                    case DisplayMode.GridTwo:
                        columns = 2;
                        rows = 1;
                        break;

                    case DisplayMode.GridThreeXTwo:
                        columns = 3;
                        rows = 2;
                        break;

                    case DisplayMode.GridFour:
                        columns = rows = 2;
                        break;

                    case DisplayMode.GridNine:
                        columns = rows = 3;
                        break;

                    case DisplayMode.GridFourXThree:
                        columns = 4;
                        rows = 3;
                        break;

                    case DisplayMode.GridSixteen:
                        columns = rows = 4;
                        break;
                }

                var width = panelW / columns;
                var height = panelH / rows;
                var index = 0;

                foreach (var playerControl in _playerControls)
                {
                    playerControl.Visible = false;
                }

                // In Single, a non-zero index places that player alone at the origin. With index 0
                // the grid loop runs for one row and one column, which places player 0 at the
                // origin in the same way.
                if (_indexOfSingleDisplay != 0 && DisplayMode == DisplayMode.Single)
                {
                    var playerControl = _playerControls[_indexOfSingleDisplay];
                    playerControl.Location = new Point(0, 0);
                    playerControl.Size = new Size(width, height);
                    playerControl.Visible = true;
                }
                else
                {
                    for (var y = 0; y < rows; y++)
                    {
                        for (var x = 0; x < columns; x++)
                        {
                            // index never passes 15, because the largest grid, GridSixteen, is 4
                            // by 4, which matches MAX_PLAYERS.
                            var playerControl = _playerControls[index++];
                            playerControl.Location = new Point(x * width, y * height);
                            playerControl.Size = new Size(width, height);
                            playerControl.Visible = true;
                        }
                    }
                }
            }

            // ResumeLayout runs after the lock is released, pairing with the SuspendLayout taken
            // inside it.
            ResumeLayout();
        }

        /// <summary>
        /// Runs on every resize once construction has passed InitializeComponent, so the cells
        /// always fill the new client size.
        /// </summary>
        private void MultiVideoPanel_Resize(object sender, EventArgs e)
        {
            if (_initializeComponentComplete)
            {
                PositionPlayers();
            }
        }

        /// <summary>
        /// Overwrites whatever the target window was playing, then selects it. In Single the target
        /// is the shown window; in every grid mode it is player 0. Always returns true.
        /// </summary>
        public bool OpenInFirstWindow(string url)
        {
            lock (_playerLock)
            {
                if (DisplayMode == DisplayMode.Single)
                {
                    _playerControls[_indexOfSingleDisplay].URL = url;
                    SelectPlayer(_playerControls[_indexOfSingleDisplay]);
                }
                else
                {
                    _playerControls[0].URL = url;
                    SelectPlayer(_playerControls[0]);
                }
            }

            return true;
        }

        public bool OpenInAvailableWindow(string url, bool initialLoad)
        {
            lock (_playerLock)
            {
                // In Single the shown window is overwritten without being selected; an initial
                // load restores every window in order, as in a grid.
                if (_mode == DisplayMode.Single && !initialLoad)
                {
                    _playerControls[_indexOfSingleDisplay].URL = url;
                    return true;
                }
                else
                {
                    // Initial load fills the first player whose URL is exactly null, with no limit
                    // from the current layout, so saved URLs can fill players beyond the visible
                    // count. A normal open takes the first window with a null or empty URL among
                    // the visible ones, and selects it.
                    var instanceCount = GetPlayerCount(_mode);
                    var opened = false;
                    for (var i = 0; i < _playerControls.Length; i++)
                    {
                        if (initialLoad)
                        {
                            if (_playerControls[i].URL == null)
                            {
                                // The initial-load flag is set before the URL, so the player
                                // already sees it while handling the new URL.
                                _playerControls[i].IsInitalSetOfUrl = true;
                                _playerControls[i].URL = url;
                                opened = true;
                                break;
                            }
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(_playerControls[i].URL)
                                && i < instanceCount)
                            {
                                _playerControls[i].URL = url;
                                SelectPlayer(_playerControls[i]);
                                opened = true;
                                break;
                            }
                        }
                    }

                    // False when every eligible window is taken. For a normal open that means all
                    // visible windows have a URL.
                    return opened;
                }
            }
        }

        /// <summary>
        /// Returns exactly sixteen entries, one per player in index order, with null URLs as empty
        /// strings. Slot positions are kept, so the list can later be replayed through
        /// OpenInAvailableWindow with initialLoad.
        /// </summary>
        public List<string> GetPlayerUrls()
        {
            var urls = new List<string>();
            lock (_playerLock)
            {
                // we need all, due to null strings 
                for (var i = 0; i < _playerControls.Length; i++)
                {
                    var str = _playerControls[i].URL;
                    if (str == null)
                        str = "";
                    urls.Add(str);
                }
            }

            return urls;
        }

        /// <summary>
        /// Considers only players the current layout shows: the single window in Single, indices
        /// below the player count in grids. URLs must match exactly. Returns null when no shown
        /// player has the URL.
        /// </summary>
        public PtzCapabilities GetPTZCapabilites(string urlToFind)
        {
            lock (_playerLock)
            {
                if (DisplayMode == DisplayMode.Single)
                {
                    var url = _playerControls[_indexOfSingleDisplay].URL;
                    if (url != null && url.Length > 0)
                    {
                        if (url == urlToFind)
                        {
                            return _playerControls[_indexOfSingleDisplay].PtzCapabilities;
                        }
                    }
                }
                else
                {
                    var count = GetPlayerCount(_mode);

                    for (int i = 0; i < _playerControls.Length; i++)
                    {
                        var url = _playerControls[i].URL;
                        if (url != null && url.Length > 0)
                        {
                            if (i < count)
                            {
                                if (url == urlToFind)
                                {
                                    return _playerControls[i].PtzCapabilities;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same shown-window rule as the capability lookup. A stream that is loaded but hidden by
        /// the layout reports false.
        /// </summary>
        public bool ContainsRunningPlayer(string urlToFind)
        {
            lock (_playerLock)
            {
                if (DisplayMode == DisplayMode.Single)
                {
                    var url = _playerControls[_indexOfSingleDisplay].URL;
                    if (url != null && url.Length > 0)
                    {
                        if (url == urlToFind)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    var count = GetPlayerCount(_mode);

                    for (int i = 0; i < _playerControls.Length; i++)
                    {
                        var url = _playerControls[i].URL;
                        if (url != null && url.Length > 0)
                        {
                            if (i < count)
                            {
                                if (url == urlToFind)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// In Single the list holds at most one URL. In a grid it lists the non-empty URLs of
        /// visible slots in index order, so a stream open in two windows appears twice.
        /// </summary>
        public List<string> GetRunningPlayerUrls()
        {
            var urls = new List<string>();
            lock (_playerLock)
            {
                if (DisplayMode == DisplayMode.Single)
                {
                    var url = _playerControls[_indexOfSingleDisplay].URL;
                    if (url != null && url.Length > 0)
                    {
                        urls.Add(url);
                    }
                }
                else
                {
                    var count = GetPlayerCount(_mode);

                    for (int i = 0; i < _playerControls.Length; i++)
                    {
                        var url = _playerControls[i].URL;
                        if (url != null && url.Length > 0)
                        {
                            if (i < count)
                            {
                                urls.Add(url);
                            }
                        }
                    }
                }
            }
            return urls;
        }

        /// <summary>
        /// Same lookup as GetPTZCapabilites: only shown windows count, exact URL match, and null
        /// when none is found.
        /// </summary>
        public PtzCapabilities GetPtzCapabilities(string urlToFind)
        {
            lock (_playerLock)
            {
                if (DisplayMode == DisplayMode.Single)
                {
                    var url = _playerControls[_indexOfSingleDisplay].URL;
                    if (url != null && url.Length > 0)
                    {
                        if (url == urlToFind)
                        {
                            return _playerControls[_indexOfSingleDisplay].PtzCapabilities;
                        }
                    }
                }
                else
                {
                    var count = GetPlayerCount(_mode);

                    for (var i = 0; i < _playerControls.Length; i++)
                    {
                        var url = _playerControls[i].URL;
                        if (url != null && url.Length > 0)
                        {
                            if (i < count)
                            {
                                if (url == urlToFind)
                                {
                                    return _playerControls[i].PtzCapabilities;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a new list copied from the matching shown player's inputs, so callers cannot
        /// change the player's own array through it. Null when no shown player has the URL.
        /// </summary>
        public List<StreamInput> GetStreamInputs(string urlToFind)
        {
            lock (_playerLock)
            {
                if (DisplayMode == DisplayMode.Single)
                {
                    var url = _playerControls[_indexOfSingleDisplay].URL;
                    if (url != null && url.Length > 0)
                    {
                        if (url == urlToFind)
                        {
                            return new List<StreamInput>(
                                _playerControls[_indexOfSingleDisplay].StreamInputs);
                        }
                    }
                }
                else
                {
                    var count = GetPlayerCount(_mode);

                    for (int i = 0; i < _playerControls.Length; i++)
                    {
                        var url = _playerControls[i].URL;
                        if (url != null && url.Length > 0)
                        {
                            if (i < count)
                            {
                                if (url == urlToFind)
                                {
                                    return
                                        new List<StreamInput>(
                                            _playerControls[i].StreamInputs);
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Pauses only the shown players that have a URL. Players hidden by the layout are left
        /// alone.
        /// </summary>
        public void PausePlayers()
        {
            lock (_playerLock)
            {
                var instanceCount = GetPlayerCount(_mode);
                for (var i = 0; i < MAX_PLAYERS; i++)
                {
                    if (DisplayMode == DisplayMode.Single)
                    {
                        if (i == _indexOfSingleDisplay && !string.IsNullOrEmpty(
                                _playerControls[i].URL))
                        {
                            _playerControls[i].Pause();
                        }
                    }
                    else
                    {
                        if (i < instanceCount
                            && !string.IsNullOrEmpty(_playerControls[i].URL))
                        {
                            _playerControls[i].Pause();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restarts exactly the set PausePlayers pauses: shown players that have a URL.
        /// </summary>
        public void RestartPlayers()
        {
            lock (_playerLock)
            {
                var instanceCount = GetPlayerCount(_mode);
                for (var i = 0; i < MAX_PLAYERS; i++)
                {
                    if (DisplayMode == DisplayMode.Single)
                    {
                        if (i == _indexOfSingleDisplay && !string.IsNullOrEmpty(
                                _playerControls[i].URL))
                        {
                            _playerControls[i].Restart();
                        }
                    }
                    else
                    {
                        if (i < instanceCount
                            && !string.IsNullOrEmpty(_playerControls[i].URL))
                        {
                            _playerControls[i].Restart();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In Single the answer depends only on the shown window. In a grid it is true if any of
        /// the first count players has a null or empty URL, matching the slots
        /// OpenInAvailableWindow would use for a normal open.
        /// </summary>
        public bool HasAvailableWindow()
        {
            lock (_playerLock)
            {
                var haveAvailWindow = false;
                if (_mode == DisplayMode.Single)
                {
                    if (string.IsNullOrEmpty(
                        _playerControls[_indexOfSingleDisplay].URL))
                    {
                        return true;
                    }

                    return false;
                }

                var instanceCount = GetPlayerCount(_mode);
                for (var i = 0; i < instanceCount; i++)
                {
                    if (string.IsNullOrEmpty(_playerControls[i].URL))
                    {
                        haveAvailWindow = true;
                        break;
                    }
                }

                return haveAvailWindow;
            }
        }

        /// <summary>
        /// Moves the selection one window forward among the visible ones, wrapping around. For
        /// example, in GridFour with player 3 selected, player 0 becomes selected. Nothing happens
        /// in Single, or when no visible player is selected.
        /// </summary>
        public void SelectNextPlayerWindow()
        {
            lock (_playerLock)
            {
                var instanceCount = GetPlayerCount(_mode);
                if (instanceCount > 1)
                {
                    for (var i = 0; i < instanceCount; i++)
                    {
                        if (_playerControls[i].Selected)
                        {
                            SelectPlayer(
                                _playerControls[((i + 1) % instanceCount)]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets every player's URL to null, hidden ones included. The selection itself is left as
        /// it is.
        /// </summary>
        public void Clear()
        {
            lock (_playerLock)
            {
                foreach (var c in _playerControls)
                {
                    c.URL = null;
                }
            }
        }

        /// <summary>
        /// Clears a player when its URL ends with a backslash followed by the stream name, compared
        /// case-insensitively through ToUpper. For example, a URL ending in \CAM1 is cleared for
        /// streamName "cam1".
        /// </summary>
        public void Clear(string streamName)
        {
            lock (_playerLock)
            {
                foreach (var c in _playerControls)
                {
                    if (c.URL != null
                        && c.URL.ToUpper().EndsWith("\\" + streamName.ToUpper()))
                    {
                        c.URL = null;
                    }
                }
            }
        }

        /// <summary>
        /// Applied to all sixteen players, visible or not.
        /// </summary>
        public void SetLatencyPeriod(int periodMS)
        {
            lock (_playerLock)
            {
                foreach (var playerControl in _playerControls)
                {
                    playerControl.LatencyTooGreatPeriodMS = periodMS;
                }
            }
        }

        /// <summary>
        /// Takes the maximum over all sixteen players, including hidden ones. It starts at 0, so
        /// the result is 0 when no player reports a positive latency.
        /// </summary>
        public int GreatestLatencyForControl()
        {
            int greatestLatencyMS = 0;
            lock (_playerLock)
            {
                foreach (var playerControl in _playerControls)
                {
                    if (playerControl.LatencyMS > greatestLatencyMS)
                    {
                        greatestLatencyMS = playerControl.LatencyMS;
                    }
                }
            }
            return greatestLatencyMS;
        }

        /// <summary>
        /// Two null arrays, or the same instance, count as equal. Exactly one null counts as
        /// different. Otherwise lengths and then elements are compared in order with
        /// EqualityComparer&lt;T&gt;.Default, stopping at the first mismatch.
        /// </summary>
        private bool ArraysEqual<T>(T[] a1, T[] a2)
        {
            if (ReferenceEquals(a1, a2))
                return true;

            if (a1 == null || a2 == null)
                return false;

            if (a1.Length != a2.Length)
                return false;

            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a1.Length; i++)
            {
                if (!comparer.Equals(a1[i], a2[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Passes the bitrate to every player, visible or not.
        /// </summary>
        public void SetSoftwareDecodeBitrateForThread(long bitrate)
        {
            lock (_playerLock)
            {
                for (var i = 0; i < MAX_PLAYERS; i++)
                {
                    _playerControls[i]
                        .SetSoftwareDecodeBitrateForThread(bitrate);
                }
            }
        }
    }
}
