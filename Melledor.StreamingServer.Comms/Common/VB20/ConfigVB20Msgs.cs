/*
 * Defines the configuration and maintenance commands a client sends to an encoder, and the file
 * reply it gets back, all as version 2 VB20Msg messages. A client asks for a file by
 * ConfigFileType with GetConfigFileReqVB20MsgV2. The reply names the file type again and adds a
 * checksum flag and the bytes. SetConfigFileReqVB20MsgV2 sends a replacement file. The four
 * command classes at the end have no fields of their own, so their VB20Type alone says what to do.
 */
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>Client --&gt; encoder: send me this configuration file.</summary>
    public class GetConfigFileReqVB20MsgV2 : VB20Msg
    {
        public ConfigFileType ConfigFileType { get; private set; }

        public GetConfigFileReqVB20MsgV2(string streamName, ConfigFileType configFileType)
            : base(VB20Type.GetConfigFileRequest, 2, streamName)
        {
            ConfigFileType = configFileType;
        }

        public GetConfigFileReqVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            // The file type is one byte cast without a range check, so an unknown byte becomes an
            // unnamed ConfigFileType value.
            ConfigFileType = (ConfigFileType)rdr.ReadByte();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)ConfigFileType);
        }
    }

    /// <summary>Encoder --&gt; client: the file's bytes and whether its checksum held.</summary>
    public class GetConfigFileResVB20MsgV2 : VB20Msg
    {
        public ConfigFileType ConfigFileType { get; private set; }
        /// <summary>
        /// Holds the encoder's verdict on the file's checksum; this class only carries the flag and
        /// checks nothing itself.
        /// </summary>
        public bool ChecksumValid { get; private set; }
        public byte[] ConfigBytes { get; private set; }

        public GetConfigFileResVB20MsgV2(string streamName, ConfigFileType configFileType, bool checksumValid, byte[] configBytes)
            : base(VB20Type.GetConfigFileResponse, 2, streamName)
        {
            ConfigFileType = configFileType;
            ChecksumValid = checksumValid;
            ConfigBytes = configBytes;
        }

        public GetConfigFileResVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            ConfigFileType = (ConfigFileType)rdr.ReadByte();
            ChecksumValid = rdr.ReadBoolean();
            // The bytes come last and use the ReadBlock extension, which WriteBlock in WriteBody
            // mirrors; the one-byte type and the flag before them must be read first.
            ConfigBytes = rdr.ReadBlock();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)ConfigFileType);
            writer.Write(ChecksumValid);
            writer.WriteBlock(ConfigBytes);
        }
    }

    /// <summary>Client --&gt; encoder: replace this configuration file.</summary>
    public class SetConfigFileReqVB20MsgV2 : VB20Msg
    {
        public ConfigFileType ConfigFileType { get; private set; }
        public byte[] ConfigBytes { get; private set; }

        public SetConfigFileReqVB20MsgV2(string streamName, ConfigFileType configFileType, byte[] configBytes)
            : base(VB20Type.SetConfigFileRequest, 2, streamName)
        {
            ConfigFileType = configFileType;
            ConfigBytes = configBytes;
        }

        public SetConfigFileReqVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            ConfigFileType = (ConfigFileType)rdr.ReadByte();
            // Same layout as the reply without the checksum flag: the type byte, then the block of
            // file bytes.
            ConfigBytes = rdr.ReadBlock();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)ConfigFileType);
            writer.WriteBlock(ConfigBytes);
        }
    }

    /// <summary>Client --&gt; encoder: keep the current configuration as the default.</summary>
    public class SetConfigAsDefaultVB20MsgV2 : VB20Msg
    {
        /// <summary>
        /// There are no body fields: both constructors pass straight to VB20Msg, so the reader
        /// constructor reads nothing beyond what VB20Msg reads.
        /// </summary>
        public SetConfigAsDefaultVB20MsgV2(string streamName) : base(VB20Type.SetConfigAsDefaultRequest, 2, streamName) { }
        public SetConfigAsDefaultVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>Client --&gt; encoder: go back to the default configuration.</summary>
    public class RestoreDefaultConfigVB20MsgV2 : VB20Msg
    {
        public RestoreDefaultConfigVB20MsgV2(string streamName) : base(VB20Type.RestoreDefaultConfigRequest, 2, streamName) { }
        public RestoreDefaultConfigVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>Client --&gt; encoder: restart the unit.</summary>
    public class RemoteResetVB20MsgV2 : VB20Msg
    {
        public RemoteResetVB20MsgV2(string streamName) : base(VB20Type.RemoteResetRequest, 2, streamName) { }
        public RemoteResetVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }

    /// <summary>Client --&gt; encoder: unmount the storage card.</summary>
    public class EjectCardVB20MsgV2 : VB20Msg
    {
        /// <summary>
        /// Like the other commands here, this class has no WriteBody override of its own, so it
        /// adds no bytes after what VB20Msg writes.
        /// </summary>
        public EjectCardVB20MsgV2(string streamName) : base(VB20Type.EjectCardRequest, 2, streamName) { }
        public EjectCardVB20MsgV2(BinaryReader rdr) : base(rdr) { }
    }
}
