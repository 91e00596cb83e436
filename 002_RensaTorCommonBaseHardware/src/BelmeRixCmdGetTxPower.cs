/*
 * Defines a command whose only payload is a channel group id. Create parses that id from data at
 * index through the private constructor. GetBytes writes it back, so a parsed instance serializes
 * to the same bytes BelmeRixByte produced. The public constructor takes the value directly.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC0E", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdGetTxPower : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixByte m_channelGroupId;
					#endregion
					

        #region Constructors
        public BelmeRixCmdGetTxPower(BelmeRixByte channelGroupId) : base("CMD_GET_TX_POWER", "General") {
					m_channelGroupId	= channelGroupId;			
        }

        /// <summary>
        /// Reads one field after construction; a failed read or any exception gives false with obj
        /// null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetTxPower obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetTxPower();
                
                // index is passed by ref, so the caller's position reflects whatever this read
                // consumed.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_channelGroupId);
                // Returning here still runs the finally block, which nulls obj because ret is
                // false.
                if(!ret) return ret;
								
                ret = true;
            } catch(Exception e){
                ret = false;
            }finally {
                if (ret == false)
                    obj = null;

            }
            return ret;
        }
        
        
        #endregion
					
        public BelmeRixByte ChannelGroupId {
            get { return m_channelGroupId; }
        }


				/// <summary>
				/// Starts from an empty array and appends the field's bytes at index 0. If the
				/// constructor was given null, the GetBytes call throws NullReferenceException.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_channelGroupId.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Used only by Create, which fills the field after construction. It passes the same two strings as
/// the public constructor.
/// </summary>
private BelmeRixCmdGetTxPower() : base("CMD_GET_TX_POWER", "General") {	

        }
    }

}
