/*
 * Represents a command that both constructors name CMD_REGISTER_PSM in the L2CAP group, and
 * converts it between an object and bytes. The command carries two BelmeRixWord fields, PSM and
 * CreditLowWatermark. Create reads them in that order from a byte array, with every read advancing
 * one shared index, and GetBytes writes them back in the same order. The field order in Create and
 * in GetBytes must stay in step whenever a field is added or moved.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("FD00", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdRegisterPsm : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_pSM = null;
        BelmeRixWord m_creditLowWatermark = null;
        public BelmeRixCmdRegisterPsm(BelmeRixWord pSM, BelmeRixWord creditLowWatermark)
            : base("CMD_REGISTER_PSM", "L2CAP")
        {
            this.m_pSM = pSM;
            this.m_creditLowWatermark = creditLowWatermark;
        }

        /// <summary>
        /// Only Create uses this constructor. It leaves both fields null and then fills them
        /// through out arguments, which works because obj is already a class instance.
        /// </summary>
        private BelmeRixCmdRegisterPsm()
            : base("CMD_REGISTER_PSM", "L2CAP")
        {
        }
        
        public BelmeRixWord PSM { get { return m_pSM; } }
        public BelmeRixWord CreditLowWatermark { get { return m_creditLowWatermark; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterPsm obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixCmdRegisterPsm();

                    // Each read starts where the previous one left index, so the order of these
                    // calls is the byte layout. Moving a line shifts every later field.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_pSM);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_creditLowWatermark);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    rtn = false;
                }
            } while (false);

            // A partly filled object is discarded, so a caller gets either a complete object or
            // null. index is not rolled back, so a caller that retries must restore it itself.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // c is passed by ref to each ArrayResizeAndCopy call and carries the write position
            // from one field to the next. A null field passed to the public constructor makes this
            // throw NullReferenceException.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_pSM.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_creditLowWatermark.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
