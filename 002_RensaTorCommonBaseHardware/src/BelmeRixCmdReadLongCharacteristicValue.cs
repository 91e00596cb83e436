/*
 * Models the command passed to the base as CMD_READ_LONG_CHARACTERISTIC_VALUES in the GATT group,
 * tagged with code FE08. Its payload is a connection handle, an attribute handle and an offset,
 * all three as word values. GetBytes writes them in that order, and the static Create reads them
 * back in the same order. The offset is carried as a plain word like the handles, so this class
 * itself places no limit on its value.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE08", "1.0")]
    public class BelmeRixCmdReadLongCharacteristicValue : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_attributeHandle;
        private BelmeRixWord m_offset;

        public BelmeRixCmdReadLongCharacteristicValue(
                BelmeRixWord connectionHandle,
                BelmeRixWord attributeHandle,
                BelmeRixWord offset
            )
            : base("CMD_READ_LONG_CHARACTERISTIC_VALUES","GATT")
        {
            m_connectionHandle = connectionHandle;
            m_attributeHandle = attributeHandle;
            m_offset = offset;
        }

        /// <summary>
        /// Lets Create construct an empty object and fill its fields through out arguments.
        /// </summary>
        private BelmeRixCmdReadLongCharacteristicValue()
            : base("CMD_READ_LONG_CHARACTERISTIC_VALUES", "GATT")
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

        public BelmeRixWord Offset
        {
            get
            {
                return m_offset;
            }
        }

        public static bool Create(
                byte[] data,
                ref int index,
                out BelmeRixCmdReadLongCharacteristicValue obj
            )
        {
            bool fRetval = false;

            obj = null;
            // Parses the three words in sequence from index, each read moving it forward. Any
            // failed step returns false with index left wherever that step put it.
            try
            {
                obj = new BelmeRixCmdReadLongCharacteristicValue();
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
                    return fRetval;
                }
                // The offset is read last, after both handles, matching its position in GetBytes.
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_offset
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                fRetval = true;
            }
            catch( Exception ex )
            {
                // Parse exceptions are swallowed into a false return.
                fRetval = false;
            }
            finally
            {
                // A false result never comes with a non-null obj, including after the early
                // returns above.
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
            // Builds the bytes by appending connection handle, attribute handle and offset in turn
            // through the shared index.
            bytes = new byte[ 0 ];
            byte[] tmp = null;
            m_connectionHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_attributeHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_offset.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
        }
    }
}
