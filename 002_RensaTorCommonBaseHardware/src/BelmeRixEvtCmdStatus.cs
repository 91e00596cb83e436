/*
 * Defines an event with a command op code and a status word. It has a code attribute and no
 * request-timeout attribute. Create parses the two words in sequence into an instance from the
 * private constructor. GetBytes serializes them in that same sequence, so the bytes round-trip.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("047E", "1.0")]
    public class BelmeRixEvtCmdStatus : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixWord m_commandOpCode;
					
			    private BelmeRixWord m_status;
					#endregion
					

        #region Constructors
        public BelmeRixEvtCmdStatus(BelmeRixWord commandOpCode, BelmeRixWord status) : base("EVT_COMMAND_STATUS", "General") {
					m_commandOpCode	= commandOpCode;			
					m_status	= status;			
        }

        /// <summary>
        /// Reads op code and then status, failing as a whole if either read fails. On failure obj
        /// is null and index is left as the reads left it.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixEvtCmdStatus obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixEvtCmdStatus();
                
                // index is shared by ref across both reads, so status is read right after the op
                // code.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if(!ret) return ret;
								
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_status);
                // If the status read fails, the early return triggers finally, which discards the
                // partial obj.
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
				/// Builds output as op code bytes followed by status bytes. The running index makes
				/// the second copy start where the first ended.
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
/// Lets Create build an instance before its fields are read. It uses the same strings as the public
/// constructor.
/// </summary>
private BelmeRixEvtCmdStatus() : base("EVT_COMMAND_STATUS", "General") {	

        }
    }

}
