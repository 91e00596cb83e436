namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_SET_KEY_FLAGS on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True")]
  [BelmeRixDongleCmdAttribute("FE96", "1.0")]
  public class BelmeRixCmdSetAuthenticationKeys : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// The command name passed to the base is CMD_SET_KEY_FLAGS, not a name derived from the class.
    /// The timeout attribute gives no millisecond value.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_keyFlags;
    private RensaTor.Common.Base.Datatypes.BelmeRixData<byte> m_ltk;
    private RensaTor.Common.Base.Datatypes.BelmeRixData<byte> m_mId;
    private RensaTor.Common.Base.Datatypes.BelmeRixData<byte> m_irk;
    private RensaTor.Common.Base.Datatypes.BelmeRixBdAddr m_idAddr;
    private RensaTor.Common.Base.Datatypes.BelmeRixData<byte> m_csrk;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    /// <param name="keyFlags">
    /// Parameter of type byte. Key flags.
    /// </param>
    /// <param name="ltk">
    /// Parameter of type BelmeRixData&lt;byte&gt;. Long Term Key.
    /// </param>
    /// <param name="mId">
    /// Parameter of type BelmeRixData&lt;byte&gt;. Master ID.
    /// </param>
    /// <param name="irk">
    /// Parameter of type BelmeRixData&lt;byte&gt;. Identity Resolution Key.
    /// </param>
    /// <param name="idAddr">
    /// Parameter of type BelmeRixBdAddr. Identity Address.
    /// </param>
    /// <param name="csrk">
    /// Parameter of type BelmeRixData&lt;byte&gt;. Connection Signature Resolution Key.
    /// </param>
    public BelmeRixCmdSetAuthenticationKeys(RensaTor.Common.Base.Datatypes.BelmeRixByte keyFlags,
    RensaTor.Common.Base.Datatypes.BelmeRixData<byte> ltk,
    RensaTor.Common.Base.Datatypes.BelmeRixData<byte> mId,
    RensaTor.Common.Base.Datatypes.BelmeRixData<byte> irk,
    RensaTor.Common.Base.Datatypes.BelmeRixBdAddr idAddr,
    RensaTor.Common.Base.Datatypes.BelmeRixData<byte> csrk)
    : base("CMD_SET_KEY_FLAGS", "GAP")
    {
      // All key fields are stored as given, and none is checked for length or null.
      m_keyFlags = keyFlags;
      m_ltk = ltk;
      m_mId = mId;
      m_irk = irk;
      m_idAddr = idAddr;
      m_csrk = csrk;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdSetAuthenticationKeys()
    : base("CMD_SET_KEY_FLAGS", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_SET_KEY_FLAGS Key Flags param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte KeyFlags
    {
      get
      {
        return m_keyFlags;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_KEY_FLAGS Long Term Key param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixData<byte> Ltk
    {
      get
      {
        return m_ltk;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_KEY_FLAGS Master ID param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixData<byte> MId
    {
      get
      {
        return m_mId;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_KEY_FLAGS Identity Resolution Key param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixData<byte> Irk
    {
      get
      {
        return m_irk;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_KEY_FLAGS Identity Address param. Identity Address.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixBdAddr IdAddr
    {
      get
      {
        return m_idAddr;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_KEY_FLAGS Connection Signature Resolution Key param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixData<byte> Csrk
    {
      get
      {
        return m_csrk;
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
    /// An instance of type BelmeRixCmdSetAuthenticationKeys. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetAuthenticationKeys obj)
    {
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdSetAuthenticationKeys();

        // The read order is flags, LTK, master ID, IRK, identity address, CSRK, and it must match
        // GetBytes.
        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_keyFlags);
        if (false == result)
        {
          //Failed to create Key Flags
          return result;
        }

        // The key blobs are BelmeRixData<byte>, so how far each read moves the index is decided by
        // that type.
        result = RensaTor.Common.Base.Datatypes.BelmeRixData<byte>.Create(data, ref index, out obj.m_ltk);
        if (false == result)
        {
          //Failed to create Long Term Key
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixData<byte>.Create(data, ref index, out obj.m_mId);
        if (false == result)
        {
          //Failed to create Master ID
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixData<byte>.Create(data, ref index, out obj.m_irk);
        if (false == result)
        {
          //Failed to create Identity Resolution Key
          return result;
        }

        // The identity address sits between the IRK and the CSRK, not at the end.
        result = RensaTor.Common.Base.Datatypes.BelmeRixBdAddr.Create(data, ref index, out obj.m_idAddr);
        if (false == result)
        {
          //Failed to create Identity Address
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixData<byte>.Create(data, ref index, out obj.m_csrk);
        if (false == result)
        {
          //Failed to create Connection Signature Resolution Key
          return result;
        }

      }
      catch (System.Exception)
      {
        // An exception from any of the six reads makes the whole parse fail.
        result = false;
      }
      finally
      {
        // Failure discards every field read so far and returns null.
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
      // The fields are appended in the same six-step order that Create reads them.
      int writeIndex = 0;
      bytes = new byte[0];
      byte[] writeData = null;

      m_keyFlags.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_ltk.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_mId.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_irk.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_idAddr.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      // The CSRK is always written last. A null key field anywhere above throws before this point.
      m_csrk.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
