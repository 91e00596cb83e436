/*
 * Defines byte-backed enumerations for values reported over Bluetooth LE: advertising event types,
 * authentication error codes, GATT error codes and HCI status codes. Because each underlying type
 * is byte, a raw status byte can be cast straight to the enum. A byte with no matching member
 * still converts, giving an unnamed value whose ToString is its decimal number. An enum field that
 * is never assigned holds zero, which here is always a real member. Only the advertising event
 * type carries Description attributes, giving display text to its first five members.
 */
using System.ComponentModel;

namespace RensaTor.Common.Base
{
    /// <summary>
    /// GAP Event type
    /// </summary>
    public enum BelmeRixAdvEventType : byte
    {
        /// <summary>
        /// Connectable Undirected Advertising event
        /// </summary>
        [Description("Connectable undirected")]
        CONNECTABLE_UNDIRECTED_ADVERTISING = 0,

        /// <summary>
        /// Connectable Directed Advertising event
        /// </summary>
        [Description("Connectable directed")]
        CONNECTABLE_DIRECTED_ADVERTISING = 1,

        /// <summary>
        /// Scannable Undirected Advertising event
        /// </summary>
        [Description("Scannable undirected")]
        SCANNABLE_UNDIRECTED_ADVERTISING = 2,

        /// <summary>
        /// Non Connectable Undirected Advertising event
        /// </summary>
        [Description("Non-connectable undirected")]
        NON_CONNECTABLE_UNDIRECTED_ADVERTISING = 3,

        /// <summary>
        /// Reponse to the Scan request
        /// </summary>
        [Description("Scan response")]
        SCAN_RESPONSE = 4,
        /// <summary>
        /// Marks an event type outside the five defined ones and has no Description attribute. An
        /// unassigned field of this type defaults to 0, CONNECTABLE_UNDIRECTED_ADVERTISING, not to
        /// UNKNOWN. Bytes 5 to 0xfe have no name at all.
        /// </summary>
        UNKNOWN = 0xff,
    }

    /// <summary>
    /// Values run 0x00 to 0x0D without gaps, then jump to 0x15 and 0x18. A byte such as 0x0E casts
    /// to an unnamed value whose ToString is "14".
    /// </summary>
    public enum BelmeRixGapAuthenticationErrorCode : byte
    {
        /// <summary>
        /// Zero means no error, which is also the value of any unassigned field of this type.
        /// </summary>
        AUTH_ERROR_NONE                                 = 0x00,
        AUTH_ERROR_PASSKEY_ENTRY_FAILED	                = 0x01,
        AUTH_ERROR_OOB_DATA_NOT_AVAILABLE               = 0x02,
        AUTH_ERROR_AUTHENTICATION_REQ_NOT_MET	        = 0x03,
        AUTH_ERROR_CONFIRM_VALUE_NOT_MATCH	            = 0x04,
        AUTH_ERROR_PAIRING_NOT_SUPPORTED	            = 0x05,
        AUTH_ERROR_INSUFFICIENT_ENCRYPTION_KEY_SIZE	    = 0x06,
        AUTH_ERROR_COMMAND_NOT_SUPPORTED	            = 0x07,
        AUTH_ERROR_UNSPECIFIED_REASON	                = 0x08,
        AUTH_ERROR_REPEATED_ATTEMTS	                    = 0x09,
        AUTH_ERROR_INVALID_PARAMETERS	                = 0x0A,
        AUTH_ERROR_DHKEY_CHECK_FAILED	                = 0x0B,
        AUTH_ERROR_NUMERIC_COMPARISON_FAILED	        = 0x0C,
        AUTH_ERROR_CROSS_TRANSPORT_KEY_GEN_DER_NOT_ALLOWED	        = 0x0D,
        /// <summary>
        /// The numbering skips 0x0E to 0x14 before this member and 0x16 to 0x17 after it.
        /// </summary>
        AUTH_ERROR_AUTHENTICATION_TIMEOUT	            = 0x15,
        /// <summary>
        /// The last and highest value; anything above 0x18 casts to an unnamed value.
        /// </summary>
        AUTH_ERROR_LINK_DISCONNECTED                    = 0x18
    }
    /// <summary>
    /// Codes 0x01 to 0x11 run contiguously, 0x80 stands alone, and 0xFD to 0xFF fill the top of the
    /// byte range. For example, casting 0x12 yields an unnamed value printed as "18".
    /// </summary>
    public enum BelmeRixGattErrorCode : byte
    {
        /// <summary>
        /// Zero is the no-error value and the default for an unassigned field; the blank line
        /// separates it from the error codes.
        /// </summary>
        BLE_GATT_ERR_NONE                                       = 0x00,

