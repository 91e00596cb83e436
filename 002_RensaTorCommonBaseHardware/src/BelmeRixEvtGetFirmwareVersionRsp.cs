/*
 * Defines a response carrying a command op code followed by major, minor, patch and build words.
 * Create reads the five fields from data in that order through the private constructor and stops
 * at the first failed read. GetBytes concatenates the fields in the same order, so a parsed
 * response serializes back to the field bytes it was read from. It has no request-timeout
 * attribute.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("0402", "1.0")]
    public class BelmeRixEvtGetFirmwareVersionRsp : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixWord m_commandOpCode;
					
			    private BelmeRixWord m_majorVersion;
					
			    private BelmeRixWord m_minorVersion;
					
			    private BelmeRixWord m_patchVersion;
					
			    private BelmeRixWord m_buildNumber;
					#endregion
					

        #region Constructors
        public BelmeRixEvtGetFirmwareVersionRsp(BelmeRixWord commandOpCode, BelmeRixWord majorVersion, BelmeRixWord minorVersion, BelmeRixWord patchVersion, BelmeRixWord buildNumber) : base("EVT_GET_FIRMWARE_VERSION_RESPONSE", "General") {
					m_commandOpCode	= commandOpCode;			
					m_majorVersion	= majorVersion;			
					m_minorVersion	= minorVersion;			
					m_patchVersion	= patchVersion;			
					m_buildNumber	= buildNumber;			
        }

        /// <summary>
        /// Any field failing makes the whole result false with obj null. index keeps whatever the
        /// earlier successful reads advanced it by, so a caller that wants to retry needs its own
        /// copy of the starting position.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixEvtGetFirmwareVersionRsp obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixEvtGetFirmwareVersionRsp();
                
                // Every read shares index by ref, so each field starts where the previous one
                // ended.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                // Each early return leaves ret false, and the finally block then clears obj.
                if(!ret) return ret;
								
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_majorVersion);
                if(!ret) return ret;
								
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_minorVersion);
                if(!ret) return ret;
								
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_patchVersion);
                if(!ret) return ret;
								
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_buildNumber);
                // A failure at this last field still discards the four fields already parsed.
                if(!ret) return ret;
								
                // Reached only when all five reads succeed.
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
        public BelmeRixWord MajorVersion {
            get { return m_majorVersion; }
        }
        public BelmeRixWord MinorVersion {
            get { return m_minorVersion; }
        }
        public BelmeRixWord PatchVersion {
            get { return m_patchVersion; }
        }
        public BelmeRixWord BuildNumber {
            get { return m_buildNumber; }
        }


				/// <summary>
				/// Builds the output by growing bytes one field at a time. After commandOpCode,
				/// index equals that field's byte length, and majorVersion lands right after it.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_majorVersion.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_minorVersion.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_patchVersion.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						// The build number goes last, matching its read position in Create.
						m_buildNumber.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Lets Create obtain an instance before filling its five fields from data. It passes the same name
/// strings as the public constructor.
/// </summary>
private BelmeRixEvtGetFirmwareVersionRsp() : base("EVT_GET_FIRMWARE_VERSION_RESPONSE", "General") {	

        }
    }

}
