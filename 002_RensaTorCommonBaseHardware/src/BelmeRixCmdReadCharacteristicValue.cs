/*
 * Models the command CMD_READ_CHARACTERISTIC_VALUE of the GATT group, tagged with code FE06, as
 * just two words: a connection handle and an attribute handle. GetBytes writes them in that order.
 * The static Create reads them back in the same order from a buffer position that it advances. Any
 * reordering must be done in both methods together.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE06", "1.0")]
    public class BelmeRixCmdReadCharacteristicValue : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_attributeHandle;

        public BelmeRixCmdReadCharacteristicValue(
                BelmeRixWord connectionHandle,
                BelmeRixWord attributeHandle
            )
            : base("CMD_READ_CHARACTERISTIC_VALUE","GATT")
        {
            m_connectionHandle = connectionHandle;
            m_attributeHandle = attributeHandle;
        }

        /// <summary>
        /// Used by Create to get an empty object whose fields it then fills as out targets.
        /// </summary>
        private BelmeRixCmdReadCharacteristicValue()
            : base("CMD_READ_CHARACTERISTIC_VALUE", "GATT")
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

        public static bool Create(
                byte[] data,
                ref int index,
                out BelmeRixCmdReadCharacteristicValue obj
            )
        {
            bool fRetval = false;

            obj = null;
            // Reads the connection handle and then the attribute handle, advancing index each
            // time, and stops with false at the first failure without rewinding index.
            try
            {
                obj = new BelmeRixCmdReadCharacteristicValue();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_attributeHandle
                    );
                if( !fRetval )
                {
                    // Leaving via this return still runs finally, which sets obj to null.
                    return fRetval;
                }
                fRetval = true;
            }
            catch( Exception ex )
            {
                // Exceptions from the word parser end in a false result rather than escaping.
                fRetval = false;
            }
            finally
            {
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
            // Two appends through the shared index produce connection handle followed by attribute
            // handle.
            bytes = new byte[ 0 ];
            byte[] tmp = null;
            m_connectionHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_attributeHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
        }
    }
}
