using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Read Characteristic Descriptor Response Event.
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
	[BelmeRixDongleCmd("060A", "1.0")]
	public class BelmeRixEvtReadCharacteristicDescriptorRsp : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Descriptor value takes the place of the characteristic value; the byte layout is the
		/// same three fields as the value responses.
		/// </summary>
		private BelmeRixWord m_commandOpCode;
		private BelmeRixWord m_connectionHandle;
		private BelmeRixData<UInt16> m_descriptorValue;		

		/// <summary>
		/// Stores references as given; no validation is done here.
		/// </summary>
		public BelmeRixEvtReadCharacteristicDescriptorRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixData<UInt16> descriptorValue) : base("EVT_READ_CHARACTERISTIC_DESCRIPTOR_RESPONSE", "GATT")
		{
			m_commandOpCode = commandOpCode;
			m_connectionHandle = connectionHandle;
			m_descriptorValue = descriptorValue;
		}

		/// <summary>
		/// Used only by Create; fields stay unset until parsed.
		/// </summary>
		private BelmeRixEvtReadCharacteristicDescriptorRsp() : base("EVT_READ_CHARACTERISTIC_DESCRIPTOR_RESPONSE", "GATT")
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
		/// Creates a new EVT_READ_CHARACTERISTIC_DESCRIPTOR_RESPONSE object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtReadCharacteristicDescriptorRsp obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// The object is created first so the field parsers can write straight into its
				// fields.
				obj = new BelmeRixEvtReadCharacteristicDescriptorRsp();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				// Stops at the first field that fails to parse; finally then discards the partial
				// object.
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!retValue) return retValue;
				retValue = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_descriptorValue);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Any parse exception is reported as false instead of being thrown to the
                // dispatcher.
                retValue = false;
            }
            finally
			{
				// On failure obj is always null, though index may already point past the fields
				// that were read.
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
			// Grown piece by piece; the final length is the sum of the three field encodings.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			// Write order must mirror Create: opcode, connection handle, descriptor value.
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
