/*
 * Checks the Bluetooth datatypes' byte forms with xUnit. Each Create reads from a byte array at a
 * ref index and moves the index past what it read. GetBytes writes the value back, and the
 * equality checks compare values built in different ways.
 */
using RensaTor.Automation.Base;
using RensaTor.Common.Base.Datatypes;
using Xunit;

namespace RensaTor.Tests
{
    /// <summary>
    /// Job 4: the Bluetooth datatypes from and to bytes, and their equality.
    /// </summary>
    public class DatatypeTests
    {
        [Fact]
        public void BdAddrReadsSixAddressBytesAndATypeByte()
        {
            // Reading starts at index 1, past the FF. Six address bytes and one type byte then
            // move the index to 8.
            int index = 1;
            Assert.True(BelmeRixBdAddr.Create(ProtocolTests.Hex("FF 665544332211 00"), ref index, out var addr));

            Assert.Equal(8, index);
            // Address bytes come least significant first: 66 55 44 33 22 11 reads as
            // 0x112233445566.
            Assert.Equal(0x112233445566UL, addr.BluetoothDeviceAddress);
            Assert.Equal(BelmeRixAutoBdAddrType.BELMERIX_GAP_ADDR_TYPE_PUBLIC, addr.BluetoothDeviceAddressType);
            addr.GetBytes(out byte[] bytes);
            Assert.Equal(ProtocolTests.Hex("665544332211 00"), bytes);
            // Equality compares type and address, and addresses one apart already differ.
            Assert.Equal(new BelmeRixBdAddr(BelmeRixAutoBdAddrType.BELMERIX_GAP_ADDR_TYPE_PUBLIC, 0x112233445566UL), addr);
            Assert.NotEqual(new BelmeRixBdAddr(BelmeRixAutoBdAddrType.BELMERIX_GAP_ADDR_TYPE_PUBLIC, 0x112233445567UL), addr);
        }

        [Fact]
        public void BdAddrAboveFortyEightBitsIsRefused()
        {
            // One past MAX_VALUE makes the constructor throw rather than accept the value.
            Assert.Throws<BelmeRixInvalidBdAddrException>(
                () => new BelmeRixBdAddr(BelmeRixAutoBdAddrType.BELMERIX_GAP_ADDR_TYPE_PUBLIC, BelmeRixBdAddr.MAX_VALUE + 1));
        }

        [Fact]
        public void ShortUuidsExpandOnTheSigBaseUuid()
        {
            var uuid16 = new BelmeRixUUID((ushort)0x180D);
            var uuid32 = new BelmeRixUUID((uint)0x0000180D);

            // The 16-bit value 0x180D sits little-endian at bytes 12 and 13 of the 128-bit form,
            // as 0D 18.
            Assert.Equal(ProtocolTests.Hex("FB349B5F80000080 00100000 0D180000"), uuid16.UUID128);
            Assert.True(uuid16.IsUUID16Valid);
            Assert.True(uuid32.IsUUID32Valid);
            // A 16-bit and a 32-bit UUID of the same value compare equal, and so does one rebuilt
            // from the 128-bit bytes.
            Assert.Equal(uuid16, uuid32);
            Assert.Equal(uuid16, new BelmeRixUUID(uuid16.UUID128));
            Assert.NotEqual(uuid16, new BelmeRixUUID((ushort)0x180F));
            // A UUID that fits in 16 bits prints as 0x and four hex digits.
            Assert.Equal("0x180D", uuid16.ToString());
        }

        /// <summary>
        /// The first byte gives the form: 01 for two value bytes, 03 for four, 02 for sixteen. The
        /// 16-bit and 128-bit rows write back unchanged, but the 32-bit one is written as type 02
        /// with its 128-bit form, the value at bytes 12 to 15.
        /// </summary>
        [Theory]
        [InlineData("01 0D18", "01 0D18")]
        [InlineData("03 0D180100", "02 FB349B5F8000008000100000 0D180100")]
        [InlineData("02 00112233445566778899AABBCCDDEEFF", "02 00112233445566778899AABBCCDDEEFF")]
        public void UuidReadsItsTypeByteAndWritesThirtyTwoBitsAsOneTwentyEight(string hex, string written)
        {
            int index = 0;
            Assert.True(BelmeRixUUID.Create(ProtocolTests.Hex(hex), ref index, out var uuid));

            uuid.GetBytes(out byte[] bytes);
            Assert.Equal(ProtocolTests.Hex(written), bytes);
        }

        [Fact]
        public void WordDwordAndByteAreLittleEndianAndRefuseShortData()
        {
            int index = 0;
            byte[] data = ProtocolTests.Hex("3412 78563412 AB");
            // Multi-byte values are little-endian, so 34 12 reads as 0x1234 and 78 56 34 12 as
            // 0x12345678.
            Assert.True(BelmeRixWord.Create(data, ref index, out var word));
            Assert.True(BelmeRixDword.Create(data, ref index, out var dword));
            Assert.True(BelmeRixByte.Create(data, ref index, out var single));
            Assert.Equal(0x1234, word.Value);
            Assert.Equal(0x12345678U, dword.Value);
            Assert.Equal(0xAB, single.Value);
            dword.GetBytes(out byte[] bytes);
            Assert.Equal(ProtocolTests.Hex("78563412"), bytes);

            // All seven bytes are used up, so each further Create fails and leaves the index at 7.
            Assert.False(BelmeRixWord.Create(data, ref index, out word));
            Assert.False(BelmeRixDword.Create(data, ref index, out dword));
            Assert.False(BelmeRixByte.Create(data, ref index, out single));
            Assert.Equal(7, index);
        }

        [Fact]
        public void DataCarriesALengthPrefixOfItsWidth()
        {
            int index = 0;
            // The ushort prefix 03 00 is 3, little-endian, so three data bytes follow and the
            // index ends at 2 + 3 = 5.
            Assert.True(BelmeRixData<ushort>.Create(ProtocolTests.Hex("0300 AABBCC"), ref index, out var data));
            Assert.Equal(5, index);
            Assert.Equal(3U, data.DataLength);
            Assert.Equal(ProtocolTests.Hex("AABBCC"), data.Data);

            // The prefix takes the width of the type argument: one byte for byte, and four zero
            // bytes for an empty uint-prefixed value.
            new BelmeRixData<byte>(0xAA, 0xBB).GetBytes(out byte[] bytes);
            Assert.Equal(ProtocolTests.Hex("02 AABB"), bytes);
            new BelmeRixData<uint>().GetBytes(out bytes);
            Assert.Equal(ProtocolTests.Hex("00000000"), bytes);

            index = 0;
            // The prefix promises three bytes but only two follow, so Create fails and gives null.
            Assert.False(BelmeRixData<byte>.Create(ProtocolTests.Hex("03 AABB"), ref index, out var shortData));
            Assert.Null(shortData);
        }
    }
}
