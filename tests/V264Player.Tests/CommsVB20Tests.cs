using System;
using System.Collections.Generic;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common.VB20;
using Xunit;

namespace V264Player.Tests
{
    public class CommsVB20Tests
    {
        [Fact]
        public void RequestAndResponseTurnIntoBytesAndBackIntoTheirTypedMessages()
        {
            var start = new DateTime(2024, 5, 6, 7, 8, 9);
            var request = new SetPlaybackReqVB20MsgV2("enc1", PlaybackMode.Start, start, 2, 4, 1);

            // ClientMsg.Create also handles VB20 buffers and returns the typed request with every
            // field intact.
            var readRequest = Assert.IsType<SetPlaybackReqVB20MsgV2>(ClientMsg.Create(request.GetAsBytes()));
            Assert.Equal((VB20Type.SetPlaybackRequest, (byte)2, "enc1"), (readRequest.VB20Type, readRequest.Version, readRequest.StreamName));
            Assert.Equal((PlaybackMode.Start, start, (byte)2, (byte)4, (byte)1),
                (readRequest.PlaybackMode, readRequest.StartTime, readRequest.Channel, readRequest.SpeedNumerator, readRequest.SpeedDenominator));

            var events = new List<HistoricEventInfo>
            {
                new HistoricEventInfo(start, TriggeredEventTypes.StreamCreate_EncoderConnect, "1", "connected", "a\u000Cb", TimeSpan.FromHours(1), 1),
            };
            var response = new HistoricEventsResVB20MsgV1("enc1", events);

            var readResponse = Assert.IsType<HistoricEventsResVB20MsgV1>(ClientMsg.Create(response.GetAsBytes()));
            var e = Assert.Single(readResponse.HistoricEventInfo);
            Assert.Equal("enc1", readResponse.StreamName);
            Assert.Equal((start, TriggeredEventTypes.StreamCreate_EncoderConnect, "1", "connected", "a   b", TimeSpan.FromHours(1), 1),
                (e.EventTime, e.EventType, e.Source, e.Info, e.InfoDataDisplay, e.LocalOffsetToUTC, e.DayLightSavingOffset));
        }

        [Fact]
        public void UnknownTypeOrVersionAndShortBufferGiveNull()
        {
            var bytes = new GetConfigFileResVB20MsgV2("enc1", ConfigFileType.Alarm, true, new byte[] { 1, 2, 3 }).GetAsBytes();

            // Each change is made on a clone, so the original buffer stays valid for the truncated
            // copy and the final check.
            var unknownType = (byte[])bytes.Clone();
            unknownType[1] = 0;
            var unknownVersion = (byte[])bytes.Clone();
            unknownVersion[2] = 9;

            var truncated = new byte[bytes.Length - 1];
            Array.Copy(bytes, truncated, truncated.Length);

            Assert.Null(ClientMsg.Create(unknownType));
            Assert.Null(ClientMsg.Create(unknownVersion));
            // The header bytes alone must give null, and so must the full message less its last
            // byte.
            Assert.Null(VB20Msg.ClientCreate(new byte[] { bytes[0], bytes[1] }));
            Assert.Null(VB20Msg.ClientCreate(truncated));
            // The untouched buffer still parses, which shows that the nulls above come from the
            // changes.
            Assert.NotNull(VB20Msg.ClientCreate(bytes));
        }
    }
}
