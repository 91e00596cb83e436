/*
 * Represents the "GAP" clear-bond-list command, which has no payload fields. Create only builds an
 * instance, and the class adds no GetBytes override. Its attributes pass "FEA5", "1.2" and a
 * timeout argument of "5000".
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA5", "1.2")]
    public class BelmeRixCmdClearBondList : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdClearBondList()
            : base("CMD_CLEAR_BOND_LIST", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads nothing, so data and index are left untouched, and any input, even a null or empty
        /// buffer, gives true. The try/finally shape matches the commands that parse fields.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdClearBondList obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdClearBondList();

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
        #endregion

    }
}
