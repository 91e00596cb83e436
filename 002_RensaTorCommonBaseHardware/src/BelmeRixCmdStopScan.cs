namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_STOP_SCAN on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "10000")]
  [BelmeRixDongleCmdAttribute("FE94", "1.0")]
  public class BelmeRixCmdStopScan : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public BelmeRixCmdStopScan()
    : base("CMD_STOP_SCAN", "GAP")
    {
    }
    /// <summary>
    /// Static creator.
    /// </summary>
    /// <param name="data">
    /// Serialized incoming data buffer.
    /// </param>
    /// <param name="index">
    /// If the data buffer contains more than one serialized object the index determines the offset in the data array.
    /// The index will point to the end of the serialized input parameter after this method successfully returns.    
    /// </param>
    /// <param name="obj">
    /// An instance of type BelmeRixCmdStopScan. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdStopScan obj)
    {
      // Stop scan is given a 10000 ms reply timeout, twice the 5000 used by most commands here. It
      // has no parameters.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdStopScan();
        // Success does not depend on the buffer or the index.
        result = true;

      }
      catch (System.Exception)
      {
        result = false;
      }
      finally
      {
        // A failed parse is reported as a null command.
        if (false == result)
        {
          obj = null;
        }
      }
      return result;
    }

  }
}
