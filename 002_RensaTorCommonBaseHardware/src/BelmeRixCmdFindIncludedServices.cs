/*
 * Models the command CMD_FIND_INCLUDED_SERVICES of the GATT group, tagged with code FE02, as a
 * connection handle plus a start and end handle. The public constructor and GetBytes handle the
 * outgoing direction. The static Create handles the incoming one, reading the three words from a
 * buffer at a caller-supplied index. Both directions must agree on the connection, start, end
 * order for the bytes to round-trip.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE02", "1.0")]
    public class BelmeRixCmdFindIncludedServices : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_startHandle;
        private BelmeRixWord m_endHandle;

        public BelmeRixCmdFindIncludedServices(
                BelmeRixWord connectionHandle,
                BelmeRixWord startHandle,
                BelmeRixWord endHandle
            )
            : base("CMD_FIND_INCLUDED_SERVICES", "GATT")
        {
            m_connectionHandle = connectionHandle;
            m_startHandle = startHandle;
            m_endHandle = endHandle;
        }

        /// <summary>
        /// Exists so Create can allocate an empty instance and then write its fields via out
        /// arguments.
        /// </summary>
        private BelmeRixCmdFindIncludedServices()
            : base("CMD_FIND_INCLUDED_SERVICES", "GATT")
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
                out BelmeRixCmdFindIncludedServices obj
            )
        {
            bool fRetval = false;

            obj = null;
            // Each BelmeRixWord.Create call reads from index and moves it forward, so the three
            // reads pick up consecutive pieces of data. The first failure stops the read with
            // false. Index is left where that step put it, not reset.
            try
            {
                obj = new BelmeRixCmdFindIncludedServices();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    // Because finally runs after this return, obj is cleared before the caller
                    // sees it.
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
                // A thrown exception is caught here and reported only as false.
                fRetval = false;
            }
            finally
            {
                // False always leaves obj null, whether parsing failed by result or by exception.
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
            // Appends the connection handle, then the start and end handles, through one shared
            // index, giving the same layout Create reads.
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
