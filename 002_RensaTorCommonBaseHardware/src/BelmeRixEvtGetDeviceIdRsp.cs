/*
 * Defines a response event carrying a command op code word followed by a device id held in a
 * BelmeRixDword. Create reads the word and then the dword through the private constructor.
 * GetBytes appends them in the same order, so a parsed response serializes back into its fields.
 * It has no request-timeout attribute.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("0400", "1.0")]
    public class BelmeRixEvtGetDeviceIdRsp : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixWord m_commandOpCode;
					
			    private BelmeRixDword m_deviceId;
					#endregion
					

        #region Constructors
        public BelmeRixEvtGetDeviceIdRsp(BelmeRixWord commandOpCode, BelmeRixDword deviceId) : base("EVT_GET_DEVICE_ID_RESPONSE", "General") {
					m_commandOpCode	= commandOpCode;			
					m_deviceId	= deviceId;			
        }

        /// <summary>
        /// Parses two fields of different types in fixed order. The first failure returns false
        /// with obj null, and index is not rewound.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixEvtGetDeviceIdRsp obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixEvtGetDeviceIdRsp();
                
                // The op code is read first, which positions index for the device id.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if(!ret) return ret;
								
                // The device id is read with BelmeRixDword.Create, so its length follows that
                // type's own rules, not the word's.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixDword.Create(data, ref index, out obj.m_deviceId);
                // An early return still runs finally, which clears obj because ret is false.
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
        public BelmeRixDword DeviceId {
            get { return m_deviceId; }
        }


				/// <summary>
				/// Output is the op code bytes followed by the device id bytes. index ends the
				/// first copy at the op code's length, so the device id starts there.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_deviceId.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Used by Create to obtain an instance before reading the op code and device id. It passes the
/// same strings as the public constructor.
/// </summary>
private BelmeRixEvtGetDeviceIdRsp() : base("EVT_GET_DEVICE_ID_RESPONSE", "General") {	

        }
    }

}
