namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// This class represents the invocation of CMD_SET_LOCAL_DEVICE_SECURITY on a RensaTor Bluetooth LE Multicast dongle.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeoutAttribute("True", "5000")]
  [BelmeRixDongleCmdAttribute("FE8D", "1.2")]
  public class BelmeRixCmdSetLocalDeviceSecurity : BelmeRixProtocolCmdBase
  {
    /// <summary>
    /// Fields are serialized in the order they are declared here, so reordering them changes the
    /// bytes sent to the dongle.
    /// </summary>
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_securityLevel;
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_bonding;
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_encryptionKeySize;
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_authenticationResponse;
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_pairingProperties;
    private RensaTor.Common.Base.Datatypes.BelmeRixByte m_secureConnectionOnlyMode;
    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    /// <param name="securityLevel">
    /// Parameter of type byte. 
    /// </param>
    /// <param name="encryptionKeySize">
    /// Parameter of type byte. Encryption key size.
    /// </param>
    /// <param name="authenticationResponse">
    /// Parameter of type byte. Authentication response.
    /// </param>
    /// <param name="pairingProperties">
    /// Parameter of type byte. Pairing properties.
    /// </param>
    /// <param name="secureConnectionOnlyMode">
    /// Parameter of type byte. Only Secure Connection.
    /// </param>
    public BelmeRixCmdSetLocalDeviceSecurity(RensaTor.Common.Base.Datatypes.BelmeRixByte securityLevel,
    RensaTor.Common.Base.Datatypes.BelmeRixByte bonding,
    RensaTor.Common.Base.Datatypes.BelmeRixByte encryptionKeySize,
    RensaTor.Common.Base.Datatypes.BelmeRixByte authenticationResponse,
    RensaTor.Common.Base.Datatypes.BelmeRixByte pairingProperties,
    RensaTor.Common.Base.Datatypes.BelmeRixByte secureConnectionOnlyMode)
    : base("CMD_SET_LOCAL_DEVICE_SECURITY", "GAP")
    {
      // The six constructor arguments are stored as given, with no range or null check.
      m_securityLevel = securityLevel;
      m_bonding = bonding;
      m_encryptionKeySize = encryptionKeySize;
      m_authenticationResponse = authenticationResponse;
      m_pairingProperties = pairingProperties;
      m_secureConnectionOnlyMode = secureConnectionOnlyMode;
    }
    /// <summary>
    /// Private Constructor.
    /// </summary>
    private BelmeRixCmdSetLocalDeviceSecurity()
    : base("CMD_SET_LOCAL_DEVICE_SECURITY", "GAP")
    {
    }
    /// <summary>
    /// Corresponds to the CMD_SET_LOCAL_DEVICE_SECURITY Security Level param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte SecurityLevel
    {
      get
      {
        return m_securityLevel;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_LOCAL_DEVICE_SECURITY Bonding? param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte Bonding
    {
      get
      {
        return m_bonding;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_LOCAL_DEVICE_SECURITY Encryption Key Size param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte EncryptionKeySize
    {
      get
      {
        return m_encryptionKeySize;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_LOCAL_DEVICE_SECURITY Authentication Response param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte AuthenticationResponse
    {
      get
      {
        return m_authenticationResponse;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_LOCAL_DEVICE_SECURITY Pairing Properties param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte PairingProperties
    {
      get
      {
        return m_pairingProperties;
      }
    }
    /// <summary>
    /// Corresponds to the CMD_SET_LOCAL_DEVICE_SECURITY Only Secure Connection param.
    /// </summary>
    public RensaTor.Common.Base.Datatypes.BelmeRixByte SecureConnectionOnlyMode
    {
      get
      {
        return m_secureConnectionOnlyMode;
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
    /// An instance of type BelmeRixCmdSetLocalDeviceSecurity. 
    /// Only valid when return value is true.
    /// </param>
    /// <returns>
    /// Returns true if an instance of the requested type could be created from the provided data at the given byte offset. 
    /// Returns false otherwise.
    /// </returns>
    public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetLocalDeviceSecurity obj)
    {
      // Create starts pessimistic, so any early return or exception leaves the result false.
      bool result = false;
      obj = null;
      try
      {
        // The private constructor gives an empty instance whose fields are then filled straight
        // from the buffer through out parameters.
        obj = new BelmeRixCmdSetLocalDeviceSecurity();

        // Each field reads at the current index and advances it, so the read order must match the
        // write order in GetBytes.
        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_securityLevel);
        if (false == result)
        {
          //Failed to create Security Level
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_bonding);
        if (false == result)
        {
          //Failed to create Bonding
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_encryptionKeySize);
        if (false == result)
        {
          //Failed to create Encryption Key Size
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse);
        if (false == result)
        {
          //Failed to create Authentication Response
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_pairingProperties);
        if (false == result)
        {
          //Failed to create Pairing Properties
          return result;
        }

        result = RensaTor.Common.Base.Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_secureConnectionOnlyMode);
        if (false == result)
        {
          //Failed to create Only Secure Connection
          return result;
        }

      }
      catch (System.Exception)
      {
        // Any exception, for example from a short or null buffer, becomes a false result and is
        // not rethrown.
        result = false;
      }
      finally
      {
        // On failure the finally block discards the half-filled object, so callers never see a
        // partial command. The index may already have moved past the fields that were read.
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
      // The output grows from an empty array, with each field appended at writeIndex in
      // declaration order.
      int writeIndex = 0;
      bytes = new byte[0];
      byte[] writeData = null;

      // A null field throws here, since the constructor does not check its arguments.
      m_securityLevel.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_bonding.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_encryptionKeySize.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_authenticationResponse.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_pairingProperties.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

      m_secureConnectionOnlyMode.GetBytes(out writeData);
      BelmeRixProtocolCmdBase.ArrayResizeAndCopy(writeData, 0, ref bytes, ref writeIndex, writeData.Length);

    }
  }
}
