using System;
using System.Text;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// GATT WRITE REQ stoped, There is no connection in wating.
	/// 
	/// This event will return whether    the GATT WRITE REQ stoped, 
	/// There is no connection in wating.
	/// 
	/// The data returned in this event will be available in the STREAM layer's Data point and not in 
	/// the Parameters point. 
	/// 
	/// The Data point will contain an array of 3 elements as follows:
	/// 	Data[0] =0xFD.
	/// 	Data[1] =0x11.
	/// 	Data[2] =0x00.
	/// </summary>
	[BelmeRixDongleCmd("0610", "1.0")]
	public class BelmeRixEvtGattStopNotification : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// The only payload is the command opcode; the event carries no other data.
		/// </summary>
		private BelmeRixWord m_commandOpCode;		

		/// <summary>
		/// Stored as given; GetBytes throws if it is null.
		/// </summary>
		public BelmeRixEvtGattStopNotification(BelmeRixWord commandOpCode) : base("EVT_GATT_STOP_NOTIFICATION", "GATT")
		{
			m_commandOpCode = commandOpCode;
		}

		/// <summary>
		/// Used only by Create.
		/// </summary>
		private BelmeRixEvtGattStopNotification() : base("EVT_GATT_STOP_NOTIFICATION", "GATT")
		{
		}

		public  BelmeRixWord CommandOpCode
		{
			get { return m_commandOpCode;}
		}
		
        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new EVT_GATT_STOP_NOTIFICATION object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixEvtGattStopNotification obj)
		{
			bool retValue = false;
			obj = null;
			try
			{
				// Reads one word; any bytes after it are left for the caller, with index just past
				// the word.
				obj = new BelmeRixEvtGattStopNotification();
				retValue = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
				if (!retValue) return retValue;

				retValue = true;                
			}
            catch (Exception)
            {
                // Too short a buffer yields false through the parser result or the catch.
                retValue = false;
            }
            finally
			{
				// obj stays null on failure.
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
			// The result holds just the opcode's encoding.
			bytes = new byte[len];

			byte[] tmpBytes = null;

			m_commandOpCode.GetBytes(out tmpBytes);
			ArrayResizeAndCopy(tmpBytes, 0, ref bytes, ref len, tmpBytes.Length);
			
		}
        #endregion
	}
}
