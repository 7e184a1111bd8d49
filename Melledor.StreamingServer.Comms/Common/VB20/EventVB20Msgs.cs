/*
 * Defines the event messages between client and encoder: a live triggered event, a request and a
 * reply for stored events, a bookmark request, and a request to delete stored events. Each message
 * class has two constructors: one for the sending side, and one that reads the body from a
 * BinaryReader after VB20Msg has read the shared header. WriteBody writes the same fields in the
 * same order as that reading constructor, and the two must stay in step because the wire carries
 * no field names or tags. HistoricEventInfo is not a message itself; it is the per-event record
 * that the historic reply writes and reads in a loop.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Melledor.StreamingServer.Comms.Common.VB20
{
    /// <summary>
    /// Encoder --&gt; client: one event. EventTime is the encoder's local time; LocalOffsetToUTC
    /// and DayLightSavingOffset (hours) give its zone.
    /// </summary>
    public class TriggeredEventVB20MsgV1 : VB20Msg
    {
        public ushort ID { get; private set; }
        public DateTime EventTime { get; private set; }
        public TriggeredEventTypes EventType { get; set; }
        public string SourceListing { get; private set; }
        public string Info { get; private set; }
        public string InfoData { get; private set; }
        public TimeSpan LocalOffsetToUTC { get; set; }
        public int DayLightSavingOffset { get; set; }

        /// <summary>Form feeds in the data are shown as three spaces.</summary>
        public string InfoDataDisplay => InfoData?.Replace("\u000C", "   ");

        /// <summary>
        /// The zone fields LocalOffsetToUTC and DayLightSavingOffset are not parameters here, so
        /// they stay zero unless set through their public setters before the message is written.
        /// </summary>
        public TriggeredEventVB20MsgV1(DateTime eventTime, TriggeredEventTypes eventType, string sourceListing, string info, string infoData, string streamName, ushort id)
            : base(VB20Type.TriggeredEventResponse, 1, streamName)
        {
            EventTime = eventTime;
            EventType = eventType;
            SourceListing = sourceListing;
            Info = info;
            InfoData = infoData;
            ID = id;
        }

        public TriggeredEventVB20MsgV1(BinaryReader rdr)
            : base(rdr)
        {
            // The read order is the wire order: a 2-byte ID, 8 bytes of ticks, 1 type byte, three
            // length-prefixed UTF-8 strings, 8 bytes of offset ticks and a 4-byte int. With all
            // strings empty the body is 2 + 8 + 1 + 12 + 8 + 4 = 35 bytes.
            ID = rdr.ReadUShort();
            // The DateTime is rebuilt from ticks alone, so its Kind comes back Unspecified, and
            // the zone is known only from the two offset fields.
            EventTime = rdr.ReadTime();
            // The byte is read as signed, so StreamSource (-1), which goes out as 255, comes back
            // as -1.
            EventType = rdr.ReadEventType();
            SourceListing = rdr.ReadText();
            Info = rdr.ReadText();
            InfoData = rdr.ReadText();
            LocalOffsetToUTC = rdr.ReadSpan();
            DayLightSavingOffset = rdr.ReadInt();
        }

        /// <summary>
        /// This must write exactly the fields the reading constructor reads, in its order. A field
        /// added here alone shifts every later field for the reader.
        /// </summary>
        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteUShort(ID);
            writer.WriteTime(EventTime);
            writer.WriteEventType(EventType);
            writer.WriteText(SourceListing);
            writer.WriteText(Info);
            writer.WriteText(InfoData);
            writer.WriteSpan(LocalOffsetToUTC);
            writer.WriteInt(DayLightSavingOffset);
        }
    }

    /// <summary>One stored event in a historic events reply; the fields of a triggered event.</summary>
    public class HistoricEventInfo
    {
        public DateTime EventTime { get; private set; }
        public TriggeredEventTypes EventType { get; private set; }
        public string Source { get; private set; }
        public string Info { get; private set; }
        public string InfoData { get; private set; }
        public TimeSpan LocalOffsetToUTC { get; private set; }
        public int DayLightSavingOffset { get; private set; }

        /// <summary>
        /// A null InfoData gives null. Otherwise each form feed becomes three spaces, so A, form
        /// feed, B shows as A and B with three spaces between.
        /// </summary>
        public string InfoDataDisplay => InfoData?.Replace("\u000C", "   ");

        public HistoricEventInfo(DateTime eventTime, TriggeredEventTypes eventType, string source, string info, string infoData, TimeSpan localOffsetToUTC, int dayLightSavingOffset)
        {
            EventTime = eventTime;
            EventType = eventType;
            Source = source;
            Info = info;
            InfoData = infoData;
            LocalOffsetToUTC = localOffsetToUTC;
            DayLightSavingOffset = dayLightSavingOffset;
        }

        /// <summary>
        /// C# evaluates arguments left to right, so the reads happen in parameter order, which
        /// matches the order Write uses. Reordering the parameters would reorder the reads.
        /// </summary>
        internal HistoricEventInfo(BinaryReader rdr)
            : this(rdr.ReadTime(), rdr.ReadEventType(), rdr.ReadText(), rdr.ReadText(), rdr.ReadText(), rdr.ReadSpan(), rdr.ReadInt())
        {
        }

        /// <summary>
        /// These are the same fields as a triggered event without the ID, so each record is 33
        /// bytes plus its string bytes.
        /// </summary>
        internal void Write(BinaryWriter writer)
        {
            writer.WriteTime(EventTime);
            writer.WriteEventType(EventType);
            writer.WriteText(Source);
            writer.WriteText(Info);
            writer.WriteText(InfoData);
            writer.WriteSpan(LocalOffsetToUTC);
            writer.WriteInt(DayLightSavingOffset);
        }
    }

    /// <summary>Client --&gt; encoder: the stored events of the given types (empty for all) between two times.</summary>
    public class HistoricEventsReqVB20MsgV1 : VB20Msg
    {
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public List<TriggeredEventTypes> EventTypes { get; private set; }
        public ushort ID { get; private set; }

        public HistoricEventsReqVB20MsgV1(DateTime start, DateTime end, List<TriggeredEventTypes> eventTypes, string streamName, ushort id)
            : base(VB20Type.HistoricEventsRequest, 1, streamName)
        {
            Start = start;
            End = end;
            EventTypes = eventTypes;
            ID = id;
        }

        public HistoricEventsReqVB20MsgV1(BinaryReader rdr)
            : base(rdr)
        {
            Start = rdr.ReadTime();
            End = rdr.ReadTime();
            // Here the ID comes last, after the type list, whereas in the triggered event it comes
            // first.
            EventTypes = rdr.ReadEventTypes();
            ID = rdr.ReadUShort();
        }

        /// <summary>
        /// The body is two 8-byte times, a 4-byte count with one byte per type, then the 2-byte ID.
        /// For example, two types give 8 + 8 + 4 + 2 + 2 = 24 bytes.
        /// </summary>
        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteTime(Start);
            writer.WriteTime(End);
            writer.WriteEventTypes(EventTypes);
            writer.WriteUShort(ID);
        }
    }

    /// <summary>Encoder --&gt; client: the stored events asked for.</summary>
    public class HistoricEventsResVB20MsgV1 : VB20Msg
    {
        public List<HistoricEventInfo> HistoricEventInfo { get; private set; }

        public HistoricEventsResVB20MsgV1(string streamName, List<HistoricEventInfo> historicEventInfo)
            : base(VB20Type.HistoricEventsResponse, 1, streamName)
        {
            HistoricEventInfo = historicEventInfo;
        }

        public HistoricEventsResVB20MsgV1(BinaryReader rdr)
            : base(rdr)
        {
            HistoricEventInfo = new List<HistoricEventInfo>();
            // A zero or negative count yields an empty list. Records are read one after another
            // from the same reader, so a record cut short raises EndOfStreamException.
            for (var count = rdr.ReadInt(); count > 0; count--)
                HistoricEventInfo.Add(new HistoricEventInfo(rdr));
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            // The count goes first because the records carry no length of their own, and the
            // reader needs it to know how many follow.
            writer.WriteInt(HistoricEventInfo.Count);
            foreach (var info in HistoricEventInfo)
                info.Write(writer);
        }
    }

    /// <summary>
    /// Client --&gt; encoder: bookmark a channel (Source) TimeStamp seconds before now.
    /// </summary>
    public class AddBookmarkVB20MsgV1 : VB20Msg
    {
        /// <summary>
        /// TimeStamp and Duration travel as big-endian 4-byte ints. Unlike the event requests, this
        /// message has no ID.
        /// </summary>
        public int TimeStamp { get; private set; }
        public string Source { get; private set; }
        public string Description { get; private set; }
        public int Duration { get; private set; }

        public AddBookmarkVB20MsgV1(string streamName, int timeStamp, string source, string description, int duration)
            : base(VB20Type.AddBookmarkRequest, 1, streamName)
        {
            TimeStamp = timeStamp;
            Source = source;
            Description = description;
            Duration = duration;
        }

        public AddBookmarkVB20MsgV1(BinaryReader rdr)
            : base(rdr)
        {
            TimeStamp = rdr.ReadInt();
            Source = rdr.ReadText();
            Description = rdr.ReadText();
            Duration = rdr.ReadInt();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteInt(TimeStamp);
            writer.WriteText(Source);
            writer.WriteText(Description);
            writer.WriteInt(Duration);
        }
    }

    /// <summary>Client --&gt; encoder: delete the stored events of the given types (empty for all) up to a time.</summary>
    public class DeleteTriggeredEventsVB20MsgV1 : VB20Msg
    {
        public DateTime UpTo { get; private set; }
        public List<TriggeredEventTypes> EventTypes { get; private set; }
        public ushort ID { get; private set; }

        public DeleteTriggeredEventsVB20MsgV1(DateTime upTo, List<TriggeredEventTypes> eventTypes, string streamName, ushort id)
            : base(VB20Type.DeleteTriggeredEventsRequest, 1, streamName)
        {
            UpTo = upTo;
            EventTypes = eventTypes;
            ID = id;
        }

        public DeleteTriggeredEventsVB20MsgV1(BinaryReader rdr)
            : base(rdr)
        {
            // The layout is that of the historic request without End: an 8-byte time, the count
            // and type bytes, then the 2-byte ID.
            UpTo = rdr.ReadTime();
            EventTypes = rdr.ReadEventTypes();
            ID = rdr.ReadUShort();
        }

        protected override void WriteBody(BinaryWriter writer)
        {
            writer.WriteTime(UpTo);
            writer.WriteEventTypes(EventTypes);
            writer.WriteUShort(ID);
        }
    }
}