        BLE_GATT_ERR_INVALID_HANDLE                             = 0x01,
        BLE_GATT_ERR_READ_NOT_PERMITTED                         = 0x02,
        BLE_GATT_ERR_WRITE_NOT_PERMITTED                        = 0x03,
        BLE_GATT_ERR_INVALID_PDU                                = 0x04,
        BLE_GATT_ERR_INSUFFICIENT_AUTHENTICATION                = 0x05,
        BLE_GATT_ERR_REQUEST_NOT_SUPPORTED                      = 0x06,
        BLE_GATT_ERR_INVALID_OFFSET                             = 0x07,
        BLE_GATT_ERR_INSUFFICIENT_AUTHORIZATION                 = 0x08,
        BLE_GATT_ERR_PREPARE_WRITE_QUEUE_FULL                   = 0x09,
        BLE_GATT_ERR_ATTRIBUTE_NOT_FOUND                        = 0x0A,
        BLE_GATT_ERR_ATTRIBUTE_NOT_LONG                         = 0x0B,
        BLE_GATT_ERR_INSUFFICIENT_ENC_KEY_SIZE                  = 0x0C,
        BLE_GATT_ERR_INVALID_ATTRIBUTE_LEN                      = 0x0D,
        BLE_GATT_ERR_UNLIKELY_ERROR                             = 0x0E,
        BLE_GATT_ERR_INSUFFICIENT_ENCRYPTION                    = 0x0F,
        BLE_GATT_ERR_UNSUPPORTED_GROUP_TYPE                     = 0x10,
        BLE_GATT_ERR_INSUFFICIENT_RESOURCE                      = 0x11,
        /// <summary>
        /// The only member between 0x12 and 0xFC.
        /// </summary>
        BLE_GATT_ERR_HRS_CPT_NOT_SUPPORTED                      = 0x80,

        BLE_GATT_ERR_CCD_IMPROPERLY_CONFIGURED                  = 0xFD,
        BLE_GATT_ERR_PROCEDURE_ALREADY_IN_PROGRESS              = 0xFE,
        /// <summary>
        /// 0xFF is the highest value a byte-backed enum can hold, so no further code can follow it.
        /// </summary>
        BLE_GATT_ERR_OUT_OF_RANGE                               = 0xFF,
    }

