using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    ///     API: BelmeRix_PairingRequestReceivedNotificaion
    ///     This notification contains Security Level, Bonding and Authentication requirements of the Client.  These are the
    ///     requirements used by the Client to set the security level, bonding type, authentication response and pairing
    ///     properties.
    ///     Return values:
    ///     BELMERIX_ERROR_OK          on successful operation
    ///     Notifies Device Manager application upon receiving Pairing Request
    ///     This notification contains Security Level, Bonding and Authentication requirements of the Client.  These are the
    ///     requirements used by the Client to set the security level, bonding type, authentication response and pairing
    ///     properties.
    /// </summary>
    [BelmeRixDongleCmd("0692", "1.2")]
    public class BelmeRixEvtPairingRequestReceivedNotificaion : BelmeRixProtocolCmdBase
    {
        #region Private Members

        private BelmeRixWord m_connectionHandle;
        private BelmeRixByte m_securityLevel;
        private BelmeRixByte m_bonding;
        private BelmeRixByte m_encryptionKeySize;
        private BelmeRixByte m_authenticationResponse;
        private BelmeRixByte m_pairingProperties;

        #endregion Private Members
        #region Constructor

        public BelmeRixEvtPairingRequestReceivedNotificaion(
              BelmeRixWord connectionHandle,
              BelmeRixByte securityLevel,
              BelmeRixByte bonding,
              BelmeRixByte encryptionKeySize,
              BelmeRixByte authenticationResponse,
              BelmeRixByte pairingProperties
            )
            : base("EVT_PAIRING_REQUEST_RECEIVED_NOTIFICATION","GAP")
        {
            m_connectionHandle = connectionHandle;
            m_securityLevel = securityLevel;
            m_bonding = bonding;
            m_encryptionKeySize = encryptionKeySize;
            m_authenticationResponse = authenticationResponse;
            m_pairingProperties = pairingProperties;


        }

        /// <summary>
        /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
        /// </summary>
        private BelmeRixEvtPairingRequestReceivedNotificaion()
            : base("EVT_PAIRING_REQUEST_RECEIVED_NOTIFICATION", "GAP")
        {
        }

        #endregion Constructor

        #region Public API

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }
        public BelmeRixByte SecurityLevel
        {
            get { return m_securityLevel; }
        }
        public BelmeRixByte Bonding
        {
            get { return m_bonding; }
        }
        public BelmeRixByte EncryptionKeySize
        {
            get { return m_encryptionKeySize; }
        }
        public BelmeRixByte AuthenticationResponse
        {
            get { return m_authenticationResponse; }
        }
        public BelmeRixByte PairingProperties
        {
            get { return m_pairingProperties; }
        }

        /// <summary>
        ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
        ///     in is assumed to use the format for this type of command.
        /// </summary>
        /// <param name="data">The array of data that is used to create a command object.</param>
        /// <param name="index">
        ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
        ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
        ///     this index value.
        /// </param>
        /// <param name="obj">A BelmeRixEvtPairingRequestReceivedNotificaion that is to be returned.</param>
        /// <returns>True if a command class is returned, false otherwise.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtPairingRequestReceivedNotificaion obj)
        {
            // The result starts false so every early return below reports failure. The finally
            // block then clears obj for those cases too.
            bool ret_val = false;
            obj = null;

            // Any exception from a field parser, such as a short or null array, is caught and
            // reported as false, so callers only need to check the return value.
            try
            {
                // The private empty constructor is used so each field can be filled in place
                // through its out parameter, in wire order.
                obj = new BelmeRixEvtPairingRequestReceivedNotificaion();

                // Fields are read strictly in the order they are declared. This must stay the same
                // as the write order in GetBytes, or a rebuilt message will not parse back into
                // the same values.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle))
                    return ret_val;

                // Each parser moves index forward by the size of what it read. On failure this
                // method does not restore index, so after a false return the caller should not
                // trust index.
                if (!BelmeRixByte.Create(data, ref index, out obj.m_securityLevel))
                    return ret_val;

                if (!BelmeRixByte.Create(data, ref index, out obj.m_bonding))
                    return ret_val;

                if (!BelmeRixByte.Create(data, ref index, out obj.m_encryptionKeySize))
                    return ret_val;

                if (!BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse))
                    return ret_val;

                if (!BelmeRixByte.Create(data, ref index, out obj.m_pairingProperties))
                    return ret_val;


                // This is reached only when all six fields parsed. A message cut off at any field
                // returns false and leaves obj null.
                ret_val = true;
            }
            catch (Exception)
            {
                ret_val = false;
            }
            finally
            {
                // This runs on the early returns as well as after the catch, so a half-filled
                // object is never handed out.
                if (!ret_val)
                    obj = null;
            }

            return ret_val;
        }

        /// <summary>
        /// Rebuilds the payload by appending each field's bytes in the same order Create reads
        /// them. The buffer starts empty and grows by one field at a time.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;

            bytes = new byte[0];

            byte[] temp;

            m_connectionHandle.GetBytes(out temp);
            // ArrayResizeAndCopy appends temp at index and moves index past it, so the next field
            // lands right after this one.
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_securityLevel.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_bonding.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_encryptionKeySize.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_authenticationResponse.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_pairingProperties.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }
        #endregion Public API
    }


    /// <summary>
    ///     API: BelmeRix_AuthenticationErrorNotificaion
    ///     This notification is sent after an authentication error occurred.
    ///     Return values:
    ///     BELMERIX_ERROR_OK          on successful operation
    ///     Notifies Device Manager application of an authentication error.
    ///     This notification is sent after an authentication error occurred.
    /// </summary>
    [BelmeRixDongleCmd("0693", "1.0")]
    public class BelmeRixEvtAuthenticationErrorNotificaion : BelmeRixProtocolCmdBase
    {
        #region Private Members

        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;
        private BelmeRixByte m_status;

        #endregion Private Members
        #region Constructor

        public BelmeRixEvtAuthenticationErrorNotificaion(
              BelmeRixWord commandOpCode,
              BelmeRixWord connectionHandle,
              BelmeRixByte status
            )
            : base("EVT_AUTHENTICATION_ERROR_NOTIFICATION","GAP")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_status = status;


        }

        /// <summary>
        /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
        /// </summary>
        private BelmeRixEvtAuthenticationErrorNotificaion()
            : base("EVT_AUTHENTICATION_ERROR_NOTIFICATION", "GAP")
        {
        }

        #endregion Constructor

        #region Public API

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }
        public BelmeRixByte Status
        {
            get { return m_status; }
        }

        /// <summary>
        ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
        ///     in is assumed to use the format for this type of command.
        /// </summary>
        /// <param name="data">The array of data that is used to create a command object.</param>
        /// <param name="index">
        ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
        ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
        ///     this index value.
        /// </param>
        /// <param name="obj">A BelmeRixEvtAuthenticationErrorNotificaion that is to be returned.</param>
        /// <returns>True if a command class is returned, false otherwise.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtAuthenticationErrorNotificaion obj)
        {
            // The result starts false so every early return below reports failure, and the finally
            // block clears obj for it.
            bool ret_val = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtAuthenticationErrorNotificaion();

                // The opcode is read first and the status last. GetBytes writes them in the same
                // order, and the two must stay matched.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode))
                    return ret_val;

                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle))
                    return ret_val;

                if (!BelmeRixByte.Create(data, ref index, out obj.m_status))
                    return ret_val;


                // This is reached only after opcode, handle and status all parsed. A shorter
                // buffer returns false.
                ret_val = true;
            }
            catch (Exception)
            {
                ret_val = false;
            }
            finally
            {
                // This clears obj on early returns and on exceptions alike, so callers see either
                // a full object or null.
                if (!ret_val)
                    obj = null;
            }

            return ret_val;
        }

        /// <summary>
        /// Output layout is opcode, then connection handle, then status, matching the read order in
        /// Create.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;

            bytes = new byte[0];

            byte[] temp;

            m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_connectionHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_status.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }
        #endregion Public API
    }


    /// <summary>
    ///     API: BelmeRix_ConnectionCancelledNotification
    ///     This notification is sent when connection request was cancelled by the host via 'Disconnect' command.
    ///     Return values:
    ///     BELMERIX_ERROR_OK          on successful operation
    ///     Notifies Device Manager application of success of 'Disconnect' command.  Sent by the dongle when a connection
    ///     attempt is cancelled (via Disconnect)
    ///     This notification is sent when connection request was cancelled by the host via 'Disconnect' command.
    /// </summary>
    [BelmeRixDongleCmd("0694", "1.0")]
    public class BelmeRixEvtConnectionCancelledNotification : BelmeRixProtocolCmdBase
    {
        #region Private Members

        private BelmeRixWord m_commandOpCode;

        #endregion Private Members
        #region Constructor

        public BelmeRixEvtConnectionCancelledNotification(
              BelmeRixWord commandOpCode
            )
            : base("EVT_CONNECTION_CANCELLED_NOTIFICATION","GAP")
        {
            m_commandOpCode = commandOpCode;


        }

        /// <summary>
        /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
        /// </summary>
        private BelmeRixEvtConnectionCancelledNotification()
            : base("EVT_CONNECTION_CANCELLED_NOTIFICATION", "GAP")
        {
        }

        #endregion Constructor

        #region Public API

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        /// <summary>
        ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
        ///     in is assumed to use the format for this type of command.
        /// </summary>
        /// <param name="data">The array of data that is used to create a command object.</param>
        /// <param name="index">
        ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
        ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
        ///     this index value.
        /// </param>
        /// <param name="obj">A BelmeRixEvtConnectionCancelledNotification that is to be returned.</param>
        /// <returns>True if a command class is returned, false otherwise.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtConnectionCancelledNotification obj)
        {
            // The result starts false so the early return below reports failure and the finally
            // block clears obj.
            bool ret_val = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtConnectionCancelledNotification();

                // The only field is the opcode. If it cannot be read, the whole message is
                // rejected.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode))
                    return ret_val;


                ret_val = true;
            }
            catch (Exception)
            {
                ret_val = false;
            }
            finally
            {
                if (!ret_val)
                    obj = null;
            }

            return ret_val;
        }

        /// <summary>
        /// The payload is just the opcode's bytes.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;

            bytes = new byte[0];

            byte[] temp;

            m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }
        #endregion Public API
    }


    /// <summary>
    ///     API: BelmeRix_GetBondedDevicesListRsp
    ///     This response contains Bonded Device Info and status of the requested command.
    ///     Return values:
    ///     BELMERIX_ERROR_OK     on successful operation
    ///     Notifies Device Manager application upon receiving Get Bonded Devices List command
    ///     This response contains Bonded Device Info and status of the requested command.
    /// </summary>
    [BelmeRixDongleCmd("0695", "1.2")]
    public class BelmeRixEvtGetBondedDevicesListRsp : BelmeRixProtocolCmdBase
    {
        #region Private Members

        private BelmeRixWord m_commandOpCode;
        private List<BelmeRixBondedDeviceInfo> m_bondedDevicesList;

        #endregion Private Members
        #region Constructor

        /// <summary>
        /// The list is stored as given. GetBytes walks it later, so it must not be null by then.
        /// </summary>
        public BelmeRixEvtGetBondedDevicesListRsp(
              BelmeRixWord commandOpCode,
              List<BelmeRixBondedDeviceInfo> bondedDevicesList
            )
            : base("EVT_GET_BONDED_DEVICES_LIST_RESPONSE","GAP")
        {
            m_commandOpCode = commandOpCode;
            m_bondedDevicesList = bondedDevicesList;


        }

        /// <summary>
        /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
        /// </summary>
        private BelmeRixEvtGetBondedDevicesListRsp()
            : base("EVT_GET_BONDED_DEVICES_LIST_RESPONSE", "GAP")
        {
        }

        #endregion Constructor

        #region Public API

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        /// <summary>
        /// The list is exposed as IEnumerable. Callers can read it but are not offered Add or
        /// Remove through this property.
        /// </summary>
        public IEnumerable<BelmeRixBondedDeviceInfo> BondedDevicesList
        {
            get { return m_bondedDevicesList; }
        }

        // BondedDeviceInfo structure model
        public class BelmeRixBondedDeviceInfo : BelmeRixProtocolCmdBase
        {
            #region Private Members

            /// <summary>
            /// Within one entry the address comes before the device handle. Create and GetBytes
            /// both keep that order.
            /// </summary>
            private BelmeRixBdAddr m_peerBDAddr;
            private BelmeRixByte m_deviceHandle;

            #endregion Private Members
            #region Constructor

            public BelmeRixBondedDeviceInfo(
                  BelmeRixBdAddr peerBDAddr,
                  BelmeRixByte deviceHandle
                )
            {
                m_peerBDAddr = peerBDAddr;
                m_deviceHandle = deviceHandle;


            }

            /// <summary>
            /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
            /// </summary>
            private BelmeRixBondedDeviceInfo()
            {
            }

            #endregion Constructor

            #region Public API

            public BelmeRixBdAddr PeerBDAddr
            {
                get { return m_peerBDAddr; }
            }
            public BelmeRixByte DeviceHandle
            {
                get { return m_deviceHandle; }
            }

            /// <summary>
            ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
            ///     in is assumed to use the format for this type of command.
            /// </summary>
            /// <param name="data">The array of data that is used to create a command object.</param>
            /// <param name="index">
            ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
            ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
            ///     this index value.
            /// </param>
            /// <param name="obj">A BelmeRixBondedDeviceInfo that is to be returned.</param>
            /// <returns>True if a command class is returned, false otherwise.</returns>
            public static bool Create(byte[] data, ref int index, out BelmeRixBondedDeviceInfo obj)
            {
                // The result starts false so early returns report failure. The list loop in the
                // outer Create also relies on a false result here to stop.
                bool ret_val = false;
                obj = null;

                try
                {
                    obj = new BelmeRixBondedDeviceInfo();

                    // A failure here or on the handle makes this return false with obj null. The
                    // outer loop treats that as the end of the list.
                    if (!BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr))
                        return ret_val;

                    if (!BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle))
                        return ret_val;


                    ret_val = true;
                }
                catch (Exception)
                {
                    ret_val = false;
                }
                finally
                {
                    if (!ret_val)
                        obj = null;
                }

                return ret_val;
            }

            /// <summary>
            /// One entry is written as address bytes followed by handle bytes, with nothing between
            /// entries. The list in the outer message is just these entries back to back.
            /// </summary>
            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;

                bytes = new byte[0];

                byte[] temp;

                m_peerBDAddr.GetBytes(out temp);
                ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

                m_deviceHandle.GetBytes(out temp);
                ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            }

            #endregion Public API
        }

        /// <summary>
        ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
        ///     in is assumed to use the format for this type of command.
        /// </summary>
        /// <param name="data">The array of data that is used to create a command object.</param>
        /// <param name="index">
        ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
        ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
        ///     this index value.
        /// </param>
        /// <param name="obj">A BelmeRixEvtGetBondedDevicesListRsp that is to be returned.</param>
        /// <returns>True if a command class is returned, false otherwise.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetBondedDevicesListRsp obj)
        {
            // The result starts false so a missing opcode returns failure. After the opcode, the
            // list loop cannot make this fail.
            bool ret_val = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtGetBondedDevicesListRsp();

                // The opcode must come first. Everything after it is taken as bonded device
                // entries.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode))
                    return ret_val;

                // The message has no count field. The list runs until entries stop parsing, so it
                // has to be the last field in the payload.
                BelmeRixBondedDeviceInfo tempVar;
                // The list is created before the loop, so a response with no entries still parses
                // and returns an empty list, not null.
                obj.m_bondedDevicesList = new List<BelmeRixBondedDeviceInfo>();
                // Reading stops at the first entry that fails to parse. The response still
                // succeeds, so trailing bytes too short for a full entry are not reported as an
                // error.
                while (BelmeRixBondedDeviceInfo.Create(data, ref index, out tempVar) && tempVar != null)
                {
                    if (tempVar != null)
                        obj.m_bondedDevicesList.Add(tempVar);
                }
                // This is set true whatever the loop found. Only a missing opcode or an exception
                // makes the response fail.
                ret_val = true;
            }
            catch (Exception)
            {
                ret_val = false;
            }
            finally
            {
                // This clears obj on failure so a response with no opcode is never returned.
                if (!ret_val)
                    obj = null;
            }

            return ret_val;
        }

        /// <summary>
        /// The opcode is written first, then each entry in list order with no count or separator.
        /// That matches how Create reads until entries run out.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;

            bytes = new byte[0];

            byte[] temp;

            m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            // A null list, which the public constructor accepts, would throw here. Build with an
            // empty list when there are no devices.
            for (int i = 0; i < m_bondedDevicesList.Count; i++)
            {
                m_bondedDevicesList[i].GetBytes(out temp);
                ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            }
        }
        #endregion Public API
    }


    /// <summary>
    ///     API: BelmeRix_UpdateConnectionParametersNotification
    ///     This notification receives the connection update parameters from peer device
    ///     Return values:
    ///     BELMERIX_ERROR_OK          on successful operation
    ///     Notifies Device Manager application upon receiving Connection update request event from peer device.
    ///     This notification receives the connection update parameters from peer device
    /// </summary>
    [BelmeRixDongleCmd("0696", "1.0")]
    public class BelmeRixEvtUpdateConnectionParametersNotification : BelmeRixProtocolCmdBase
    {
        #region Private Members

        /// <summary>
        /// The handle and the four connection parameters are all words. Their order here is the
        /// wire order.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_connectionIntervalMin;
        private BelmeRixWord m_connectionIntervalMax;
        private BelmeRixWord m_connectionLatency;
        private BelmeRixWord m_supervisionTimeout;

        #endregion Private Members
        #region Constructor

        public BelmeRixEvtUpdateConnectionParametersNotification(
              BelmeRixWord connectionHandle,
              BelmeRixWord connectionIntervalMin,
              BelmeRixWord connectionIntervalMax,
              BelmeRixWord connectionLatency,
              BelmeRixWord supervisionTimeout
            )
            : base("EVT_UPDATE_CONNECTION_PARAMETERS_NOTIFICATION","GAP")
        {
            m_connectionHandle = connectionHandle;
            m_connectionIntervalMin = connectionIntervalMin;
            m_connectionIntervalMax = connectionIntervalMax;
            m_connectionLatency = connectionLatency;
            m_supervisionTimeout = supervisionTimeout;


        }

        /// <summary>
        /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
        /// </summary>
        private BelmeRixEvtUpdateConnectionParametersNotification()
            : base("EVT_UPDATE_CONNECTION_PARAMETERS_NOTIFICATION", "GAP")
        {
        }

        #endregion Constructor

        #region Public API

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }
        public BelmeRixWord ConnectionIntervalMin
        {
            get { return m_connectionIntervalMin; }
        }
        public BelmeRixWord ConnectionIntervalMax
        {
            get { return m_connectionIntervalMax; }
        }
        public BelmeRixWord ConnectionLatency
        {
            get { return m_connectionLatency; }
        }
        public BelmeRixWord SupervisionTimeout
        {
            get { return m_supervisionTimeout; }
        }

        /// <summary>
        ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
        ///     in is assumed to use the format for this type of command.
        /// </summary>
        /// <param name="data">The array of data that is used to create a command object.</param>
        /// <param name="index">
        ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
        ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
        ///     this index value.
        /// </param>
        /// <param name="obj">A BelmeRixEvtUpdateConnectionParametersNotification that is to be returned.</param>
        /// <returns>True if a command class is returned, false otherwise.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtUpdateConnectionParametersNotification obj)
        {
            // The result starts false so each early return reports failure and the finally block
            // clears obj.
            bool ret_val = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtUpdateConnectionParametersNotification();

                // The five words are read in declaration order: handle, interval min, interval
                // max, latency, timeout. GetBytes must write them the same way.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle))
                    return ret_val;

                // The values are stored as received. Nothing here checks that min is at most max
                // or that the timeout fits them.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMin))
                    return ret_val;

                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMax))
                    return ret_val;

                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionLatency))
                    return ret_val;

                if (!BelmeRixWord.Create(data, ref index, out obj.m_supervisionTimeout))
                    return ret_val;


                // This is reached only after all five words parsed. A cut-off message returns
                // false and leaves obj null.
                ret_val = true;
            }
            catch (Exception)
            {
                ret_val = false;
            }
            finally
            {
                if (!ret_val)
                    obj = null;
            }

            return ret_val;
        }

        /// <summary>
        /// Writes the five words in the same order Create reads them, so parse and rebuild
        /// round-trip.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;

            bytes = new byte[0];

            byte[] temp;

            m_connectionHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_connectionIntervalMin.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_connectionIntervalMax.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_connectionLatency.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_supervisionTimeout.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }
        #endregion Public API
    }


    /// <summary>
    ///     API: BelmeRix_GetPeerDeviceSecurityKeysRsp
    ///     This response contains the peer device's security keys and status of the requested command.
    ///     Return values:
    ///     BELMERIX_ERROR_OK     on successful operation
    ///     Notifies Device Manager application with Peer Device Security Keys
    ///     This response contains the peer device's security keys and status of the requested command.
    /// </summary>
    [BelmeRixDongleCmd("0697", "1.2")]
    public class BelmeRixEvtGetPeerDeviceSecurityKeysRsp : BelmeRixProtocolCmdBase
    {
        #region Private Members

        /// <summary>
        /// Wire order is opcode, device handle, key flags, ltk, mId, irk, identity address, csrk.
        /// Create and GetBytes both follow it.
        /// </summary>
        private BelmeRixWord m_commandOpCode;
        private BelmeRixByte m_deviceHandle;
        private BelmeRixByte m_keyFlags;
        private BelmeRixData<byte> m_ltk;
        private BelmeRixData<byte> m_mId;
        private BelmeRixData<byte> m_irk;
        private BelmeRixBdAddr m_idAddr;
        private BelmeRixData<byte> m_csrk;

        #endregion Private Members
        #region Constructor

        public BelmeRixEvtGetPeerDeviceSecurityKeysRsp(
              BelmeRixWord commandOpCode,
              BelmeRixByte deviceHandle,
              BelmeRixByte keyFlags,
              BelmeRixData<byte> ltk,
              BelmeRixData<byte> mId,
              BelmeRixData<byte> irk,
              BelmeRixBdAddr idAddr,
              BelmeRixData<byte> csrk
            )
            : base("EVT_GET_PEER_DEVICE_SECURITY_KEYS_RESPONSE","GAP")
        {
            m_commandOpCode = commandOpCode;
            m_deviceHandle = deviceHandle;
            m_keyFlags = keyFlags;
            m_ltk = ltk;
            m_mId = mId;
            m_irk = irk;
            m_idAddr = idAddr;
            m_csrk = csrk;


        }

        /// <summary>
        /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
        /// </summary>
        private BelmeRixEvtGetPeerDeviceSecurityKeysRsp()
            : base("EVT_GET_PEER_DEVICE_SECURITY_KEYS_RESPONSE", "GAP")
        {
        }

        #endregion Constructor

        #region Public API

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        public BelmeRixByte DeviceHandle
        {
            get { return m_deviceHandle; }
        }
        public BelmeRixByte KeyFlags
        {
            get { return m_keyFlags; }
        }
        public BelmeRixData<byte> Ltk
        {
            get { return m_ltk; }
        }
        public BelmeRixData<byte> MId
        {
            get { return m_mId; }
        }
        public BelmeRixData<byte> Irk
        {
            get { return m_irk; }
        }
        public BelmeRixBdAddr IdAddr
        {
            get { return m_idAddr; }
        }
        public BelmeRixData<byte> Csrk
        {
            get { return m_csrk; }
        }

        /// <summary>
        ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
        ///     in is assumed to use the format for this type of command.
        /// </summary>
        /// <param name="data">The array of data that is used to create a command object.</param>
        /// <param name="index">
        ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
        ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
        ///     this index value.
        /// </param>
        /// <param name="obj">A BelmeRixEvtGetPeerDeviceSecurityKeysRsp that is to be returned.</param>
        /// <returns>True if a command class is returned, false otherwise.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetPeerDeviceSecurityKeysRsp obj)
        {
            // The result starts false so any early return reports failure and the finally block
            // clears obj.
            bool ret_val = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtGetPeerDeviceSecurityKeysRsp();

                // All eight fields must parse in order. A failure at any point rejects the whole
                // response, even if the earlier keys were read.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode))
                    return ret_val;

                if (!BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle))
                    return ret_val;

                // Key flags are kept as a raw byte. Every key field below is read whatever the
                // flags hold.
                if (!BelmeRixByte.Create(data, ref index, out obj.m_keyFlags))
                    return ret_val;

                // Each key is read by BelmeRixData<byte>.Create, which decides how many bytes it
                // takes and moves index on by that amount. The next field starts wherever that
                // parser stopped.
                if (!BelmeRixData<byte>.Create(data, ref index, out obj.m_ltk))
                    return ret_val;

                if (!BelmeRixData<byte>.Create(data, ref index, out obj.m_mId))
                    return ret_val;

                if (!BelmeRixData<byte>.Create(data, ref index, out obj.m_irk))
                    return ret_val;

                // The identity address sits between irk and csrk on the wire, so it is parsed at
                // that point and not grouped with the key fields.
                if (!BelmeRixBdAddr.Create(data, ref index, out obj.m_idAddr))
                    return ret_val;

                if (!BelmeRixData<byte>.Create(data, ref index, out obj.m_csrk))
                    return ret_val;


                // This is reached only when every field, including the last key, has parsed.
                ret_val = true;
            }
            catch (Exception)
            {
                ret_val = false;
            }
            finally
            {
                // This clears obj on early returns and exceptions so a response missing later keys
                // is not returned partly filled.
                if (!ret_val)
                    obj = null;
            }

            return ret_val;
        }

        /// <summary>
        /// Writes every field in the same order Create reads them. Each key is written through its
        /// own GetBytes, so its byte layout comes from BelmeRixData&lt;byte&gt;.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;

            bytes = new byte[0];

            byte[] temp;

            m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_deviceHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_keyFlags.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            // Key bytes are appended one after another with nothing between them, so their framing
            // must match what BelmeRixData<byte>.Create expects when parsing back.
            m_ltk.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_mId.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_irk.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_idAddr.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_csrk.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }
        #endregion Public API
    }


    /// <summary>
    ///     API: BelmeRix_ResolveAndSetPeerBdAddrRsp
    ///     This response contains status of the requested command.
    ///     Return values:
    ///     BELMERIX_ERROR_OK     on successful operation
    ///     Notifies Device Manager application with Initialize Device Response and StackInitDone Event.
    ///     This response contains status of the requested command.
    /// </summary>
    [BelmeRixDongleCmd("0698", "1.1")]
    public class BelmeRixEvtResolveAndSetPeerBdAddrRsp : BelmeRixProtocolCmdBase
    {
        #region Private Members

        private BelmeRixWord m_commandOpCode;
        private BelmeRixByte m_status;

        #endregion Private Members
        #region Constructor

        public BelmeRixEvtResolveAndSetPeerBdAddrRsp(
              BelmeRixWord commandOpCode,
              BelmeRixByte status
            )
            : base("EVT_RESOLVE_AND_SET_PEER_BD_ADDRESS_RESPONSE","GAP")
        {
            m_commandOpCode = commandOpCode;
            m_status = status;


        }

        /// <summary>
        /// Constructor to create an empty message. Used to create an instance which is populated by calling the static 'Creat()' method.
        /// </summary>
        private BelmeRixEvtResolveAndSetPeerBdAddrRsp()
            : base("EVT_RESOLVE_AND_SET_PEER_BD_ADDRESS_RESPONSE", "GAP")
        {
        }

        #endregion Constructor

        #region Public API

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        public BelmeRixByte Status
        {
            get { return m_status; }
        }

        /// <summary>
        ///     Given an array of data and a starting index this function creates a command object and returns it.  The array passed
        ///     in is assumed to use the format for this type of command.
        /// </summary>
        /// <param name="data">The array of data that is used to create a command object.</param>
        /// <param name="index">
        ///     IN: The index into the array of data to use that contains the contents of a command object.  OUT: The next
        ///     index pointing past the end of a command object.  If there is another command object in the array it should be at
        ///     this index value.
        /// </param>
        /// <param name="obj">A BelmeRixEvtResolveAndSetPeerBdAddrRsp that is to be returned.</param>
        /// <returns>True if a command class is returned, false otherwise.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtResolveAndSetPeerBdAddrRsp obj)
        {
            // The result starts false so early returns report failure and the finally block clears
            // obj.
            bool ret_val = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtResolveAndSetPeerBdAddrRsp();

                // The opcode is read before the status. GetBytes keeps the same order.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode))
                    return ret_val;

                if (!BelmeRixByte.Create(data, ref index, out obj.m_status))
                    return ret_val;


                // This is reached only when both the opcode and the status parsed.
                ret_val = true;
            }
            catch (Exception)
            {
                ret_val = false;
            }
            finally
            {
                // This clears obj on any failure so callers get either a full response or null.
                if (!ret_val)
                    obj = null;
            }

            return ret_val;
        }

        /// <summary>
        /// Output is the opcode bytes followed by the status byte.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;

            bytes = new byte[0];

            byte[] temp;

            m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

            m_status.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }
        #endregion Public API
    }
}
