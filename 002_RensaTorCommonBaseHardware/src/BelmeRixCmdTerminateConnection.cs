namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_TERMINATE_CONNECTION on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "30000")]
  [BelmeRixDongleCmdAttribute("FE98", "1.0")]
  public class BelmeRixCmdTerminateConnection : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Disconnect uses a word-sized connection handle and a 30000 ms reply timeout.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixWord m_connectionHandle;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdTerminateConnection(RensaTor.Common.Base.Datatypes.BelmeRixWord connectionHandle)
    : base("CMD_TERMINATE_CONNECTION", "GAP")
    {
      m_connectionHandle = connectionHandle;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdTerminateConnection()
    : base("CMD_TERMINATE_CONNECTION", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_TERMINATE_CONNECTION Connection Handle param.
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
    /// An instance of type BelmeRixCmdTerminateConnection. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdTerminateConnection obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdTerminateConnection();

        // The handle is read as a BelmeRixWord, so it consumes whatever BelmeRixWord.Create reads.
        result = RensaTor.Common.Base.Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (false == result)
        {
          //Failed to create Connection Handle
          return result;
        }

      }
      catch (System.Exception)
      {
        // Exceptions from a short buffer become a false result.
        result = false;
      }
      finally
      {
        // Only a fully parsed command is returned.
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

      // The payload is only the connection handle.
      m_connectionHandle.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
