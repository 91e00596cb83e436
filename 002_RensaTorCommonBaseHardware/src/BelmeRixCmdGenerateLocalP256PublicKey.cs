/*
 * Represents a GAP command with no parameters, so it declares no fields and no GetBytes override
 * of its own.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// The request timeout value here is 10000, twice the 5000 used by the other commands in this
    /// group.
    /// </summary>
    [BelmeRixDongleCmd("FEB2", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True", "10000")]
    public class BelmeRixCmdGenerateLocalP256PublicKey : BelmeRixProtocolCmdBase
    {
        public BelmeRixCmdGenerateLocalP256PublicKey() : base("CMD_GENERATE_LOCAL_P256_PUBLIC_KEY", "GAP") { }

        /// <summary>
        /// Reads nothing from data and leaves index unchanged. It returns false, with obj null,
        /// only if construction throws.
        /// </summary>
        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdGenerateLocalP256PublicKey obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGenerateLocalP256PublicKey();
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                    obj = null;
            }
            return success;
        }
    }
}
