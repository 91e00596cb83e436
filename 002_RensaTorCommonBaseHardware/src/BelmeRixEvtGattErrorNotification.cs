using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// GATT Error Response Notification
	/// </summary>
	[BelmeRixDongleCmd("060E", "1.0")]
	public class BelmeRixEvtGattErrorNotification : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Mixed field widths: two words, a byte, a word, then a byte. Parse and build must keep
		/// this exact sequence.
		/// </summary>
		private BelmeRixWord m_commandOpCode;
		private BelmeRixWord m_connectionHandle;
		private BelmeRixByte m_gattPduOpCodeIgnored;
		private BelmeRixWord m_attributeHandle;
		private BelmeRixByte m_errorCode;		

		/// <summary>
		/// Stores all five fields as passed; none are checked.
		/// </summary>
		public BelmeRixEvtGattErrorNotification(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixByte gattPduOpCodeIgnored, BelmeRixWord attributeHandle, BelmeRixByte errorCode) : base("EVT_GATT_ERROR_NOTIFICATION", "GATT")
		{
			m_commandOpCode = commandOpCode;
			m_connectionHandle = connectionHandle;
			m_gattPduOpCodeIgnored = gattPduOpCodeIgnored;
			m_attributeHandle = attributeHandle;
			m_errorCode = errorCode;
		}

		/// <summary>
		/// Used only by Create to get an instance to fill.
		/// </summary>
		private BelmeRixEvtGattErrorNotification() : base("EVT_GATT_ERROR_NOTIFICATION", "GATT")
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
		
		public  BelmeRixByte GattPduOpCodeIgnored
		{
			get { return m_gattPduOpCodeIgnored;}
		}
		
		public  BelmeRixWord AttributeHandle
		{
			get { return m_attributeHandle;}
		}
		
		public  BelmeRixByte ErrorCode
		{
			get { return m_errorCode;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_GATT_ERROR_NOTIFICATION object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtGattErrorNotification obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Each parser advances index by its own width, so byte fields and word fields
				// interleave correctly only in this order.
				obj = new BelmeRixEvtGattErrorNotification();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!retValue) return retValue;
				// This byte is still consumed even though it is named as ignored; skipping the
				// read would shift the attribute handle and the error code.
				retValue = BelmeRixByte.Create(data, ref index, out obj.m_gattPduOpCodeIgnored);
				if (!retValue) return retValue;
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
				if (!retValue) return retValue;
				retValue = BelmeRixByte.Create(data, ref index, out obj.m_errorCode);
				// The last field read; a failure here also discards every earlier field.
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Exceptions from short input become false.
                retValue = false;
            }
            finally
			{
				// obj is null on every failure path.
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
			// Output grows field by field; the total is two words, a byte, a word and a byte.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			m_commandOpCode.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_connectionHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			// The ignored byte is still written so the output keeps the same layout Create
			// expects.
			m_gattPduOpCodeIgnored.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_attributeHandle.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
			m_errorCode.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
