using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// GATT transaction timed out.
	/// 
	/// This event will return the information that the GATT transaction timed out.
	/// The response message to the Dongle is as follows:
	/// FD 11 00 11
	/// [Event Opcode: 0xFD11] [Data Length: 0x00]
	/// </summary>
	[BelmeRixDongleCmd("0611", "1.0")]
	public class BelmeRixEvtGattTimeoutNotification : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Like the stop notification, the payload is the command opcode alone.
		/// </summary>
		private BelmeRixWord m_commandOpCode;		

		/// <summary>
		/// Stored without checks; a null value fails in GetBytes.
		/// </summary>
		public BelmeRixEvtGattTimeoutNotification(BelmeRixWord commandOpCode) : base("EVT_GATT_TIMEOUT_NOTIFICATION", "GATT")
		{
			m_commandOpCode = commandOpCode;
		}

		/// <summary>
		/// Used only by Create.
		/// </summary>
		private BelmeRixEvtGattTimeoutNotification() : base("EVT_GATT_TIMEOUT_NOTIFICATION", "GATT")
		{
		}

		public  BelmeRixWord CommandOpCode
		{
			get { return m_commandOpCode;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_GATT_TIMEOUT_NOTIFICATION object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtGattTimeoutNotification obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Only one word is consumed from data.
				obj = new BelmeRixEvtGattTimeoutNotification();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Exceptions become false rather than propagating to the dispatcher.
                retValue = false;
            }
            finally
			{
				// Keeps obj null on failure.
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
			// Output is just the opcode word.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			m_commandOpCode.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
