/*
 * Models the command CMD_DISCOVER_ALL_CHARACTERISTIC_DESCRIPTORS of the GATT group, tagged with
 * dongle command code FE05, as three word values: a connection handle, a start handle and an end
 * handle. Senders build it with the public constructor and serialize it with GetBytes. Receivers
 * rebuild it with the static Create, which reads the same three words in the same order from a
 * byte buffer. Any change to the field order must be made in both directions, or bytes written by
 * one side no longer parse on the other.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("FE05", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdDiscoverAllCharacteristicDescriptors : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_startHandle;
        private BelmeRixWord m_endHandle;

        public BelmeRixCmdDiscoverAllCharacteristicDescriptors(
                BelmeRixWord connectionHandle,
                BelmeRixWord startHandle,
                BelmeRixWord endHandle
            )
            : base("CMD_DISCOVER_ALL_CHARACTERISTIC_DESCRIPTORS", "GATT")
        {
            m_connectionHandle = connectionHandle;
            m_startHandle = startHandle;
            m_endHandle = endHandle;
        }

        /// <summary>
        /// Only Create uses this constructor; it then fills the fields through out arguments, which
        /// need the fields themselves rather than the read-only properties.
        /// </summary>
        private BelmeRixCmdDiscoverAllCharacteristicDescriptors()
            : base("CMD_DISCOVER_ALL_CHARACTERISTIC_DESCRIPTORS", "GATT")
        {
        }
        
        public BelmeRixWord ConnectionHandle
        {
            get
            {
                return m_connectionHandle;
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
                out BelmeRixCmdDiscoverAllCharacteristicDescriptors obj
            )
        {
            bool fRetval = false;

            obj = null;
            // Reads the connection, start and end handle in that order, each call moving index
            // past what it consumed, and stops at the first failure. Nothing restores index on
            // failure, so a caller that wants to retry from the old position must keep its own
            // copy.
            try
            {
                obj = new BelmeRixCmdDiscoverAllCharacteristicDescriptors();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    // Returning from inside try still runs the finally block, which sets obj to
                    // null because fRetval is false.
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
                // Any exception from the word parsers is turned into a false return instead of
                // reaching the caller.
                fRetval = false;
            }
            finally
            {
                // On every false return obj ends up null, so callers only need to check the bool.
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
            // Starts empty; each ArrayResizeAndCopy call grows bytes and writes the next piece at
            // the shared index, so the output is the three words back to back in the order Create
            // reads them.
            bytes = new byte[ 0 ];
            byte[] tmp = null;
            m_connectionHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_startHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_endHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
        }
    }
}
