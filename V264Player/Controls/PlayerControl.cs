using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.PTT;
using ZensaRio.Controls;

namespace V264Player.Controls
{
    /// <summary>
    /// One video tile of a MultiVideoPanel. It opens its own connection to the streaming server
    /// for the stream in URL (v264://user:pass@host:port/stream, v264s for SSL), asks for the
    /// stream, counts the frames it receives (there is no decoder here, so the tile is black with
    /// the stream name, state and frame count) and sends the PTZ, input, profile and push-to-talk
    /// commands for its stream.
    /// PTZ and the other camera commands travel as StreamPassthroughMsg whose payload is
    /// [254][PassthroughKind][body], and the server reports PTZ capabilities, presets, lock,
    /// inputs, profiles and options back the same way.
    /// </summary>
    public class PlayerControl : UserControl
    {
        /// <summary>
        /// First byte of the passthrough body after the 254 type byte. Numeric fields are one
        /// byte, ints big-endian, strings ASCII after a length byte.
        /// </summary>
        public enum PassthroughKind : byte
        {
            PtzCommand = 1,        // [command][arg1][arg2][speed]
            PtzLockRequest = 2,    // empty
            SetPreset = 3,         // [string description]
            DeletePreset = 4,      // [number]
            InputChange = 5,       // [input id]
            ProfileOptions = 6,    // [autoDecrease][autoChange][index][int seconds][progressive]
            CycleInputOptions = 7, // [enabled][dwell]
            PtzCapabilities = 20,  // [int flags][preferred][count]{[number][string text]}
            Presets = 21,          // [count][string '|'-separated names]
            PtzLockStatus = 22,    // [status]
            StreamInputs = 23,     // [count]{[id][string name][selected]}
            Profiles = 24,         // [count]{[id][string name][selected]}
            // The server reports profile and cycle options back with kinds 6 and 7.
        }

        private readonly object _lock = new object();
        private string _url;
        private bool _started;
        private bool _paused;
        private Stream _stream;
        private TcpClient _client;
        private string _streamName = "";
        private string _state = "";
        private long _frames;
        private DateTime _lastFrame = DateTime.MinValue;
        private int _ptzSpeed = 50;
        private bool _selected;
        private Point _dragFrom;

        public PlayerControl()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            ForeColor = Color.White;
            AllowDrop = true;
        }

        public event EventHandler UrlChanged = (a, b) => { };
        public event EventHandler PlayerStreamClosed = (a, b) => { };
        public event EventHandler PtzCapabilitiesChanged = (a, b) => { };
        public event EventHandler PtzLockStatusChanged = (a, b) => { };
        public event EventHandler PresetsChanged = (a, b) => { };
        public event EventHandler StreamInputsChanged = (a, b) => { };
        public event EventHandler ProfilesChanged = (a, b) => { };
        public event EventHandler ProfileOptionsChanged = (a, b) => { };
        public event EventHandler CycleInputOptionsChanged = (a, b) => { };
        public event EventHandler PushToTalkStatusChanged = (a, b) => { };
        public event EventHandler PushToTalkCodecChanged = (a, b) => { };
        public event EventHandler<ByteArrayEventArgs> PushToTalkDataReceived = (a, b) => { };
        public event EventHandler<SnapshotEventArgs> SnapshotImage = (a, b) => { };
        public event Action ShowHideBorder = () => { };

        public bool AllowCameraMove { get; set; }
        public bool AllowRecording { get; set; }
        public bool AllowSnapshot { get; set; }
        public string RecordingsFolderLocation { get; set; }
        public int RendererOverride { get; set; }
        public bool ValidateServerCertificate { get; set; } = true;
        public bool ShowVMDGrid { get { return _showVMDGrid; } set { _showVMDGrid = value; Invalidate(); } }
        private bool _showVMDGrid;
        public bool Mute { get; set; }
        public bool IsSingle { get; set; }
        public bool IsInitalSetOfUrl { get; set; }
        public int LatencyTooGreatPeriodMS { get; set; }
        public int HightLightMode { get; set; }

