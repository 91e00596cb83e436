/*
 * Represents a command named CMD_UNREGISTER_PSM in the L2CAP group, with a single BelmeRixWord
 * field, PSM. Create parses that one field from a byte array at a shared index, and GetBytes emits
 * exactly that field's bytes. As a result, the serialized command and the PSM encoding are the
 * same bytes.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("FD01", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdUnregisterPsm : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_pSM = null;
        public BelmeRixCmdUnregisterPsm(BelmeRixWord pSM)
            : base("CMD_UNREGISTER_PSM", "L2CAP")
        {
            this.m_pSM = pSM;
        }

        /// <summary>
        /// This constructor is private so that only Create can make an instance whose m_pSM is
        /// still null before it is filled.
        /// </summary>
        private BelmeRixCmdUnregisterPsm()
            : base("CMD_UNREGISTER_PSM", "L2CAP")
        {
        }
        
        public BelmeRixWord PSM { get { return m_pSM; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixCmdUnregisterPsm obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixCmdUnregisterPsm();

                    // This read is the only one, so its result alone decides success. Any
                    // exception it throws is caught below and turned into false.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_pSM);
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

            // On failure obj is forced back to null, but index keeps whatever position the failed
            // read left it at.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // The output has the length of m_pSM's own bytes and nothing else. A null m_pSM throws
            // NullReferenceException here.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_pSM.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
