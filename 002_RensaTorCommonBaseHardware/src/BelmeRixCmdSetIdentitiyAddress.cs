namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_SET_IDENTITY_ADDRESS on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE9A", "1.2")]
  public class BelmeRixCmdSetIdentitiyAddress : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// The class name is spelled Identitiy, while the command name is CMD_SET_IDENTITY_ADDRESS.
    /// Both are used as they stand.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixBdAddr m_identityAddress;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdSetIdentitiyAddress(RensaTor.Common.Base.Datatypes.BelmeRixBdAddr identityAddress)
    : base("CMD_SET_IDENTITY_ADDRESS", "GAP")
    {
      m_identityAddress = identityAddress;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdSetIdentitiyAddress()
    : base("CMD_SET_IDENTITY_ADDRESS", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_SET_IDENTITY_ADDRESS identity address param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixBdAddr IdentityAddress
    {
      get
      {
        return m_identityAddress;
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
    /// An instance of type BelmeRixCmdSetIdentitiyAddress. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetIdentitiyAddress obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdSetIdentitiyAddress();

        // The single address read advances the index on success.
        result = RensaTor.Common.Base.Datatypes.BelmeRixBdAddr.Create(data, ref index, out obj.m_identityAddress);
        if (false == result)
        {
          //Failed to create identity address
          return result;
        }

      }
      catch (System.Exception)
      {
        // Exceptions while reading become a false result.
        result = false;
      }
      finally
      {
        // A null command is returned on failure.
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
      m_identityAddress.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
