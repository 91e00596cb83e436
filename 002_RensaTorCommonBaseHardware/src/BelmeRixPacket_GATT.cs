/*
 * Defines the GATT packets of a dongle protocol: three host commands and three asynchronous
 * events, each made of fixed-order fields of type BelmeRixWord, BelmeRixByte, BelmeRixData and
 * BelmeRixUUID. Each class can be used in two ways. The public constructor plus GetBytes builds
 * and serializes a packet. The static Create parses one from a byte array at a shared ref index,
 * using the private constructor. Create reads fields in their declared order and returns true with
 * a filled object, or false with null. GetBytes appends the same fields in the same order, so
 * parsing and serializing mirror each other. Each event ends in a list of nested entries, read one
 * after another until a read fails.
 */
using System;
using System.Collections.Generic;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    #region Host Commands

    #region \ch{Host commands}

    #region public class BelmeRixCmdGattStop : BelmeRixProtocolCmdBase
    /// \ingroup CmdPkt
    /// \brief GATT API Command Structure
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE13", "1.0")]
    public class BelmeRixCmdGattStop : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// The only field of this command, so it is the whole parsed payload and the whole
        /// serialized output.
        /// </summary>
        private BelmeRixWord m_connectionHandle;

        /// \brief Default Constructor for BelmeRixCmdGattStop
        public BelmeRixCmdGattStop(BelmeRixWord connectionHandle)
            : base("CMD_GATT_STOP", "GATT")
        {
            // The handle is stored as given. GetBytes calls GetBytes on it, so it must not be null
            // when the command is serialized.
            this.m_connectionHandle = connectionHandle;
        }

        /// <summary>
        /// Called only by Create, which fills m_connectionHandle through an out argument; until
        /// then the field keeps its default.
        /// </summary>
        private BelmeRixCmdGattStop()
            : base("CMD_GATT_STOP", "GATT")
        {
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        /// \brief Factory method to create BelmeRixCmdGattStop
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGattStop obj)
        {
            // bRes stays false until every read succeeds, and obj starts null, so the out
            // parameter is assigned on every path.
            bool bRes = false;
            obj = null;

            try
            {
                // The object exists before any read so that its private fields can serve directly
                // as out targets of the field parsers.
                obj = new BelmeRixCmdGattStop();

                // Passing index by ref makes each read start where the previous one stopped, and
                // leaves the final position with the caller.
                bRes = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!bRes)
                {
                    // Returning from inside try still runs finally, which sees bRes false and
                    // nulls obj.
                    return bRes;
                }

                bRes = true;
            }
            catch (Exception)
            {
                // Any exception thrown while parsing becomes a false result instead of propagating
                // to the caller.
                bRes = false;
            }
            finally
            {
                // Callers get either true with a complete object or false with null, never a
                // half-filled object. This code does not restore index after a failure.
                if (!bRes)
                {
                    obj = null;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Serializes in exactly the order Create parses, so GetBytes followed by Create on the
        /// output gives back the same fields.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            // The output starts empty and grows by one field's bytes per ArrayResizeAndCopy call,
            // at the running position held in index.
            bytes = new byte[0];
            byte[] b;

            this.m_connectionHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }
    }
    #endregion

    #region public class BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse : BelmeRixProtocolCmdBase
    /// \ingroup CmdPkt
    /// \brief GATT API Command Structure
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE14", "1.1")]
    public class BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Read and written first, ahead of the attribute handle.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_attributeHandle;
        /// <summary>
        /// The variable-length part of the command; it is last in both the parse order and the
        /// serialized output.
        /// </summary>
        private BelmeRixData<ushort> m_value;

        /// \brief Default Constructor for BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse
        public BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse(BelmeRixWord connectionHandle, BelmeRixWord attributeHandle, BelmeRixData<ushort> value)
            : base("CMD_SIGNED_CHARACTERISTIC_VALUE_WRITE_WITHOUT_RESPONSE", "GATT")
        {
            // All three objects are stored by reference as given. GetBytes dereferences each one,
            // so none may be null when serializing.
            this.m_connectionHandle = connectionHandle;
            this.m_attributeHandle = attributeHandle;
            this.m_value = value;
        }

        /// <summary>
        /// Used only by Create; the three fields stay at their defaults until Create fills them in
        /// order.
        /// </summary>
        private BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse()
            : base("CMD_SIGNED_CHARACTERISTIC_VALUE_WRITE_WITHOUT_RESPONSE", "GATT")
        {
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        public BelmeRixWord AttributeHandle
        {
            get { return m_attributeHandle; }
        }

        public BelmeRixData<ushort> Value
        {
            get { return m_value; }
        }

        /// \brief Factory method to create BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse obj)
        {
            bool bRes = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdSignedCharacteristicValueWriteWithoutResponse();

                // Field order is connection handle, attribute handle, value. Create stops at the
                // first field that fails, and later fields are never attempted.
                bRes = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!bRes)
                {
                    return bRes;
                }

                bRes = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                if (!bRes)
                {
                    return bRes;
                }

                // The value is read last, so whatever length BelmeRixData takes from the data decides
                // how far the index moves past the end of this packet.
                bRes = BelmeRixData<ushort>.Create(data, ref index, out obj.m_value);
                if (!bRes)
                {
                    return bRes;
                }

                // Reached only when all three reads have succeeded.
                bRes = true;
            }
            catch (Exception)
            {
                bRes = false;
            }
            finally
            {
                if (!bRes)
                {
                    obj = null;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Writes the fields in the same order Create reads them; any change to one order must be
        /// made in the other as well.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] b;

            this.m_connectionHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            this.m_attributeHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            // The value's bytes are copied exactly as BelmeRixData<ushort>.GetBytes produces them;
            // this class adds no length or framing of its own.
            this.m_value.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }
    }
    #endregion

    #region public class BelmeRixCmdExecuteWrite : BelmeRixProtocolCmdBase
    /// \ingroup CmdPkt
    /// \brief GATT API Command Structure
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    [BelmeRixDongleCmd("FE15", "1.2")]
    public class BelmeRixCmdExecuteWrite : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// First field in both parsing and serialization.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// A single byte that follows the connection handle.
        /// </summary>
        private BelmeRixByte m_response;

        /// \brief Default Constructor for BelmeRixCmdExecuteWrite
        public BelmeRixCmdExecuteWrite(BelmeRixWord connectionHandle, BelmeRixByte response)
            : base("CMD_EXECUTE_WRITE", "GATT")
        {
            this.m_connectionHandle = connectionHandle;
            this.m_response = response;
        }

        private BelmeRixCmdExecuteWrite()
            : base("CMD_EXECUTE_WRITE", "GATT")
        {
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        public BelmeRixByte Response
        {
            get { return m_response; }
        }

        /// \brief Factory method to create BelmeRixCmdExecuteWrite
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdExecuteWrite obj)
        {
            bool bRes = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdExecuteWrite();

                // Parsing is two reads: the connection handle, then the one-byte response field.
                bRes = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!bRes)
                {
                    return bRes;
                }

                // If this read fails, finally nulls obj even though the handle was already parsed.
                bRes = BelmeRixByte.Create(data, ref index, out obj.m_response);
                if (!bRes)
                {
                    return bRes;
                }

                bRes = true;
            }
            catch (Exception)
            {
                bRes = false;
            }
            finally
            {
                if (!bRes)
                {
                    obj = null;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Output is the handle's bytes followed by the response byte, in the order Create expects.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] b;

            this.m_connectionHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            this.m_response.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }
    }
    #endregion

    #endregion

    #region Asynchronous Events

    #region public class BelmeRixEvtDiscoverAllPrimaryServicesResultProgress : BelmeRixProtocolCmdBase
    /// \ingroup CmdPkt
    /// \brief GATT API Command Structure
    [BelmeRixDongleCmd("0600", "1.0")]
    public class BelmeRixEvtDiscoverAllPrimaryServicesResultProgress : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// The first word of the event payload, read before the connection handle.
        /// </summary>
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// Filled by Create until an entry fails to parse, so it may hold zero entries.
        /// </summary>
        private List<BelmeRixPrimaryServicesInfo> m_primaryServices;

        /// \brief Default Constructor for BelmeRixEvtDiscoverAllPrimaryServicesResultProgress
        public BelmeRixEvtDiscoverAllPrimaryServicesResultProgress(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, List<BelmeRixPrimaryServicesInfo> primaryServices)
            : base("EVT_DISCOVER_ALL_PRIMARY_SERVICES_RESULT_PROGRESS", "GATT")
        {
            // The list is kept by reference, so the caller's later changes to it also change this
            // event and its GetBytes output.
            this.m_commandOpCode = commandOpCode;
            this.m_connectionHandle = connectionHandle;
            this.m_primaryServices = primaryServices;
        }

        /// <summary>
        /// Leaves m_primaryServices null; Create assigns a fresh list before reading any entries.
        /// </summary>
        private BelmeRixEvtDiscoverAllPrimaryServicesResultProgress()
            : base("EVT_DISCOVER_ALL_PRIMARY_SERVICES_RESULT_PROGRESS", "GATT")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        public IEnumerable<BelmeRixPrimaryServicesInfo> PrimaryServices
        {
            // Returns the stored list itself, typed as IEnumerable, not a copy.
            get { return m_primaryServices; }
        }

        /// \brief Factory method to create BelmeRixEvtDiscoverAllPrimaryServicesResultProgress
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverAllPrimaryServicesResultProgress obj)
        {
            bool bRes = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtDiscoverAllPrimaryServicesResultProgress();

                bRes = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!bRes)
                {
                    return bRes;
                }

                bRes = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!bRes)
                {
                    return bRes;
                }

                BelmeRixPrimaryServicesInfo item = null;
                // The list is created before the loop, so a payload with no entries still yields
                // an empty list, not null.
                obj.m_primaryServices = new List<BelmeRixPrimaryServicesInfo>();
                // The loop tries at least one entry and stops at the first failed or null result.
                // Example: two complete entries, then the end of the data. Iterations one and two
                // each add an entry, iteration three fails with item null, and the list ends with
                // Count 2.
                do
                {
                    bRes = BelmeRixPrimaryServicesInfo.Create(data, ref index, out item);
                    if ((item != null) && bRes)
                    {
                        obj.m_primaryServices.Add(item);
                    }
                } while ((item != null) && bRes);

                // Set here regardless of how the loop ended. A failed entry read marks the end of
                // the list and is not an error, so the event succeeds with the entries read before
                // it.
                bRes = true;
            }
            catch (Exception)
            {
                // An entry's own Create catches its exceptions and returns false, so exceptions
                // reaching this handler come from the two header reads or from the list itself.
                bRes = false;
            }
            finally
            {
                if (!bRes)
                {
                    obj = null;
                }
            }

            return bRes;
        }

        /// <summary>
        /// The list must be non-null here because Count is read directly; an event built with a
        /// null list throws on serialization.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] b;

            this.m_commandOpCode.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            this.m_connectionHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            // Entries are appended in list order with no count or separator, so a reader finds the
            // end of the list only by running out of parsable data, which is how Create reads it.
            for (int i = 0; i < this.m_primaryServices.Count; i++)
            {
                this.m_primaryServices[i].GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            }
        }

        /// \ingroup CmdPkt
        /// \brief GATT API Command Structure
        public class BelmeRixPrimaryServicesInfo : BelmeRixProtocolCmdBase
        {
            /// <summary>
            /// The first word of an entry, followed by the end handle and then the UUID.
            /// </summary>
            private BelmeRixWord m_startHandle;
            private BelmeRixWord m_endHandle;
            private BelmeRixUUID m_serviceUUID;

            /// \brief Default Constructor for BelmeRixPrimaryServicesInfo
            public BelmeRixPrimaryServicesInfo(BelmeRixWord startHandle, BelmeRixWord endHandle, BelmeRixUUID serviceUUID)
            {
                // All three objects are stored as given and dereferenced by GetBytes, so each must
                // be non-null when serializing.
                this.m_startHandle = startHandle;
                this.m_endHandle = endHandle;
                this.m_serviceUUID = serviceUUID;
            }

            /// <summary>
            /// Used only by Create. Both constructors of this entry use the base class's
            /// parameterless constructor, unlike the outer event, which passes a name and a group.
            /// </summary>
            private BelmeRixPrimaryServicesInfo()
            {
            }

            public BelmeRixWord StartHandle
            {
                get { return m_startHandle; }
            }

            public BelmeRixWord EndHandle
            {
                get { return m_endHandle; }
            }

            public BelmeRixUUID ServiceUUID
            {
                get { return m_serviceUUID; }
            }

            /// \brief Factory method to create BelmeRixPrimaryServicesInfo
            public static bool Create(byte[] data, ref int index, out BelmeRixPrimaryServicesInfo obj)
            {
                // An entry counts only if all three fields parse. Otherwise obj is null and the
                // outer loop ends the list at this point.
                bool bRes = false;
                obj = null;

                try
                {
                    obj = new BelmeRixPrimaryServicesInfo();

                    // Reads from the index left by the outer event's header or by the previous
                    // entry, because the same ref index is passed down.
                    bRes = BelmeRixWord.Create(data, ref index, out obj.m_startHandle);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    bRes = BelmeRixWord.Create(data, ref index, out obj.m_endHandle);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    // The UUID comes last, so how many bytes BelmeRixUUID.Create reads sets where the
                    // next entry begins.
                    bRes = BelmeRixUUID.Create(data, ref index, out obj.m_serviceUUID);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    bRes = true;
                }
                catch (Exception)
                {
                    bRes = false;
                }
                finally
                {
                    if (!bRes)
                    {
                        obj = null;
                    }
                }

                return bRes;
            }

            /// <summary>
            /// Writes start handle, end handle and UUID in the same order Create reads them, so the
            /// outer GetBytes can concatenate entries directly.
            /// </summary>
            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;
                bytes = new byte[0];
                byte[] b;

                this.m_startHandle.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

                this.m_endHandle.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

                this.m_serviceUUID.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            }
        }
    }
    #endregion

    #region public class BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress : BelmeRixProtocolCmdBase
    /// \ingroup CmdPkt
    /// \brief GATT API Command Structure
    [BelmeRixDongleCmd("0601", "1.0")]
    public class BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// The first word of the event, followed by the connection handle and then the entry list.
        /// </summary>
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// Holds entries of two words each, and may be empty after Create.
        /// </summary>
        private List<BelmeRixPrimaryServicesByUUIDInfo> m_primaryServices;

        /// \brief Default Constructor for BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress
        public BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, List<BelmeRixPrimaryServicesByUUIDInfo> primaryServices)
            : base("EVT_DISCOVER_PRIMARY_SERVICES_BY_UUID_RESULT_PROGRESS", "GATT")
        {
            // Arguments are stored by reference; a null list makes GetBytes throw when it reads
            // Count.
            this.m_commandOpCode = commandOpCode;
            this.m_connectionHandle = connectionHandle;
            this.m_primaryServices = primaryServices;
        }

        /// <summary>
        /// Leaves the list null until Create assigns one.
        /// </summary>
        private BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress()
            : base("EVT_DISCOVER_PRIMARY_SERVICES_BY_UUID_RESULT_PROGRESS", "GATT")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        public IEnumerable<BelmeRixPrimaryServicesByUUIDInfo> PrimaryServices
        {
            // Gives callers the stored list itself, not a copy.
            get { return m_primaryServices; }
        }

        /// \brief Factory method to create BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress obj)
        {
            bool bRes = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtDiscoverPrimaryServicesByUUIDResultProgress();

                bRes = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!bRes)
                {
                    return bRes;
                }

                bRes = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!bRes)
                {
                    return bRes;
                }

                BelmeRixPrimaryServicesByUUIDInfo item = null;
                // Created up front, so an event with nothing after its two header words parses as
                // success with an empty list.
                obj.m_primaryServices = new List<BelmeRixPrimaryServicesByUUIDInfo>();
                do
                {
                    // Each entry reads two words. The first pair that fails to parse, including a
                    // final incomplete pair, ends the loop.
                    bRes = BelmeRixPrimaryServicesByUUIDInfo.Create(data, ref index, out item);
                    if ((item != null) && bRes)
                    {
                        obj.m_primaryServices.Add(item);
                    }
                } while ((item != null) && bRes);

                // True here even though the last entry read failed, because that failure only
                // marks the end of the list.
                bRes = true;
            }
            catch (Exception)
            {
                // Entry exceptions are caught inside the entry's Create, so only header reads or
                // list operations can reach this handler.
                bRes = false;
            }
            finally
            {
                if (!bRes)
                {
                    obj = null;
                }
            }

            return bRes;
        }

        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] b;

            this.m_commandOpCode.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            this.m_connectionHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            // Entries are written back to back without a count, matching the read-until-failure
            // parsing in Create.
            for (int i = 0; i < this.m_primaryServices.Count; i++)
            {
                this.m_primaryServices[i].GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            }
        }

        /// \ingroup CmdPkt
        /// \brief GATT API Command Structure
        public class BelmeRixPrimaryServicesByUUIDInfo : BelmeRixProtocolCmdBase
        {
            /// <summary>
            /// An entry holds only a start and an end handle; unlike the entries of the previous
            /// event, it has no UUID.
            /// </summary>
            private BelmeRixWord m_startHandle;
            private BelmeRixWord m_endHandle;

            /// \brief Default Constructor for BelmeRixPrimaryServicesByUUIDInfo
            public BelmeRixPrimaryServicesByUUIDInfo(BelmeRixWord startHandle, BelmeRixWord endHandle)
            {
                // The handles are stored as given and must be non-null for GetBytes.
                this.m_startHandle = startHandle;
                this.m_endHandle = endHandle;
            }

            /// <summary>
            /// Used only by Create; it calls the base class's parameterless constructor.
            /// </summary>
            private BelmeRixPrimaryServicesByUUIDInfo()
            {
            }

            public BelmeRixWord StartHandle
            {
                get { return m_startHandle; }
            }

            public BelmeRixWord EndHandle
            {
                get { return m_endHandle; }
            }

            /// \brief Factory method to create BelmeRixPrimaryServicesByUUIDInfo
            public static bool Create(byte[] data, ref int index, out BelmeRixPrimaryServicesByUUIDInfo obj)
            {
                bool bRes = false;
                obj = null;

                try
                {
                    // An entry is returned only when both words parse; otherwise it is null and
                    // the outer loop stops.
                    obj = new BelmeRixPrimaryServicesByUUIDInfo();

                    bRes = BelmeRixWord.Create(data, ref index, out obj.m_startHandle);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    // The end handle is read directly after the start handle at the shared ref
                    // index.
                    bRes = BelmeRixWord.Create(data, ref index, out obj.m_endHandle);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    bRes = true;
                }
                catch (Exception)
                {
                    bRes = false;
                }
                finally
                {
                    if (!bRes)
                    {
                        obj = null;
                    }
                }

                return bRes;
            }

            /// <summary>
            /// Emits start handle, then end handle, in parse order.
            /// </summary>
            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;
                bytes = new byte[0];
                byte[] b;

                this.m_startHandle.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

                this.m_endHandle.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            }
        }
    }
    #endregion

    #region public class BelmeRixEvtFindIncludedServicesResultProgress : BelmeRixProtocolCmdBase
    /// \ingroup CmdPkt
    /// \brief GATT API Command Structure
    [BelmeRixDongleCmd("0602", "1.0")]
    public class BelmeRixEvtFindIncludedServicesResultProgress : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// The first word of the event, read before the connection handle.
        /// </summary>
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// The entries parsed after the two header words, possibly none.
        /// </summary>
        private List<BelmeRixIncludedServicesInfo> m_includedServices;

        /// \brief Default Constructor for BelmeRixEvtFindIncludedServicesResultProgress
        public BelmeRixEvtFindIncludedServicesResultProgress(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, List<BelmeRixIncludedServicesInfo> includedServices)
            : base("EVT_FIND_INDLUDED_SERVICES_RESULT_PROGRESS", "GATT")
        {
            // The list is stored by reference and must be non-null for GetBytes.
            this.m_commandOpCode = commandOpCode;
            this.m_connectionHandle = connectionHandle;
            this.m_includedServices = includedServices;
        }

        /// <summary>
        /// Called only by Create; the list stays null until Create creates it.
        /// </summary>
        private BelmeRixEvtFindIncludedServicesResultProgress()
            : base("EVT_FIND_INDLUDED_SERVICES_RESULT_PROGRESS", "GATT")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        public IEnumerable<BelmeRixIncludedServicesInfo> IncludedServices
        {
            // Exposes the stored list itself as IEnumerable, not a copy.
            get { return m_includedServices; }
        }

        /// \brief Factory method to create BelmeRixEvtFindIncludedServicesResultProgress
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtFindIncludedServicesResultProgress obj)
        {
            bool bRes = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtFindIncludedServicesResultProgress();

                bRes = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!bRes)
                {
                    return bRes;
                }

                bRes = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!bRes)
                {
                    return bRes;
                }

                BelmeRixIncludedServicesInfo item = null;
                // An empty list exists before the first entry attempt, so the event never holds a
                // null list after a successful Create.
                obj.m_includedServices = new List<BelmeRixIncludedServicesInfo>();
                do
                {
                    // Each attempt parses one four-field entry. The loop ends at the first attempt
                    // that returns false or null, and earlier entries are kept.
                    bRes = BelmeRixIncludedServicesInfo.Create(data, ref index, out item);
                    if ((item != null) && bRes)
                    {
                        obj.m_includedServices.Add(item);
                    }
                } while ((item != null) && bRes);

                // Success does not depend on the loop's last result; a failed entry marks the end
                // of the list.
                bRes = true;
            }
            catch (Exception)
            {
                // Exceptions from entry parsing are handled inside the entry's Create, so this
                // handler covers only the header and the list.
                bRes = false;
            }
            finally
            {
                if (!bRes)
                {
                    obj = null;
                }
            }

            return bRes;
        }

        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] b;

            this.m_commandOpCode.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            this.m_connectionHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            // Entries are concatenated in list order with no count prefix, the layout Create
            // expects when it reads until a failure.
            for (int i = 0; i < this.m_includedServices.Count; i++)
            {
                this.m_includedServices[i].GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            }
        }

        /// \ingroup CmdPkt
        /// \brief GATT API Command Structure
        public class BelmeRixIncludedServicesInfo : BelmeRixProtocolCmdBase
        {
            /// <summary>
            /// The first of four fields: three words, then the UUID.
            /// </summary>
            private BelmeRixWord m_includedHandle;
            private BelmeRixWord m_startHandle;
            private BelmeRixWord m_endHandle;
            /// <summary>
            /// Read last, so the bytes BelmeRixUUID.Create consumes decide where the next entry
            /// starts.
            /// </summary>
            private BelmeRixUUID m_serviceUUID;

            /// \brief Default Constructor for BelmeRixIncludedServicesInfo
            public BelmeRixIncludedServicesInfo(BelmeRixWord includedHandle, BelmeRixWord startHandle, BelmeRixWord endHandle, BelmeRixUUID serviceUUID)
            {
                // All four objects are stored as given, and GetBytes dereferences each one.
                this.m_includedHandle = includedHandle;
                this.m_startHandle = startHandle;
                this.m_endHandle = endHandle;
                this.m_serviceUUID = serviceUUID;
            }

            /// <summary>
            /// Used only by Create and built on the base class's parameterless constructor.
            /// </summary>
            private BelmeRixIncludedServicesInfo()
            {
            }

            public BelmeRixWord IncludedHandle
            {
                get { return m_includedHandle; }
            }

            public BelmeRixWord StartHandle
            {
                get { return m_startHandle; }
            }

            public BelmeRixWord EndHandle
            {
                get { return m_endHandle; }
            }

            public BelmeRixUUID ServiceUUID
            {
                get { return m_serviceUUID; }
            }

            /// \brief Factory method to create BelmeRixIncludedServicesInfo
            public static bool Create(byte[] data, ref int index, out BelmeRixIncludedServicesInfo obj)
            {
                bool bRes = false;
                obj = null;

                try
                {
                    // The entry is filled field by field; the first failed read stops it and
                    // leaves obj null.
                    obj = new BelmeRixIncludedServicesInfo();

                    bRes = BelmeRixWord.Create(data, ref index, out obj.m_includedHandle);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    bRes = BelmeRixWord.Create(data, ref index, out obj.m_startHandle);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    bRes = BelmeRixWord.Create(data, ref index, out obj.m_endHandle);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    // Parsed after the three handles, in the same position GetBytes writes it.
                    bRes = BelmeRixUUID.Create(data, ref index, out obj.m_serviceUUID);
                    if (!bRes)
                    {
                        return bRes;
                    }

                    bRes = true;
                }
                catch (Exception)
                {
                    bRes = false;
                }
                finally
                {
                    if (!bRes)
                    {
                        obj = null;
                    }
                }

                return bRes;
            }

            /// <summary>
            /// Writes the included handle, start handle, end handle and UUID in Create's read
            /// order, so the outer GetBytes can concatenate entries.
            /// </summary>
            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;
                bytes = new byte[0];
                byte[] b;

                this.m_includedHandle.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

                this.m_startHandle.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

                this.m_endHandle.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

                this.m_serviceUUID.GetBytes(out b);
                ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            }
        }
    }
    #endregion

    #endregion

    #endregion
}
