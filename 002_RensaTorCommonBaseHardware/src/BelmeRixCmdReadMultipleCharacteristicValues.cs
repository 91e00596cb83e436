/*
 * Models the command CMD_READ_MULTIPLE_CHARACTERISTIC_VALUES of the GATT group, tagged with code
 * FE09. Its payload is a connection handle, a count word, and a list of attribute handles. Each
 * list entry is a nested BelmeRixReadMultipleCharacteristicValuesInfo that parses and serializes
 * its own single word. GetBytes writes the two words and then every entry in list order. The
 * static Create reads the two words and then keeps reading entries until an entry fails to parse,
 * so the list length comes from the data rather than from the count word.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Collections.Generic;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE09", "1.0")]
    public class BelmeRixCmdReadMultipleCharacteristicValues : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// Held and written as given. Neither the constructor nor GetBytes compares it with the
        /// size of m_attributeHandles, so keeping the two in agreement is up to whoever supplies
        /// them.
        /// </summary>
        private BelmeRixWord m_attributeHandleCount;
        private List<BelmeRixReadMultipleCharacteristicValuesInfo> m_attributeHandles;

        public BelmeRixCmdReadMultipleCharacteristicValues(
                BelmeRixWord connectionHandle,
                BelmeRixWord attributeHandleCount,
                List<BelmeRixReadMultipleCharacteristicValuesInfo> attributeHandles
            )
            : base("CMD_READ_MULTIPLE_CHARACTERISTIC_VALUES","GATT")
        {
            m_connectionHandle = connectionHandle;
            m_attributeHandleCount = attributeHandleCount;
            // Stores the caller's list itself, so later changes the caller makes to that list show
            // up in GetBytes.
            m_attributeHandles = attributeHandles;
        }

        /// <summary>
        /// Used only by Create, which assigns the fields directly, including a fresh list for the
        /// entries.
        /// </summary>
        private BelmeRixCmdReadMultipleCharacteristicValues()
            : base("CMD_READ_MULTIPLE_CHARACTERISTIC_VALUES", "GATT")
        {
        }
        
        public BelmeRixWord ConnectionHandle
        {
            get
            {
                return m_connectionHandle;
            }
        }

        public BelmeRixWord AttributeHandleCount
        {
            get
            {
                return m_attributeHandleCount;
            }
        }

        /// <summary>
        /// Returns the stored list typed as IEnumerable, so callers see the same instance the
        /// command serializes.
        /// </summary>
        public IEnumerable<BelmeRixReadMultipleCharacteristicValuesInfo> AttributeHandles
        {
            get
            {
                return m_attributeHandles;
            }
        }

        public static bool Create(
                byte[] data,
                ref int index,
                out BelmeRixCmdReadMultipleCharacteristicValues obj
            )
        {
            bool fRetval = false;

            obj = null;
            try
            {
                obj = new BelmeRixCmdReadMultipleCharacteristicValues();
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_connectionHandle
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                // The count word is read but not used to bound the loop below, which reads entries
                // until one fails.
                fRetval = BelmeRixWord.Create(
                        data,
                        ref index,
                        out obj.m_attributeHandleCount
                    );
                if( !fRetval )
                {
                    return fRetval;
                }
                BelmeRixReadMultipleCharacteristicValuesInfo parsed = null;
                obj.m_attributeHandles = new List<BelmeRixReadMultipleCharacteristicValuesInfo>();
                // Each pass parses one attribute-handle entry at index. The loop ends at the first
                // pass where the entry parser returns false, which is how the end of the data is
                // detected. For example, a buffer holding two handle words after the count yields
                // two entries, and the third attempt ends the loop.
                while( true )
                {
                    fRetval = BelmeRixReadMultipleCharacteristicValuesInfo.Create(
                            data,
                            ref index,
                            out parsed
                        );
                    // Info.Create nulls its out value whenever it returns false, so an entry is
                    // added only when the parse both succeeded and produced an object.
                    if( parsed != null )
                    {
                        if( fRetval )
                        {
                            obj.m_attributeHandles.Add( parsed );
                        }
                    }
                    // Stops on either sign of failure. The failed attempt is not added, and
                    // whatever index it left behind is not rewound.
                    if( parsed == null || !fRetval )
                    {
                        break;
                    }
                }
                // A failed entry read is the normal end of the list, so the whole parse succeeds
                // once the two leading words were read, even with zero entries.
                fRetval = true;
            }
            catch( Exception ex )
            {
                // An exception here, for example from creating the list, turns into false and a
                // null obj through finally.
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
            bytes = new byte[ 0 ];
            byte[] tmp = null;
            m_connectionHandle.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            m_attributeHandleCount.GetBytes( out tmp );
            ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            // Writes every entry in list order right after the count word. A null list would throw
            // here when Count is read.
            for( int i = 0; i < m_attributeHandles.Count; i++ )
            {
                m_attributeHandles[i].GetBytes( out tmp );
                ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            }
        }

        /// <summary>
        /// One attribute-handle entry of the list, a single word. It derives from the command base
        /// so that it gets GetBytes and the shared append helper, and the outer command serializes
        /// each entry through it.
        /// </summary>
        public class BelmeRixReadMultipleCharacteristicValuesInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixWord m_attributeHandle;

            public BelmeRixReadMultipleCharacteristicValuesInfo(
                    BelmeRixWord attributeHandle
                )
            {
                m_attributeHandle = attributeHandle;
            }

            /// <summary>
            /// Lets the nested Create allocate an empty entry and fill m_attributeHandle through an
            /// out argument.
            /// </summary>
            private BelmeRixReadMultipleCharacteristicValuesInfo()
            {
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
                    out BelmeRixCmdReadMultipleCharacteristicValues.BelmeRixReadMultipleCharacteristicValuesInfo obj
                )
            {
                bool fRetval = false;

                obj = null;
                // Reads one word at index. When it fails or throws, obj comes back null with
                // false, and the outer loop in the enclosing Create relies on that to stop.
                try
                {
                    obj = new BelmeRixCmdReadMultipleCharacteristicValues.BelmeRixReadMultipleCharacteristicValuesInfo();
                    fRetval = BelmeRixWord.Create(
                            data,
                            ref index,
                            out obj.m_attributeHandle
                        );
                    if( !fRetval )
                    {
                        return fRetval;
                    }
                    fRetval = true;
                }
                catch( Exception ex )
                {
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

            /// <summary>
            /// Produces just this entry's single word, which the outer GetBytes appends after the
            /// previous entry.
            /// </summary>
            public override void GetBytes( out Byte[] bytes )
            {
                int index = 0;
                bytes = new byte[ 0 ];
                byte[] tmp = null;
                m_attributeHandle.GetBytes( out tmp );
                ArrayResizeAndCopy( tmp, 0, ref bytes, ref index, tmp.Length );
            }
        }
    }
}
