/*
 * Represents a payload-free "GAP" command whose name passed to the base class is
 * "CMD_GET_DATA_LENGTH". Create builds an instance without reading input, and the class defines no
 * GetBytes. The attributes supply "FEA7", "1.2" and timeout "5000".
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA7", "1.2")]
    public class BelmeRixCmdGetDefaultDataLength : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdGetDefaultDataLength()
            : base("CMD_GET_DATA_LENGTH", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads nothing from data and leaves index as it was. Because of that, a null or empty
        /// buffer still yields a valid object and true.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetDefaultDataLength obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdGetDefaultDataLength();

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
