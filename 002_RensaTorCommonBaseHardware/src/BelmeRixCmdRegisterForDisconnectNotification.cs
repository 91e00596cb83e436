namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_REGISTER_FOR_DISCONNECT_NOTIFICATION on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  public class BelmeRixCmdRegisterForDisconnectNotification : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// This registration has no command-code or timeout attributes. It carries the word-sized
    /// connection handle.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixWord m_connectionHandle;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdRegisterForDisconnectNotification(RensaTor.Common.Base.Datatypes.BelmeRixWord connectionHandle)
    : base("CMD_REGISTER_FOR_DISCONNECT_NOTIFICATION", "GAP")
    {
      m_connectionHandle = connectionHandle;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdRegisterForDisconnectNotification()
    : base("CMD_REGISTER_FOR_DISCONNECT_NOTIFICATION", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_REGISTER_FOR_DISCONNECT_NOTIFICATION Connection Handle param.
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
    /// An instance of type BelmeRixCmdRegisterForDisconnectNotification. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterForDisconnectNotification obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForDisconnectNotification();

        // The read advances the index past the handle only on success.
        result = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (false == result)
        {
          //Failed to create Connection Handle
          return result;
        }

      }
      catch (System.Exception)
      {
        // Exceptions are turned into a false result.
        result = false;
      }
      finally
      {
        // On failure the object is cleared to null.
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

      // The serialized payload is just the connection handle.
      m_connectionHandle.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
