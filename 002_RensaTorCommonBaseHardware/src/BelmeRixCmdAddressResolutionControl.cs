using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Payload is one control byte. Per the constructor doc, 0 disables resolution and 1 and 2
    /// enable it in different modes.
    /// </summary>
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEB1", "1.2")]
    public class BelmeRixCmdAddressResolutionControl : BelmeRixProtocolCmdBase
    {
        #region Private members
        private BelmeRixByte m_control;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Address resolution software procedures and timeout enabling control<para>(BelmeRixByte)<p> <p>0 - Disables address resolution (Must be disabled before changing the Resolution StackSetting value). The RensaTor Host stack default configuration features the Address Resolution procedure’s behavior driven by the local device host, not by the controller. In this case, the connectionless procedures continue to operate without any filtering even if privacy mode is enabled. 1 - Enable Address Resolution (Endable also Stack Address Resolution procedure) 2 - Enable Address Resolution (Endable only Stack Address Resolution timeout value)<p></para></param>
        public BelmeRixCmdAddressResolutionControl(BelmeRixByte control) : 
            base("CMD_ADDRESS_RESOLUTION_CONTROL", "GAP")
        {
            m_control = control;
        }
		
		/// <summary>
		/// Used only by Create to fill the control byte from data.
		/// </summary>
		private BelmeRixCmdAddressResolutionControl() : 
            base("CMD_ADDRESS_RESOLUTION_CONTROL", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixCmdAddressResolutionControl specific properties
        /// <summary>
        /// Address resolution software procedures and timeout enabling control
        /// </summary>
        public BelmeRixByte Control
        {
            get { return m_control; }
        }
        #endregion

        /// <summary>
        /// Reads a single byte at index and moves index past it. The value is not checked against
        /// 0-2, so any byte parses.
        /// </summary>
        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdAddressResolutionControl obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdAddressResolutionControl();
                success = BelmeRixByte.Create(data, ref index, out obj.m_control);
                if (!success)
                    return success;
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

        /// <summary>
        /// The control value is written as stored; nothing here rejects values outside 0-2.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            bytes = new byte[0];
            byte[] tmpArr;

            m_control.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
