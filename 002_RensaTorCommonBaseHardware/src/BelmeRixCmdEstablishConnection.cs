namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_ESTABLISH_CONNECTION on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "33000")]
  [BelmeRixDongleCmdAttribute("FE97", "1.0")]
  public class BelmeRixCmdEstablishConnection : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Connect has a 33000 ms reply timeout, much longer than the 5000 ms default used elsewhere.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixBdAddr m_peerBDAddr;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdEstablishConnection(RensaTor.Common.Base.Datatypes.BelmeRixBdAddr peerBDAddr)
    : base("CMD_ESTABLISH_CONNECTION", "GAP")
    {
      m_peerBDAddr = peerBDAddr;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdEstablishConnection()
    : base("CMD_ESTABLISH_CONNECTION", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_ESTABLISH_CONNECTION Peer BD Addr param.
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
    /// An instance of type BelmeRixCmdEstablishConnection. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdEstablishConnection obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdEstablishConnection();

        // The index moves past the peer address only when the read succeeds.
        result = RensaTor.Common.Base.Datatypes.BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
        if (false == result)
        {
          //Failed to create Peer BD Addr
          return result;
        }

      }
      catch (System.Exception)
      {
        // Buffer errors are reported as false, not thrown.
        result = false;
      }
      finally
      {
        // A failed parse returns null.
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

      // The payload is just the serialized peer address.
      m_peerBDAddr.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
