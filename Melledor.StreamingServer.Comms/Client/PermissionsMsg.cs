/*
 * Sends sixteen permission flags from server to client, one byte each in a fixed order after the
 * common header. The reading constructor always reads the first eleven flags. It reads each of the
 * last five only while bytes remain, and fills a missing one from a constant or from an earlier
 * flag. WriteBytes always emits all sixteen. The order of the constructor parameters, the reads
 * and the writes must stay aligned.
 */
using System.IO;
using Melledor.StreamingServer.Comms.Common;

namespace Melledor.StreamingServer.Comms.Client
{
  /// <summary>
  /// Server --&gt; Client
  /// </summary>
  public class PermissionsMsg : CommsMsg, IServerToClientMsg
  {
    /// <summary>
    /// Denies everything: all sixteen flags are false.
    /// </summary>
    public PermissionsMsg()
      : this(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false)
    {
    }

    public PermissionsMsg(bool ptz, bool input, bool profile, bool fileAccess, bool eventAccess,
      bool fileDelete, bool eventDelete, bool alarmOutput, bool audioOutput, bool userConfiguration,
      bool admin, bool recordControl, bool localRecord, bool localSnapshot, bool encryptionServices, bool remoteServices)
      : base((byte)ClientMsgType.PERMISSIONS_MSG)
    {
      PTZ = ptz;
      Input = input;
      Profile = profile;
      FileAccess = fileAccess;
      EventAccess = eventAccess;
      FileDelete = fileDelete;
      EventDelete = eventDelete;
      AlarmOutput = alarmOutput;
      AudioOutput = audioOutput;
      UserConfiguration = userConfiguration;
      Admin = admin;
      RecordControl = recordControl;
      LocalRecord = localRecord;
      LocalSnapshot = localSnapshot;
      EncryptionServices = encryptionServices;
      RemoteServices = remoteServices;
    }

    public PermissionsMsg(BinaryReader rdr)
      : base(rdr)
    {
      // These eleven flags are required; a shorter buffer makes ReadBoolean throw.
      PTZ = rdr.ReadBoolean();
      Input = rdr.ReadBoolean();
      Profile = rdr.ReadBoolean();
      FileAccess = rdr.ReadBoolean();
      EventAccess = rdr.ReadBoolean();
      FileDelete = rdr.ReadBoolean();
      EventDelete = rdr.ReadBoolean();
      AlarmOutput = rdr.ReadBoolean();
      AudioOutput = rdr.ReadBoolean();
      UserConfiguration = rdr.ReadBoolean();
      // FileDelete and Admin must be assigned before the trailing flags, because those copy them
      // when absent.
      Admin = rdr.ReadBoolean();

      // Added after setup etc
      RecordControl = rdr.BaseStream.Position < rdr.BaseStream.Length ? rdr.ReadBoolean() : FileDelete;
      // Each trailing flag is checked against the end of the underlying stream one at a time. With
      // 13 flags present, RecordControl and LocalRecord are read, LocalSnapshot defaults to true,
      // and EncryptionServices and RemoteServices copy Admin. The buffer must end where this
      // message ends, or extra bytes would be taken as flags.
      LocalRecord = rdr.BaseStream.Position < rdr.BaseStream.Length ? rdr.ReadBoolean() : true;
      LocalSnapshot = rdr.BaseStream.Position < rdr.BaseStream.Length ? rdr.ReadBoolean() : true;
      EncryptionServices = rdr.BaseStream.Position < rdr.BaseStream.Length ? rdr.ReadBoolean() : Admin;
      RemoteServices = rdr.BaseStream.Position < rdr.BaseStream.Length ? rdr.ReadBoolean() : Admin;
    }

    public bool PTZ { get; private set; }
    public bool Input { get; private set; }
    public bool Profile { get; private set; }
    public bool FileAccess { get; private set; }
    public bool EventAccess { get; private set; }
    public bool FileDelete { get; private set; }
    public bool EventDelete { get; private set; }
    public bool AlarmOutput { get; private set; }
    public bool AudioOutput { get; private set; }
    public bool UserConfiguration { get; private set; }
    public bool Admin { get; private set; }
    public bool RecordControl { get; private set; }
    public bool LocalRecord { get; private set; }
    public bool LocalSnapshot { get; private set; }
    public bool EncryptionServices { get; private set; }
    public bool RemoteServices { get; private set; }

    protected override void WriteBytes(BinaryWriter writer)
    {
      base.BaseGetAsBytes(writer);
      // All sixteen flags are always written, so messages produced here never hit the reader's
      // fallbacks.
      writer.Write(PTZ);
      writer.Write(Input);
      writer.Write(Profile);
      writer.Write(FileAccess);
      writer.Write(EventAccess);
      writer.Write(FileDelete);
      writer.Write(EventDelete);
      writer.Write(AlarmOutput);
      writer.Write(AudioOutput);
      writer.Write(UserConfiguration);
      writer.Write(Admin);
      writer.Write(RecordControl);
      writer.Write(LocalRecord);
      writer.Write(LocalSnapshot);
      writer.Write(EncryptionServices);
      writer.Write(RemoteServices);
    }

    public override string ToString()
    {
      // Entries are run together with no separator, as in "PTZ(True)Input(False)".
      var result = new System.Text.StringBuilder("PermissionsMsg: ");
      result.AppendFormat("PTZ({0})", PTZ);
      result.AppendFormat("Input({0})", Input);
      result.AppendFormat("Profile({0})", Profile);
      result.AppendFormat("FileAccess({0})", FileAccess);
      result.AppendFormat("EventAccess({0})", EventAccess);
      result.AppendFormat("FileDelete({0})", FileDelete);
      result.AppendFormat("EventDelete({0})", EventDelete);
      result.AppendFormat("AlarmOutput({0})", AlarmOutput);
      result.AppendFormat("AudioOutput({0})", AudioOutput);
      result.AppendFormat("UserConfiguration({0})", UserConfiguration);
      result.AppendFormat("Admin({0})", Admin);
      result.AppendFormat("RecordControl({0})", RecordControl);
      result.AppendFormat("LocalRecord({0})", LocalRecord);
      result.AppendFormat("LocalSnapshot({0})", LocalSnapshot);
      result.AppendFormat("EncryptionServices({0})", EncryptionServices);
      result.AppendFormat("RemoteServices({0})", RemoteServices);
      return result.ToString();
    }
  }
}
