/*
 * Represents a "GAP" command named "CMD_SET_DATA_LENGTH" whose payload is two words, suggested
 * maximum transmit octets and suggested maximum transmit time. Create parses them in that order
 * from the caller's buffer, and GetBytes writes them back in the same order. The sequence in both
 * methods must match. The attributes give "FEA8", "1.2" and timeout "5000".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA8", "1.2")]
    public class BelmeRixCmdSetDefaultDataLength : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The first word on the wire, followed by m_suggestedMaxTxTime.
        /// </summary>
        private BelmeRixWord m_suggestedMaxTxOctects;
        private BelmeRixWord m_suggestedMaxTxTime;

        #endregion

        #region Properties

        public BelmeRixWord SuggestedMaxTxOctects { get { return m_suggestedMaxTxOctects; } }
        public BelmeRixWord SuggestedMaxTxTime { get { return m_suggestedMaxTxTime; } }

        #endregion


        #region Constructor
        public BelmeRixCmdSetDefaultDataLength(BelmeRixWord suggestedMaxTxOctects, BelmeRixWord suggestedMaxTxTime)
            : base("CMD_SET_DATA_LENGTH", "GAP")
        {
            m_suggestedMaxTxOctects = suggestedMaxTxOctects;
            m_suggestedMaxTxTime = suggestedMaxTxTime;
        }

        /// <summary>
        /// Used only by Create. Both words stay null until they are parsed.
        /// </summary>
        private BelmeRixCmdSetDefaultDataLength()
            : base("CMD_SET_DATA_LENGTH", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses the octets word, then the time word, at the caller's index. Any failure or
        /// exception yields false and a null obj.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetDefaultDataLength obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdSetDefaultDataLength();

                success = BelmeRixWord.Create(data, ref index, out obj.m_suggestedMaxTxOctects);
                if (!success)
                {
                    return success;
                }

                // If this read fails, index has already advanced past the octets word and is left
                // there, so the caller sees a moved index together with false.
                success = BelmeRixWord.Create(data, ref index, out obj.m_suggestedMaxTxTime);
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
        /// Appends the octets bytes and then the time bytes to an initially empty array, with index
        /// carrying the offset between them. Both fields must be non-null.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_suggestedMaxTxOctects.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_suggestedMaxTxTime.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