        public bool Is265Stream { get; private set; }
        public PtzCapabilities PtzCapabilities { get; private set; } = new PtzCapabilities();
        public enPtzLockStatus PtzLockStatus { get; private set; }
        public Presets Presets { get; private set; }
        public string LastPreSetSent { get; private set; } = "";
        public StreamInput[] StreamInputs { get; private set; } = new StreamInput[0];
        public Profile[] Profiles { get; private set; } = new Profile[0];
        public ProfileOptions ProfileOptions { get; private set; }
        public CycleInputOptions CycleInputOptions { get; private set; }
        public PTTStatus PushToTalkStatus { get; private set; } = PTTStatus.Unavailable;
        public byte PushToTalkCodec { get; private set; } = 255;

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; Invalidate(); }
        }

        private bool _highlight;
        public bool Highlight
        {
            get { return _highlight; }
            set { _highlight = value; Invalidate(); }
        }

        /// <summary>
        /// Milliseconds since the last frame while the stream runs; 0 when not streaming.
        /// </summary>
        public int LatencyMS
        {
            get
            {
                lock (_lock)
                {
                    if (_stream == null || _paused || _lastFrame == DateTime.MinValue) return 0;
                    return (int)(DateTime.UtcNow - _lastFrame).TotalMilliseconds;
                }
            }
        }

        /// <summary>
        /// A new URL drops the old stream and its camera state. A started tile connects to it
        /// at once; clearing the URL raises PlayerStreamClosed.
        /// </summary>
        public string URL
        {
            get { return _url; }
            set
            {
                if (_url == value) return;
                var closed = !string.IsNullOrEmpty(_url) && string.IsNullOrEmpty(value);
                Disconnect();
                _url = value;
                _frames = 0;
                _streamName = "";
                Is265Stream = false;
                Uri uri;
                if (!string.IsNullOrEmpty(value) && Uri.TryCreate(value, UriKind.Absolute, out uri))
                {
                    _streamName = uri.AbsolutePath.TrimStart('/');
                }
                SetPtzState(new PtzCapabilities(), null, 0);
                SetInputs(new StreamInput[0]);
                UrlChanged(this, EventArgs.Empty);
                if (closed) PlayerStreamClosed(this, EventArgs.Empty);
                if (_started) Connect();
                Invalidate();
            }
        }

        public void Start()
        {
            _started = true;
            if (_stream == null) Connect();
        }

        public void Stop()
        {
            _started = false;
            Disconnect();
        }

        public void Pause()
        {
            _paused = true;
            Send(new StopStreamingMsg());
            SetState("Paused");
        }

        public void Restart()
        {
            _paused = false;
            if (_stream == null)
            {
                Start();
            }
            else
            {
                Send(new StartStreamingMsg());
                SetState("Playing");
            }
        }

        public void DoClick()
        {
            OnClick(EventArgs.Empty);
        }

        public void SetPTZSpeed(int speed)
        {
            _ptzSpeed = speed;
        }

        /// <summary>
        /// The bitrate share of a software decoder thread; the tile decodes nothing, so it is unused.
        /// </summary>
        public void SetSoftwareDecodeBitrateForThread(long bitrate)
        {
        }

        public void SendPtzCommand(PtzCommand command, byte argument1, byte argument2)
        {
            SendPassthrough(PassthroughKind.PtzCommand, (byte)command, argument1, argument2, (byte)Math.Max(0, Math.Min(255, _ptzSpeed)));
        }

        public void SendPtzLockRequest()
        {
            SendPassthrough(PassthroughKind.PtzLockRequest);
        }

        public void SendGoToPreset(SinglePreset preset)
        {
            if (preset != null) SendPtzCommand(PtzCommand.GO, (byte)preset.Number, 0);
        }

        public void SetPreset(string description)
        {
            LastPreSetSent = description;
            SendPassthrough(PassthroughKind.SetPreset, AsciiField(description));
        }

        public void DeletePreset(SinglePreset preset)
        {
            if (preset != null) SendPassthrough(PassthroughKind.DeletePreset, (byte)preset.Number);
        }

        public void SendInputChangeCommand(int inputId)
        {
            SendPassthrough(PassthroughKind.InputChange, (byte)inputId);
        }

        public void SendProfileOptions(ProfileOptions o)
        {
            if (o == null) return;
            var seconds = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(o.AutoChangeSeconds));
            SendPassthrough(PassthroughKind.ProfileOptions, (byte)(o.AutoDecrease ? 1 : 0), (byte)(o.AutoChange ? 1 : 0),
                o.AutoChangeIndex, seconds[0], seconds[1], seconds[2], seconds[3], (byte)(o.AutoChangeProgressive ? 1 : 0));
        }

        public void SendCycleInputOptions(CycleInputOptions o)
        {
            if (o != null) SendPassthrough(PassthroughKind.CycleInputOptions, (byte)(o.Enabled ? 1 : 0), o.DwellTime);
        }

        public void PushToTalkRequest(bool start)
        {
            Send(new PTTRequestMsg(start));
        }

        public void PushToTalkSendAudio(byte[] buffer)
        {
            Send(new PTTDataMsg(buffer));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var text = string.IsNullOrEmpty(_streamName) ? "" : string.Format("{0}\n{1}\nFrames: {2}", _streamName, _state, _frames);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            // The encoder's motion detection sectors: 4 x 4 over the picture, as FormVMD numbers them.
            if (_showVMDGrid)
                using (var pen = new Pen(Color.LimeGreen))
                    for (int i = 1; i < 4; i++)
                    {
                        e.Graphics.DrawLine(pen, Width * i / 4, 0, Width * i / 4, Height);
                        e.Graphics.DrawLine(pen, 0, Height * i / 4, Width, Height * i / 4);
                    }
            if (_selected || _highlight)
            {
                using (var pen = new Pen(_selected ? Color.Yellow : Color.DodgerBlue, 2))
                {
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
                }
            }
        }

        /// <summary>
        /// A stream URL dragged from the stream tree or another tile plays here. A stream dragged
        /// out of this tile moves: onto another tile, or back onto the stream tree, which removes it.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = DroppedUrl(e) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            var url = DroppedUrl(e);
            if (url != null) URL = url;
        }

        private string DroppedUrl(DragEventArgs e)
        {
            var url = e.Data.GetData(typeof(string)) as string;
            return url != null && url != _url && (url.ToUpper().StartsWith("V264://") || url.ToUpper().StartsWith("V264S://")) ? url : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _dragFrom = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var drag = SystemInformation.DragSize;
            if (e.Button == MouseButtons.Left && !string.IsNullOrEmpty(_url)
                && (Math.Abs(e.X - _dragFrom.X) > drag.Width || Math.Abs(e.Y - _dragFrom.Y) > drag.Height)
                && DoDragDrop(_url, DragDropEffects.Move) == DragDropEffects.Move)
                URL = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Disconnect();
            base.Dispose(disposing);
        }

        private void Connect()
        {
            Uri uri;
            if (string.IsNullOrEmpty(_url) || !Uri.TryCreate(_url, UriKind.Absolute, out uri)) return;
            _paused = false;
            SetState("Connecting");
            var thread = new Thread(() => Run(uri)) { IsBackground = true, Name = "Player " + _streamName };
            thread.Start();
        }

        private void Disconnect()
        {
            lock (_lock)
            {
                _client?.Close();
                _client = null;
                _stream = null;
                _lastFrame = DateTime.MinValue;
            }
            SetState("");
        }

        /// <summary>
        /// The connection thread: authenticate as a player, request the stream, then read
        /// messages until the socket closes or the tile is given another URL or stopped.
        /// </summary>
        private void Run(Uri uri)
        {
            TcpClient client = null;
            var end = "Disconnected";
            try
            {
                client = new TcpClient(uri.Host, uri.Port);
                Stream stream = client.GetStream();
                if (uri.Scheme == "v264s")
                {
                    var ssl = new SslStream(stream, false, (s, cert, chain, errors) => !ValidateServerCertificate || errors == SslPolicyErrors.None);
                    ssl.AuthenticateAsClient(uri.Host);
                    stream = ssl;
                }
                lock (_lock)
                {
                    if (!_started || _client != null || _url != uri.OriginalString)
                    {
                        client.Close();
                        return;
                    }
                    _client = client;
                    _stream = stream;
                }
                var userInfo = uri.UserInfo.Split(new[] { ':' }, 2);
                Send(new AuthenticateMsg(Uri.UnescapeDataString(userInfo[0]), userInfo.Length > 1 ? Uri.UnescapeDataString(userInfo[1]) : ""));
                Send(new ConnectionTypeMsg(ConnectionType.Player));
                Send(new StreamRequestMsg(_streamName, true));
                Send(new StartStreamingMsg());
                SetState("Waiting for video");
                var header = new byte[4];
                while (ReadFully(stream, header))
                {
                    var bytes = new byte[IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 0))];
                    if (!ReadFully(stream, bytes)) break;
                    Receive(ClientMsg.Create(bytes));
                }
            }
            catch (Exception ex)
            {
                end = ex.Message;
            }
            bool current;
            lock (_lock)
            {
                // The state is shown only by the connection the tile still wants; one dropped by
                // Stop or a new URL ends quietly.
                current = (client != null && _client == client) || (_client == null && _started && _url == uri.OriginalString);
                if (current)
                {
                    _client = null;
                    _stream = null;
                }
            }
            client?.Close();
            if (current) SetState(end);
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            var offset = 0;
            while (offset < buffer.Length)
            {
                var read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0) return false;
                offset += read;
            }
            return true;
        }

        private void Receive(CommsMsg message)
        {
            if (message is PacketDataMsg)
            {
                lock (_lock)
                {
                    _frames++;
                    _lastFrame = DateTime.UtcNow;
                }
                SetState(_paused ? "Paused" : "Playing");
                if (_frames % 25 == 1) OnUi(Invalidate);
            }
            else if (message is SIInitMsg)
            {
                // An H.265 stream starts with a VPS, NAL unit type 32.
                foreach (var init in ((SIInitMsg)message).InitData)
                {
                    var i = init.Length > 4 && init[0] == 0 && init[1] == 0 ? (init[2] == 1 ? 3 : 4) : 0;
                    if (i < init.Length && ((init[i] >> 1) & 0x3F) == 32) Is265Stream = true;
                }
            }
            else if (message is WaitingForSourceMsg)
            {
                SetState("Waiting for source");
            }
            else if (message is ErrorMsg)
            {
                SetState("Error: " + ((ErrorMsg)message).ErrorCode);
            }
            else if (message is PTTStatusMsg)
            {
                OnUi(() => { PushToTalkStatus = ((PTTStatusMsg)message).Status; PushToTalkStatusChanged(this, EventArgs.Empty); });
            }
            else if (message is PTTInitMsg)
            {
                OnUi(() => { PushToTalkCodec = ((PTTInitMsg)message).Codec; PushToTalkCodecChanged(this, EventArgs.Empty); });
            }
            else if (message is PTTDataMsg)
            {
                OnUi(() => PushToTalkDataReceived(this, new ByteArrayEventArgs(((PTTDataMsg)message).Data)));
            }
            else if (message is StreamPassthroughMsg)
            {
                var body = ((StreamPassthroughMsg)message).PassThroughBytes;
                if (body != null && body.Length > 1) OnUi(() => ReceivePassthrough(body));
            }
        }

        /// <summary>
        /// Applies a camera report from the server (see PassthroughKind) on the UI thread.
        /// </summary>
        private void ReceivePassthrough(byte[] body)
        {
            var r = new BinaryReader(new MemoryStream(body, 2, body.Length - 2));
            switch ((PassthroughKind)body[1])
            {
                case PassthroughKind.PtzCapabilities:
                    var flags = (PtzCapabilityFlags)IPAddress.NetworkToHostOrder(r.ReadInt32());
                    var preferred = (PreferredPtzControl)r.ReadByte();
                    var aux = new Auxiliary[r.ReadByte()];
                    for (var i = 0; i < aux.Length; i++) aux[i] = new Auxiliary(r.ReadByte(), ReadAscii(r));
                    SetPtzState(new PtzCapabilities(flags, aux, preferred), Presets, PtzLockStatus);
                    break;
                case PassthroughKind.Presets:
                    var count = r.ReadByte();
                    SetPtzState(PtzCapabilities, new Presets(count, ReadAscii(r)), PtzLockStatus);
                    break;
                case PassthroughKind.PtzLockStatus:
                    SetPtzState(PtzCapabilities, Presets, (enPtzLockStatus)r.ReadByte());
                    break;
                case PassthroughKind.StreamInputs:
                    var inputs = new StreamInput[r.ReadByte()];
                    for (var i = 0; i < inputs.Length; i++) inputs[i] = new StreamInput(r.ReadByte(), ReadAscii(r), r.ReadByte() == 1);
                    SetInputs(inputs);
                    break;
                case PassthroughKind.Profiles:
                    var profiles = new Profile[r.ReadByte()];
                    for (var i = 0; i < profiles.Length; i++) profiles[i] = new Profile(r.ReadByte(), ReadAscii(r), r.ReadByte() == 1);
                    Profiles = profiles;
                    ProfilesChanged(this, EventArgs.Empty);
                    break;
                case PassthroughKind.ProfileOptions:
                    ProfileOptions = new ProfileOptions(r.ReadByte() == 1, r.ReadByte() == 1, r.ReadByte(),
                        IPAddress.NetworkToHostOrder(r.ReadInt32()), r.ReadByte() == 1);
                    ProfileOptionsChanged(this, EventArgs.Empty);
                    break;
                case PassthroughKind.CycleInputOptions:
                    CycleInputOptions = new CycleInputOptions(r.ReadByte() == 1, r.ReadByte());
                    CycleInputOptionsChanged(this, EventArgs.Empty);
                    break;
            }
        }

        private void SetPtzState(PtzCapabilities capabilities, Presets presets, enPtzLockStatus lockStatus)
        {
            if (!capabilities.Equals(PtzCapabilities))
            {
                PtzCapabilities = capabilities;
                PtzCapabilitiesChanged(this, EventArgs.Empty);
            }
            if (presets != Presets)
            {
                Presets = presets;
                PresetsChanged(this, EventArgs.Empty);
            }
            if (lockStatus != PtzLockStatus)
            {
                PtzLockStatus = lockStatus;
                PtzLockStatusChanged(this, EventArgs.Empty);
            }
        }

        private void SetInputs(StreamInput[] inputs)
        {
            if (inputs.Length == 0 && StreamInputs.Length == 0) return;
            StreamInputs = inputs;
            StreamInputsChanged(this, EventArgs.Empty);
        }

        private void SetState(string state)
        {
            if (_state == state) return;
            _state = state;
            OnUi(Invalidate);
        }

        /// <summary>
        /// Runs on the UI thread when the tile has a window, else at once.
        /// </summary>
        private void OnUi(Action action)
        {
            if (InvokeRequired)
            {
                try { BeginInvoke(action); } catch (InvalidOperationException) { }
            }
            else
            {
                action();
            }
        }

        private void SendPassthrough(PassthroughKind kind, params byte[] body)
        {
            var payload = new byte[body.Length + 2];
            payload[0] = (byte)ClientMsgType.PASS_THROUGH_V2_MSG;
            payload[1] = (byte)kind;
            Buffer.BlockCopy(body, 0, payload, 2, body.Length);
            if (!string.IsNullOrEmpty(_streamName)) Send(new StreamPassthroughMsg(_streamName, payload));
        }

        /// <summary>
        /// Writes one framed message (4-byte big-endian length, then the message) if connected.
        /// </summary>
        private void Send(CommsMsg message)
        {
            lock (_lock)
            {
                if (_stream == null) return;
                var bytes = message.GetAsBytes();
                try
                {
                    _stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(bytes.Length)), 0, 4);
                    _stream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception)
                {
                    // The reading thread sees the broken connection and ends it.
                }
            }
        }

        private static byte[] AsciiField(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text ?? "");
            var field = new byte[Math.Min(255, bytes.Length) + 1];
            field[0] = (byte)(field.Length - 1);
            Buffer.BlockCopy(bytes, 0, field, 1, field.Length - 1);
            return field;
        }

        private static string ReadAscii(BinaryReader r)
        {
            return Encoding.ASCII.GetString(r.ReadBytes(r.ReadByte()));
        }
    }
}
