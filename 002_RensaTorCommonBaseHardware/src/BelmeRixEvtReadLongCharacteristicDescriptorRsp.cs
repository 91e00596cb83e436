using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Read Long Characteristic Descriptor Response Event.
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
	[BelmeRixDongleCmd("060B", "1.0")]
	public class BelmeRixEvtReadLongCharacteristicDescriptorRsp : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Same field layout as the short descriptor response; only the command name and the
		/// attribute code differ.
		/// </summary>
		private BelmeRixWord m_commandOpCode;
		private BelmeRixWord m_connectionHandle;
		private BelmeRixData<UInt16> m_descriptorValue;		

		/// <summary>
		/// Arguments are kept as passed; a null one makes GetBytes throw.
		/// </summary>
		public BelmeRixEvtReadLongCharacteristicDescriptorRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixData<UInt16> descriptorValue) : base("EVT_READ_LONG_CHARACTERISTIC_DESCRIPTOR_RESPONSE", "GATT")
		{
			m_commandOpCode = commandOpCode;
			m_connectionHandle = connectionHandle;
			m_descriptorValue = descriptorValue;
		}

		/// <summary>
		/// Private so that outside callers build instances through the public constructor or
		/// Create.
		/// </summary>
		private BelmeRixEvtReadLongCharacteristicDescriptorRsp() : base("EVT_READ_LONG_CHARACTERISTIC_DESCRIPTOR_RESPONSE", "GATT")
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
		
		public  BelmeRixData<UInt16> DescriptorValue
		{
			get { return m_descriptorValue;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_READ_LONG_CHARACTERISTIC_DESCRIPTOR_RESPONSE object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtReadLongCharacteristicDescriptorRsp obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Fields are filled in place through out parameters on this instance.
				obj = new BelmeRixEvtReadLongCharacteristicDescriptorRsp();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				// Early return on a failed field; finally still clears obj.
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!retValue) return retValue;
				retValue = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_descriptorValue);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Covers out-of-range reads on truncated input by returning false.
                retValue = false;
            }
            finally
			{
				// Ensures no partially filled object escapes; index is not rewound.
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
			// Output starts at length zero; each append resizes it and advances len.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			// Must stay in the same order as parsing so that the bytes round-trip.
			m_commandOpCode.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_connectionHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_descriptorValue.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