    /// <summary>
    /// Bluetooth HCI error codes, 0x00 for success; the gaps at 0x2B, 0x31 and 0x33 are reserved
    /// codes.
    /// </summary>
    public enum BelmeRixHciStatusCode : byte
    {
        /// <summary>
        /// Zero is the only success code and every other member names a failure reason. A status
        /// field never assigned therefore reads as SUCCESS.
        /// </summary>
        SUCCESS                                                  = 0x00,
        UNKNOWN_HCI_COMMAND                                      = 0x01,
        UNKNOWN_CONNECTION_IDENTIFIER                            = 0x02,
        HARDWRE_FAILURE                                          = 0x03,
        PAGE_TIMEOUT                                             = 0x04,
        AUTHENTICATION_FAILURE                                   = 0x05,
        PIN_OR_KEY_MISSING                                       = 0x06,
        MEMORY_CAPACITY_EXCEEDED                                 = 0x07,
        CONNECTION_TIMEOUT                                       = 0x08,
        CONNECTION_LIMIT_EXCEEDED                                = 0x09,
        SYNCHRONOUS_CONNECTION_LIMIT_TO_A_DEVICE_EXCEEDED        = 0x0A,
        ACL_CONNECTION_ALREADY_EXISTS                            = 0x0B,
        COMMAND_DISALLOWED                                       = 0x0C,
        CONNECTION_REJECTED_DUE_TO_LIMITED_RESOURCES             = 0x0D,
        CONNECTION_REJECTED_DUE_TO_SECURITY_REASONS              = 0x0E,
        CONNECTION_REJECTED_DUE_TO_UNACCEPTABLE_BD_ADDR          = 0x0F,
        CONNECTION_ACCEPT_TIMEOUT_EXCEEDED                       = 0x10,
        UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE                   = 0x11,
        INVALID_HCI_COMMAND_PARAMETERS                           = 0x12,
        REMOTE_USER_TERMINATED_CONNECTION                        = 0x13,
        REMOTE_DEVICE_TERMINATED_CONNECTION_DUE_TO_LOW_RESOURCES = 0x14,
        REMOTE_DEVICE_TERMINATED_CONNECTION_DUE_TO_POWER_OFF     = 0x15,
        CONNECTION_TERMINATED_BY_LOCAL_HOST                      = 0x16,
        REPEATED_ATTEMPTS                                        = 0x17,
        PAIRING_NOT_ALLOWED                                      = 0x18,
        UNKNOWN_LMP_PDU                                          = 0x19,
        UNSUPPORTED_REMOTE_FEATURE                               = 0x1A,
        SCO_OFFSET_REJECTED                                      = 0x1B,
        SCO_INTERVAL_REJECTED                                    = 0x1C,
        SCO_AIR_MODE_REJECTED                                    = 0x1D,
        INVALID_LL_PARAMETERS                                    = 0x1E,
        UNSPECIFIED_ERROR                                        = 0x1F,
        UNSUPPORTED_LL_PARAMETER_VALUE                           = 0x20,
        ROLE_CHANGE_NOT_ALLOWED                                  = 0x21,
        LL_RESPONSE_TIMEOUT                                      = 0x22,
        LMP_ERROR_TRANSACTION_COLLISION                          = 0x23,
        LMP_PDU_NOT_ALLOWED                                      = 0x24,
        ENCRYPTION_MODE_NOT_ACCEPTABLE                           = 0x25,
        LINK_KEY_CANNOT_BE_CHANGED                               = 0x26,
        REQUESTED_QoS_NOT_SUPPORTED                              = 0x27,
        INSTANT_PASSED                                           = 0x28,
        PAIRING_WITH_UNIT_KEY_NOT_SUPPORTED                      = 0x29,
        DIFFERENT_TRANSACTION_COLLISION                          = 0x2A,
        QoS_UNACCEPTABLE_PARAMETER                               = 0x2C,
        QoS_REJECTED                                             = 0x2D,
        CHANNEL_CLASSIFICATION_NOT_SUPPORTED                     = 0x2E,
        INSUFFICIENT_SECURITY                                    = 0x2F,
        PARAMETER_OUT_OF_MANDATORY_RANGE                         = 0x30,
        ROLE_SWITCH_PENDING                                      = 0x32,
        RESERVED_SLOT_VIOLATION                                  = 0x34,
        ROLE_SWITCH_FAILED                                       = 0x35,
        EXTENDED_INQUIRY_RESPONSE_TOO_LARGE                      = 0x36,
        SECURE_SIMPLE_PAIRING_NOT_SUPPORTED_BY_HOST              = 0x37,
        HOST_BUSY_PAIRING                                        = 0x38,
        CONNECTION_REJECTED_DUE_TO_NO_SUITABLE_CHANNEL_FOUND     = 0x39,
        CONTROLLER_BUSY                                          = 0x3A,
        UNACCEPTABLE_CONNECTION_PARAMETERS                       = 0x3B,
        DIRECTED_ADVERTISING_TIMEOUT                             = 0x3C,
        CONNECTION_TERMINATED_DUE_TO_MIC_FAILURE                 = 0x3D,
        CONNECTION_FAILED_TO_BE_ESTABLISHED                      = 0x3E,
        MAC_CONNECTION_FAILED                                    = 0x3F,
        /// <summary>
        /// The highest defined code. Bytes 0x41 to 0xFF cast to unnamed values, so a switch over
        /// this enum falls to its default branch for them.
        /// </summary>
        COARSE_CLOCK_ADJUSTMENT_REJECTED                         = 0x40,
    }
}
