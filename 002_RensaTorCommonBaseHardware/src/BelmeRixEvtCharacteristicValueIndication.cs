using System;
using System.Linq;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Characteristic Value Indication Event
	/// 
	/// This event will retur the information if an indication is received from
	/// the GATT layer on the peripheral device.
	/// 
	/// The data returned in this event will be available in the STREAM layer's Data point and not in 
	/// the Parameters point. 
	/// 
	/// The Data point will contain an array of 7 elements as follows:
	/// 	Data[0] = Connection Handle.
	/// 	Data[1] = Attribute Handle.
	/// 	Data[2] = Status.
	/// 	Data[3] = Value  length.
	/// 	Data[4] = Value.
	/// 	Data[5] = Value.
	/// 	Data[6] = Value.
	/// 	Data[7] = Value.
	/// 	Data[8]= 0.
	/// 	Data[9] = 0.
	/// 	Data[10]=0.
	/// </summary>
	[BelmeRixDongleCmd("060D", "1.0")]
	public class BelmeRixEvtCharacteristicValueIndication : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Indication adds a status word between the handle and the value, so it is one field
		/// longer than a notification.
		/// </summary>
		private BelmeRixWord m_connectionHandle;
		private BelmeRixWord m_characteristicValueHandle;
		private BelmeRixWord m_status;
		private BelmeRixData<UInt16> m_indicatedValue;		

		/// <summary>
		/// Four arguments are stored as given; their order here matches the wire order.
		/// </summary>
		public BelmeRixEvtCharacteristicValueIndication(BelmeRixWord connectionHandle, BelmeRixWord characteristicValueHandle, BelmeRixWord status, BelmeRixData<UInt16> indicatedValue) : base("EVT_CHARACTERISTIC_VALUE_INDICATION", "GATT")
		{
			m_connectionHandle = connectionHandle;
			m_characteristicValueHandle = characteristicValueHandle;
			m_status = status;
			m_indicatedValue = indicatedValue;
		}

		/// <summary>
		/// Parameterless constructor for Create only.
		/// </summary>
		private BelmeRixEvtCharacteristicValueIndication() : base("EVT_CHARACTERISTIC_VALUE_INDICATION", "GATT")
		{
		}

		public  BelmeRixWord ConnectionHandle
		{
			get { return m_connectionHandle;}
		}
		
		public  BelmeRixWord CharacteristicValueHandle
		{
			get { return m_characteristicValueHandle;}
		}
		
		public  BelmeRixWord Status
		{
			get { return m_status;}
		}
		
		public  BelmeRixData<UInt16> IndicatedValue
		{
			get { return m_indicatedValue;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_CHARACTERISTIC_VALUE_INDICATION object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtCharacteristicValueIndication obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Fields are read in the order connection handle, characteristic value handle,
				// status, then value.
				obj = new BelmeRixEvtCharacteristicValueIndication();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_characteristicValueHandle);
				if (!retValue) return retValue;
				// Status must be read before the value; swapping them would misalign every later
				// byte.
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_status);
				if (!retValue) return retValue;
				retValue = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_indicatedValue);
				// Any failure returns early, and finally then discards obj.
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // A truncated or malformed buffer that throws is reported as false.
                retValue = false;
            }
            finally
			{
				// Guarantees a null obj on failure; index is left wherever parsing stopped.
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
			// Starts empty and is resized for each of the four fields.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			m_connectionHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_characteristicValueHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			// Status is written between the handle and the value, matching Create.
			m_status.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_indicatedValue.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
