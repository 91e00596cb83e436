namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_GET_PEER_DEVICE_SECURITY on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE8E", "1.2")]
  public class BelmeRixCmdGetPeerDeviceSecurity : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// The device handle is one byte here, while the connection commands use a word handle.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_deviceHandle;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdGetPeerDeviceSecurity(RensaTor.Common.Base.Datatypes.BelmeRixByte deviceHandle)
    : base("CMD_GET_PEER_DEVICE_SECURITY", "GAP")
    {
      m_deviceHandle = deviceHandle;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdGetPeerDeviceSecurity()
    : base("CMD_GET_PEER_DEVICE_SECURITY", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_GET_PEER_DEVICE_SECURITY Device Handle param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte DeviceHandle
    {
      get
      {
        return m_deviceHandle;
      }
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
    /// An instance of type BelmeRixCmdGetPeerDeviceSecurity. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetPeerDeviceSecurity obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdGetPeerDeviceSecurity();

        // The index advances past the one handle field only when the read succeeds.
        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle);
        if (false == result)
        {
          //Failed to create Device Handle
          return result;
        }

      }
      catch (System.Exception)
      {
        // An exception while reading, such as an index past the end of the buffer, is turned into
        // a false result.
        result = false;
      }
      finally
      {
        // A failed parse always hands back null, never a command with an unset handle.
        if (false == result)
        {
          obj = null;
        }
      }
      return result;
    }

    /// <summary>
    /// Get Bytes.
    /// </summary>
    /// <param name="bytes">
    /// Serialized command.
    /// </param>
    public override void GetBytes(out byte[] bytes)
    {
      // The payload is just the serialized device handle.
      int writeIndex = 0;
      bytes = new byte[0];
      byte[] writeData = null;

      m_deviceHandle.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
