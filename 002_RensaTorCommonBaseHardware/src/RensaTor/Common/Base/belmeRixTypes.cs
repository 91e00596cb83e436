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
        /// Value used when no other member matches; it is outside the 0 to 4 advertising range.
        /// </summary>
        UNKNOWN = 0xff,
    }

    /// <summary>
    /// Pairing failure reasons as one-byte codes. 0x15 and 0x18 are values the platform adds beyond
    /// the 0x01 to 0x0D range.
    /// </summary>
    public enum BelmeRixGapAuthenticationErrorCode : byte
    {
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
        AUTH_ERROR_AUTHENTICATION_TIMEOUT	            = 0x15,
        AUTH_ERROR_LINK_DISCONNECTED                    = 0x18
    }
    /// <summary>
    /// Attribute protocol error codes. 0x01 to 0x11 are the standard ATT errors, 0x80 is an
    /// application-range code, and 0xFD to 0xFF sit in the common-profile range.
    /// </summary>
    public enum BelmeRixGattErrorCode : byte
    {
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
        BLE_GATT_ERR_HRS_CPT_NOT_SUPPORTED                      = 0x80,

        BLE_GATT_ERR_CCD_IMPROPERLY_CONFIGURED                  = 0xFD,
        BLE_GATT_ERR_PROCEDURE_ALREADY_IN_PROGRESS              = 0xFE,
        BLE_GATT_ERR_OUT_OF_RANGE                               = 0xFF,
    }

}
