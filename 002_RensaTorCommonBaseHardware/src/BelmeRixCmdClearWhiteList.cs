namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_CLEAR_WHITE_LIST on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE92", "1.0")]
  public class BelmeRixCmdClearWhiteList : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public BelmeRixCmdClearWhiteList()
    : base("CMD_CLEAR_WHITE_LIST", "GAP")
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
    /// An instance of type BelmeRixCmdClearWhiteList. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdClearWhiteList obj)
    {
      // Clearing the list takes no parameters, so parsing always succeeds without touching the
      // buffer or the index.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdClearWhiteList();
        // Success is set unconditionally because there is nothing to read.
        result = true;

      }
      catch (System.Exception)
      {
        result = false;
      }
      finally
      {
        // Only reachable if construction itself fails.
        if (false == result)
        {
          obj = null;
        }
      }
      return result;
    }

  }
}
