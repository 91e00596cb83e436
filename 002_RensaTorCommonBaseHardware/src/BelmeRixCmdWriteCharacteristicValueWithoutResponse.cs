/*
 * Models the command CMD_CHARACTERISTIC_VALUE_WRITE_WITHOUT_RESPONSE of the GATT group, tagged
 * with code FE0A. Its payload is a connection handle, an attribute handle, and a value held as
 * BelmeRixData<UInt16>. GetBytes writes the two handles and then the value's bytes. The static
 * Create reads them back in that same order. Since the value comes last, everything after the two
 * handles is interpreted by the value's own parser and serializer rather than by this class.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE0A", "1.0")]
    public class BelmeRixCmdWriteCharacteristicValueWithoutResponse : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_attributeHandle;
        /// <summary>
        /// Holds the payload being written. Its byte form comes entirely from
        /// BelmeRixData&lt;UInt16&gt;.GetBytes and Create; this class adds no size limit or check
        /// of its own.
        /// </summary>
        private BelmeRixData<UInt16> m_value;

        public BelmeRixCmdWriteCharacteristicValueWithoutResponse(
                BelmeRixWord connectionHandle,
                BelmeRixWord attributeHandle,
                BelmeRixData<UInt16> value
            )
            : base("CMD_CHARACTERISTIC_VALUE_WRITE_WITHOUT_RESPONSE","GATT")
        {
            m_connectionHandle = connectionHandle;
            m_attributeHandle = attributeHandle;
            m_value = value;
        }

        /// <summary>
        /// Used by Create to make an empty object whose fields are then assigned through out
        /// parameters.
        /// </summary>
        private BelmeRixCmdWriteCharacteristicValueWithoutResponse()
            : base("CMD_CHARACTERISTIC_VALUE_WRITE_WITHOUT_RESPONSE", "GATT")
        {
        }
        
        public BelmeRixWord ConnectionHandle
        {
            get
            {
                return m_connectionHandle;
            }
        }

        public BelmeRixWord AttributeHandle
        {
            get
            {
                return m_attributeHandle;
            }
        }

        public BelmeRixData<UInt16> Value
        {
            get
            {
                return m_value;
            }
        }

        /// <summary>
        /// Reads the two handles and then the value; the value is parsed by BelmeRixData&lt;UInt16&gt;
        /// and takes whatever bytes that call consumes.
        /// </summary>
        public static bool Create(
                byte[] data,
                ref int index,
                out BelmeRixCmdWriteCharacteristicValueWithoutResponse obj
            )
        {
            bool fRetval = false;

            obj = null;
            try
            {
                obj = new BelmeRixCmdWriteCharacteristicValueWithoutResponse();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    // A failed handle read returns here, and finally clears obj; index is not
                    // rewound.
                    return fRetval;
                }
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_attributeHandle
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                fRetval = BelmeRixData<UInt16>.Create(
                        data,
                        ref index,
                        out obj.m_value
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                fRetval = true;
            }
            catch( Exception ex )
            {
                // Any exception from the handle or value parsers becomes a false result.
                fRetval = false;
            }
            finally
            {
                // False always comes with a null obj, so callers never receive a command without
                // its value.
                if( !fRetval )
                {
                    obj = null;
                }
                else
                {
                }
            }
            return fRetval;
        }

        public override void GetBytes( out Byte[] bytes )
        {
            int index = 0;
            // Output starts empty and is grown by each append at the shared index.
            bytes = new byte[ 0 ];
            byte[] tmp = null;
            m_connectionHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_attributeHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            // The value goes last, after both handles, matching the read order in Create, so its
            // encoded size only affects the total length, not where the handles sit.
            m_value.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
        }
    }
}
