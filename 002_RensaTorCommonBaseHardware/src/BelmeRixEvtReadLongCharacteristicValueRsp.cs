using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Read Long Characteristic Value Response Event.
	/// 
	/// This event will trigger the firmware to send back a GATT message via the regular Binary 
	/// Protocol for GATT messages. 
	/// 
	/// The data returned in this event will be available in the STREAM layer's Data point and not in 
	/// the Parameters point. 
	/// 
	/// The Data point will contain an array of 10 elements as follows:
	/// 	Data[0] = Reason.
	/// 	Data[1] = Handle.
	/// 	Data[2] = Offset.
	/// 	Data[3] = Value  length.
	/// 	Data[4] = Value.
	/// 	Data[5] = Value.
	/// 	Data[6] = Value.
	/// 	Data[7] = Value.
	/// 	Data[8]= 0.
	/// 	Data[9] = 0.
	/// 	Data[10]=0.
	/// </summary>
	[BelmeRixDongleCmd("0608", "1.0")]
	public class BelmeRixEvtReadLongCharacteristicValueRsp : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Fields are read in declaration order by Create and written in the same order by
		/// GetBytes; reordering them in one method and not the other breaks round-tripping.
		/// </summary>
		private BelmeRixWord m_commandOpCode;
		private BelmeRixWord m_connectionHandle;
		private BelmeRixData<UInt16> m_value;		

		/// <summary>
		/// Arguments are stored as given, with no null check; a null argument only fails later,
		/// when GetBytes dereferences it.
		/// </summary>
		public BelmeRixEvtReadLongCharacteristicValueRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixData<UInt16> value) : base("EVT_READ_LONG_CHARACTERISTIC_VALUE_RESPONSE", "GATT")
		{
			m_commandOpCode = commandOpCode;
			m_connectionHandle = connectionHandle;
			m_value = value;
		}

		/// <summary>
		/// Used only by Create, which fills the fields through out parameters after construction.
		/// </summary>
		private BelmeRixEvtReadLongCharacteristicValueRsp() : base("EVT_READ_LONG_CHARACTERISTIC_VALUE_RESPONSE", "GATT")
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
		/// Creates a new EVT_READ_LONG_CHARACTERISTIC_VALUE_RESPONSE object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtReadLongCharacteristicValueRsp obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// The object is built before parsing so its fields can be filled directly as out
				// targets.
				obj = new BelmeRixEvtReadLongCharacteristicValueRsp();
				// Each Create call advances index past the bytes it consumed, so the next field
				// starts where this one ended.
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				// On a short or malformed buffer the early return still passes through finally,
				// which clears obj.
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!retValue) return retValue;
				retValue = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_value);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Any exception during parsing, such as reading past the end of data, is turned
                // into a false result instead of propagating.
                retValue = false;
            }
            finally
			{
				// Guarantees obj is null whenever false is returned, even after partial parsing.
				// Index may already have advanced past the fields read before the failure.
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
			// Starts empty; each ArrayResizeAndCopy grows bytes and advances len by the piece's
			// length.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			// Fields are written in the same order Create reads them. If the two words take two
			// bytes each, a 3-byte value gives 4 bytes plus the value's own encoding.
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
