/*
 * Models the command CMD_DISCOVER_ALL_CHARACTERISTICS of the GATT group, tagged with code FE03, as
 * a connection handle followed by a start handle and an end handle. It can be built from values
 * and written out with GetBytes. It can also be read back from a buffer with the static Create,
 * which consumes the three words in the same order GetBytes emits them. Keeping the two orders
 * identical is what lets a command round-trip through bytes.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("FE03", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdDiscoverAllCharacteristics : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_startHandle;
        private BelmeRixWord m_endHandle;

        public BelmeRixCmdDiscoverAllCharacteristics(
                BelmeRixWord connectionHandle,
                BelmeRixWord startHandle,
                BelmeRixWord endHandle
            )
            : base("CMD_DISCOVER_ALL_CHARACTERISTICS", "GATT")
        {
            m_connectionHandle = connectionHandle;
            m_startHandle = startHandle;
            m_endHandle = endHandle;
        }

        /// <summary>
        /// Lets Create make an empty instance and then assign the fields directly as out targets.
        /// </summary>
        private BelmeRixCmdDiscoverAllCharacteristics()
            : base("CMD_DISCOVER_ALL_CHARACTERISTICS", "GATT")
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
                out BelmeRixCmdDiscoverAllCharacteristics obj
            )
        {
            bool fRetval = false;

            obj = null;
            // Parses the three words one after another from index, which each call advances. A
            // failure at any step ends parsing with false, and index keeps whatever position the
            // failed step left it at.
            try
            {
                obj = new BelmeRixCmdDiscoverAllCharacteristics();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    // The finally block still runs after this return and clears obj.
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
                // Exceptions thrown while parsing are reported only as a false result.
                fRetval = false;
            }
            finally
            {
                // Ensures a partly filled object is never handed back: false always comes with obj
                // set to null.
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
            // Builds the output by appending connection handle, start handle and end handle in
            // turn through the shared index, the same order Create expects.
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
