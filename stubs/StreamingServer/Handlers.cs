// Part of the stand-in for the streaming server (it commands encoders, so it is not rebuilt): see README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.PTT;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace StandInServer
{
    /// <summary>
    /// The encoder side of the stand-in: VB20 requests, passthrough and stream passthrough, each
    /// answered from the stream's config and from what earlier requests set.
    /// </summary>
    public partial class Session
    {
        private const int FilePacketSize = 4096;

        partial void HandleEncoderMessage(CommsMsg msg, ref bool handled)
        {
            if (msg is StreamPassthroughMsg cameraCommand)
            {
                HandleCameraCommand(cameraCommand);
                handled = true;
                return;
            }
            if ((msg is PTTRequestMsg || msg is PTTDataMsg) && _tileStream != null && _tileStream.Ptt)
            {
                HandlePtt(msg);
                handled = true;
                return;
            }
            var stream = Config.FindStream((msg as VB20Msg)?.StreamName ?? (msg as PassthroughMsg)?.StreamName);
            if (stream == null)
                return;
            StreamingServer.Log("{0}: {1} for {2}", _user.Name, msg.GetType().Name, stream.Name);
            handled = true;
            lock (Config)
            {
                switch (msg)
                {
                    case GetConfigFileReqVB20MsgV2 get:
                        var text = stream.ConfigFiles.FirstOrDefault(f => Is(f.Key, get.ConfigFileType)).Value;
                        Send(new GetConfigFileResVB20MsgV2(stream.Name, get.ConfigFileType, text != null, Encoding.ASCII.GetBytes(text ?? "")));
                        break;
                    case SetConfigFileReqVB20MsgV2 set:
                        foreach (var key in stream.ConfigFiles.Keys.Where(k => Is(k, set.ConfigFileType)).ToList())
                            stream.ConfigFiles.Remove(key);
                        stream.ConfigFiles[set.ConfigFileType.ToString()] = Encoding.ASCII.GetString(set.ConfigBytes);
                        break;
                    case RestoreDefaultConfigVB20MsgV2 _:
                        stream.ConfigFiles = new Dictionary<string, string>(stream.DefaultConfigFiles);
                        break;
                    case SetConfigAsDefaultVB20MsgV2 _:
                        stream.DefaultConfigFiles = new Dictionary<string, string>(stream.ConfigFiles);
                        break;
                    case RemoteResetVB20MsgV2 _:
                        SendStreamStatus(stream);
                        break;
                    case EjectCardVB20MsgV2 _:
                        stream.CardStatus = CardStatus.Unmounted.ToString();
                        SendCardStatus(stream);
                        break;
                    case DataFileFullListingReqVB20MsgV2 listing:
                        Send(new DataFileFullListingResVB20MsgV2(stream.Name, listing.DataFileType,
                            Files(stream, listing.DataFileType).Select(ListingLine).ToArray()));
                        break;
                    case DataFileDeleteReqVB20MsgV2 delete:
                        stream.DataFiles.RemoveAll(f => Is(f.Type, delete.DataFileType) && (delete.Filename == "*" || f.Name == delete.Filename));
                        break;
                    case DataFileReqVB20MsgV4 file:
                        SendDataFile(stream, file);
                        break;
                    case HistoricEventsReqVB20MsgV1 historic:
                        Send(new HistoricEventsResVB20MsgV1(stream.Name, stream.Events
                            .Where(e => e.Time >= historic.Start && e.Time <= historic.End && OfTypes(e, historic.EventTypes))
                            .Select(e => new HistoricEventInfo(e.Time, EventType(e), e.Source, e.Info, "", TimeZoneInfo.Local.GetUtcOffset(e.Time), 0))
                            .ToList()));
                        break;
                    case DeleteTriggeredEventsVB20MsgV1 deleteEvents:
                        stream.Events.RemoveAll(e => e.Time <= deleteEvents.UpTo && OfTypes(e, deleteEvents.EventTypes));
                        break;
                    case AddBookmarkVB20MsgV1 bookmark:
                        var added = new EventConfig { Time = DateTime.Now.AddSeconds(-bookmark.TimeStamp), Type = "Bookmark", Source = bookmark.Source, Info = bookmark.Description };
                        stream.Events.Add(added);
                        if (stream.AlarmEvents)
                            Send(new TriggeredEventVB20MsgV1(added.Time, TriggeredEventTypes.Bookmark, added.Source, added.Info, "", stream.Name, 0) { LocalOffsetToUTC = TimeZoneInfo.Local.GetUtcOffset(added.Time) });
                        break;
                    case AlarmEventStatusVB20MsgV2 alarmEvents:
                        stream.AlarmEvents = alarmEvents.AlarmEventStatus == AlarmEventStatus.On;
                        Send(new AlarmEventStatusVB20MsgV2(stream.Name, alarmEvents.AlarmEventStatus));
                        if (stream.AlarmEvents)
                            SendLiveEvents(stream);
                        break;
                    case SetAlarmOutputVB20MsgV2 output:
                        SetAlarmOutput(stream, 1, output.On, output.Seconds);
                        break;
                    case SetAlarmOutputVB20MsgV4 output:
                        SetAlarmOutput(stream, output.AlarmOutputId, output.On, output.Seconds);
                        break;
                    case SetVideoRecordingVB20MsgV3 recording:
                        var input = stream.Inputs.Find(i => i.Id == recording.ChannelId);
                        if (input != null) input.Recording = recording.On;
                        Send(ChannelStatus(stream));
                        break;
                    case SetPlaybackReqVB20MsgV2 playback:
                        var played = playback.PlaybackMode == PlaybackMode.Stop ? null : stream.DataFiles
                            .Where(f => Is(f.Type, DataFileType.HDVideoDVRData) && f.Date <= playback.StartTime && f.Name.Contains("_CHANNEL" + playback.Channel))
                            .OrderByDescending(f => f.Date).FirstOrDefault();
                        Send(new PlaybackFileVB20MsgV2(stream.Name, played?.Name ?? ""));
                        break;
                    case AdvancedPlaybackVB20MsgV1 advanced:
                        StreamingServer.Log("{0}: playback {1} {2}s", stream.Name, advanced.AdvancedPlaybackMode, advanced.Second);
                        break;
                    case SnapshotReqPtMsgV2 _:
                        Send(new SnapshotResPtMsgV2(stream.Name, Image(stream, DateTime.Now)));
                        break;
                    case SocketBytesPtMsgV1 bytes:
                        HandleSocketBytes(stream, bytes.SocketBytes, 1);
                        break;
                    case SocketBytesPtMsgV2 bytes:
                        HandleSocketBytes(stream, bytes.SocketBytes, 2);
                        break;
                    case EncryptionStatusOrSetMsgV2 encryption:
                        stream.Encrypted = encryption.Status == EncryptionStatusEnum.EncryptionOn;
                        SendEncryption(stream);
                        break;
                    default:
                        handled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// A tile's camera commands, in PlayerControl's StreamPassthroughMsg payload:
        /// [254][kind][body], one-byte numbers, ASCII strings after a length byte.
        /// </summary>
        private void HandleCameraCommand(StreamPassthroughMsg msg)
        {
            var stream = Config.FindStream(msg.StreamName);
            var b = msg.PassThroughBytes;
            if (stream == null || b == null || b.Length < 2) return;
            lock (Config)
            {
                switch (b[1])
                {
                    case 1:
                        StreamingServer.Log("{0}: PTZ command {1} ({2}, {3}) speed {4}", stream.Name, b[2], b[3], b[4], b[5]);
                        stream.PtzCommands.Add(b.Skip(2).ToArray());
                        break;
                    case 2:
                        // Free: this player takes the lock (1). Its holder releases it (0). Held by
                        // another: the holder is asked to unlock (2), this player has none (0).
                        var holder = stream.PtzLockHolder;
                        stream.PtzLockHolder = holder == null ? this : holder == this ? null : holder;
                        if (holder != null && holder != this) holder.SendCameraCommand(stream, 22, 2);
                        SendCameraCommand(stream, 22, (byte)(stream.PtzLockHolder == this ? 1 : 0));
                        break;
                    case 3:
                        stream.Presets.Add(Encoding.ASCII.GetString(b, 3, b[2]));
                        SendPresets(stream);
                        break;
                    case 4:
                        if (b[2] >= 1 && b[2] <= stream.Presets.Count) stream.Presets.RemoveAt(b[2] - 1);
                        SendPresets(stream);
                        break;
                    case 5:
                        stream.SelectedInput = b[2];
                        SendInputs(stream);
                        break;
                    case 6:
                        SendCameraCommand(stream, b[1], b.Skip(2).ToArray());
                        break;
                    case 7:
                        stream.CycleInputs = b[2] == 1;
                        stream.CycleDwell = b[3];
                        SendCycleOptions(stream);
                        break;
                }
            }
        }

        /// <summary>
        /// Push-to-talk on a tile's stream: one speaker at a time; a request to speak is granted
        /// unless another tile speaks, and the audio of the speaker is kept.
        /// </summary>
        private void HandlePtt(CommsMsg msg)
        {
            var stream = _tileStream;
            lock (stream)
            {
                if (msg is PTTRequestMsg request)
                {
                    if (request.Start && (stream.PttSpeaker == null || stream.PttSpeaker == this))
                        stream.PttSpeaker = this;
                    else if (!request.Start && stream.PttSpeaker == this)
                        stream.PttSpeaker = null;
                    StreamingServer.Log("{0}: push-to-talk {1} on {2}", _user.Name, stream.PttSpeaker == this ? "speaking" : "idle", stream.Name);
                    Send(new PTTStatusMsg(stream.PttSpeaker == this ? PTTStatus.Speaking : stream.PttSpeaker == null ? PTTStatus.Idle : PTTStatus.Listening));
                }
                else if (stream.PttSpeaker == this)
                    stream.PttAudio.Add(((PTTDataMsg)msg).Data);
            }
        }

        partial void SendCameraState(StreamConfig stream)
        {
            lock (Config)
            {
                // Capabilities: with PTZ, the stream's flags and preferred panel; no auxiliaries.
                int flags = stream.Ptz ? stream.PtzFlags : 0;
                SendCameraCommand(stream, 20, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(flags)).Concat(new byte[] { stream.PtzPanel, 0 }).ToArray());
                if (stream.Presets != null) SendPresets(stream);
                SendCameraCommand(stream, 22, (byte)(stream.PtzLockHolder == this ? 1 : 0));
                SendInputs(stream);
                SendCycleOptions(stream);
            }
        }

        private void SendCycleOptions(StreamConfig stream)
        {
            SendCameraCommand(stream, 7, (byte)(stream.CycleInputs ? 1 : 0), stream.CycleDwell);
        }

        private void SendPresets(StreamConfig stream)
        {
            SendCameraCommand(stream, 21, new[] { (byte)stream.Presets.Count }.Concat(Ascii(string.Join("|", stream.Presets))).ToArray());
        }

        private void SendInputs(StreamConfig stream)
        {
            SendCameraCommand(stream, 23, new[] { (byte)stream.Inputs.Count }.Concat(stream.Inputs
                .SelectMany(i => new[] { (byte)i.Id }.Concat(Ascii(i.Name)).Concat(new[] { (byte)(i.Id == stream.SelectedInput ? 1 : 0) }))).ToArray());
        }

        private void SendCameraCommand(StreamConfig stream, byte kind, params byte[] body)
        {
            Send(new StreamPassthroughMsg(stream.Name, new byte[] { (byte)ClientMsgType.PASS_THROUGH_V2_MSG, kind }.Concat(body).ToArray()));
        }

        private static byte[] Ascii(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text ?? "").Take(255).ToArray();
            return new[] { (byte)bytes.Length }.Concat(bytes).ToArray();
        }

        partial void SendStreamStatus(StreamConfig stream)
        {
            EncoderType encoderType;
            if (Enum.TryParse(stream.EncoderType, out encoderType))
                Send(new EncoderTypePtMsgV1(stream.Name, encoderType));
            SendEncryption(stream);
            Send(new SoftwareVersionVB20MsgV2(stream.Name, stream.SoftwareVersion ?? ""));
            Send(new IPAddressVB20MsgV2(stream.Name, stream.IPAddress ?? ""));
            Send(ChannelStatus(stream));
            SendCardStatus(stream);
            Send(new AlarmEventStatusVB20MsgV2(stream.Name, stream.AlarmEvents ? AlarmEventStatus.On : AlarmEventStatus.Off));
            foreach (var output in stream.AlarmOutputs)
                Send(new AlarmOutputStatusVB20MsgV4(stream.Name, (byte)output.Id, output.On ? AlarmOutputStatus.On : AlarmOutputStatus.Off, output.Name));
            if (stream.Gps != null)
                Send(new GPSStatusVB20MsgV2(stream.Name, Gprmc(stream.Gps, DateTime.UtcNow)));
            if (stream.Services.Count > 0)
                Send(new SocketTunnelServicesPtMsgV2(stream.Name, stream.Services.Select(v => new SocketTunnelService2(v.Id, v.Type, v.Description)).ToList()));
        }

        private void SendEncryption(StreamConfig stream)
        {
            Send(new EncryptionStatusOrSetMsgV2(stream.Name, stream.Encrypted ? EncryptionStatusEnum.EncryptionOn : EncryptionStatusEnum.EncryptionOff,
                stream.PublicKeyFile ?? ""));
        }

        private void SendCardStatus(StreamConfig stream)
        {
            CardStatus cardStatus;
            Enum.TryParse(stream.CardStatus, out cardStatus);
            Send(new CardStatusVB20MsgV2(stream.Name, cardStatus, stream.DataFiles.Any(f => Is(f.Type, DataFileType.JpgDVRData)), false,
                stream.DataFiles.Any(f => Is(f.Type, DataFileType.HDVideoDVRData)), stream.DataFiles.Any(f => Is(f.Type, DataFileType.Logs))));
        }

        private ChannelStatusVB20MsgV2 ChannelStatus(StreamConfig stream)
        {
            return new ChannelStatusVB20MsgV2(stream.Name, stream.Inputs
                .Select(i => new ChannelStatus((byte)i.Id, i.Name, i.Recording ? ChannelRecordingStatus.On : ChannelRecordingStatus.Off)).ToList());
        }

        /// <summary>An output switched on for some seconds goes off by itself after them, unless it was switched again.</summary>
        private void SetAlarmOutput(StreamConfig stream, byte id, bool on, uint seconds)
        {
            var output = stream.AlarmOutputs.Find(o => o.Id == id);
            if (output == null) return;
            output.On = on;
            var switched = ++output.Switches;
            Send(new AlarmOutputStatusVB20MsgV4(stream.Name, (byte)output.Id, on ? AlarmOutputStatus.On : AlarmOutputStatus.Off, output.Name));
            if (on && seconds > 0)
                System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(_ =>
                {
                    lock (Config)
                        if (output.Switches == switched) SetAlarmOutput(stream, id, false, 0);
                });
        }

        /// <summary>A recording's bytes are the video sample repeated to the listed size; an image file is a drawn JPEG.</summary>
        private void SendDataFile(StreamConfig stream, DataFileReqVB20MsgV4 request)
        {
            var file = stream.DataFiles.Find(f => Is(f.Type, request.DataFileType) && f.Name == request.Filename);
            if (file == null)
            {
                Send(new DataFileResVB20MsgV4(stream.Name, request.ID, false, 0, 1, new byte[0]));
                return;
            }
            byte[] bytes;
            if (Is(file.Type, DataFileType.JpgDVRData))
                bytes = Image(stream, file.Date);
            else
            {
                var sample = _server.SampleNals.SelectMany(n => n).ToArray();
                bytes = Enumerable.Range(0, file.Size).Select(i => sample[i % sample.Length]).ToArray();
            }
            uint count = (uint)Math.Max(1, (bytes.Length + FilePacketSize - 1) / FilePacketSize);
            for (uint i = 0; i < count; i++)
                Send(new DataFileResVB20MsgV4(stream.Name, request.ID, true, i, count,
                    bytes.Skip((int)i * FilePacketSize).Take(FilePacketSize).ToArray()));
        }

        /// <summary>
        /// The encoder's configured events as live ones, as if just reported: the newest 5 s ago, the
        /// others as far before it as configured.
        /// </summary>
        private void SendLiveEvents(StreamConfig stream)
        {
            if (stream.LiveEvents.Count == 0) return;
            var shift = DateTime.Now.AddSeconds(-5) - stream.LiveEvents.Max(e => e.Time);
            foreach (var e in stream.LiveEvents.OrderBy(e => e.Time))
                Send(new TriggeredEventVB20MsgV1(e.Time + shift, EventType(e), e.Source, e.Info, "", stream.Name, 0)
                    { LocalOffsetToUTC = TimeZoneInfo.Local.GetUtcOffset(e.Time + shift) });
        }

        private static IEnumerable<DataFileConfig> Files(StreamConfig stream, DataFileType type)
        {
            return stream.DataFiles.Where(f => Is(f.Type, type)).OrderBy(f => f.Date);
        }

        /// <summary>Config names an enum member by any of its names (the VB20 enums have aliases).</summary>
        private static bool Is<T>(string name, T value) where T : struct
        {
            T parsed;
            return Enum.TryParse(name, out parsed) && parsed.Equals(value);
        }

        /// <summary>An "ls -l" line, as the player's listing parser reads it.</summary>
        private static string ListingLine(DataFileConfig f)
        {
            var when = f.Date.Year == DateTime.Now.Year ? f.Date.ToString("HH:mm", CultureInfo.InvariantCulture) : f.Date.Year.ToString();
            return string.Format(CultureInfo.InvariantCulture, "-rw-r--r-- 1 root root {0} {1:MMM} {1:%d} {2} {3}", f.Size, f.Date, when, f.Name);
        }

        private static TriggeredEventTypes EventType(EventConfig e)
        {
            TriggeredEventTypes type;
            return Enum.TryParse(e.Type, out type) ? type : TriggeredEventTypes.Other;
        }

        /// <summary>An empty type list means every type.</summary>
        private static bool OfTypes(EventConfig e, List<TriggeredEventTypes> types)
        {
            return types == null || types.Count == 0 || types.Contains(EventType(e));
        }

        private static string Gprmc(GpsConfig gps, DateTime utc)
        {
            Func<decimal, string> nmea = v => ((int)Math.Abs(v) * 100 + (Math.Abs(v) - (int)Math.Abs(v)) * 60).ToString("0.0000", CultureInfo.InvariantCulture);
            return string.Format(CultureInfo.InvariantCulture, "$GPRMC,{0:HHmmss},A,{1},{2},{3},{4},0.0,0.0,{0:ddMMyy},,,A",
                utc, nmea(gps.Lat), gps.Lat < 0 ? "S" : "N", nmea(gps.Lon), gps.Lon < 0 ? "W" : "E");
        }

        /// <summary>The encoder's picture: the stream name and time drawn on a frame of the stream's size.</summary>
        private static byte[] Image(StreamConfig stream, DateTime time)
        {
            using (var bitmap = new Bitmap(stream.Width, stream.Height))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 14))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.DarkSlateGray);
                g.DrawString(stream.Name + Environment.NewLine + time.ToString("yyyy-MM-dd HH:mm:ss"), font, Brushes.White, 10, 10);
                bitmap.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
    }
}
