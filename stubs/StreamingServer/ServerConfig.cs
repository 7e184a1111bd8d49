// Part of the stand-in for the streaming server (it commands encoders, so it is not rebuilt): see README.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace StandInServer
{
    /// <summary>The stand-in's own config (server.json): users, server version and the encoders' streams.</summary>
    public class ServerConfig
    {
        public string ServerName { get; set; }
        public string Version { get; set; }
        /// <summary>Video sample file (Annex-B H.264), relative to the config file.</summary>
        public string Sample { get; set; }
        public List<UserConfig> Users { get; set; } = new List<UserConfig>();
        public List<StreamConfig> Streams { get; set; } = new List<StreamConfig>();
        [JsonIgnore] public string Directory { get; set; }

        public static ServerConfig Load(string path)
        {
            var config = JsonConvert.DeserializeObject<ServerConfig>(File.ReadAllText(path));
            config.Directory = Path.GetDirectoryName(Path.GetFullPath(path));
            foreach (var stream in config.Streams)
            {
                stream.DefaultConfigFiles = new Dictionary<string, string>(stream.ConfigFiles);
                stream.LiveEvents = new List<EventConfig>(stream.Events);
            }
            return config;
        }

        public StreamConfig FindStream(string name)
        {
            return Streams.Find(s => s.Name == name);
        }
    }

    public class UserConfig
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string Password { get; set; }
        public bool Admin { get; set; }
        public string DynamicStream { get; set; }
    }

    public class StreamConfig
    {
        public string Name { get; set; }
        public string Device { get; set; }
        public bool Online { get; set; }
        public string EncoderType { get; set; }
        public string SoftwareVersion { get; set; }
        public string IPAddress { get; set; }
        public bool Ptz { get; set; }
        /// <summary>PtzCapabilityFlags bits; by default the low 23 (moves, zoom, focus, iris ... presets, tours).</summary>
        public int PtzFlags { get; set; } = (1 << 23) - 1;
        /// <summary>PreferredPtzControl: 0 standard, 1 Sonic, 2 Canon ME, 3 Ixnotro.</summary>
        public byte PtzPanel { get; set; }
        public bool Snapshot { get; set; }
        public int Width { get; set; } = 352;
        public int Height { get; set; } = 288;
        public int FrameMs { get; set; } = 40;
        public int DataType { get; set; }
        public List<InputConfig> Inputs { get; set; } = new List<InputConfig>();
        public GpsConfig Gps { get; set; }
        public List<AlarmOutputConfig> AlarmOutputs { get; set; } = new List<AlarmOutputConfig>();
        /// <summary>Config file text by config file type name; a set file replaces its entry.</summary>
        public Dictionary<string, string> ConfigFiles { get; set; } = new Dictionary<string, string>();
        [JsonIgnore] public Dictionary<string, string> DefaultConfigFiles { get; set; }
        /// <summary>A VB20 CardStatus name; ejecting the card changes it.</summary>
        public string CardStatus { get; set; } = "Operational";
        public bool Encrypted { get; set; }
        public string PublicKeyFile { get; set; }
        /// <summary>Live alarm events on or off, as the player last set them.</summary>
        public bool AlarmEvents { get; set; } = true;
        /// <summary>The preset names; none in server.json (null): no preset list is sent, as by an encoder with numbered presets only.</summary>
        public List<string> Presets { get; set; }
        public int SelectedInput { get; set; } = 1;
        /// <summary>Whether the encoder cycles its inputs, and the seconds on each.</summary>
        public bool CycleInputs { get; set; }
        public byte CycleDwell { get; set; } = 10;
        [JsonIgnore] public Session PtzLockHolder { get; set; }
        /// <summary>The PTZ commands received, each [command][arg1][arg2][speed].</summary>
        [JsonIgnore] public List<byte[]> PtzCommands { get; } = new List<byte[]>();
        public List<DataFileConfig> DataFiles { get; set; } = new List<DataFileConfig>();
        public List<EventConfig> Events { get; set; } = new List<EventConfig>();
        /// <summary>The configured events, which the encoder reports again when live events are switched on.</summary>
        [JsonIgnore] public List<EventConfig> LiveEvents { get; set; } = new List<EventConfig>();
        /// <summary>The encoder has a loudspeaker for push-to-talk.</summary>
        public bool Ptt { get; set; }
        /// <summary>The push-to-talk audio players sent to the encoder, message by message.</summary>
        [JsonIgnore] public List<byte[]> PttAudio { get; } = new List<byte[]>();
        [JsonIgnore] public Session PttSpeaker { get; set; }
        /// <summary>The encoder's socket tunnel services: what the player may reach through the server.</summary>
        public List<ServiceConfig> Services { get; set; } = new List<ServiceConfig>();
    }

    public class ServiceConfig
    {
        public int Id { get; set; }
        /// <summary>0 generic socket, 1 browser, 2 ssh.</summary>
        public byte Type { get; set; }
        public string Description { get; set; }
        /// <summary>The TCP port on 127.0.0.1 the encoder end of a tunnel connects to.</summary>
        public int Port { get; set; }
    }

    public class InputConfig
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Recording { get; set; }
    }

    public class GpsConfig
    {
        public decimal Lat { get; set; }
        public decimal Lon { get; set; }
    }

    public class AlarmOutputConfig
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool On { get; set; }
        [JsonIgnore] public int Switches { get; set; }
    }

    public class DataFileConfig
    {
        /// <summary>A VB20 DataFileType name, e.g. HDVideoDVRData, JpgDVRData, GpsDvrData.</summary>
        public string Type { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public int Size { get; set; }
    }

    public class EventConfig
    {
        public DateTime Time { get; set; }
        /// <summary>A VB20 TriggeredEventTypes name, e.g. VMD, IO.</summary>
        public string Type { get; set; }
        public string Source { get; set; }
        public string Info { get; set; }
    }
}
