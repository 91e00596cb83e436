using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// This event will return the peripheral GATT server MTU value.
	/// 
	/// The data returned in this event will be available in the STREAM layer's Data point and not in 
	/// the Parameters point. 
	/// 
	/// The Data point will contain an array of 3 elements as follows:
	/// 	Data[0]=Connection Handle>> 0x0000.
	/// 	Data[1]= MTU LSB.
	/// 	Data[2]= MTU MSB.
	/// </summary>
	[BelmeRixDongleCmd("060F", "1.0")]
	public class BelmeRixEvtExchangeGattMtuSizeRsp : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Three word fields; the MTU is carried as a single word, not as separate low and high
		/// bytes.
		/// </summary>
		private BelmeRixWord m_commandOpCode;
		private BelmeRixWord m_connectionHandle;
		private BelmeRixWord m_mtuSize;		

		/// <summary>
		/// Arguments are stored as given, without range checks on the MTU.
		/// </summary>
		public BelmeRixEvtExchangeGattMtuSizeRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixWord mtuSize) : base("EVT_EXCHANGE_GATT_MTU_SIZE_RESPONSE", "GATT")
		{
			m_commandOpCode = commandOpCode;
			m_connectionHandle = connectionHandle;
			m_mtuSize = mtuSize;
		}

		/// <summary>
		/// Used only by Create.
		/// </summary>
		private BelmeRixEvtExchangeGattMtuSizeRsp() : base("EVT_EXCHANGE_GATT_MTU_SIZE_RESPONSE", "GATT")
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
		
		public  BelmeRixWord MtuSize
		{
			get { return m_mtuSize;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_EXCHANGE_GATT_MTU_SIZE_RESPONSE object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtExchangeGattMtuSizeRsp obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Fields are read as opcode, connection handle, then MTU size.
				obj = new BelmeRixEvtExchangeGattMtuSizeRsp();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!retValue) return retValue;
				// MTU is parsed with the same word parser as the handles, so its byte order
				// follows that parser.
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_mtuSize);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Parse exceptions are reported as false.
                retValue = false;
            }
            finally
			{
				// Clears obj whenever parsing did not finish.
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
			// Output is the three words in parse order.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			// Write order must match Create for the bytes to round-trip.
			m_commandOpCode.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_connectionHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_mtuSize.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
