/*
 * Defines a response carrying a command op code followed by minimum major, minimum minor,
 * recommended major and recommended minor version words. Create parses the five words in that
 * exact order into an instance from the private constructor, and any single failure rejects the
 * whole response. GetBytes writes the fields in the same order, so the byte layout read and the
 * layout written always match. It carries a code attribute but no request-timeout attribute.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("0401", "1.0")]
    public class BelmeRixEvtGetSupportedToolVersionRsp : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixWord m_commandOpCode;
					
			    private BelmeRixWord m_minimumMajorVersion;
					
			    private BelmeRixWord m_minimumMinorVersion;
					
			    private BelmeRixWord m_recommendedMajorVersion;
					
			    private BelmeRixWord m_recommendedMinorVersion;
					#endregion
					

        #region Constructors
        public BelmeRixEvtGetSupportedToolVersionRsp(BelmeRixWord commandOpCode, BelmeRixWord minimumMajorVersion, BelmeRixWord minimumMinorVersion, BelmeRixWord recommendedMajorVersion, BelmeRixWord recommendedMinorVersion) : base("EVT_GET_SUPPORTED_TOOL_VERSION_RESPONSE", "General") {
					m_commandOpCode	= commandOpCode;			
					m_minimumMajorVersion	= minimumMajorVersion;			
					m_minimumMinorVersion	= minimumMinorVersion;			
					m_recommendedMajorVersion	= recommendedMajorVersion;			
					m_recommendedMinorVersion	= recommendedMinorVersion;			
        }

        /// <summary>
        /// Returns true only if all five word reads succeed. Otherwise obj is null and index stays
        /// wherever the last successful read left it, because it is never restored.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixEvtGetSupportedToolVersionRsp obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixEvtGetSupportedToolVersionRsp();
                
                // The op code is read first; index then points at the minimum major version.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if(!ret) return ret;
								
                // The minimum pair comes before the recommended pair, so reordering these reads
                // would swap values between them.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_minimumMajorVersion);
                if(!ret) return ret;
								
                // Each read picks up index from the previous one, because it is passed by ref.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_minimumMinorVersion);
                if(!ret) return ret;
								
                // The recommended major version is read only after both minimum fields succeed.
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_recommendedMajorVersion);
                if(!ret) return ret;
								
                ret = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_recommendedMinorVersion);
                // An early return from any of these reads leaves ret false, and finally nulls obj.
                if(!ret) return ret;
								
                // Reached only when all five fields have been read.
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
        public BelmeRixWord MinimumMajorVersion {
            get { return m_minimumMajorVersion; }
        }
        public BelmeRixWord MinimumMinorVersion {
            get { return m_minimumMinorVersion; }
        }
        public BelmeRixWord RecommendedMajorVersion {
            get { return m_recommendedMajorVersion; }
        }
        public BelmeRixWord RecommendedMinorVersion {
            get { return m_recommendedMinorVersion; }
        }


				/// <summary>
				/// Concatenates the five word fields into one array. After the op code and minimum
				/// major, for example, index equals the sum of their byte lengths, which is where
				/// the minimum minor is copied.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_commandOpCode.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_minimumMajorVersion.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_minimumMinorVersion.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						m_recommendedMajorVersion.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

						// The recommended minor version is appended last, mirroring its position
						// in Create.
						m_recommendedMinorVersion.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Used by Create, which fills all five fields after construction. It passes the same two strings
/// as the public constructor.
/// </summary>
private BelmeRixEvtGetSupportedToolVersionRsp() : base("EVT_GET_SUPPORTED_TOOL_VERSION_RESPONSE", "General") {	

        }
    }

}
