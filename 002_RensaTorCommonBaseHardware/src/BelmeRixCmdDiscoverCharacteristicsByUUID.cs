/*
 * Models the command CMD_DISCOVER_CHARACTERISTICS_BY_UUID of the GATT group, tagged with code
 * FE04. Its payload is a connection handle, then a characteristic UUID, then a start and an end
 * handle. It can be constructed from values and serialized with GetBytes, or parsed back with the
 * static Create. Both use the same four-field order. Unlike the handle-only discovery commands,
 * the UUID sits between the connection handle and the range handles, so the range cannot be found
 * at a fixed position without first parsing the UUID.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE04", "1.0")]
    public class BelmeRixCmdDiscoverCharacteristicsByUUID : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixUUID m_characteristicUUID;
        private BelmeRixWord m_startHandle;
        private BelmeRixWord m_endHandle;

        public BelmeRixCmdDiscoverCharacteristicsByUUID(
                BelmeRixWord connectionHandle,
                BelmeRixUUID characteristicUUID,
                BelmeRixWord startHandle,
                BelmeRixWord endHandle
            )
            : base("CMD_DISCOVER_CHARACTERISTICS_BY_UUID","GATT")
        {
            m_connectionHandle = connectionHandle;
            m_characteristicUUID = characteristicUUID;
            m_startHandle = startHandle;
            m_endHandle = endHandle;
        }

        /// <summary>
        /// Reserved for Create, which fills each field afterwards through out parameters.
        /// </summary>
        private BelmeRixCmdDiscoverCharacteristicsByUUID()
            : base("CMD_DISCOVER_CHARACTERISTICS_BY_UUID", "GATT")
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


        /// <summary>
        /// Reads connection handle, UUID, start and end handle; the UUID's byte length is whatever
        /// BelmeRixUUID.Create consumes, so every later field's offset depends on it.
        /// </summary>
        public static bool Create(
                byte[] data,
                ref int index,
                out BelmeRixCmdDiscoverCharacteristicsByUUID obj
            )
        {
            bool fRetval = false;

            obj = null;
            try
            {
                // Fields are filled in place on this instance as parsing goes. A later failure
                // discards the whole object in finally rather than returning the fields parsed so
                // far.
                obj = new BelmeRixCmdDiscoverCharacteristicsByUUID();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                fRetval = BelmeRixUUID.Create(
                        data,
                        ref index,
                        out obj.m_characteristicUUID
                    );
                if( !fRetval )
                {
                    // A UUID that fails to parse stops the read before either range handle is
                    // attempted; finally then nulls obj.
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
                // Exceptions from any of the parsers become a false return and never propagate.
                fRetval = false;
            }
            finally
            {
                // Every false result leaves obj null, including early returns from inside try.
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
            // The buffer starts empty and grows with each appended field; index tracks the write
            // position across the four calls.
            bytes = new byte[ 0 ];
            byte[] tmp = null;
            m_connectionHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            // The UUID is written second, between the connection handle and the start handle,
            // mirroring the read order in Create.
            m_characteristicUUID.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_startHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_endHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
        }
    }
}
