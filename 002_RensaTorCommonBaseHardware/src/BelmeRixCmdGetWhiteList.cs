namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_GET_WHITE_LIST on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE8F", "1.0")]
  public class BelmeRixCmdGetWhiteList : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public BelmeRixCmdGetWhiteList()
    : base("CMD_GET_WHITE_LIST", "GAP")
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
    /// An instance of type BelmeRixCmdGetWhiteList. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetWhiteList obj)
    {
      // This command has no parameters, so Create reads nothing and leaves the index unchanged.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdGetWhiteList();
        // Success does not depend on the buffer contents, even if the buffer is null or empty.
        result = true;

      }
      catch (System.Exception)
      {
        result = false;
      }
      finally
      {
        // Only a constructor exception could reach this point with a false result.
        if (false == result)
        {
          obj = null;
        }
      }
      return result;
    }

  }
}
