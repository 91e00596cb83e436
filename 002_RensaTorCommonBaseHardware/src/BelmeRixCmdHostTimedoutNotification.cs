/*
 * Defines a command that carries one word field, a command op code. Create reads it from data at
 * index into an instance made by the private constructor, and GetBytes emits it again, so parsing
 * and serializing mirror each other. The public constructor lets a caller supply the op code
 * directly.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC09", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdHostTimedoutNotification : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixWord m_commandOpCode;
					#endregion
					

        #region Constructors
        public BelmeRixCmdHostTimedoutNotification(BelmeRixWord commandOpCode) : base("CMD_HOST_TIMED_OUT_NOTIFICATION", "General") {
					m_commandOpCode	= commandOpCode;			
        }

        /// <summary>
        /// Parses the single op code field. A failed read or exception returns false and leaves obj
        /// null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdHostTimedoutNotification obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdHostTimedoutNotification();
                
                // Passing index by ref hands the caller the updated position after the op code.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                // The early return keeps ret false, so the finally block clears obj.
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
					
        public BelmeRixWord CommandOpCode {
            get { return m_commandOpCode; }
        }


				/// <summary>
				/// Output is exactly the op code's bytes, copied into a fresh array starting at
				/// index 0. A null m_commandOpCode makes this call throw.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Gives Create an instance to fill field by field. It passes the same name strings as the public
/// constructor.
/// </summary>
private BelmeRixCmdHostTimedoutNotification() : base("CMD_HOST_TIMED_OUT_NOTIFICATION", "General") {	

        }
    }

}
