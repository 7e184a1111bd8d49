/*
 * Defines the alarm input and output messages exchanged with an encoder through VB20Msg, which is
 * given each message's VB20Type, version number and stream name. Versions 2 and 4 of the status
 * and set messages share a VB20Type and differ only by the version number. The version 4 bodies
 * add a one-byte id, and the version 4 output status also carries a name. Each class pairs a
 * reader constructor with WriteBody, and the two must keep the same field order, because fields
 * are read back by position.
 */
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>Encoder --&gt; client: the state of the single alarm input.</summary>
    public class AlarmInputStatusVB20MsgV2 : VB20Msg
    {
        public AlarmInputStatus AlarmInputStatus { get; private set; }

        public AlarmInputStatusVB20MsgV2(string streamName, AlarmInputStatus alarmInputStatus)
            : base(VB20Type.AlarmInputStatusResponse, 2, streamName)
        {
            AlarmInputStatus = alarmInputStatus;
        }

        public AlarmInputStatusVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            // Any byte value is cast without a range check, so an unknown status arrives as an
            // unnamed AlarmInputStatus value.
            AlarmInputStatus = (AlarmInputStatus)rdr.ReadByte();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)AlarmInputStatus);
        }
    }

    /// <summary>Encoder --&gt; client: the state of one numbered alarm input.</summary>
    public class AlarmInputStatusVB20MsgV4 : VB20Msg
    {
        /// <summary>
        /// Numbers the alarm input this status is for; being one byte, it allows up to 256 ids.
        /// </summary>
        public byte AlarmInputId { get; private set; }
        public AlarmInputStatus AlarmInputStatus { get; private set; }

        public AlarmInputStatusVB20MsgV4(string streamName, byte alarmInputId, AlarmInputStatus alarmInputStatus)
            : base(VB20Type.AlarmInputStatusResponse, 4, streamName)
        {
            AlarmInputId = alarmInputId;
            AlarmInputStatus = alarmInputStatus;
        }

        public AlarmInputStatusVB20MsgV4(BinaryReader rdr)
            : base(rdr)
        {
            // The id comes before the status, matching WriteBody; swapping the two reads would
            // misassign both bytes without any error.
            AlarmInputId = rdr.ReadByte();
            AlarmInputStatus = (AlarmInputStatus)rdr.ReadByte();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write(AlarmInputId);
            writer.Write((byte)AlarmInputStatus);
        }
    }

    /// <summary>Encoder --&gt; client: the state of the single alarm output.</summary>
    public class AlarmOutputStatusVB20MsgV2 : VB20Msg
    {
        /// <summary>
        /// As with the input status, the reader below accepts any byte as an output status.
        /// </summary>
        public AlarmOutputStatus AlarmOutputStatus { get; private set; }

        public AlarmOutputStatusVB20MsgV2(string streamName, AlarmOutputStatus alarmOutputStatus)
            : base(VB20Type.AlarmOutputStatusResponse, 2, streamName)
        {
            AlarmOutputStatus = alarmOutputStatus;
        }

        public AlarmOutputStatusVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            AlarmOutputStatus = (AlarmOutputStatus)rdr.ReadByte();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)AlarmOutputStatus);
        }
    }

    /// <summary>Encoder --&gt; client: the state and name of one numbered alarm output.</summary>
    public class AlarmOutputStatusVB20MsgV4 : VB20Msg
    {
        public byte AlarmOutputId { get; private set; }
        public AlarmOutputStatus AlarmOutputStatus { get; private set; }
        public string AlarmOutputName { get; private set; }

        public AlarmOutputStatusVB20MsgV4(string streamName, byte alarmOutputId, AlarmOutputStatus alarmOutputStatus, string alarmOutputName)
            : base(VB20Type.AlarmOutputStatusResponse, 4, streamName)
        {
            AlarmOutputId = alarmOutputId;
            AlarmOutputStatus = alarmOutputStatus;
            AlarmOutputName = alarmOutputName;
        }

        public AlarmOutputStatusVB20MsgV4(BinaryReader rdr)
            : base(rdr)
        {
            AlarmOutputId = rdr.ReadByte();
            AlarmOutputStatus = (AlarmOutputStatus)rdr.ReadByte();
            // The name is read last because it is the only field of variable length. It goes
            // through the ReadText extension, which is the counterpart of WriteText in WriteBody.
            AlarmOutputName = rdr.ReadText();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write(AlarmOutputId);
            writer.Write((byte)AlarmOutputStatus);
            writer.WriteText(AlarmOutputName);
        }
    }

    /// <summary>
    /// Both ways: the client switches live alarm event reports on or off, and the encoder reports
    /// the setting.
    /// </summary>
    public class AlarmEventStatusVB20MsgV2 : VB20Msg
    {
        public AlarmEventStatus AlarmEventStatus { get; private set; }

        public AlarmEventStatusVB20MsgV2(string streamName, AlarmEventStatus alarmEventStatus)
            : base(VB20Type.AlarmInputEventReport, 2, streamName)
        {
            AlarmEventStatus = alarmEventStatus;
        }

        public AlarmEventStatusVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            AlarmEventStatus = (AlarmEventStatus)rdr.ReadByte();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write((byte)AlarmEventStatus);
        }
    }

    /// <summary>Encoder --&gt; client: an alarm as text, numbered by the encoder.</summary>
    public class AlarmEventVB20MsgV2 : VB20Msg
    {
        public ushort ID { get; private set; }
        public string EventString { get; private set; }

        public AlarmEventVB20MsgV2(string streamName, ushort id, string eventString)
            : base(VB20Type.AlarmEventReport, 2, streamName)
        {
            ID = id;
            EventString = eventString;
        }

        public AlarmEventVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            // The id is read with ReadUShort before the text, in the same order as WriteUShort and
            // WriteText in WriteBody.
            ID = rdr.ReadUShort();
            EventString = rdr.ReadText();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteUShort(ID);
            writer.WriteText(EventString);
        }
    }

    /// <summary>Client --&gt; encoder: switch the single alarm output, for Seconds or (0) until changed.</summary>
    public class SetAlarmOutputVB20MsgV2 : VB20Msg
    {
        public bool On { get; private set; }
        public uint Seconds { get; private set; }

        public SetAlarmOutputVB20MsgV2(string streamName, bool on, uint seconds)
            : base(VB20Type.SetAlarmOutputRequest, 2, streamName)
        {
            On = on;
            Seconds = seconds;
        }

        public SetAlarmOutputVB20MsgV2(BinaryReader rdr)
            : base(rdr)
        {
            // ReadBoolean takes one byte and treats any nonzero value as true; it is the
            // counterpart of writer.Write(bool), which writes 1 or 0.
            On = rdr.ReadBoolean();
            // Seconds is unsigned, so a duration cannot be negative; a value of 30, for example,
            // asks for the output to stay switched for thirty seconds.
            Seconds = rdr.ReadUInt();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write(On);
            // Written after the On byte, so the body is one byte followed by the WriteUInt form of
            // Seconds.
            writer.WriteUInt(Seconds);
        }
    }

    /// <summary>Client --&gt; encoder: switch one numbered alarm output.</summary>
    public class SetAlarmOutputVB20MsgV4 : VB20Msg
    {
        public byte AlarmOutputId { get; private set; }
        public bool On { get; private set; }
        public uint Seconds { get; private set; }

        public SetAlarmOutputVB20MsgV4(string streamName, byte alarmOutputId, bool on, uint seconds)
            : base(VB20Type.SetAlarmOutputRequest, 4, streamName)
        {
            AlarmOutputId = alarmOutputId;
            On = on;
            Seconds = seconds;
        }

        public SetAlarmOutputVB20MsgV4(BinaryReader rdr)
            : base(rdr)
        {
            // The id comes first, so On and Seconds sit one byte later here than in the version 2
            // body.
            AlarmOutputId = rdr.ReadByte();
            On = rdr.ReadBoolean();
            Seconds = rdr.ReadUInt();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.Write(AlarmOutputId);
            writer.Write(On);
            writer.WriteUInt(Seconds);
        }
    }
}
