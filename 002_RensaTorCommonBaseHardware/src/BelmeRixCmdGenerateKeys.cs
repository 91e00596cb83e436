namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_GENERATE_KEYS on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE95", "1.0")]
  public class BelmeRixCmdGenerateKeys : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// The key flags are a single byte and form the whole payload.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_keyFlags;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public BelmeRixCmdGenerateKeys(RensaTor.Common.Base.Datatypes.BelmeRixByte keyFlags)
    : base("CMD_GENERATE_KEYS", "GAP")
    {
      m_keyFlags = keyFlags;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdGenerateKeys()
    : base("CMD_GENERATE_KEYS", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_GENERATE_KEYS Key Flags param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte KeyFlags
    {
      get
      {
        return m_keyFlags;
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
    /// An instance of type BelmeRixCmdGenerateKeys. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdGenerateKeys obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdGenerateKeys();

        // On success the index moves past the one flag byte.
        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_keyFlags);
        if (false == result)
        {
          //Failed to create Key Flags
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
        // The half-built command is dropped on failure.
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

      // A null flags value given to the constructor throws here.
      m_keyFlags.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
