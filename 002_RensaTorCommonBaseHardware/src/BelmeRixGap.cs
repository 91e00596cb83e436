using System;
using System.Linq;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Event providing data about the connection such as the attribute handle, Connection interval, 
    /// Slave Latency, and the Supervision Timeout.
    /// </summary>
    [BelmeRixDongleCmd("0684", "1.0")]
    public class BelmeRixEvtCurrentConnectionParametersNotification : BelmeRixProtocolCmdBase
    {
        public BelmeRixEvtCurrentConnectionParametersNotification(BelmeRixWord connectionHandle, BelmeRixByte hciStatus, BelmeRixWord connectionInterval, BelmeRixWord connectionLatency, BelmeRixWord supervisionTimeout)
            : base("EVT_CURRENT_CONNECTION_PARAMETERS_NOTIFICATION", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_hciStatus = hciStatus;
            m_connectionInterval = connectionInterval;
            m_connectionLatency = connectionLatency;
            m_supervisionTimeout = supervisionTimeout;
        }

        /// <summary>
        /// Used only by Create, which fills the fields through out arguments after construction.
        /// </summary>
        private BelmeRixEvtCurrentConnectionParametersNotification()
            : base("EVT_CURRENT_CONNECTION_PARAMETERS_NOTIFICATION", "GAP")
        {
        }

        /// <summary>
        /// The attribute server handle that identifies this data.
        /// </summary>       
        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        /// <summary>
        /// This parameter is the status of the last data update event.  
        /// </summary>       
        public BelmeRixByte HciStatus
        {
            get { return m_hciStatus; }
        }

        /// <summary>
        /// This value refers to the current connection interval. This is a hex value in steps of 1.25 ms.
        /// </summary>       
        public BelmeRixWord ConnectionInterval
        {
            // With 1.25 ms steps, a raw value of 0x0018 (24) means 24 × 1.25 = 30 ms.
            get { return m_connectionInterval; }
        }

        /// <summary>
        /// This value refers to the slave latency for the current connection.  This is the maximum amount of time
        /// between connection events.
        /// </summary>
        public BelmeRixWord ConnectionLatency
        {
            get { return m_connectionLatency; }
        }

        /// <summary>
        /// This value  represents the time from the last valid packet being received to the time the link is supervised.
        /// </summary>       
        public BelmeRixWord SupervisionTimeout
        {
            get { return m_supervisionTimeout; }
        }

        /// <summary>
        /// Parses this event from data, starting at index. It returns false and leaves obj null
        /// when any field cannot be read or any exception is thrown. Because index is passed by
        /// reference to every field reader, a failed call may leave index already past the fields
        /// that did parse. Callers should not assume it was left where it started.
        /// </summary>
        public static bool Create(Byte[] data, ref int index, out BelmeRixEvtCurrentConnectionParametersNotification obj)
        {
            bool successful = false;
            obj = null;

            // Any exception from a field reader is turned into a false return instead of reaching
            // the caller. A truncated or malformed packet is therefore reported like any other
            // parse failure.
            try
            {
                obj = new BelmeRixEvtCurrentConnectionParametersNotification();

                // Fields are read in wire order, and each reader advances index past what it
                // consumed. Reordering these lines changes the meaning of every later byte, so
                // GetBytes must list the fields in this same order.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_hciStatus)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionInterval)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionLatency)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_supervisionTimeout)) return successful;

                successful = true;
            }
            catch (Exception)
            {
                successful = false;
            }
            finally
            {
                // No cleanup required for this class
                if (!successful)
                {
                    obj = null;
                }
            }

            return successful;
        }

        /// <summary>
        /// Builds the payload by appending each field's bytes in turn. The order must match Create
        /// so that a round trip through GetBytes and Create gives back the same values. The buffer
        /// starts empty and grows with each field, so its final length is the sum of the field
        /// lengths.
        /// </summary>
        public override void GetBytes(out Byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];

            Byte[] b = null;
            m_connectionHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            m_hciStatus.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            m_connectionInterval.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            m_connectionLatency.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

            m_supervisionTimeout.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }

        private BelmeRixWord m_connectionHandle;
        private BelmeRixByte m_hciStatus;
        private BelmeRixWord m_connectionInterval;
        private BelmeRixWord m_connectionLatency;
        private BelmeRixWord m_supervisionTimeout;
    }

    /// <summary>
    /// Response to the BelmeRix.GapApi.Local.GetConnectionParameters function. Returns the current set of local connection parameters.
    /// </summary>
    [BelmeRixDongleCmd("0685", "1.0")]
    public class BelmeRixEvtGetConnectionParametersRsp : BelmeRixProtocolCmdBase
    {
        public BelmeRixEvtGetConnectionParametersRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionScanInterval, BelmeRixWord connectionScanWindow,
            BelmeRixByte initiatorFilterPolicy, BelmeRixBdAddr peerBdAddr, BelmeRixByte localBDAddrType, BelmeRixWord connectionIntervalMin,
            BelmeRixWord connectionIntervalMax, BelmeRixWord slaveLatency, BelmeRixWord supervisionTimeout, BelmeRixWord minimumCeLength,
            BelmeRixWord maximumCeLength)
            : base("EVT_GET_CONNECTION_PARAMETERS_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_connectionScanInterval = connectionScanInterval;
            m_connectionScanWindow = connectionScanWindow;
            m_initiatorFilterPolicy = initiatorFilterPolicy;
            m_peerBdAddr = peerBdAddr;
            m_localBDAddrType = localBDAddrType;
            m_connectionIntervalMin = connectionIntervalMin;
            m_connectionIntervalMax = connectionIntervalMax;
            m_slaveLatency = slaveLatency;
            m_supervisionTimeout = supervisionTimeout;
            m_minimumCeLength = minimumCeLength;
            m_maximumCeLength = maximumCeLength;
        }

        /// <summary>
        /// Used only by Create, which sets every field through out arguments.
        /// </summary>
        private BelmeRixEvtGetConnectionParametersRsp() 
            : base("EVT_GET_CONNECTION_PARAMETERS_RESPONSE", "GAP")
        {
        }

        // parameters
        /// <summary>
        /// This is the command identifier.
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        /// <summary>
        /// Connnection control procedure scan interval. The connection control procedure is performed at maximum of every Conn_scan_interval when the central is not connected and when the peripheral is disconnected.
        /// </summary>
        public BelmeRixWord ConnectionScanInterval
        {
            get { return m_connectionScanInterval; }
        }

        /// <summary>
        /// Length of time the central device performs a connection control procedure.
        /// </summary>
        public BelmeRixWord ConnectionScanWindow
        {
            get { return m_connectionScanWindow; }
        }

        /// <summary>
        /// The initiator filter policy is used to determine the BDADDRs of the devices for connection.
        /// </summary>
        public BelmeRixByte InitiatorFilterPolicy
        {
            get { return m_initiatorFilterPolicy; }
        }

        /// <summary>
        /// The address of the peer device.
        /// </summary>
        public BelmeRixBdAddr PeerBdAddr
        {
            get { return m_peerBdAddr; }
        }

        /// <summary>
        /// The address type of the local device.
        /// </summary>
        public BelmeRixByte LocalBDAddrType
        {
            get { return m_localBDAddrType; }
        }

        /// <summary>
        /// Minimum value for the connection event interval in 1.25 ms steps
        /// </summary>
        public BelmeRixWord ConnectionIntervalMin
        {
            // For example, 0x0006 means 6 × 1.25 = 7.5 ms. The minimum is paired with
            // ConnectionIntervalMax, read two fields later.
            get { return m_connectionIntervalMin; }
        }

        /// <summary>
        /// Maximum value for the connection event interval in 1.25 ms steps
        /// </summary>
        public BelmeRixWord ConnectionIntervalMax
        {
            get { return m_connectionIntervalMax; }
        }

        /// <summary>
        /// Slave latency for the connection in number of connection events. 
        /// </summary>
        public BelmeRixWord SlaveLatency
        {
            get { return m_slaveLatency; }
        }

        /// <summary>
        /// Range 0x000A to 0x0C80 Supervision timeout for the LE link. It shall be a multiple of 10 ms.
        /// </summary>
        public BelmeRixWord SupervisionTimeout
        {
            // The documented range, 0x000A to 0x0C80, in 10 ms units runs from 10 × 10 = 100 ms up
            // to 3200 × 10 = 32 000 ms (32 s).
            get { return m_supervisionTimeout; }
        }

        /// <summary>
        /// The minimum CE length.
        /// </summary>
        public BelmeRixWord MinimumCeLength
        {
            get { return m_minimumCeLength; }
        }

        /// <summary>
        /// The maximum CE length.
        /// </summary>
        public BelmeRixWord MaximumCeLength
        {
            get { return m_maximumCeLength; }
        }
        #region serialization
        /// <summary>
        /// Parses the response in the same way as the other Create methods. Fields are read
        /// strictly in declaration order, and a failure at any field returns false with obj null.
        /// Index may already have advanced past the fields read before the failure.
        /// </summary>
        public static bool Create(Byte[] data, ref int index, out BelmeRixEvtGetConnectionParametersRsp obj)
        {
            bool successful = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetConnectionParametersRsp();
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionScanInterval)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionScanWindow)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_initiatorFilterPolicy)) return successful;
                // The peer address sits between two single-byte fields. Its length comes from
                // BelmeRixBdAddr itself, so the offset of every later field depends on it.
                if (!BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBdAddr)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_localBDAddrType)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMin)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMax)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_slaveLatency)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_supervisionTimeout)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_minimumCeLength)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_maximumCeLength)) return successful;
                successful = true;
            }
            catch (Exception)
            {
                successful = false;
            }
            finally
            {
                // Clears the instance that was already allocated, so a half-read response is never
                // returned.
                if (!successful)
                {
                    obj = null;
                }
            }
            return successful;
        }

        /// <summary>
        /// The layout written here must mirror Create: the opcode, the scan interval and window,
        /// the filter policy, the peer address and its type byte, then the interval, latency,
        /// timeout and CE length words.
        /// </summary>
        public override void GetBytes(out Byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];

            Byte[] b = null;
            m_commandOpCode.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_connectionScanInterval.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_connectionScanWindow.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_initiatorFilterPolicy.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_peerBdAddr.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_localBDAddrType.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_connectionIntervalMin.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_connectionIntervalMax.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_slaveLatency.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_supervisionTimeout.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_minimumCeLength.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_maximumCeLength.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }
        #endregion

        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionScanInterval;
        private BelmeRixWord m_connectionScanWindow;
        private BelmeRixByte m_initiatorFilterPolicy;
        private BelmeRixBdAddr m_peerBdAddr;
        private BelmeRixByte m_localBDAddrType;
        private BelmeRixWord m_connectionIntervalMin;
        private BelmeRixWord m_connectionIntervalMax;
        private BelmeRixWord m_slaveLatency;
        private BelmeRixWord m_supervisionTimeout;
        private BelmeRixWord m_minimumCeLength;
        private BelmeRixWord m_maximumCeLength;
    }

    /// <summary>
    /// Response to the BelmeRix.GapApi.Local.GetScanParameters function. Returns the current set of local scan parameters.
    /// </summary>
    [BelmeRixDongleCmd("0686", "1.0")]
    public class BelmeRixEvtGetScanParametersRsp : BelmeRixProtocolCmdBase
    {
        public BelmeRixEvtGetScanParametersRsp(BelmeRixWord commandOpCode, BelmeRixByte scanProcedureType, BelmeRixByte scanType, BelmeRixWord scanInterval, BelmeRixWord scanWindow,
            BelmeRixByte localBDAddrType, BelmeRixByte scanFilterPolicy, BelmeRixWord scanTimeout, BelmeRixByte duplicateFilterPolicy)
            : base("EVT_GET_SCAN_PARAMETERS_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_scanProcedureType = scanProcedureType;
            m_scanType = scanType;
            m_scanInterval = scanInterval;
            m_scanWindow = scanWindow;
            m_localBDAddrType = localBDAddrType;
            m_scanFilterPolicy = scanFilterPolicy;
            m_scanTimeout = scanTimeout;
            m_duplicateFilterPolicy = duplicateFilterPolicy;
        }

        /// <summary>
        /// Used only by Create.
        /// </summary>
        private BelmeRixEvtGetScanParametersRsp()
            : base("EVT_GET_SCAN_PARAMETERS_RESPONSE", "GAP")
        {
        }

        // parameters
        /// <summary>
        /// This is the command identifier
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        /// <summary>
        /// Used to configure the scan procedure to use between
        /// Observation Procedure
        /// Discovery Procedure
        /// </summary>
        public BelmeRixByte ScanProcedureType
        {
            get { return m_scanProcedureType; }
        }

        /// <summary>
        /// The scan type to be used.
        /// Passive
        /// Active
        /// </summary>
        public BelmeRixByte ScanType
        {
            get { return m_scanType; }
        }

        /// <summary>
        /// Amount of time between successive LE scans
        /// </summary>
        public BelmeRixWord ScanInterval
        {
            get { return m_scanInterval; }
        }

        /// <summary>
        /// Duration of time for an individual LE scan
        /// </summary>
        public BelmeRixWord ScanWindow
        {
            get { return m_scanWindow; }
        }

        /// <summary>
        /// The BD Address type to be used with the scan parameters.
        /// PUBLIC
        /// RANDOM
        /// </summary>
        public BelmeRixByte LocalBDAddrType
        {
            get { return m_localBDAddrType; }
        }

        /// <summary>
        /// Configure the scan filter policy.
        /// Accept all advertisement packets.
        /// Accept all advertisement packets and unresolvable direct packets.
        /// Ignore advertisement packets not addressed to the device.
        /// Ignore advertisement packets not addressed and unresolvable direct packets.
        /// </summary>
        public BelmeRixByte ScanFilterPolicy
        {
            get { return m_scanFilterPolicy; }
        }

        /// <summary>
        /// Duration the scan procedure will take
        /// </summary>
        public BelmeRixWord ScanTimeout
        {
            get { return m_scanTimeout; }
        }

        /// <summary>
        /// Configure duplicate removal for advertisement packets
        /// Disable duplicate removal
        /// Enable duplicate removal
        /// </summary>
        public BelmeRixByte DuplicateFilterPolicy
        {
            get { return m_duplicateFilterPolicy; }
        }
        #region serialization
        /// <summary>
        /// Parses the scan parameters response in wire order. It returns false and leaves obj null
        /// on a short or malformed buffer or on any exception. Index may already have been advanced
        /// by the fields read before the failure.
        /// </summary>
        public static bool Create(Byte[] data, ref int index, out BelmeRixEvtGetScanParametersRsp obj)
        {
            bool successful = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetScanParametersRsp();

                // The sequence here must match GetBytes. Single-byte and word fields are
                // interleaved, so swapping two of them shifts the offsets of everything after
                // them.
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_scanProcedureType)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_scanType)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_scanInterval)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_scanWindow)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_localBDAddrType)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_scanFilterPolicy)) return successful;
                if (!BelmeRixWord.Create(data, ref index, out obj.m_scanTimeout)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_duplicateFilterPolicy)) return successful;
                successful = true;
            }
            catch (Exception)
            {
                successful = false;
            }
            finally
            {
                // Drops the partly filled instance so that callers see either a complete response
                // or null.
                if (!successful)
                {
                    obj = null;
                }
            }
            return successful;
        }

        /// <summary>
        /// Writes the fields in the same order that Create reads them, appending each one to a
        /// buffer that starts empty.
        /// </summary>
        public override void GetBytes(out Byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];

            Byte[] b = null;
            m_commandOpCode.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_scanProcedureType.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_scanType.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_scanInterval.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_scanWindow.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_localBDAddrType.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_scanFilterPolicy.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_scanTimeout.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_duplicateFilterPolicy.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }
        #endregion

        private BelmeRixWord m_commandOpCode;
        private BelmeRixByte m_scanProcedureType;
        private BelmeRixByte m_scanType;
        private BelmeRixWord m_scanInterval;
        private BelmeRixWord m_scanWindow;
        private BelmeRixByte m_localBDAddrType;
        private BelmeRixByte m_scanFilterPolicy;
        private BelmeRixWord m_scanTimeout;
        private BelmeRixByte m_duplicateFilterPolicy;
    }

    /// <summary>
    /// Response to the BelmeRix.GapApi.Local.GetSecurity function.
    /// </summary>
    [BelmeRixDongleCmd("0687", "1.2")]
    public class BelmeRixEvtGetLocalDeviceSecurityRsp : BelmeRixProtocolCmdBase
    {
        public BelmeRixEvtGetLocalDeviceSecurityRsp(BelmeRixWord commandOpCode, BelmeRixByte securityLevel, 
            BelmeRixByte bonding, BelmeRixByte encryptionKeySize, BelmeRixByte authenticationResponse, BelmeRixByte pairingProperties)
            : base("EVT_GET_LOCAL_DEVICE_SECURITY_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_securityLevel = securityLevel;
            m_bonding = bonding;
            m_encryptionKeySize = encryptionKeySize;
            m_authenticationResponse = authenticationResponse;
            m_pairingProperties = pairingProperties;
        }

        /// <summary>
        /// Used only by Create.
        /// </summary>
        private BelmeRixEvtGetLocalDeviceSecurityRsp()
            : base("EVT_GET_LOCAL_DEVICE_SECURITY_RESPONSE", "GAP")
        {
        }

        // parameters
        /// <summary>
        /// Each event will provide this value based off the command that was issued.
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        /// <summary>
        /// Returns the current security parameters for the local device.
        /// </summary>
        public BelmeRixByte SecurityLevel
        {
            get { return m_securityLevel; }
        }

        /// <summary>
        /// Lists the bonding type for the relevant Attribute.
        /// No Bonding
        /// Bonding Supported only.
        /// </summary>
        public BelmeRixByte Bonding
        {
            get { return m_bonding; }
        }

        /// <summary>
        /// The minimum encryption key size required by the peripheral.
        /// </summary>
        public BelmeRixByte EncryptionKeySize
        {
            get { return m_encryptionKeySize; }
        }

        /// <summary>
        /// The authentication response type to require from the Central.
        /// No Authentication
        /// Authentication required (no MITM)
        /// Authentication required with (MITM) protection
        /// Authentication required with 128 bit strength (MITM)
        /// </summary>
        public BelmeRixByte AuthenticationResponse
        {
            get { return m_authenticationResponse; }
        }

        /// <summary>
        /// The pairing properties for the authentication
        /// </summary>
        public BelmeRixByte PairingProperties
        {
            get { return m_pairingProperties; }
        }
        #region serialization
        // serialization
        public static bool Create(Byte[] data, ref int index, out BelmeRixEvtGetLocalDeviceSecurityRsp obj)
        {
            bool successful = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetLocalDeviceSecurityRsp();
                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_securityLevel)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_bonding)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_encryptionKeySize)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_pairingProperties)) return successful;
                successful = true;
            }
            catch (Exception)
            {
                successful = false;
            }
            finally
            {
                // Clearing obj keeps a partly read security response from reaching the caller.
                if (!successful)
                {
                    obj = null;
                }
            }
            return successful;
        }

        /// <summary>
        /// The output order has to match Create so that the response survives a round trip through
        /// bytes unchanged.
        /// </summary>
        public override void GetBytes(out Byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];

            Byte[] b = null;
            m_commandOpCode.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_securityLevel.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_bonding.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_encryptionKeySize.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_authenticationResponse.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_pairingProperties.GetBytes(out  b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }
        #endregion

        private BelmeRixWord m_commandOpCode;
        private BelmeRixByte m_securityLevel;
        private BelmeRixByte m_bonding;
        private BelmeRixByte m_encryptionKeySize;
        private BelmeRixByte m_authenticationResponse;
        private BelmeRixByte m_pairingProperties;
    }

    /// <summary>
    /// Response to a request for the security settings of a peer device.
    /// </summary>
    [BelmeRixDongleCmd("0688", "1.2")]
    public class BelmeRixEvtGetPeerDeviceSecurityRsp : BelmeRixProtocolCmdBase
    {
        public BelmeRixEvtGetPeerDeviceSecurityRsp(BelmeRixWord commandOpCode, BelmeRixByte deviceHandle, BelmeRixByte securityLevel, 
            BelmeRixByte bonding, BelmeRixByte encryptionKeySize, BelmeRixByte authenticationResponse, BelmeRixByte pairingProperties)
            : base("EVT_GET_PEER_DEVICE_SECURITY_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_deviceHandle = deviceHandle;
            m_securityLevel = securityLevel;
            m_bonding = bonding;
            m_encryptionKeySize = encryptionKeySize;
            m_authenticationResponse = authenticationResponse;
            m_pairingProperties = pairingProperties;
        }

        /// <summary>
        /// Used only by Create.
        /// </summary>
        private BelmeRixEvtGetPeerDeviceSecurityRsp()
            : base("EVT_GET_PEER_DEVICE_SECURITY_RESPONSE", "GAP")
        {
        }

        /// <summary>
        /// Each event will provide this value based off the command that was issued.
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        /// <summary>
        /// Identifies the peer device that this data is being reported for.
        /// </summary>
        public BelmeRixByte DeviceHandle
        {
            get { return m_deviceHandle; }
        }

        /// <summary>
        /// Returns the current security level for the peer device.
        /// </summary>
        public BelmeRixByte SecurityLevel
        {
            get { return m_securityLevel; }
        }

        /// <summary>
        /// Lists the bonding type for the relevant Attribute.
        /// No Bonding
        /// Bonding Supported only.
        /// </summary>
        public BelmeRixByte Bonding
        {
            get { return m_bonding; }
        }

        /// <summary>
        /// The minimum encryption key size required by the peripheral.
        /// </summary>
        public BelmeRixByte EncryptionKeySize
        {
            get { return m_encryptionKeySize; }
        }

        /// <summary>
        /// The authentication response type to require from the Central.
        /// No Authentication
        /// Authentication required (no MITM)
        /// Authentication required with (MITM) protection
        /// Authentication required with 128 bit strength (MITM)
        /// </summary>
        public BelmeRixByte AuthenticationResponse
        {
            get { return m_authenticationResponse; }
        }

        /// <summary>
        /// The pairing properties for the authentication
        /// </summary>
        public BelmeRixByte PairingProperties
        {
            get { return m_pairingProperties; }
        }
        #region serialization
        /// <summary>
        /// Same layout as the local security response, except that a one-byte device handle follows
        /// the opcode. Every later field therefore sits one byte further along.
        /// </summary>
        public static bool Create(Byte[] data, ref int index, out BelmeRixEvtGetPeerDeviceSecurityRsp obj)
        {
            bool successful = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetPeerDeviceSecurityRsp();

                if (!BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode)) return successful;
                // This byte must stay second. Moving it would misread the security level and every
                // field after it.
                if (!BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_securityLevel)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_bonding)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_encryptionKeySize)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse)) return successful;
                if (!BelmeRixByte.Create(data, ref index, out obj.m_pairingProperties)) return successful;

                successful = true;
            }
            catch (Exception)
            {
                successful = false;
            }
            finally
            {
                // Prevents a partly filled peer security response from being returned.
                if (!successful)
                {
                    obj = null;
                }
            }
            return successful;
        }

        /// <summary>
        /// The device handle is written right after the opcode, mirroring Create.
        /// </summary>
        public override void GetBytes(out Byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];

            Byte[] b = null;
            m_commandOpCode.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_deviceHandle.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_securityLevel.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_bonding.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_encryptionKeySize.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_authenticationResponse.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
            m_pairingProperties.GetBytes(out b);
            ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
        }
        #endregion

        private BelmeRixWord m_commandOpCode;
        private BelmeRixByte m_deviceHandle;
        private BelmeRixByte m_securityLevel;
        private BelmeRixByte m_bonding;
        private BelmeRixByte m_encryptionKeySize;
        private BelmeRixByte m_authenticationResponse;
        private BelmeRixByte m_pairingProperties;
    }
}
