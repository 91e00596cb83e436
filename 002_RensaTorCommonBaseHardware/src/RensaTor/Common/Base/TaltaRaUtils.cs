/*
 * Stateless helpers that turn raw values into typed ones: enum lookup by name or by number, a UUID
 * object built from a byte list of 1 to 4 bytes or exactly 16 bytes, and three switch tables that
 * translate GATT error codes, GAP authentication error codes and HCI status codes into the shared
 * BelmeRixAutoRequestStatus enum. Every table starts from (BelmeRixAutoRequestStatus)0xFF and
 * returns it for any code it does not list. The two Try methods check the input first and only
 * then call their throwing counterparts. Two small arithmetic helpers close the class.
 */
using RensaTor.Automation.Base;
using RensaTor.Common.Base.Datatypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaTor.Common.Base
{
    /// <summary>
    /// Common utility class for this code module
    /// </summary>
    public static class TaltaRaUtils
    {
        /// <summary>
        /// This method converts a string into an Enum.
        /// When you have an Enum T: public enum MyEnum { EnumA, EnumB }
        /// and a string s = "EnumA",
        /// then calling this function with ConvertStringToEnum&lt;MyEnum&gt;(s)
        /// returns MyEnum.EnumA
        /// </summary>
        /// <param name="value">string holding an Enum key</param>
        public static T ConvertStringToEnum<T>(string value)
        {
            // Enum.Parse runs with ignoreCase true, so "enuma" also gives MyEnum.EnumA. It also
            // accepts a numeric string such as "7" even when no member has that value, and
            // comma-separated names, which it combines. An unknown name throws ArgumentException,
            // a null value throws ArgumentNullException, and a T that is not an enum type throws
            // ArgumentException.
            T key = (T)Enum.Parse(typeof(T), value, true);
            return key;
        }

        /// <summary>
        /// Unlike ConvertStringToEnum, the match here is exact and case-sensitive against the
        /// declared names: "EnumA" succeeds, while "enuma", "1" and "EnumA,EnumB" all return false.
        /// A null value matches no name and returns false without throwing. A T that is not an enum
        /// type still throws, from Enum.GetNames.
        /// </summary>
        public static bool TryConvertStringToEnum<T>(string value, out T enumKey)
        {
            // On failure the caller gets default(T), the enum value whose number is zero, whether
            // or not any member is declared with that value.
            enumKey = default(T);
            bool Success = false;
            // Linear scan over the declared names; the first exact hit ends the loop.
            foreach (string name in Enum.GetNames(typeof(T)))
            {
                if (name.Equals(value))
                {
                    Success = true;
                    break;
                }
            }
            if (Success)
            {
                // The exact-name check above means this case-insensitive parse always finds the
                // name.
                enumKey = (T)TaltaRaUtils.ConvertStringToEnum<T>(value);
            }
            return Success;
        }

        /// <summary>
        /// This method converts an integer type into an Enum.
        /// When you have an Enum T: public enum MyEnum { EnumA = 0, EnumB = 1 }
        /// and a int i = 1,
        /// then calling this function with ConvertValueToEnum&lt;MyEnum&gt;(i)
        /// returns MyEnum.EnumB
        /// </summary>
        /// <param name="value">value as a TValue</param>
        public static TEnum ConvertValueToEnum<TEnum, TValue>(TValue value)
        {
            // Enum.ToObject does not check that the number is declared: with MyEnum above, 5
            // returns (MyEnum)5 without error. TValue must be an integral type; a string, for
            // example, throws ArgumentException, and a null boxed value throws
            // ArgumentNullException.
            return (TEnum)Enum.ToObject(typeof(TEnum), value);
        }

        public static bool TryConvertValueToEnum<TEnum, TValue>(TValue value, out TEnum enumKey)
        {
            enumKey = default(TEnum);
            // Enum.IsDefined requires value to be of the enum's underlying type, an enum of the
            // same type, or a name string: passing an int for an enum whose underlying type is
            // byte throws ArgumentException rather than returning false. For a flags enum, a
            // combination such as 3 that is not itself a declared member returns false, although
            // ConvertValueToEnum would accept it.
            bool Success = Enum.IsDefined(typeof(TEnum), value);
            if (Success)
            {
                enumKey = (TEnum)TaltaRaUtils.ConvertValueToEnum<TEnum, TValue>(value);
            }
            return Success;
        }

        /// <summary>
        /// Chooses the UUID form by list length: 1 or 2 bytes give a 16-bit value, 3 or 4 bytes a
        /// 32-bit value, and exactly 16 bytes the full form. A null or empty list, 5 to 15 bytes,
        /// or more than 16 bytes all return null, so callers must test the result.
        /// </summary>
        public static IBelmeRixAutoUUID ConvertBytesToUUID(List<byte> uuidBytes)
        {
            if (uuidBytes == null || uuidBytes.Count < 1)
            {
                return null;
            }

            byte[] tmpBytes = null;
            if (uuidBytes.Count <= 2)
            {
                // GetBytes of a zero ushort is a two-byte zero buffer; the list's bytes overwrite
                // its start, so a one-byte list leaves the second byte zero.
                tmpBytes = BitConverter.GetBytes(((ushort)0));
                for (int i = 0; i < (uuidBytes.Count); i++)
                {
                    tmpBytes[i] = uuidBytes[i];
                }
                // BitConverter reads in the machine's byte order: on a little-endian machine
                // [0x34, 0x12] becomes 0x1234 and [0x2A] becomes 0x002A.
                return new BelmeRixUUID(BitConverter.ToUInt16(tmpBytes, 0));
            }
            else if (uuidBytes.Count <= 4)
            {
                // Same scheme with a four-byte zero buffer: on a little-endian machine [0x01,
                // 0x02, 0x03] becomes 0x00030201, the missing top byte staying zero.
                tmpBytes = BitConverter.GetBytes((uint)0);
                for (int i = 0; i < (uuidBytes.Count); i++)
                {
                    tmpBytes[i] = uuidBytes[i];
                }
                return new BelmeRixUUID(BitConverter.ToUInt32(tmpBytes, 0));
            }
            else if (uuidBytes.Count == 16)
            {
                // The 16 bytes are handed over in list order; nothing here reorders them.
                return new BelmeRixUUID(uuidBytes.ToArray());
            }
            // Reached only for 5 to 15 bytes or more than 16 bytes.
            return null;
        }

        /// <summary>
        /// Maps a GATT error code to the matching ATT request status. Any code that is not listed
        /// here yields (BelmeRixAutoRequestStatus)0xFF rather than throwing.
        /// </summary>
        public static BelmeRixAutoRequestStatus MapGattErrorCodesToRequestStatus(BelmeRixGattErrorCode errCode)
        {
            // The fallback for codes outside the table; the cast succeeds whether or not
            // BelmeRixAutoRequestStatus declares 0xFF, so callers can compare the result against
            // it.
            BelmeRixAutoRequestStatus reqStatus = (BelmeRixAutoRequestStatus)0xFF;
            // Each case pairs a GATT code with the ATT status of the same name after the prefix.
            switch (errCode)
            {
                case BelmeRixGattErrorCode.BLE_GATT_ERR_NONE:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_NONE;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INVALID_HANDLE:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INVALID_HANDLE;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_READ_NOT_PERMITTED:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_READ_NOT_PERMITTED;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_WRITE_NOT_PERMITTED:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_WRITE_NOT_PERMITTED;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INVALID_PDU:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INVALID_PDU;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INSUFFICIENT_AUTHENTICATION:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INSUFFICIENT_AUTHENTICATION;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_REQUEST_NOT_SUPPORTED:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_REQUEST_NOT_SUPPORTED;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INVALID_OFFSET:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INVALID_OFFSET;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INSUFFICIENT_AUTHORIZATION:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INSUFFICIENT_AUTHORIZATION;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_PREPARE_WRITE_QUEUE_FULL:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_PREPARE_WRITE_QUEUE_FULL;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_ATTRIBUTE_NOT_FOUND:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_ATTRIBUTE_NOT_FOUND;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_ATTRIBUTE_NOT_LONG:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_ATTRIBUTE_NOT_LONG;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INSUFFICIENT_ENC_KEY_SIZE:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INSUFFICIENT_ENC_KEY_SIZE;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INVALID_ATTRIBUTE_LEN:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INVALID_ATTRIBUTE_LEN;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_UNLIKELY_ERROR:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_UNLIKELY_ERROR;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INSUFFICIENT_ENCRYPTION:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INSUFFICIENT_ENCRYPTION;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_UNSUPPORTED_GROUP_TYPE:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_UNSUPPORTED_GROUP_TYPE;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_INSUFFICIENT_RESOURCE:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_INSUFFICIENT_RESOURCE;
                    break;
                // The one pair whose names differ beyond the prefix: the GATT name carries an HRS_
                // part that the status name drops.
                case BelmeRixGattErrorCode.BLE_GATT_ERR_HRS_CPT_NOT_SUPPORTED:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_CPT_NOT_SUPPORTED;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_CCD_IMPROPERLY_CONFIGURED:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_CCD_IMPROPERLY_CONFIGURED;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_PROCEDURE_ALREADY_IN_PROGRESS:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_PROCEDURE_ALREADY_IN_PROGRESS;
                    break;
                case BelmeRixGattErrorCode.BLE_GATT_ERR_OUT_OF_RANGE:
                    reqStatus = BelmeRixAutoRequestStatus.ATT_ERR_OUT_OF_RANGE;
                    break;
                // Repeats the value set before the switch, so the result is the same with or
                // without this branch.
                default:
                    reqStatus = (BelmeRixAutoRequestStatus)0xFF;
                    break;
            }
            return reqStatus;
        }

        /// <summary>
        /// Maps each GAP authentication error to the SMP-prefixed status of the same name, with
        /// AUTH_ERROR_NONE becoming SMP_NONE. There is no default branch; any code not listed keeps
        /// the 0xFF set before the switch, the same fallback the GATT mapper returns.
        /// </summary>
        public static BelmeRixAutoRequestStatus ConvertAuthErrCodeToRequestStatusCode(BelmeRixGapAuthenticationErrorCode errCode)
        {
            BelmeRixAutoRequestStatus reqStatus = (BelmeRixAutoRequestStatus)0xFF;
            switch (errCode)
            {
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_NONE:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_NONE;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_PASSKEY_ENTRY_FAILED:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_PASSKEY_ENTRY_FAILED;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_OOB_DATA_NOT_AVAILABLE:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_OOB_DATA_NOT_AVAILABLE;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_AUTHENTICATION_REQ_NOT_MET:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_AUTHENTICATION_REQ_NOT_MET;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_CONFIRM_VALUE_NOT_MATCH:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_CONFIRM_VALUE_NOT_MATCH;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_PAIRING_NOT_SUPPORTED:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_PAIRING_NOT_SUPPORTED;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_INSUFFICIENT_ENCRYPTION_KEY_SIZE:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_INSUFFICIENT_ENCRYPTION_KEY_SIZE;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_COMMAND_NOT_SUPPORTED:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_COMMAND_NOT_SUPPORTED;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_UNSPECIFIED_REASON:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_UNSPECIFIED_REASON;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_REPEATED_ATTEMTS:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_REPEATED_ATTEMTS;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_INVALID_PARAMETERS:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_INVALID_PARAMETERS;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_DHKEY_CHECK_FAILED:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_DHKEY_CHECK_FAILED;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_NUMERIC_COMPARISON_FAILED:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_NUMERIC_COMPARISON_FAILED;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_CROSS_TRANSPORT_KEY_GEN_DER_NOT_ALLOWED:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_CROSS_TRANSPORT_KEY_GEN_DER_NOT_ALLOWED;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_AUTHENTICATION_TIMEOUT:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_AUTHENTICATION_TIMEOUT;
                    break;
                case BelmeRixGapAuthenticationErrorCode.AUTH_ERROR_LINK_DISCONNECTED:
                    reqStatus = BelmeRixAutoRequestStatus.SMP_AUTH_ERROR_LINK_DISCONNECTED;
                    break;
            }
            return reqStatus;
        }

        /// <summary>
        /// Maps each HCI status to the HCI_-prefixed request status of the same name. The cases are
        /// listed alphabetically by name rather than by code value, which a switch does not depend
        /// on. Any status not listed keeps the 0xFF set before the switch, as in the other two
        /// mappers.
        /// </summary>
        public static BelmeRixAutoRequestStatus MapHciStatusToRequestStatusCode(BelmeRixHciStatusCode hciStatusCode)
        {
            BelmeRixAutoRequestStatus reqStatus = (BelmeRixAutoRequestStatus)0xFF;
            switch (hciStatusCode)
            {
                case BelmeRixHciStatusCode.ACL_CONNECTION_ALREADY_EXISTS:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_ACL_CONNECTION_ALREADY_EXISTS;
                    break;
                case BelmeRixHciStatusCode.AUTHENTICATION_FAILURE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_AUTHENTICATION_FAILURE;
                    break;
                case BelmeRixHciStatusCode.CHANNEL_CLASSIFICATION_NOT_SUPPORTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CHANNEL_CLASSIFICATION_NOT_SUPPORTED;
                    break;
                case BelmeRixHciStatusCode.COARSE_CLOCK_ADJUSTMENT_REJECTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_COARSE_CLOCK_ADJUSTMENT_REJECTED;
                    break;
                case BelmeRixHciStatusCode.COMMAND_DISALLOWED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_COMMAND_DISALLOWED;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_ACCEPT_TIMEOUT_EXCEEDED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_ACCEPT_TIMEOUT_EXCEEDED;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_FAILED_TO_BE_ESTABLISHED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_FAILED_TO_BE_ESTABLISHED;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_LIMIT_EXCEEDED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_LIMIT_EXCEEDED;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_REJECTED_DUE_TO_LIMITED_RESOURCES:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_REJECTED_DUE_TO_LIMITED_RESOURCES;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_REJECTED_DUE_TO_NO_SUITABLE_CHANNEL_FOUND:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_REJECTED_DUE_TO_NO_SUITABLE_CHANNEL_FOUND;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_REJECTED_DUE_TO_SECURITY_REASONS:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_REJECTED_DUE_TO_SECURITY_REASONS;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_REJECTED_DUE_TO_UNACCEPTABLE_BD_ADDR:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_REJECTED_DUE_TO_UNACCEPTABLE_BD_ADDR;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_TERMINATED_BY_LOCAL_HOST:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_TERMINATED_BY_LOCAL_HOST;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_TERMINATED_DUE_TO_MIC_FAILURE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_TERMINATED_DUE_TO_MIC_FAILURE;
                    break;
                case BelmeRixHciStatusCode.CONNECTION_TIMEOUT:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONNECTION_TIMEOUT;
                    break;
                case BelmeRixHciStatusCode.CONTROLLER_BUSY:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_CONTROLLER_BUSY;
                    break;
                case BelmeRixHciStatusCode.DIFFERENT_TRANSACTION_COLLISION:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_DIFFERENT_TRANSACTION_COLLISION;
                    break;
                case BelmeRixHciStatusCode.DIRECTED_ADVERTISING_TIMEOUT:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_DIRECTED_ADVERTISING_TIMEOUT;
                    break;
                case BelmeRixHciStatusCode.ENCRYPTION_MODE_NOT_ACCEPTABLE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_ENCRYPTION_MODE_NOT_ACCEPTABLE;
                    break;
                case BelmeRixHciStatusCode.EXTENDED_INQUIRY_RESPONSE_TOO_LARGE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_EXTENDED_INQUIRY_RESPONSE_TOO_LARGE;
                    break;
                case BelmeRixHciStatusCode.HARDWRE_FAILURE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_HARDWRE_FAILURE;
                    break;
                case BelmeRixHciStatusCode.HOST_BUSY_PAIRING:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_HOST_BUSY_PAIRING;
                    break;
                case BelmeRixHciStatusCode.INSTANT_PASSED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_INSTANT_PASSED;
                    break;
                case BelmeRixHciStatusCode.INSUFFICIENT_SECURITY:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_INSUFFICIENT_SECURITY;
                    break;
                case BelmeRixHciStatusCode.INVALID_HCI_COMMAND_PARAMETERS:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_INVALID_HCI_COMMAND_PARAMETERS;
                    break;
                case BelmeRixHciStatusCode.INVALID_LL_PARAMETERS:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_INVALID_LL_PARAMETERS;
                    break;
                case BelmeRixHciStatusCode.LINK_KEY_CANNOT_BE_CHANGED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_LINK_KEY_CANNOT_BE_CHANGED;
                    break;
                case BelmeRixHciStatusCode.LL_RESPONSE_TIMEOUT:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_LL_RESPONSE_TIMEOUT;
                    break;
                case BelmeRixHciStatusCode.LMP_ERROR_TRANSACTION_COLLISION:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_LMP_ERROR_TRANSACTION_COLLISION;
                    break;
                case BelmeRixHciStatusCode.LMP_PDU_NOT_ALLOWED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_LMP_PDU_NOT_ALLOWED;
                    break;
                case BelmeRixHciStatusCode.MAC_CONNECTION_FAILED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_MAC_CONNECTION_FAILED;
                    break;
                case BelmeRixHciStatusCode.MEMORY_CAPACITY_EXCEEDED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_MEMORY_CAPACITY_EXCEEDED;
                    break;
                case BelmeRixHciStatusCode.PAGE_TIMEOUT:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_PAGE_TIMEOUT;
                    break;
                case BelmeRixHciStatusCode.PAIRING_NOT_ALLOWED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_PAIRING_NOT_ALLOWED;
                    break;
                case BelmeRixHciStatusCode.PAIRING_WITH_UNIT_KEY_NOT_SUPPORTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_PAIRING_WITH_UNIT_KEY_NOT_SUPPORTED;
                    break;
                case BelmeRixHciStatusCode.PARAMETER_OUT_OF_MANDATORY_RANGE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_PARAMETER_OUT_OF_MANDATORY_RANGE;
                    break;
                case BelmeRixHciStatusCode.PIN_OR_KEY_MISSING:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_PIN_OR_KEY_MISSING;
                    break;
                case BelmeRixHciStatusCode.QoS_REJECTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_QoS_REJECTED;
                    break;
                case BelmeRixHciStatusCode.QoS_UNACCEPTABLE_PARAMETER:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_QoS_UNACCEPTABLE_PARAMETER;
                    break;
                case BelmeRixHciStatusCode.REMOTE_DEVICE_TERMINATED_CONNECTION_DUE_TO_LOW_RESOURCES:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_REMOTE_DEVICE_TERMINATED_CONNECTION_DUE_TO_LOW_RESOURCES;
                    break;
                case BelmeRixHciStatusCode.REMOTE_DEVICE_TERMINATED_CONNECTION_DUE_TO_POWER_OFF:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_REMOTE_DEVICE_TERMINATED_CONNECTION_DUE_TO_POWER_OFF;
                    break;
                case BelmeRixHciStatusCode.REMOTE_USER_TERMINATED_CONNECTION:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_REMOTE_USER_TERMINATED_CONNECTION;
                    break;
                case BelmeRixHciStatusCode.REPEATED_ATTEMPTS:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_REPEATED_ATTEMPTS;
                    break;
                case BelmeRixHciStatusCode.REQUESTED_QoS_NOT_SUPPORTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_REQUESTED_QoS_NOT_SUPPORTED;
                    break;
                case BelmeRixHciStatusCode.RESERVED_SLOT_VIOLATION:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_RESERVED_SLOT_VIOLATION;
                    break;
                case BelmeRixHciStatusCode.ROLE_CHANGE_NOT_ALLOWED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_ROLE_CHANGE_NOT_ALLOWED;
                    break;
                case BelmeRixHciStatusCode.ROLE_SWITCH_FAILED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_ROLE_SWITCH_FAILED;
                    break;
                case BelmeRixHciStatusCode.ROLE_SWITCH_PENDING:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_ROLE_SWITCH_PENDING;
                    break;
                case BelmeRixHciStatusCode.SCO_AIR_MODE_REJECTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_SCO_AIR_MODE_REJECTED;
                    break;
                case BelmeRixHciStatusCode.SCO_INTERVAL_REJECTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_SCO_INTERVAL_REJECTED;
                    break;
                case BelmeRixHciStatusCode.SCO_OFFSET_REJECTED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_SCO_OFFSET_REJECTED;
                    break;
                case BelmeRixHciStatusCode.SECURE_SIMPLE_PAIRING_NOT_SUPPORTED_BY_HOST:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_SECURE_SIMPLE_PAIRING_NOT_SUPPORTED_BY_HOST;
                    break;
                // Success has its own HCI_SUCCESS member rather than reusing ATT_ERR_NONE or
                // SMP_NONE from the other two mappers.
                case BelmeRixHciStatusCode.SUCCESS:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_SUCCESS;
                    break;
                case BelmeRixHciStatusCode.SYNCHRONOUS_CONNECTION_LIMIT_TO_A_DEVICE_EXCEEDED:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_SYNCHRONOUS_CONNECTION_LIMIT_TO_A_DEVICE_EXCEEDED;
                    break;
                case BelmeRixHciStatusCode.UNACCEPTABLE_CONNECTION_PARAMETERS:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNACCEPTABLE_CONNECTION_PARAMETERS;
                    break;
                case BelmeRixHciStatusCode.UNKNOWN_CONNECTION_IDENTIFIER:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNKNOWN_CONNECTION_IDENTIFIER;
                    break;
                case BelmeRixHciStatusCode.UNKNOWN_HCI_COMMAND:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNKNOWN_HCI_COMMAND;
                    break;
                case BelmeRixHciStatusCode.UNKNOWN_LMP_PDU:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNKNOWN_LMP_PDU;
                    break;
                case BelmeRixHciStatusCode.UNSPECIFIED_ERROR:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNSPECIFIED_ERROR;
                    break;
                case BelmeRixHciStatusCode.UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE;
                    break;
                case BelmeRixHciStatusCode.UNSUPPORTED_LL_PARAMETER_VALUE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNSUPPORTED_LL_PARAMETER_VALUE;
                    break;
                case BelmeRixHciStatusCode.UNSUPPORTED_REMOTE_FEATURE:
                    reqStatus = BelmeRixAutoRequestStatus.HCI_UNSUPPORTED_REMOTE_FEATURE;
                    break;
            }
            return reqStatus;
        }

        /// <summary>
        /// Traced: 27 octets give (27 + 14) * 8 = 328, 251 give (251 + 14) * 8 = 2120, and 0 gives
        /// 112. The sum is computed as int and then cast, so in the default unchecked context any
        /// input above 8177 wraps: 8178 gives 65536, which becomes 0.
        /// </summary>
        public static ushort ConvertOctetToTime(ushort octets)
        {
            return (ushort)((octets + 14) * 8);
        }

        /// <summary>
        /// The cast keeps only the low 8 bits: 0x0005 gives 5 and 0x0105 also gives 5, so handles
        /// that differ only in the upper byte map to the same device handle.
        /// </summary>
        public static byte GetDeviceHandleFromConnectionHandle(UInt16 connectionHandle)
        {
            return (byte)connectionHandle;
        }
    }
}
