/*
 * Represents the "GAP" remove-device-from-bond-list command, whose payload is a single peer
 * address. Create parses the address at the caller's index, and GetBytes writes it back. A parsed
 * command therefore re-serializes to the same layout. The attributes supply "FEA4", "1.2" and
 * timeout "5000".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA4", "1.2")]
    public class BelmeRixCmdRemoveDeviceFromBondList : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// Selects which bonded peer the command targets. It is the whole payload and is set only
        /// through a constructor or Create.
        /// </summary>
        private BelmeRixBdAddr m_peerBdAddr;

        #endregion

        #region Properties

        public BelmeRixBdAddr PeerBdAddr { get { return m_peerBdAddr; } }

        #endregion


        #region Constructor
        public BelmeRixCmdRemoveDeviceFromBondList(BelmeRixBdAddr peerBdAddr)
            : base("CMD_REMOVE_DEVICE_FROM_BOND_LIST", "GAP")
        {
            m_peerBdAddr = peerBdAddr;
        }

        /// <summary>
        /// Only Create uses this. m_peerBdAddr stays null until the address is parsed.
        /// </summary>
        private BelmeRixCmdRemoveDeviceFromBondList()
            : base("CMD_REMOVE_DEVICE_FROM_BOND_LIST", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads one address at data[index] and advances index past it. On failure or an exception,
        /// the finally block sets obj to null and false is returned.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdRemoveDeviceFromBondList obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdRemoveDeviceFromBondList();

                success = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBdAddr);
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
        /// Output is just the address bytes. A null address from the public constructor throws here
        /// rather than yielding an empty array.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_peerBdAddr.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
