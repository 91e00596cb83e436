using System;
using System.Linq;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// This returns the information if a notification is received from
	/// the GATT layer on the peripheral device.
	/// 
	/// The data returned in this event will be available in the STREAM 
	/// layer's Data point and not in the Parameters point. 
	/// 
	/// The Data point will contain an array of 7 elements as follows:
	/// 	Data[0] = Connection Handle
	/// 	Data[1] = Attribute Handle
	/// 	Data[2] = Value  length.
	/// 	Data[3] = Value.
	/// 	Data[4] = Value.
	/// 	Data[5] = Value.
	/// 	Data[6] = Value.
	/// 	Data[7]= 0.
	/// 	Data[8] = 0.
	/// 	Data[9]=0.
	/// </summary>
	[BelmeRixDongleCmd("060C", "1.0")]
	public class BelmeRixEvtCharacteristicValueNotification : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Unlike the response events, there is no command opcode field; the first word is the
		/// connection handle.
		/// </summary>
		private BelmeRixWord m_connectionHandle;
		private BelmeRixWord m_characteristicValueHandle;
		private BelmeRixData<UInt16> m_notifiedValue;		

		/// <summary>
		/// Arguments are stored without validation; nulls surface only in GetBytes.
		/// </summary>
		public BelmeRixEvtCharacteristicValueNotification(BelmeRixWord connectionHandle, BelmeRixWord characteristicValueHandle, BelmeRixData<UInt16> notifiedValue) : base("EVT_CHARACTERISTIC_VALUE_NOTIFICATION", "GATT")
		{
			m_connectionHandle = connectionHandle;
			m_characteristicValueHandle = characteristicValueHandle;
			m_notifiedValue = notifiedValue;
		}

		/// <summary>
		/// Used by Create to get an empty instance to fill.
		/// </summary>
		private BelmeRixEvtCharacteristicValueNotification() : base("EVT_CHARACTERISTIC_VALUE_NOTIFICATION", "GATT")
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
		
		public  BelmeRixData<UInt16> NotifiedValue
		{
			get { return m_notifiedValue;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_CHARACTERISTIC_VALUE_NOTIFICATION object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtCharacteristicValueNotification obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Parsing order is connection handle, characteristic value handle, then the
				// notified value.
				obj = new BelmeRixEvtCharacteristicValueNotification();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				// A failed field returns false; finally nulls obj.
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_characteristicValueHandle);
				if (!retValue) return retValue;
				retValue = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_notifiedValue);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Parse exceptions from a short buffer become a false result.
                retValue = false;
            }
            finally
			{
				// obj is non-null only when every field parsed.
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
			// Empty start; grows as each field is appended.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			// Emits fields in the same order Create reads them, so output parses back to an equal
			// object.
			m_connectionHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_characteristicValueHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_notifiedValue.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
