namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_REGISTER_FOR_PAIRING_REQUEST_NOTIFICATION on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  public class BelmeRixCmdRegisterForPairingRequestNotification : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// As with the disconnect registration, there are no attributes here, and the payload is the
    /// word connection handle.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixWord m_connectionHandle;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdRegisterForPairingRequestNotification(RensaTor.Common.Base.Datatypes.BelmeRixWord connectionHandle)
    : base("CMD_REGISTER_FOR_PAIRING_REQUEST_NOTIFICATION", "GAP")
    {
      m_connectionHandle = connectionHandle;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdRegisterForPairingRequestNotification()
    : base("CMD_REGISTER_FOR_PAIRING_REQUEST_NOTIFICATION", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_REGISTER_FOR_PAIRING_REQUEST_NOTIFICATION Connection Handle param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixWord ConnectionHandle
    {
      get
      {
        return m_connectionHandle;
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
    /// An instance of type BelmeRixCmdRegisterForPairingRequestNotification. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterForPairingRequestNotification obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForPairingRequestNotification();

        // The connection handle is the only field read.
        result = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (false == result)
        {
          //Failed to create Connection Handle
          return result;
        }

      }
      catch (System.Exception)
      {
        // Parse exceptions result in false, not a thrown error.
        result = false;
      }
      finally
      {
        // On a failed parse obj is null.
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

      // The payload holds only the connection handle.
      m_connectionHandle.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
