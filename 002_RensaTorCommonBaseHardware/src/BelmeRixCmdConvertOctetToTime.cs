/*
 * Represents the "GAP" convert-octet-to-time command as a phy type byte followed by an octet-count
 * word. Create parses both from a buffer, phy type first, advancing the caller's index. GetBytes
 * writes them back in the same order, so the two methods stay symmetric. Any change to the field
 * order must be made in both methods.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA9", "1.2")]
    public class BelmeRixCmdConvertOctetToTime : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The first field on the wire, read and written before m_octects.
        /// </summary>
        private BelmeRixByte m_phyType;
        private BelmeRixWord m_octects;

        #endregion

        #region Properties

        public BelmeRixByte PhyType { get { return m_phyType; } }
        public BelmeRixWord Octects { get { return m_octects; } }

        #endregion


        #region Constructor
        public BelmeRixCmdConvertOctetToTime(BelmeRixByte phyType, BelmeRixWord octects)
            : base("CMD_CONVERT_OCTET_TO_TIME", "GAP")
        {
            m_phyType = phyType;
            m_octects = octects;
        }

        /// <summary>
        /// Used only by Create. Both fields stay null until parsing fills them.
        /// </summary>
        private BelmeRixCmdConvertOctetToTime()
            : base("CMD_CONVERT_OCTET_TO_TIME", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses the phy type and then the octet word at the caller's index. A failure at any step
        /// returns false with obj nulled by the finally block.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdConvertOctetToTime obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdConvertOctetToTime();

                success = BelmeRixByte.Create(data, ref index, out obj.m_phyType);
                if (!success)
                {
                    return success;
                }

                // If this step fails, index has already moved past the phy type and is not moved
                // back. A caller that retries must first restore its own copy of the index.
                success = BelmeRixWord.Create(data, ref index, out obj.m_octects);
                if (!success)
                {
                    return success;
                }
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }

        /// <summary>
        /// Appends the phy type bytes and then the octet bytes to an empty array. index carries the
        /// write position from one field to the next. A null field, possible through the public
        /// constructor, throws here.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_phyType.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_octects.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
