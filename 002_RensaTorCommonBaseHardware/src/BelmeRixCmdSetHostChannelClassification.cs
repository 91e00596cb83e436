/*
 * Defines a command whose payload is a byte channel map held in a BelmeRixData<byte>. Create fills
 * the map from data through the private constructor. GetBytes writes the map's own bytes back out,
 * so whatever length and layout BelmeRixData<byte> uses on read is reproduced on write. The public
 * constructor takes a ready-made map.
 */
using System;
using System.Text;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmdRequestTimeout("True")]
    [BelmeRixDongleCmd("FC10", "1.2")]
    public class BelmeRixCmdSetHostChannelClassification : BelmeRixProtocolCmdBase {
        #region Variables
			    private BelmeRixData<byte> m_channelMap;
					#endregion
					

        #region Constructors
        public BelmeRixCmdSetHostChannelClassification(BelmeRixData<byte> channelMap) : base("CMD_SET_HOST_CHANNEL_CLASSIFICATION", "General") {
					m_channelMap	= channelMap;			
        }

        /// <summary>
        /// Channel map length is decided by BelmeRixData&lt;byte&gt;.Create, which also moves index
        /// past it; a failed read leaves obj null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdSetHostChannelClassification obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdSetHostChannelClassification();
                
                ret = RensaTor.Common.Base.Datatypes.BelmeRixData<byte>.Create(data, ref index, out obj.m_channelMap);
                // Returning early still runs finally, which nulls obj since ret is false.
                if(!ret) return ret;
								
                // Reached only when the map read succeeded.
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
					
        public BelmeRixData<byte> ChannelMap {
            get { return m_channelMap; }
        }


				/// <summary>
				/// Copies the map's bytes into a new array starting at index 0; the output length
				/// equals temp.Length. A null m_channelMap throws here.
				/// </summary>
				public override void GetBytes(out byte[] bytes) {
            int index = 0;

            bytes = new byte[0];
            byte [] temp = null;

						m_channelMap.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);

        }

/// <summary>
/// Lets Create construct an empty instance before reading the map. It passes the same strings as
/// the public constructor.
/// </summary>
private BelmeRixCmdSetHostChannelClassification() : base("CMD_SET_HOST_CHANNEL_CLASSIFICATION", "General") {	

        }
    }

}
