using System.Collections.Generic;
using System.Net;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.Passthrough;
using Melledor.StreamingServer.Comms.Common.PTT;
using Xunit;

namespace V264Player.Tests
{
    /// <summary>
    /// Every message type must come back from GetAsBytes and ClientMsg.Create as the same type with
    /// the same fields. Malformed buffers must give null and must not throw.
    /// </summary>
    public class CommsMsgTests
    {
        // Bytes from GetAsBytes come back through ClientMsg.Create as the same type, writing the same bytes.
        private static T RoundTrip<T>(CommsMsg msg) where T : CommsMsg
        {
            var bytes = msg.GetAsBytes();
            var back = Assert.IsType<T>(ClientMsg.Create(bytes));
            // Writing the parsed message again and comparing the bytes catches a field that is
            // read but lost when written.
            Assert.Equal(bytes, back.GetAsBytes());
            return back;
        }

        [Fact]
        public void ClientMessagesRoundTrip()
        {
            var auth = RoundTrip<AuthenticateMsg>(new AuthenticateMsg("user", "secret", "LIC", "2026-01-01", "n1"));
            Assert.Equal(("user", "secret", "LIC", "2026-01-01", "n1"), (auth.User, auth.Pass, auth.Licence, auth.DateString, auth.Nonce));
            var err = RoundTrip<ErrorMsg>(new ErrorMsg(ErrorMsgCodes.AuthFailed));
            // Only the code is given to the constructor, and the text "Authentication Failed"
            // still comes back with it.
            Assert.Equal((ErrorMsgCodes.AuthFailed, "Authentication Failed"), (err.ErrorCode, err.Msg));
            Assert.Equal(CommsMsgType.PlayerReport, RoundTrip<PlayerReportMsg>(new PlayerReportMsg(7, 9)).MsgType);
            Assert.Equal(ConnectionType.MonitorClient, RoundTrip<ConnectionTypeMsg>(new ConnectionTypeMsg(ConnectionType.MonitorClient)).ConnectionType);
        }

        [Fact]
        public void PassthroughMessagesRoundTrip()
        {
            var enc = RoundTrip<EncryptionStatusOrSetMsgV2>(new EncryptionStatusOrSetMsgV2("cam1", EncryptionStatusEnum.EncryptionOn, "key.asc"));
            Assert.Equal((PassthroughType.EncryptionStatus, (byte)2, "cam1", EncryptionStatusEnum.EncryptionOn, "key.asc"),
                (enc.PassthroughType, enc.Version, enc.StreamName, enc.Status, enc.PublicKeyFileName));
            Assert.Equal(new byte[] { 1, 2, 3 }, RoundTrip<SnapshotResPtMsgV2>(new SnapshotResPtMsgV2("cam1", new byte[] { 1, 2, 3 })).ImageBytes);
            Assert.Equal(EncoderType.VHost, RoundTrip<EncoderTypePtMsgV1>(new EncoderTypePtMsgV1("cam1", EncoderType.VHost)).EncoderType);
            Assert.Equal(new byte[] { 4 }, RoundTrip<SocketBytesPtMsgV1>(new SocketBytesPtMsgV1("cam1", new byte[] { 4 })).SocketBytes);
            Assert.Equal(new byte[] { 5 }, RoundTrip<SocketBytesPtMsgV2>(new SocketBytesPtMsgV2("cam1", new byte[] { 5 })).SocketBytes);
            var v1 = RoundTrip<SocketTunnelServicesPtMsgV1>(new SocketTunnelServicesPtMsgV1("cam1",
                new List<SocketTunnelService> { new SocketTunnelService(3, 1, "web") }));
            Assert.Equal((3, 1, "web"), (v1.Services[0].ServiceID, v1.Services[0].ServiceType, v1.Services[0].ServiceDescription));
            var v2 = RoundTrip<SocketTunnelServicesPtMsgV2>(new SocketTunnelServicesPtMsgV2("cam1",
                new List<SocketTunnelService2> { new SocketTunnelService2(300, 2, "ssh"), new SocketTunnelService2(4, 0, "") }));
            Assert.Equal((2, 300, "ssh"), (v2.Services.Count, v2.Services[0].ServiceID, v2.Services[0].ServiceDescription));
        }

        [Fact]
        public void PttMessagesRoundTrip()
        {
            Assert.Equal(2, RoundTrip<PTTInitMsg>(new PTTInitMsg(2)).Codec);
            Assert.Equal(new byte[] { 9, 8, 7 }, RoundTrip<PTTDataMsg>(new PTTDataMsg(new byte[] { 9, 8, 7 })).Data);
            Assert.True(RoundTrip<PTTRequestMsg>(new PTTRequestMsg(true)).Start);
            Assert.Equal(PTTStatus.Speaking, RoundTrip<PTTStatusMsg>(new PTTStatusMsg(PTTStatus.Speaking)).Status);
        }

        [Theory]
        [InlineData(null)]
        [InlineData(new byte[0])]
        [InlineData(new byte[] { 99 })]                    // unknown type byte
        [InlineData(new byte[] { 3, 0, 0 })]               // ErrorMsg cut short
        [InlineData(new byte[] { 254, 3 })]                // passthrough header cut short
        [InlineData(new byte[] { 254, 200, 1, 0, 0, 0, 0 })] // unknown passthrough type
        [InlineData(new byte[] { 254, 3, 2, 0, 0, 0, 9, 65 })] // stream name longer than the buffer
        public void BadBuffersGiveNull(byte[] bytes)
        {
            // Null, an empty array and cut-off headers must all give null, not an exception.
            Assert.Null(ClientMsg.Create(bytes));
        }

        [Fact]
        public void AuthenticateNegativeLengthGivesNull()
        {
            var bytes = new List<byte> { 11 };
            // The first length field is -1, written in network byte order. A negative length must
            // give null.
            bytes.AddRange(System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(-1)));
            Assert.Null(ClientMsg.Create(bytes.ToArray()));
        }
    }
}
