/*
 * Defines an event carrying a command op code and a status word. It has a code attribute but no
 * request-timeout attribute. Create reads the two words in order through the private constructor.
 * GetBytes writes them back in the same order, keeping parse and serialize symmetric.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("047F", "1.0")]
    public class BelmeRixEvtCmdComplete : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixWord m_commandOpCode;
					
			    private BelmeRixWord m_status;
					#endregion
					

        #region Constructors
        public BelmeRixEvtCmdComplete(BelmeRixWord commandOpCode, BelmeRixWord status) : base("EVT_COMMAND_COMPLETE", "General") {
					m_commandOpCode	= commandOpCode;			
					m_status	= status;			
        }

        /// <summary>
        /// Parses op code then status. Any failed read or exception returns false with obj null.
        /// index keeps whatever advance the successful reads made.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixEvtCmdComplete obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixEvtCmdComplete();
                
                // The op code occupies the first position; index moves by ref for the status read.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if(!ret) return ret;
								
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_status);
                // Early return keeps ret false, so finally nulls obj even though the op code was
                // already set.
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
        public BelmeRixWord Status {
            get { return m_status; }
        }


				/// <summary>
				/// Concatenates the op code and status bytes. After the first copy, index equals
				/// the op code's byte length, which is where the status is placed.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_status.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Gives Create an empty instance to fill. It passes the same name strings as the public
/// constructor.
/// </summary>
private BelmeRixEvtCmdComplete() : base("EVT_COMMAND_COMPLETE", "General") {	

        }
    }

}
