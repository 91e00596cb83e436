/*
 * Checks conversions in TaltaRaUtils, version parsing and comparison in BelmeRixVersionInfo, and
 * the value-or-error wrapper CyResultOrError with xUnit. The enum cases set each Try method, which
 * reports failure with false or a default, against its plain counterpart, which converts anyway or
 * throws. The UUID and status cases pin down which inputs map and which fall through to null or an
 * unmapped value.
 */
using System;
using System.Collections.Generic;
using RensaTor.Automation.Base;
using RensaTor.Common.Base;
using RensaTor.Common.Base.Hardware;
using Xunit;

namespace RensaTor.Tests
{
    /// <summary>
    /// Job 5: TaltaRaUtils, BelmeRixVersionInfo and CyResultOrError.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void TryConvertStringToEnumTakesOnlyExactNames()
        {
            Assert.True(TaltaRaUtils.TryConvertStringToEnum("SCAN_RESPONSE", out BelmeRixAdvEventType exact));
            Assert.Equal(BelmeRixAdvEventType.SCAN_RESPONSE, exact);
            // The Try form is case-sensitive and refuses numeric text and null.
            // ConvertStringToEnum below accepts a lower-case name and throws ArgumentException on
            // a name that matches no member.
            Assert.False(TaltaRaUtils.TryConvertStringToEnum("scan_response", out BelmeRixAdvEventType _));
            Assert.False(TaltaRaUtils.TryConvertStringToEnum("4", out BelmeRixAdvEventType _));
            Assert.False(TaltaRaUtils.TryConvertStringToEnum(null, out BelmeRixAdvEventType _));

            Assert.Equal(BelmeRixAdvEventType.SCAN_RESPONSE, TaltaRaUtils.ConvertStringToEnum<BelmeRixAdvEventType>("scan_response"));
            Assert.Throws<ArgumentException>(() => TaltaRaUtils.ConvertStringToEnum<BelmeRixAdvEventType>("none"));
        }

        [Fact]
        public void ValueToEnumKeepsUndefinedValuesUnlessAskedToTry()
        {
            // ConvertValueToEnum casts 7 even though it names no member. The Try form refuses 7
            // and leaves the enum's default.
            Assert.Equal((BelmeRixAdvEventType)7, TaltaRaUtils.ConvertValueToEnum<BelmeRixAdvEventType, byte>(7));
            Assert.False(TaltaRaUtils.TryConvertValueToEnum((byte)7, out BelmeRixAdvEventType undefined));
            Assert.Equal(default(BelmeRixAdvEventType), undefined);
            // 0xFF is defined, as UNKNOWN, so the Try form accepts it.
            Assert.True(TaltaRaUtils.TryConvertValueToEnum((byte)0xFF, out BelmeRixAdvEventType unknown));
            Assert.Equal(BelmeRixAdvEventType.UNKNOWN, unknown);
        }

        /// <summary>
        /// The byte count picks the form: one or two bytes give a 16-bit UUID (one byte is padded,
        /// so 0D prints as 0x000D), three or four a 32-bit one, sixteen a 128-bit one. Bytes read
        /// little-endian, so the 128-bit text is the input reversed.
        /// </summary>
        [Theory]
        [InlineData("0D", true, false, "0x000D")]
        [InlineData("0D18", true, false, "0x180D")]
        [InlineData("010203", false, true, "0x00030201")]
        [InlineData("00112233445566778899AABBCCDDEEFF", false, false, "FFEEDDCCBBAA99887766554433221100")]
        public void ConvertBytesToUuidPicksTheFormByLength(string hex, bool is16, bool is32, string text)
        {
            IBelmeRixAutoUUID uuid = TaltaRaUtils.ConvertBytesToUUID(new List<byte>(ProtocolTests.Hex(hex)));

            Assert.Equal(is16, uuid.IsUUID16Valid);
            Assert.Equal(is32, uuid.IsUUID32Valid);
            Assert.Equal(text, uuid.ToString());
        }

        [Theory]
        [InlineData("")]
        [InlineData("0102030405")]
        [InlineData("00112233445566778899AABBCCDDEEFF00")]
        public void ConvertBytesToUuidRefusesOtherLengths(string hex)
        {
            // Zero, five or seventeen bytes, and a null list, all give null rather than throwing.
            Assert.Null(TaltaRaUtils.ConvertBytesToUUID(new List<byte>(ProtocolTests.Hex(hex))));
            Assert.Null(TaltaRaUtils.ConvertBytesToUUID(null));
        }

