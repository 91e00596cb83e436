namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_REMOVE_DEVICE_FROM_WHITE_LIST on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE91", "1.0")]
  public class BelmeRixCmdRemoveDeviceFromWhiteList : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// The layout matches the add command, with only the command code and name differing.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixBdAddr m_peerBDAddr;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdRemoveDeviceFromWhiteList(RensaTor.Common.Base.Datatypes.BelmeRixBdAddr peerBDAddr)
    : base("CMD_REMOVE_DEVICE_FROM_WHITE_LIST", "GAP")
    {
      m_peerBDAddr = peerBDAddr;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdRemoveDeviceFromWhiteList()
    : base("CMD_REMOVE_DEVICE_FROM_WHITE_LIST", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_REMOVE_DEVICE_FROM_WHITE_LIST Peer BD Addr param.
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
    /// An instance of type BelmeRixCmdRemoveDeviceFromWhiteList. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdRemoveDeviceFromWhiteList obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRemoveDeviceFromWhiteList();

        // The index moves past the address only as far as BelmeRixBdAddr.Create reads.
        result = RensaTor.Common.Base.Datatypes.BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
        if (false == result)
        {
          //Failed to create Peer BD Addr
          return result;
        }

      }
      catch (System.Exception)
      {
        // Exceptions are turned into a false result, not passed to the caller.
        result = false;
      }
      finally
      {
        // On failure obj is reset to null, so only a complete command is returned.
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

      // The payload holds only the serialized peer address.
      m_peerBDAddr.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
