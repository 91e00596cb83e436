/*
 * Defines a command carrying a channel group id followed by a power level, both BelmeRixByte.
 * Create reads them in that order through the private constructor. GetBytes writes them in the
 * same order, so a serialized command parses back into the same two fields. Swapping either order
 * would misassign the values.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC0F", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdSetTxPower : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixByte m_channelGroupId;
					
			    private BelmeRixByte m_powerLevel;
					#endregion
					

        #region Constructors
        public BelmeRixCmdSetTxPower(BelmeRixByte channelGroupId, BelmeRixByte powerLevel) : base("CMD_SET_TX_POWER", "General") {
					m_channelGroupId	= channelGroupId;			
					m_powerLevel	= powerLevel;			
        }

        /// <summary>
        /// Reads both fields in sequence, stopping at the first failure. Any failure gives false
        /// with obj null. index is not restored, so any advance from the first read remains.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdSetTxPower obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdSetTxPower();
                
                // The channel group id comes first on the wire; index is updated by ref for the
                // next read.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_channelGroupId);
                if(!ret) return ret;
								
                // Power level is read from wherever the previous read left index.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_powerLevel);
                // An early return here leaves ret false, and finally clears the already partly
                // filled obj.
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
        public BelmeRixByte PowerLevel {
            get { return m_powerLevel; }
        }


				/// <summary>
				/// Appends the channel group id first, then the power level. index ends the first
				/// copy at that field's length, so the power level bytes follow immediately after
				/// it.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_channelGroupId.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_powerLevel.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Used by Create to get an instance whose two fields are then read from data.
/// </summary>
private BelmeRixCmdSetTxPower() : base("CMD_SET_TX_POWER", "General") {	

        }
    }

}
