namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_START_SCAN on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdAttribute("FE93", "1.0")]
  public class BelmeRixCmdStartScan : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public BelmeRixCmdStartScan()
    : base("CMD_START_SCAN", "GAP")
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
    /// An instance of type BelmeRixCmdStartScan. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdStartScan obj)
    {
      // Start scan carries no timeout attribute, unlike stop scan, and takes no parameters.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdStartScan();
        // A null or empty buffer still parses, because nothing is read.
        result = true;

      }
      catch (System.Exception)
      {
        result = false;
      }
      finally
      {
        // A false result only follows an exception from the constructor.
        if (false == result)
        {
          obj = null;
        }
      }
      return result;
    }

  }
}
