using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Read Multiple Characteristics Values Response Event.
	/// 
	/// This event will trigger the firmware to send back a GATT message via the regular Binary 
	/// Protocol for GATT messages. 
	/// 
	/// The data returned in this event will be available in the STREAM layer's Data point and not in 
	/// the Parameters point. 
	/// 
	/// The Data point will contain an array of 7 elements as follows:
	/// 	Data[0] = Reason.
	/// 	Data[1] = Handle.
	/// 	Data[2] = Value  length.
	/// 	Data[3] = Value.
	/// 	Data[4] = Value.
	/// 	Data[5] = Value.
	/// 	Data[6] = Value.
	/// 	Data[7]= 0.
	/// 	Data[8] = 0.
	/// 	Data[9]=0.
	/// </summary>
	[BelmeRixDongleCmd("0609", "1.0")]
	public class BelmeRixEvtReadMultipleCharacteristicsValueRsp : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Same layout as the read long value response: command opcode, connection handle, then the
		/// value, in that order for both parse and build.
		/// </summary>
		private BelmeRixWord m_commandOpCode;
		private BelmeRixWord m_connectionHandle;
		private BelmeRixData<UInt16> m_value;		

		/// <summary>
		/// Arguments are stored without checks; null fields fail only when GetBytes runs.
		/// </summary>
		public BelmeRixEvtReadMultipleCharacteristicsValueRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixData<UInt16> value) : base("EVT_READ_MULTIPLE_CHARACTERISTIC_VALUES_RESPONSE", "GATT")
		{
			m_commandOpCode = commandOpCode;
			m_connectionHandle = connectionHandle;
			m_value = value;
		}

		/// <summary>
		/// Parameterless constructor used by Create before the fields are filled from the byte
		/// stream.
		/// </summary>
		private BelmeRixEvtReadMultipleCharacteristicsValueRsp() : base("EVT_READ_MULTIPLE_CHARACTERISTIC_VALUES_RESPONSE", "GATT")
		{
		}

		public  BelmeRixWord CommandOpCode
		{
			get { return m_commandOpCode;}
		}
		
		public  BelmeRixWord ConnectionHandle
		{
			get { return m_connectionHandle;}
		}
		
		public  BelmeRixData<UInt16> Value
		{
			get { return m_value;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_READ_MULTIPLE_CHARACTERISTIC_VALUES_RESPONSE object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtReadMultipleCharacteristicsValueRsp obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Fields are parsed in declaration order, with index advanced by each field
				// parser.
				obj = new BelmeRixEvtReadMultipleCharacteristicsValueRsp();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				// A failed field leaves obj null through the finally block, but index keeps
				// whatever advance the earlier fields made.
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!retValue) return retValue;
				retValue = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_value);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Exceptions from parsing, such as running past the buffer, become a false result.
                retValue = false;
            }
            finally
			{
				// Keeps the contract that obj is non-null only on success.
				if(!retValue) obj = null;
			}

			return retValue;
		}

		/// <summary>
		/// Builds data for the bytes in binary protocol format and returns the data. 
		/// </summary>
		/// <param name="bytes">bytes in binary protocol format containing command payload.</param></param>
        ///         
		public override void GetBytes(out byte[] bytes)
		{
			// build parameter data here
			int len = 0;
			// bytes begins empty and grows by each field's serialized length; len tracks the write
			// position.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			// The order must match Create so that bytes produced here can be parsed back into an
			// equal object.
			m_commandOpCode.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_connectionHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_value.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
