/*
 * Round-trip tests for the protocol classes: each command, event and datatype is built from a hex
 * string by its static Create, and GetBytes must write the identical bytes back. Hex turns the
 * readable strings into arrays, and the reflection helper Create lets one theory drive many types
 * through the same Create(byte[], ref int, out T) signature. Further facts check that events
 * become per-device or connection records, that commands get framed with an op code and length,
 * and that stream reads take whole packets only.
 */
using System;
using System.Linq;
using System.Reflection;
using RensaTor.Common.Base.Datatypes;
using RensaTor.Common.Base.Hardware;
using Xunit;

namespace RensaTor.Tests
{
    /// <summary>
    /// Job 3: commands and events are built from their bytes and write the same bytes back.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Spaces only group the bytes for reading and are stripped first, so "0400 01" and
        /// "040001" give the same array.
        /// </summary>
        internal static byte[] Hex(string hex)
        {
            return Convert.FromHexString(hex.Replace(" ", ""));
        }

        internal static bool Create(Type type, byte[] data, ref int index, out object obj)
        {
            // Each type under test must declare a public static Create taking byte[], ref int and
            // an out parameter of its own type; the parameter list here must match that exactly.
            MethodInfo create = type.GetMethod("Create", BindingFlags.Public | BindingFlags.Static, null,
                new[] { typeof(byte[]), typeof(int).MakeByRefType(), type.MakeByRefType() }, null);
            // Invoke writes ref and out results back into this array, not into the locals, so the
            // index and object are read back from slots 1 and 2 afterwards.
            object[] args = { data, index, null };
            bool ok = (bool)create.Invoke(null, args);
            index = (int)args[1];
            obj = args[2];
            return ok;
        }

        [Theory]
        // word, dword and byte
        [InlineData(typeof(BelmeRixCmdPairingPasskeyResponse), "0400 40E20100 01")]
        // BD address
        [InlineData(typeof(BelmeRixCmdAddDeviceToWhiteList), "665544332211 00")]
        // 16-bit UUID between words
        [InlineData(typeof(BelmeRixCmdDiscoverCharacteristicsByUUID), "0400 01 0D18 0100 FFFF")]
        // 128-bit UUID
        [InlineData(typeof(BelmeRixCmdDiscoverCharacteristicsByUUID), "0400 02 00112233445566778899AABBCCDDEEFF 0100 FFFF")]
        // list of records with length-prefixed data
        [InlineData(typeof(BelmeRixCmdReliableCharacteristicValueWrites), "0400 0200 1000 0000 0200 AABB 1100 0000 0100 CC")]
        // event: opcode and dword
        [InlineData(typeof(BelmeRixEvtGetDeviceIdRsp), "00FC 78563412")]
        // event: list of records with addresses and data
        [InlineData(typeof(BelmeRixEvtScanProgressResult), "00FE 00 665544332211 00 C4 03 020106 04 112233445566 00 B0 00")]
        public void CreateThenGetBytesGivesTheSameBytes(Type type, string hex)
        {
            // Every case must consume the whole input: comparing index with the length catches a
            // Create that stops early even when the written bytes happen to match.
            byte[] data = Hex(hex);
            int index = 0;

            Assert.True(Create(type, data, ref index, out object obj));
            Assert.Equal(data.Length, index);
            ((BelmeRixProtocolCmdBase)obj).GetBytes(out byte[] written);
            Assert.Equal(data, written);
        }

        [Theory]
        [InlineData(typeof(BelmeRixCmdPairingPasskeyResponse), "0400 40E201")]
        [InlineData(typeof(BelmeRixCmdAddDeviceToWhiteList), "665544")]
        [InlineData(typeof(BelmeRixEvtGetDeviceIdRsp), "00FC 7856")]
        [InlineData(typeof(BelmeRixCmdReliableCharacteristicValueWrites), "0400 02")]
        // datatypes: an address or UUID type byte with no member, and cut-short values
        [InlineData(typeof(BelmeRixBdAddr), "665544332211 01")]
        [InlineData(typeof(BelmeRixBdAddr), "6655443322")]
        [InlineData(typeof(BelmeRixUUID), "00 0D18")]
        [InlineData(typeof(BelmeRixUUID), "01 0D")]
        [InlineData(typeof(BelmeRixUUID), "02 0011223344")]
        public void CreateOnBadOrCutShortDataFails(Type type, string hex)
        {
            // Each case is cut short or has an invalid type byte, so Create must return false and
            // leave the out value null; "0400 40E201", for example, stops one byte into the dword.
            int index = 0;

            Assert.False(Create(type, Hex(hex), ref index, out object obj));
            Assert.Null(obj);
        }

        [Fact]
        public void ScanProgressEventBecomesOneRecordPerDevice()
        {
            // The two-record scan event is reused from the round-trip theory, so here the record
            // fields it decodes are checked.
            int index = 0;
            Assert.True(BelmeRixEvtScanProgressResult.Create(
                Hex("00FE 00 665544332211 00 C4 03 020106 04 112233445566 00 B0 00"), ref index, out var evt));

            Assert.True(BelmeRixScanProgressResultRsp.TryCreate(evt, out var rsp));

            Assert.Same(evt, rsp.ResponsePacket);
            Assert.Equal(2, rsp.Records.Count);
            var first = rsp.Records[0];
            Assert.Equal(0x00, first.AdvertisementType);
            Assert.False(first.IsDirectRpaAdv);
            // The six address bytes are stored little-endian, so 66 55 44 33 22 11 reads back as
            // 0x112233445566.
            Assert.Equal(0x112233445566UL, first.PeerBdAddr.BluetoothDeviceAddress);
            Assert.Equal(0xC4, first.RSSI);
            Assert.Equal(new byte[] { 0x02, 0x01, 0x06 }, first.EventData);
            Assert.Equal(BelmeRixBdAddr.MIN_VALUE, first.LocalBDAddr.BluetoothDeviceAddress);
            Assert.Equal(0x04, rsp.Records[1].AdvertisementType);
            Assert.Empty(rsp.Records[1].EventData);
        }