        [Fact]
        public void StatusCodesMapToRequestStatusesOrToUnmapped()
        {
            // 0xFF is the result expected for any code that has no mapping, here 0x42 and 0x2B.
            var unmapped = (BelmeRixAutoRequestStatus)0xFF;
            Assert.Equal(BelmeRixAutoRequestStatus.ATT_ERR_CPT_NOT_SUPPORTED,
                TaltaRaUtils.MapGattErrorCodesToRequestStatus(BelmeRixGattErrorCode.BLE_GATT_ERR_HRS_CPT_NOT_SUPPORTED));
            Assert.Equal(BelmeRixAutoRequestStatus.ATT_ERR_OUT_OF_RANGE,
                TaltaRaUtils.MapGattErrorCodesToRequestStatus(BelmeRixGattErrorCode.BLE_GATT_ERR_OUT_OF_RANGE));
            Assert.Equal(unmapped, TaltaRaUtils.MapGattErrorCodesToRequestStatus((BelmeRixGattErrorCode)0x42));

            Assert.Equal(BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_LINK_DISCONNECTED,
                TaltaRaUtils.ConvertAuthErrCodeToRequestStatusCode(BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_LINK_DISCONNECTED));
            Assert.Equal(unmapped, TaltaRaUtils.ConvertAuthErrCodeToRequestStatusCode((BelmeRixGapAuthenticationErrorCode)0x42));

            Assert.Equal(BelmeRixAutoRequestStatus.HCI_HARDWRE_FAILURE,
                TaltaRaUtils.MapHciStatusToRequestStatusCode((BelmeRixHciStatusCode)0x03));
            Assert.Equal(BelmeRixAutoRequestStatus.HCI_COARSE_CLOCK_ADJUSTMENT_REJECTED,
                TaltaRaUtils.MapHciStatusToRequestStatusCode((BelmeRixHciStatusCode)0x40));
            Assert.Equal(unmapped, TaltaRaUtils.MapHciStatusToRequestStatusCode((BelmeRixHciStatusCode)0x2B));
        }

        /// <summary>
        /// The first two rows fit 8 × octets + 112 (27 → 216 + 112 = 328). For 8178 the same sum is
        /// 65536, one past ushort's range, and 0 is expected.
        /// </summary>
        [Theory]
        [InlineData(27, 328)]
        [InlineData(251, 2120)]
        [InlineData(8178, 0)]
        public void OctetsConvertToTransmitTime(ushort octets, ushort time)
        {
            Assert.Equal(time, TaltaRaUtils.ConvertOctetToTime(octets));
        }

        [Fact]
        public void VersionInfoParsesFormatsAndCompares()
        {
            var version = BelmeRixVersionInfo.CreateVersionInfo("1.2.3.4");
            Assert.Equal("1.2.3.4", version.ToString());
            Assert.Equal("1.2", version.ToString(2));
            Assert.Equal(3, version.Revision);
            Assert.Equal(4, version.BuildNumber);
            // Surrounding spaces are accepted, and missing fields default to 0.
            Assert.Equal("2.0.0.0", BelmeRixVersionInfo.CreateVersionInfo(" 2 ").ToString());

            // A non-numeric field or an empty string gives null rather than an exception.
            Assert.Null(BelmeRixVersionInfo.CreateVersionInfo("1.x"));
            Assert.Null(BelmeRixVersionInfo.CreateVersionInfo(""));

            Assert.True(version.CompareTo(BelmeRixVersionInfo.CreateVersionInfo("1.2.4")) < 0);
            Assert.True(version.CompareTo(new BelmeRixVersionInfo(1, 2, 3, 3)) > 0);
            Assert.Equal(0, version.CompareTo(new BelmeRixVersionInfo(1, 2, 3, 4)));
            Assert.True(version.CompareTo(null) > 0);
        }

        [Fact]
        public void ResultOrErrorGivesTheValueOrTheError()
        {
            var result = new CyResultOrError<string>("id");
            Assert.True(result.IsSuccessful);
            Assert.False(result.IsError);
            Assert.Equal("id", result.Value);

            // Built from a CyErr, the result is an error whose ToString gives the message and
            // whose Value throws InvalidOperationException.
            var error = new CyResultOrError<string>(new CyErr(5, "refused"));
            Assert.True(error.IsError);
            Assert.Equal(5, error.Error.ErrorId);
            Assert.Equal("refused", error.ToString());
            Assert.Throws<InvalidOperationException>(() => error.Value);

            // An exception is wrapped in a CyErr that takes its message and keeps the exception
            // itself as WrappedException.
            var fromException = new CyResultOrError<string>(new TimeoutException("late"));
            Assert.Equal("late", fromException.Error.Message);
            Assert.IsType<TimeoutException>(fromException.Error.WrappedException);
        }
    }
}
