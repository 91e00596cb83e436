namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_ADD_DEVICE_TO_WHITE_LIST on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE90", "1.0")]
  public class BelmeRixCmdAddDeviceToWhiteList : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// The peer address is the whole payload. Its size is set by BelmeRixBdAddr, not by this class.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixBdAddr m_peerBDAddr;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdAddDeviceToWhiteList(RensaTor.Common.Base.Datatypes.BelmeRixBdAddr peerBDAddr)
    : base("CMD_ADD_DEVICE_TO_WHITE_LIST", "GAP")
    {
      m_peerBDAddr = peerBDAddr;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdAddDeviceToWhiteList()
    : base("CMD_ADD_DEVICE_TO_WHITE_LIST", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_ADD_DEVICE_TO_WHITE_LIST Peer BD Addr param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixBdAddr PeerBDAddr
    {
      get
      {
        return m_peerBDAddr;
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
    /// An instance of type BelmeRixCmdAddDeviceToWhiteList. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdAddDeviceToWhiteList obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdAddDeviceToWhiteList();

        // When the address read fails, the index may be left partway through the buffer.
        result = RensaTor.Common.Base.Datatypes.BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
        if (false == result)
        {
          //Failed to create Peer BD Addr
          return result;
        }

      }
      catch (System.Exception)
      {
        // Exceptions from a malformed buffer are turned into a false result.
        result = false;
      }
      finally
      {
        // A failed parse always returns null for the command.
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
      int writeIndex = 0;
      bytes = new byte[0];
      byte[] writeData = null;

      // A null address passed to the constructor throws here.
      m_peerBDAddr.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
