/*
 * Represents the "GAP" get-bonded-devices-list command, which carries no payload. Create just
 * returns a new instance, and there is no GetBytes override in this class. The attributes give
 * "FE9E", "1.0" and timeout "5000".
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE9E", "1.0")]
    public class BelmeRixCmdGetBondedDevicesList : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdGetBondedDevicesList()
            : base("CMD_GET_BONDED_DEVICES_LIST", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Consumes no bytes. data is never read and index never moves, so the result is always
        /// true unless construction itself throws.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetBondedDevicesList obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdGetBondedDevicesList();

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
