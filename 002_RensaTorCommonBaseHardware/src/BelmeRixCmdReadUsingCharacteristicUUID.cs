/*
 * Models the command CMD_READ_USING_CHARACTERISTIC_UUID of the GATT group, tagged with code FE07.
 * Its payload is a connection handle, a characteristic UUID, and a start and end handle. It can be
 * built from values and serialized with GetBytes, or parsed back with the static Create. Both
 * follow the same connection, UUID, start, end order. Because the UUID is parsed by
 * BelmeRixUUID.Create, the two range handles start wherever that call leaves index.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE07", "1.0")]
    public class BelmeRixCmdReadUsingCharacteristicUUID : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixUUID m_characteristicUUID;
        private BelmeRixWord m_startHandle;
        private BelmeRixWord m_endHandle;

        public BelmeRixCmdReadUsingCharacteristicUUID(
                BelmeRixWord connectionHandle,
                BelmeRixUUID characteristicUUID,
                BelmeRixWord startHandle,
                BelmeRixWord endHandle
            )
            : base("CMD_READ_USING_CHARACTERISTIC_UUID","GATT")
        {
            m_connectionHandle = connectionHandle;
            m_characteristicUUID = characteristicUUID;
            m_startHandle = startHandle;
            m_endHandle = endHandle;
        }

        /// <summary>
        /// Gives Create an empty instance to fill field by field as out targets.
        /// </summary>
        private BelmeRixCmdReadUsingCharacteristicUUID()
            : base("CMD_READ_USING_CHARACTERISTIC_UUID", "GATT")
        {
        }
        
        public BelmeRixWord ConnectionHandle
        {
            get
            {
                return m_connectionHandle;
            }
        }

        public BelmeRixUUID CharacteristicUUID
        {
            get
            {
                return m_characteristicUUID;
            }
        }

        public BelmeRixWord StartHandle
        {
            get
            {
                return m_startHandle;
            }
        }

        public BelmeRixWord EndHandle
        {
            get
            {
                return m_endHandle;
            }
        }

        public static bool Create(
                byte[] data,
                ref int index,
                out BelmeRixCmdReadUsingCharacteristicUUID obj
            )
        {
            bool fRetval = false;

            obj = null;
            // Parses the four fields in order, each call moving index along. On the first failure
            // it returns false, leaves index wherever parsing stopped, and drops the partly built
            // object in finally.
            try
            {
                obj = new BelmeRixCmdReadUsingCharacteristicUUID();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                // The range handles are read from wherever this UUID parse leaves index, so the
                // buffer must contain a UUID that BelmeRixUUID.Create accepts before the handles
                // can be reached.
                fRetval = BelmeRixUUID.Create(
                        data,
                        ref index,
                        out obj.m_characteristicUUID
                    );
                if( !fRetval )
                {
                    // Failing on the UUID skips both range handles; finally still nulls obj on
                    // this return.
                    return fRetval;
                }
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_startHandle
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_endHandle
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                fRetval = true;
            }
            catch( Exception ex )
            {
                // Exceptions thrown by any field parser are converted into a false return.
                fRetval = false;
            }
            finally
            {
                // Guarantees that a false result always comes with obj set to null.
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
            // The output grows from empty as each field is appended at the running index.
            bytes = new byte[ 0 ];
            byte[] tmp = null;
            m_connectionHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            // Writes the UUID between the connection handle and the start handle, the same
            // position Create reads it from.
            m_characteristicUUID.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_startHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_endHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
        }
    }
}