        [Fact]
        public void ConnectionEventsBecomeConnectionCompleteRecords()
        {
            int index = 0;
            // A plain connection event carries only the handle, 0x0004 read little-endian, so it
            // has no enhanced details.
            Assert.True(BelmeRixEvtEstablishConnectionRsp.Create(Hex("80FE 0400"), ref index, out var plain));
            Assert.True(BelmeRixConnectionCompleteRsp.TryCreateConnectionCompleteRsp(plain, out var plainRsp));
            Assert.Equal(4, plainRsp.ConnectionHandle);
            Assert.False(plainRsp.IsEnhancedConnection);
            Assert.Null(plainRsp.EnhancedConnectionDetails);

            index = 0;
            Assert.True(BelmeRixEvtEnhancedConnectionComplete.Create(Hex(
                "80FE 00 0500 01 02 665544332211 00 000000000000 00 000000000000 00 2800 0100 C800"),
                ref index, out var enhanced));
            Assert.True(BelmeRixConnectionCompleteRsp.TryCreateConnectionCompleteRsp(enhanced, out var rsp));
            Assert.Equal(5, rsp.ConnectionHandle);
            Assert.True(rsp.IsEnhancedConnection);
            Assert.Equal(1, rsp.EnhancedConnectionDetails.Role);
            Assert.Equal(2, rsp.EnhancedConnectionDetails.MasterClockAccuracy);
            Assert.Equal(0x112233445566UL, rsp.EnhancedConnectionDetails.PeerBdAddress.BluetoothDeviceAddress);
            // The interval bytes 28 00 give 0x28, and the timeout bytes C8 00 give 0xC8.
            Assert.Equal(0x28, rsp.EnhancedConnectionDetails.ConnectionInterval);
            Assert.Equal(1, rsp.EnhancedConnectionDetails.SlaveLatency);
            Assert.Equal(0xC8, rsp.EnhancedConnectionDetails.SupervisionTimeout);
        }

        [Fact]
        public void CommandPacketFramesTheCommandWithItsOpCodeAndLength()
        {
            // A command with no parameters still gets a frame: the fixed two leading bytes, its op
            // code and a zero length.
            new BelmeRixDongleCmdPacket(new BelmeRixCmdGetDeviceId()).GetBytes(out byte[] empty);
            Assert.Equal(Hex("4359 00FC 0000"), empty);

            int index = 0;
            Assert.True(BelmeRixCmdPairingPasskeyResponse.Create(Hex("0400 40E20100 01"), ref index, out var command));
            new BelmeRixDongleCmdPacket(command).GetBytes(out byte[] framed);
            // The length field is 0x0007, matching the seven command bytes: a word, a dword and a
            // byte.
            Assert.Equal(Hex("4359 9BFE 0700 0400 40E20100 01"), framed);
        }

        [Fact]
        public void EventPacketIsReadWholeFromTheStreamOrNotAtAll()
        {
            // Two packets back to back: the first declares 4 payload bytes and has them, and the
            // second declares 6 but only 4 remain.
            byte[] stream = Hex("BDA7 7E04 0400 00FC 0000 BDA7 0004 0600 00FC 7856");
            int index = 0;

            Assert.True(BelmeRixDongleEvtPacket.Create(stream, ref index, out var status));
            // The first packet takes 10 bytes: 2 header, 2 op code, 2 length and a 4-byte payload.
            Assert.Equal(10, index);
            Assert.Equal(0x047E, status.OpCode.Value);
            Assert.Equal(Hex("00FC 0000"), status.ParamsPayload);
            status.GetBytes(out byte[] written);
            Assert.Equal(Hex("BDA7 7E04 0400 00FC 0000"), written);

            Assert.False(BelmeRixDongleEvtPacket.Create(stream, ref index, out var cutShort));
            Assert.Null(cutShort);
            // A failed read leaves the index where it was, so the caller can retry once more bytes
            // arrive.
            Assert.Equal(10, index);
            // Offset 2 points into the middle of the first packet rather than at its header bytes,
            // so the read must fail.
            index = 2;
            Assert.False(BelmeRixDongleEvtPacket.Create(stream, ref index, out var noHeader));
        }

        [Fact]
        public void EventPacketBecomesTheActiveClassForItsOpCode()
        {
            int index = 0;
            Assert.True(BelmeRixDongleEvtPacket.Create(Hex("BDA7 8206 0A00 84FE 03 665544332211 00"), ref index, out var packet));

            Assert.True(BelmeRixDongleEvtPacket.TryCreateEvent(packet, out BelmeRixProtocolCmdBase evt));
            var peer = Assert.IsType<BelmeRixEvtGetPeerBDAddrRsp>(evt);
            Assert.Equal(0x112233445566UL, peer.PeerBDAddr.BluetoothDeviceAddress);

            index = 0;
            // An unknown op code with an empty payload still reads as a packet; only the step that
            // maps it to an event class fails.
            Assert.True(BelmeRixDongleEvtPacket.Create(Hex("BDA7 FF07 0000"), ref index, out var unknown));
            Assert.False(BelmeRixDongleEvtPacket.TryCreateEvent(unknown, out evt));
        }
    }
}
