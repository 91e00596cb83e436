namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_REGISTER_FOR_SCAN_STOPPED_NOTIFICATION on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  public class BelmeRixCmdRegisterForScanStoppedNotification : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public BelmeRixCmdRegisterForScanStoppedNotification()
    : base("CMD_REGISTER_FOR_SCAN_STOPPED_NOTIFICATION", "GAP")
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
    /// An instance of type BelmeRixCmdRegisterForScanStoppedNotification. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterForScanStoppedNotification obj)
    {
      // This class has no command-code or timeout attributes, and it has no parameters.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForScanStoppedNotification();
        // Parsing always succeeds because no bytes are consumed.
        result = true;

      }
      catch (System.Exception)
      {
        result = false;
      }
      finally
      {
        // A failure can only come from an exception during construction.
        if (false == result)
        {
          obj = null;
        }
      }
      return result;
    }

  }
}
