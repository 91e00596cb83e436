/*
 * Holds the message types for one group of device events (group "GAP") and two service-discovery
 * commands (group "GATT"), each a set of typed fields that can be parsed from a byte array and
 * written back out. Each class's static Create makes an empty instance through a private or
 * parameterless constructor and fills its private fields through out arguments. The readers share
 * one index passed by reference, so each field starts where the previous one stopped. Create stops
 * at the first field that fails, turns any exception into false, and always hands back null on
 * failure. GetBytes writes the same fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml.Serialization;

using RensaTor.Common.Base.Datatypes;
using RensaTor.Common.Base.Hardware;

namespace RensaTor.Common.Base.Hardware
{
	/*----------------------------------------------------------------------------
	 * BelmeRixEvtEnhancedConnectionComplete
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("06A0",  "1.2")]
	public class BelmeRixEvtEnhancedConnectionComplete : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Create fills these fields through out arguments, and GetBytes writes them back in the
		/// same sequence. Moving a declaration changes nothing on the wire, but moving a Create or
		/// GetBytes step changes the byte layout.
		/// </summary>
		private BelmeRixWord m_commandOpCode;
		private BelmeRixByte m_status;
		private BelmeRixWord m_connectionHandle;
		private BelmeRixByte m_role;
		private BelmeRixByte m_masterClockAccuracy;
		private BelmeRixBdAddr m_peerBdAddr;
		private BelmeRixBdAddr m_localResolvablePvtAddress;
		private BelmeRixBdAddr m_peerResolvablePvtAddress;
		private BelmeRixWord m_connectionInterval;
		private BelmeRixWord m_slaveLatency;
		private BelmeRixWord m_supervisionTimeout;

		/// <summary>
		/// Builds the event in code from values that are already typed; the base receives the event
		/// name and the group "GAP". No argument is checked. GetBytes calls GetBytes on every
		/// field, so each value passed here must be non-null before the event is serialized.
		/// </summary>
		public BelmeRixEvtEnhancedConnectionComplete( BelmeRixWord commandOpCode, BelmeRixByte status, BelmeRixWord connectionHandle, BelmeRixByte role, BelmeRixByte masterClockAccuracy, BelmeRixBdAddr peerBdAddr, BelmeRixBdAddr localResolvablePvtAddress, BelmeRixBdAddr peerResolvablePvtAddress, BelmeRixWord connectionInterval, BelmeRixWord slaveLatency, BelmeRixWord supervisionTimeout) : base( "EVT_ENHANCED_CONNECTION_COMPLETE", "GAP") 
		{
			m_commandOpCode = commandOpCode;
			m_status = status;
			m_connectionHandle = connectionHandle;
			m_role = role;
			m_masterClockAccuracy = masterClockAccuracy;
			m_peerBdAddr = peerBdAddr;
			m_localResolvablePvtAddress = localResolvablePvtAddress;
			m_peerResolvablePvtAddress = peerResolvablePvtAddress;
			m_connectionInterval = connectionInterval;
			m_slaveLatency = slaveLatency;
			m_supervisionTimeout = supervisionTimeout;
		}

		/// <summary>
		/// Private so that only Create can make an instance whose fields are still empty; Create
		/// then fills them directly from the byte stream.
		/// </summary>
		private BelmeRixEvtEnhancedConnectionComplete():base("EVT_ENHANCED_CONNECTION_COMPLETE", "GAP")
		{
		}

		/// <summary>
		/// HCI_LE_Enhanced_Conn_Complete event is returned whenever the SLLD forms a 
		/// physical link between Central and Peripheral. The event is sent to the
		/// Central as well as to the Peripheral. When Central has Resolvable privacy 
		/// enabled then "LocalResolvablePvtAddress" and "PeerResolvablePvtAddress"
		/// contain the device local resolvable private address and peer resolvable 
		/// private address used for connection establishment.
		/// </summary>
		public BelmeRixWord CommandOpCode
		{
			get { return m_commandOpCode; }
		}

		/// <summary>
		/// Status of command; 0=Command complete successfully.
		/// </summary>
		public BelmeRixByte Status
		{
			get { return m_status; }
		}

		/// <summary>
		/// Connection handle
		/// </summary>
		public BelmeRixWord ConnectionHandle
		{
			get { return m_connectionHandle; }
		}

		/// <summary>
		/// 0x00- Connection is master
		/// 0x01- Connection is slave
		/// </summary>
		public BelmeRixByte Role
		{
			get { return m_role; }
		}

		public BelmeRixByte MasterClockAccuracy
		{
			get { return m_masterClockAccuracy; }
		}

		public BelmeRixBdAddr PeerBdAddr
		{
			get { return m_peerBdAddr; }
		}

		public BelmeRixBdAddr LocalResolvablePvtAddress
		{
			get { return m_localResolvablePvtAddress; }
		}

		public BelmeRixBdAddr PeerResolvablePvtAddress
		{
			get { return m_peerResolvablePvtAddress; }
		}

		public BelmeRixWord ConnectionInterval
		{
			get { return m_connectionInterval; }
		}

		public BelmeRixWord SlaveLatency
		{
			get { return m_slaveLatency; }
		}

		public BelmeRixWord SupervisionTimeout
		{
			get { return m_supervisionTimeout; }
		}


        /// <summary>
        /// Reads eleven fields in the order they are declared. index goes by reference to each
        /// reader, so each field begins where the previous one left off. On the first reader that
        /// returns false the method returns at once; the finally block still runs and sets obj to
        /// null, so callers need only check the bool. index is not rewound on failure and may point
        /// part way into the data, so a caller that wants to retry must save it first.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtEnhancedConnectionComplete obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			// The instance has to exist before any field is read, because the readers write
    			// straight into its private fields through out parameters.
    			obj = new BelmeRixEvtEnhancedConnectionComplete();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_status);
                if (retVal == false) return retVal;
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_role);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_masterClockAccuracy);
                if (retVal == false) return retVal;
                retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBdAddr);
                if (retVal == false) return retVal;
                retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_localResolvablePvtAddress);
                if (retVal == false) return retVal;
                retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerResolvablePvtAddress);
                if (retVal == false) return retVal;
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionInterval);
                if (retVal == false) return retVal;
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_slaveLatency);
                if (retVal == false) return retVal;
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_supervisionTimeout);
                if (retVal == false) return retVal;

                retVal = true;
            }
            catch (Exception)
            {
                // An exception from any field reader becomes a false result here instead of
                // reaching the caller.
                retVal = false;
            }
            finally
            {
                // This also runs after the early returns above, so a partly filled object is never
                // handed out, only null.
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }

        /// <summary>
        /// Starts from an empty array and hands it, with index as the next write position, to
        /// ArrayResizeAndCopy once per field. The fields go out in exactly the order Create reads
        /// them, so the output has the layout Create expects. Every field must be non-null, which
        /// Create guarantees and the public constructor does not check.
        /// </summary>
        public override void GetBytes(out byte[] bytes) 
        {
            int index = 0;
            bytes = new byte[0];
            byte[] rawBytes = null;

            m_commandOpCode.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_status.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_connectionHandle.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_role.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_masterClockAccuracy.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_peerBdAddr.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_localResolvablePvtAddress.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_peerResolvablePvtAddress.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_connectionInterval.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_slaveLatency.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_supervisionTimeout.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
        }
	}

	/*----------------------------------------------------------------------------
	 * BelmeRixEvtDirectAdvScanProgressResult
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("06A1",  "1.2")]
	public class BelmeRixEvtDirectAdvScanProgressResult : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// One scanned-device entry: two addresses and a signal byte. It is parsed and written the
		/// same way as the outer messages, but its constructors call the base class's parameterless
		/// constructor, so it passes no name or group.
		/// </summary>
		public class BelmeRixDirectAdvInfo : BelmeRixProtocolCmdBase
		{
			private BelmeRixBdAddr m_localBDAddr;
			private BelmeRixBdAddr m_peerBDAddr;
			private BelmeRixByte m_rssi;

			public BelmeRixDirectAdvInfo( BelmeRixBdAddr localBDAddr, BelmeRixBdAddr peerBDAddr, BelmeRixByte rssi)
			{
				m_localBDAddr = localBDAddr;
				m_peerBDAddr = peerBDAddr;
				m_rssi = rssi;
			}

			private BelmeRixDirectAdvInfo(){}

			public BelmeRixBdAddr LocalBDAddr
			{
				get { return m_localBDAddr; }
			}

			public BelmeRixBdAddr PeerBDAddr
			{
				get { return m_peerBDAddr; }
			}

			public BelmeRixByte Rssi
			{
				get { return m_rssi; }
			}


            /// <summary>
            /// Reads the local address, the peer address and the signal byte in that order. As with
            /// the outer messages, a failure or exception leaves obj null. The outer Create relies
            /// on that null to know where the list of entries ends.
            /// </summary>
            public static bool Create(byte[] data, ref int index, out BelmeRixDirectAdvInfo obj)
            {
                bool retVal = false;
                obj = null;
                try
                {			
    			    obj = new BelmeRixDirectAdvInfo();
                    retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_localBDAddr);
                    if (retVal == false) return retVal;
                    retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
                    if (retVal == false) return retVal;
                    retVal = BelmeRixByte.Create(data, ref index, out obj.m_rssi);
                    if (retVal == false) return retVal;

                    retVal = true;
                }
                catch (Exception)
                {
                    retVal = false;
                }
                finally
                {
                    if (!retVal)
                        obj = null;
                }

                return retVal;
            }

            /// <summary>
            /// Writes the three fields in the order they are read. The outer GetBytes places these
            /// blocks back to back with nothing between them.
            /// </summary>
            public override void GetBytes(out byte[] bytes) 
            {
                int index = 0;
                bytes = new byte[0];
                byte[] rawBytes = null;

                m_localBDAddr.GetBytes(out rawBytes);
                ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
                m_peerBDAddr.GetBytes(out rawBytes);
                ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
                m_rssi.GetBytes(out rawBytes);
                ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            }
		}

		private BelmeRixWord m_commandOpCode;
		/// <summary>
		/// Entries in the order they appeared in the data. The list may be empty.
		/// </summary>
		private List<BelmeRixDirectAdvInfo> m_scanDevices;

		public BelmeRixEvtDirectAdvScanProgressResult( BelmeRixWord commandOpCode, List<BelmeRixDirectAdvInfo> scanDevices) : base( "EVT_DIRECT_ADV_SCAN_PROGRESS_RESULT", "GAP") 
		{
			m_commandOpCode = commandOpCode;
			m_scanDevices = scanDevices;
		}

		private BelmeRixEvtDirectAdvScanProgressResult():base("EVT_DIRECT_ADV_SCAN_PROGRESS_RESULT", "GAP")
		{
		}

		public BelmeRixWord CommandOpCode
		{
			get { return m_commandOpCode; }
		}

		/// <summary>
		/// Returns the stored list itself, typed as IEnumerable, not a copy.
		/// </summary>
		public IEnumerable<BelmeRixDirectAdvInfo> ScanDevices
		{
			get { return m_scanDevices; }
		}


        /// <summary>
        /// Reads the opcode, then repeats the entry parser until an entry cannot be read. Failing
        /// to read the opcode is the only way this returns false apart from an exception.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtDirectAdvScanProgressResult obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			obj = new BelmeRixEvtDirectAdvScanProgressResult();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (retVal == false) return retVal;
                BelmeRixDirectAdvInfo tempVar1 = null;
                obj.m_scanDevices = new List<BelmeRixDirectAdvInfo>();
                // No count or length comes before the entries, so the loop keeps going until an
                // entry fails to parse. That failure is how the end of the list is found.
                bool loop = true;
                while (loop == true)
                {
                    retVal = BelmeRixDirectAdvInfo.Create(data, ref index, out tempVar1);
                    // The nested Create sets its out value to null whenever it returns false. A
                    // null entry therefore means stop, and that entry is not added.
                    if (tempVar1 == null) break;
                    if (retVal)
                        obj.m_scanDevices.Add(tempVar1);
                    // While entries keep parsing, tempVar1 is non-null and retVal is true, so the
                    // loop continues.
                    loop = (tempVar1 == null) ? false : retVal;
                }

                // Reaching this point means the opcode was read, so the result is success however
                // many entries were found. For example, data holding only the opcode gives an
                // empty list and true. Data with two complete entries followed by an unreadable
                // one gives two entries and true. index is not rewound to the end of the last
                // complete entry.
                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the opcode and then each entry with no count or separator, which matches the
        /// read-until-failure loop in Create. m_scanDevices must be non-null: Create always sets
        /// it, but the public constructor stores whatever it is given.
        /// </summary>
        public override void GetBytes(out byte[] bytes) 
        {
            int index = 0;
            bytes = new byte[0];
            byte[] rawBytes = null;

            m_commandOpCode.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            
            for (int i = 0; i < m_scanDevices.Count; i++)
            {
                m_scanDevices[i].GetBytes(out rawBytes);
                ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            }
        }
	}

	/*----------------------------------------------------------------------------
	 * BelmeRixEvtGenerateSecuredConnectionOobDataRsp
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("06A2",  "1.2")]
	public class BelmeRixEvtGenerateSecuredConnectionOobDataRsp : BelmeRixProtocolCmdBase
	{
		private BelmeRixWord m_commandOpCode;
		private BelmeRixData<byte> m_oobKey;
		private BelmeRixData<byte> m_oobData;

		/// <summary>
		/// Stores the key and data blocks as given; GetBytes needs both, and the opcode, to be
		/// non-null.
		/// </summary>
		public BelmeRixEvtGenerateSecuredConnectionOobDataRsp( BelmeRixWord commandOpCode, BelmeRixData<byte> oobKey, BelmeRixData<byte> oobData) : base( "EVT_GENERATE_SECURED_CONNECTION_OOB_DATA_RESPONSE", "GAP") 
		{
			m_commandOpCode = commandOpCode;
			m_oobKey = oobKey;
			m_oobData = oobData;
		}

		private BelmeRixEvtGenerateSecuredConnectionOobDataRsp():base("EVT_GENERATE_SECURED_CONNECTION_OOB_DATA_RESPONSE", "GAP")
		{
		}

		public BelmeRixWord CommandOpCode
		{
			get { return m_commandOpCode; }
		}

		public BelmeRixData<byte> OobKey
		{
			get { return m_oobKey; }
		}

		public BelmeRixData<byte> OobData
		{
			get { return m_oobData; }
		}


        /// <summary>
        /// Reads the opcode, then the key block, then the data block. The first one that fails, or
        /// any exception, gives false with obj null.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGenerateSecuredConnectionOobDataRsp obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			obj = new BelmeRixEvtGenerateSecuredConnectionOobDataRsp();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (retVal == false) return retVal;
                // The key and the data are each read by BelmeRixData<byte>.Create, so their lengths
                // are whatever that type reads from the stream and are not fixed here. The key
                // must come before the data both when reading and when writing.
                retVal = BelmeRixData<byte>.Create(data, ref index, out obj.m_oobKey);
                if (retVal == false) return retVal;
                retVal = BelmeRixData<byte>.Create(data, ref index, out obj.m_oobData);
                if (retVal == false) return retVal;

                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the opcode, key and data in the order Create reads them, so the output can be fed
        /// back into Create.
        /// </summary>
        public override void GetBytes(out byte[] bytes) 
        {
            int index = 0;
            bytes = new byte[0];
            byte[] rawBytes = null;

            m_commandOpCode.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_oobKey.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_oobData.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
        }
	}

	/*----------------------------------------------------------------------------
	 * BelmeRixEvtNumericComparisonRequest
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("06A3",  "1.2")]
	public class BelmeRixEvtNumericComparisonRequest : BelmeRixProtocolCmdBase
	{
		private BelmeRixWord m_commandOpCode;
		private BelmeRixWord m_connectionHandle;
		/// <summary>
		/// Read as a BelmeRixDword, unlike the handle and opcode, which are BelmeRixWord values.
		/// </summary>
		private BelmeRixDword m_passKey;

		/// <summary>
		/// Builds the request in code with the group "GAP". The three values are stored unchecked,
		/// and GetBytes needs each of them to be non-null.
		/// </summary>
		public BelmeRixEvtNumericComparisonRequest( BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixDword passKey) : base( "EVT_NUMERIC_COMPARISON_REQUEST", "GAP") 
		{
			m_commandOpCode = commandOpCode;
			m_connectionHandle = connectionHandle;
			m_passKey = passKey;
		}

		private BelmeRixEvtNumericComparisonRequest():base("EVT_NUMERIC_COMPARISON_REQUEST", "GAP")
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

		public BelmeRixDword PassKey
		{
			get { return m_passKey; }
		}


        /// <summary>
        /// Reads the opcode, then the connection handle, then the passkey. How many bytes are
        /// consumed is whatever those three readers take; the first failure gives false with obj
        /// null.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtNumericComparisonRequest obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			obj = new BelmeRixEvtNumericComparisonRequest();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (retVal == false) return retVal;
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false) return retVal;
                retVal = BelmeRixDword.Create(data, ref index, out obj.m_passKey);
                if (retVal == false) return retVal;

                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the opcode, handle and passkey in the order Create reads them.
        /// </summary>
        public override void GetBytes(out byte[] bytes) 
        {
            int index = 0;
            bytes = new byte[0];
            byte[] rawBytes = null;

            m_commandOpCode.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_connectionHandle.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_passKey.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
        }
	}

	/*----------------------------------------------------------------------------
	 * BelmeRixEvtNegotiatedPairingParameters
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("06A4",  "1.2")]
	public class BelmeRixEvtNegotiatedPairingParameters : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Unlike the other events above that carry fields, this one has no command opcode. Its
		/// payload starts directly with the connection handle.
		/// </summary>
		private BelmeRixWord m_connectionHandle;
		private BelmeRixByte m_state;
		private BelmeRixByte m_securityLevel;
		private BelmeRixByte m_bonding;
		private BelmeRixByte m_encryptionKeySize;
		private BelmeRixByte m_authenticationResponse;
		private BelmeRixByte m_pairingProperties;

		/// <summary>
		/// Builds the event with the group "GAP". The seven values are stored unchecked and must be
		/// non-null before GetBytes is called.
		/// </summary>
		public BelmeRixEvtNegotiatedPairingParameters( BelmeRixWord connectionHandle, BelmeRixByte state, BelmeRixByte securityLevel, BelmeRixByte bonding, BelmeRixByte encryptionKeySize, BelmeRixByte authenticationResponse, BelmeRixByte pairingProperties) : base( "EVT_NEGOTIATED_PAIRING_PARAMETERS", "GAP") 
		{
			m_connectionHandle = connectionHandle;
			m_state = state;
			m_securityLevel = securityLevel;
			m_bonding = bonding;
			m_encryptionKeySize = encryptionKeySize;
			m_authenticationResponse = authenticationResponse;
			m_pairingProperties = pairingProperties;
		}

		private BelmeRixEvtNegotiatedPairingParameters():base("EVT_NEGOTIATED_PAIRING_PARAMETERS", "GAP")
		{
		}

		public BelmeRixWord ConnectionHandle
		{
			get { return m_connectionHandle; }
		}

		public BelmeRixByte State
		{
			get { return m_state; }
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
        /// Reads the connection handle and then six BelmeRixByte fields, in declaration order. Any
        /// failed read ends parsing with false and obj null, leaving index wherever that read
        /// stopped.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtNegotiatedPairingParameters obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			obj = new BelmeRixEvtNegotiatedPairingParameters();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_state);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_securityLevel);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_bonding);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_encryptionKeySize);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse);
                if (retVal == false) return retVal;
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_pairingProperties);
                if (retVal == false) return retVal;

                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the seven fields in the order Create reads them; swapping any two of these steps
        /// changes the layout Create expects.
        /// </summary>
        public override void GetBytes(out byte[] bytes) 
        {
            int index = 0;
            bytes = new byte[0];
            byte[] rawBytes = null;

            m_connectionHandle.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_state.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_securityLevel.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_bonding.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_encryptionKeySize.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_authenticationResponse.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_pairingProperties.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
        }
	}

	/*----------------------------------------------------------------------------
	 * BelmeRixEvtInternalScanStopInProgressNotification
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("06FF")]
	public class BelmeRixEvtInternalScanStopInProgressNotification : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// The event has no fields, so this single public constructor serves both callers and
		/// Create.
		/// </summary>
		public BelmeRixEvtInternalScanStopInProgressNotification() : base( "EVT_INTERNAL_SCAN_STOP_IN_PROGRESS_NOTIFICAITON", "GAP") 
		{
		}

        /// <summary>
        /// Reads nothing from data and never touches index, so the result is true whatever data
        /// holds, including an empty array. False comes only if the constructor throws.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtInternalScanStopInProgressNotification obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			obj = new BelmeRixEvtInternalScanStopInProgressNotification();
			    
                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }
	}

	/*----------------------------------------------------------------------------
	 * BelmeRixCmdDiscoverAllPrimaryServices
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("FE00",  "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True",  "32000")]
	public class BelmeRixCmdDiscoverAllPrimaryServices : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// The only payload of this command.
		/// </summary>
		private BelmeRixWord m_connectionHandle;

		/// <summary>
		/// Builds the command with the group "GATT". The handle is stored unchecked and must be
		/// non-null for GetBytes.
		/// </summary>
		public BelmeRixCmdDiscoverAllPrimaryServices( BelmeRixWord connectionHandle) : base( "CMD_DISCOVER_ALL_PRIMARY_SERVICES", "GATT") 
		{
			m_connectionHandle = connectionHandle;
		}

		private BelmeRixCmdDiscoverAllPrimaryServices():base("CMD_DISCOVER_ALL_PRIMARY_SERVICES", "GATT")
		{
		}

		/// <summary>
		/// This command searches for primary services according to the Discover Enhancements Options flag sent with the command.
		/// Controller does not maintain the state of discover procedure. Upon receiving EVT_DISCOVER_PROCEDURE_COMPLETE with BELMERIX_GATT_ERR_NONE, App can start a new discover procedure.
		/// </summary>
		public BelmeRixWord ConnectionHandle
		{
			get { return m_connectionHandle; }
		}


        /// <summary>
        /// Reads only the connection handle. Any bytes after it are left untouched, and index stays
        /// just past the handle for the caller to continue from.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdDiscoverAllPrimaryServices obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			obj = new BelmeRixCmdDiscoverAllPrimaryServices();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false) return retVal;

                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }

        /// <summary>
        /// The output is exactly the bytes of the connection handle.
        /// </summary>
        public override void GetBytes(out byte[] bytes) 
        {
            int index = 0;
            bytes = new byte[0];
            byte[] rawBytes = null;

            m_connectionHandle.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
        }
	}

	/*----------------------------------------------------------------------------
	 * BelmeRixCmdDiscoverPrimaryServicesByUUID
	 *--------------------------------------------------------------------------*/
	[BelmeRixDongleCmd("FE01",  "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True",  "32000")]
	public class BelmeRixCmdDiscoverPrimaryServicesByUUID : BelmeRixProtocolCmdBase
	{
		private BelmeRixWord m_connectionHandle;
		/// <summary>
		/// Read after the handle. Its size on the wire is set by BelmeRixUUID and not by this
		/// class.
		/// </summary>
		private BelmeRixUUID m_primaryServiceUUID;

		/// <summary>
		/// Builds the command with the group "GATT". Both values are stored unchecked, and GetBytes
		/// needs each to be non-null.
		/// </summary>
		public BelmeRixCmdDiscoverPrimaryServicesByUUID( BelmeRixWord connectionHandle, BelmeRixUUID primaryServiceUUID) : base( "CMD_DISCOVER_PRIMARY_SERVICES_BY_UUID", "GATT") 
		{
			m_connectionHandle = connectionHandle;
			m_primaryServiceUUID = primaryServiceUUID;
		}

		private BelmeRixCmdDiscoverPrimaryServicesByUUID():base("CMD_DISCOVER_PRIMARY_SERVICES_BY_UUID", "GATT")
		{
		}

		public BelmeRixWord ConnectionHandle
		{
			get { return m_connectionHandle; }
		}

		public BelmeRixUUID PrimaryServiceUUID
		{
			get { return m_primaryServiceUUID; }
		}


        /// <summary>
        /// Reads the connection handle first and then the service UUID. Either failure, or an
        /// exception, gives false with obj null.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdDiscoverPrimaryServicesByUUID obj)
        {
            bool retVal = false;
            obj = null;
            try
            {			
    			obj = new BelmeRixCmdDiscoverPrimaryServicesByUUID();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false) return retVal;
                // The UUID follows the handle, and its size is whatever BelmeRixUUID.Create consumes.
                // Parsing fails, with obj set to null, if no UUID can be read after the handle.
                retVal = BelmeRixUUID.Create(data, ref index, out obj.m_primaryServiceUUID);
                if (retVal == false) return retVal;

                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (!retVal)
                    obj = null;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the handle and then the UUID, the same order Create reads them, so the result can
        /// be parsed back by Create.
        /// </summary>
        public override void GetBytes(out byte[] bytes) 
        {
            int index = 0;
            bytes = new byte[0];
            byte[] rawBytes = null;

            m_connectionHandle.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
            m_primaryServiceUUID.GetBytes(out rawBytes);
            ArrayResizeAndCopy(rawBytes, 0, ref bytes, ref index, rawBytes.Length);
        }
	}


}
