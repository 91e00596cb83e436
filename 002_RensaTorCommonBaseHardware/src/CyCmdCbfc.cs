/*
 * Defines the L2CAP command and event types whose names carry CBFC, each holding a fixed sequence
 * of BelmeRixWord fields (one ends with a BelmeRixData<UInt16> payload). Each type rebuilds itself
 * from a byte buffer through a static Create and flattens itself back through GetBytes. Create
 * walks the buffer with a shared ref index, reading fields in declaration order, and hands back
 * null plus false on the first read that fails or throws. GetBytes appends the same fields in the
 * same order through the inherited ArrayResizeAndCopy, so the two methods must change together
 * whenever a field is added or moved. Each type passes a fixed command name and the "L2CAP" group
 * to BelmeRixProtocolCmdBase, and some also carry attributes giving a command code and a request
 * timeout.
 */
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
  /// <summary>
  /// Request body of six words: connection handle, remote PSM, local PSM, MTU, MPS and credit. Its
  /// timeout attribute carries the string "32000", larger than the "5000" given to every other
  /// timed command in this file. Both values are passed as strings.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeout("True", "32000")]
  [ BelmeRixDongleCmd("FD02", "1.0")]
  public class BelmeRixCmdCbfcEstablishConnection : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores the six values exactly as given, with no range or null checks, so making sure they
    /// are valid is left to the caller.
    /// </summary>
    public BelmeRixCmdCbfcEstablishConnection(BelmeRixWord connectionHandle, BelmeRixWord remotePSM, BelmeRixWord localPSM, BelmeRixWord mTU, BelmeRixWord mPS, BelmeRixWord credit)
      : base("CMD_CBFC_SEND_CONNECTION_REQUEST", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
      m_remotePSM = remotePSM;
      m_localPSM = localPSM;
      m_mTU = mTU;
      m_mPS = mPS;
      m_credit = credit;
    }

    /// <summary>
    /// Only Create calls this, then fills the fields one at a time through out arguments. An
    /// instance made here has no field values until those reads have run.
    /// </summary>
    private BelmeRixCmdCbfcEstablishConnection()
      : base("CMD_CBFC_SEND_CONNECTION_REQUEST", "L2CAP")
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// All six properties are getters only, with no setters, so a command's contents are fixed once
    /// it has been constructed or parsed.
    /// </summary>
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    public BelmeRixWord RemotePSM
    {
      get { return m_remotePSM; }
    }

    public BelmeRixWord LocalPSM
    {
      get { return m_localPSM; }
    }

    public BelmeRixWord MTU
    {
      get { return m_mTU; }
    }

    public BelmeRixWord MPS
    {
      get { return m_mPS; }
    }

    public BelmeRixWord Credit
    {
      get { return m_credit; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdCbfcEstablishConnection from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdCbfcEstablishConnection</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdCbfcEstablishConnection obj)
    {
      // result starts false so that any path that leaves the try before the final assignment,
      // including an exception, is treated as a failure by the finally block.
      bool result = false;
      obj = null;
      try
      {
        // The instance is created before any read so that its private fields can be passed
        // directly as out arguments to BelmeRixWord.Create.
        obj = new BelmeRixCmdCbfcEstablishConnection();
        // Each read starts at index, which is passed by ref so the next read continues where this
        // one ended. The order of these reads is the wire order and must match GetBytes.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          // Returning from inside the try still runs finally, which nulls obj because result is
          // false. index is not rewound, so any advance made by the earlier successful reads stays
          // with the caller.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_remotePSM);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_localPSM);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_mTU);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_mPS);
        if (!result)
        {
          return result;
        }
        // Credit is the last word of this layout. On success, index is left just past this
        // command's bytes, ready for whatever the caller parses next.
        result = BelmeRixWord.Create(data, ref index, out obj.m_credit);
        if (!result)
        {
          return result;
        }
        result = true;
      }
      catch (Exception)
      {
        // Whatever a read throws becomes a false return here instead of reaching the caller.
        result = false;
      }
      finally
      {
        // Nulling here covers both the early returns and the exception path, so a caller never
        // receives a half-filled object together with false.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Builds the output by appending each word's bytes in turn to an array that starts empty.
    /// index tracks the write position and is passed by ref to ArrayResizeAndCopy.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      // The append order matches the read order in Create. For example, if each word produced two
      // bytes, index would step 0, 2, 4, 6, 8, 10, 12 and the result would be twelve bytes long.
      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_remotePSM.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localPSM.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_mTU.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_mPS.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_credit.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// These fields cannot be readonly, because Create assigns them through out arguments after
    /// construction.
    /// </summary>
    private BelmeRixWord m_connectionHandle;
    private BelmeRixWord m_remotePSM;
    private BelmeRixWord m_localPSM;
    private BelmeRixWord m_mTU;
    private BelmeRixWord m_mPS;
    private BelmeRixWord m_credit;

    #endregion
  }

  /// <summary>
  /// Response body of five words: local CID, response code, MTU, MPS and credit. Unlike the
  /// connection request above, it carries no connection handle and no PSM.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeout("True", "5000")]
  [BelmeRixDongleCmd("FD03", "1.0")]
  public class BelmeRixCmdCbfcSendConnectionResponse : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores the five values as given, with no validation.
    /// </summary>
    public BelmeRixCmdCbfcSendConnectionResponse(BelmeRixWord localCID, BelmeRixWord responseCode, BelmeRixWord mTU, BelmeRixWord mPS, BelmeRixWord credit)
      : base("CMD_CBFC_SEND_CONNECTION_RESPONSE", "L2CAP")
    {
      m_localCID = localCID;
      m_responseCode = responseCode;
      m_mTU = mTU;
      m_mPS = mPS;
      m_credit = credit;
    }

    /// <summary>
    /// Used by Create only, as a blank target whose fields are then filled from the buffer.
    /// </summary>
    private BelmeRixCmdCbfcSendConnectionResponse()
      : base("CMD_CBFC_SEND_CONNECTION_RESPONSE", "L2CAP")
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// Getters only, so a response's values cannot be changed after construction or parsing.
    /// </summary>
    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    public BelmeRixWord ResponseCode
    {
      get { return m_responseCode; }
    }

    public BelmeRixWord MTU
    {
      get { return m_mTU; }
    }

    public BelmeRixWord MPS
    {
      get { return m_mPS; }
    }

    public BelmeRixWord Credit
    {
      get { return m_credit; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdCbfcSendConnectionResponse from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdCbfcSendConnectionResponse</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdCbfcSendConnectionResponse obj)
    {
      // Starts false so that an exception or an early exit is reported as a failure and the
      // finally block clears obj.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdCbfcSendConnectionResponse();
        // Local CID is the first word here, whereas the request's first word is the connection
        // handle. Parsing a buffer with the wrong class would put every value into the wrong
        // field.
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          // The finally block still runs on this return and nulls obj, while index keeps any
          // advance already made.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_responseCode);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_mTU);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_mPS);
        if (!result)
        {
          return result;
        }
        // Credit is the fifth and final word, so a successful parse leaves index just past it.
        result = BelmeRixWord.Create(data, ref index, out obj.m_credit);
        if (!result)
        {
          return result;
        }
        result = true;
      }
      catch (Exception)
      {
        // Exceptions from any read end here as a plain false return.
        result = false;
      }
      finally
      {
        // Ensures that a false return always comes with obj null, whichever of the early returns
        // or the catch was taken.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Appends the five words in the same order Create reads them, growing the array from empty one
    /// field at a time.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      // Starting with local CID mirrors the first read in Create. Reordering these calls without
      // reordering Create would break a round trip through both methods.
      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_responseCode.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_mTU.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_mPS.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_credit.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Not readonly, because Create writes them through out arguments.
    /// </summary>
    private BelmeRixWord m_localCID;
    private BelmeRixWord m_responseCode;
    private BelmeRixWord m_mTU;
    private BelmeRixWord m_mPS;
    private BelmeRixWord m_credit;

    #endregion
  }

  /// <summary>
  /// Two-word command body: local CID, then credit. It has no connection handle, unlike the data
  /// and registration commands further down.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeout("True", "5000")]
  [BelmeRixDongleCmd("FD04", "1.0")]
  public class BelmeRixCmdCbfcSendFlowControlCredit : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Both words are stored unchecked.
    /// </summary>
    public BelmeRixCmdCbfcSendFlowControlCredit(BelmeRixWord localCID, BelmeRixWord credit)
      : base("CMD_CBFC_SEND_FLOW_CONTROL_CREDIT", "L2CAP")
    {
      m_localCID = localCID;
      m_credit = credit;
    }

    /// <summary>
    /// Blank instance for Create to fill.
    /// </summary>
    private BelmeRixCmdCbfcSendFlowControlCredit()
      : base("CMD_CBFC_SEND_FLOW_CONTROL_CREDIT", "L2CAP")
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// Read-only access to the two parsed or constructed words.
    /// </summary>
    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    public BelmeRixWord Credit
    {
      get { return m_credit; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdCbfcSendFlowControlCredit from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdCbfcSendFlowControlCredit</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdCbfcSendFlowControlCredit obj)
    {
      // Begins as a failure so that only the final assignment in the try can make the call
      // succeed.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdCbfcSendFlowControlCredit();
        // Local CID is read first, and index advances past it before credit is read.
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          // Returning here leaves obj to be nulled by finally. index is not restored.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_credit);
        if (!result)
        {
          return result;
        }
        // Reached only when both reads succeeded.
        result = true;
      }
      catch (Exception)
      {
        // Converts any exception from the reads into a false return.
        result = false;
      }
      finally
      {
        // Guarantees that obj is null whenever false is returned.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Writes local CID, then credit, matching the read order in Create.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_credit.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Assigned through out arguments in Create, so these fields cannot be readonly.
    /// </summary>
    private BelmeRixWord m_localCID;
    private BelmeRixWord m_credit;

    #endregion
  }

  /// <summary>
  /// The only type in this file with a variable-length part: two words followed by a
  /// BelmeRixData&lt;UInt16&gt; payload. Its attributes give the code "FD05" and a "5000" timeout.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeout("True", "5000")]
  [ BelmeRixDongleCmd("FD05", "1.0")]
  public class BelmeRixCmdCbfcSendData : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores the handle, CID and payload as passed, without checking them.
    /// </summary>
    public BelmeRixCmdCbfcSendData(BelmeRixWord connectionHandle, BelmeRixWord localCID, BelmeRixData<UInt16> data)
      : base("CMD_CBFC_SEND_DATA", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
      m_localCID = localCID;
      m_data = data;
    }

    /// <summary>
    /// Used by Create as the object whose fields the reads fill in.
    /// </summary>
    private BelmeRixCmdCbfcSendData()
      : base("CMD_CBFC_SEND_DATA", "L2CAP")
    {
    }
    #endregion

    #region Properties
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    /// <summary>
    /// Exposes the payload object that Create parsed or the constructor received.
    /// </summary>
    public BelmeRixData<UInt16> Data
    {
      get { return m_data; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdCbfcSendData from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdCbfcSendData</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdCbfcSendData obj)
    {
      // Defaults to failure so that a throw or early exit leaves obj null.
      bool result = false;
      obj = null;
      try
      {
        // Created first so that its three private fields can be the out targets of the reads
        // below.
        obj = new BelmeRixCmdCbfcSendData();
        // The connection handle is the first field, then local CID; both are fixed-size reads that
        // advance index before the payload.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          // Early exit; finally nulls obj, and index stays wherever the reads left it.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          return result;
        }
        // The payload is read last and its length is taken from the data itself by
        // BelmeRixData<UInt16>, so it must stay the final field.
        result = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_data);
        if (!result)
        {
          return result;
        }
        // Success only after both words and the payload have been read.
        result = true;
      }
      catch (Exception)
      {
        // Any exception, including one raised while reading the payload, becomes a false return.
        result = false;
      }
      finally
      {
        // Ensures that a partly filled object with a handle and CID but no payload is never
        // returned.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Concatenates the handle, CID and payload bytes in the order Create expects.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      // The payload is serialised by its own GetBytes, so the bytes it writes, including any
      // length it carries, are what Create later reads back.
      m_data.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Written through out arguments in Create, so these fields are not readonly.
    /// </summary>
    private BelmeRixWord m_connectionHandle;
    private BelmeRixWord m_localCID;
    private BelmeRixData<UInt16> m_data;

    #endregion
  }

  /// <summary>
  /// Single-word command body: local CID only. The command name passed to the base is
  /// CMD_CBFC_SEND_DISCONNECT_REQUEST.
  /// </summary>
  [BelmeRixDongleCmdRequestTimeout("True", "5000")]
  [ BelmeRixDongleCmd("FD06", "1.0")]
  public class BelmeRixCmdCbfcSendDisconnect : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores the CID without validation.
    /// </summary>
    public BelmeRixCmdCbfcSendDisconnect(BelmeRixWord localCID)
      : base("CMD_CBFC_SEND_DISCONNECT_REQUEST", "L2CAP")
    {
      m_localCID = localCID;
    }

    /// <summary>
    /// Blank instance for Create to fill.
    /// </summary>
    private BelmeRixCmdCbfcSendDisconnect()
      : base("CMD_CBFC_SEND_DISCONNECT_REQUEST", "L2CAP")
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// Read-only view of the single word.
    /// </summary>
    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdCbfcSendDisconnect from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdCbfcSendDisconnect</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdCbfcSendDisconnect obj)
    {
      // Starts as failure, so only a completed read can turn it true.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdCbfcSendDisconnect();
        // The only read for this type; on success, index ends one word further on.
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          // finally nulls obj on this path.
          return result;
        }
        result = true;
      }
      catch (Exception)
      {
        // A throwing read yields false instead of an exception.
        result = false;
      }
      finally
      {
        // Keeps the rule that a false return always comes with a null obj.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Emits just the local CID, so the output is exactly one word's bytes.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Filled by Create through an out argument.
    /// </summary>
    private BelmeRixWord m_localCID;

    #endregion
  }

  /// <summary>
  /// Has neither a command-code nor a timeout attribute, unlike the commands above. Its body is
  /// just the connection handle.
  /// </summary>
  public class BelmeRixCmdRegisterForCbfcConnectionIndication : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores the handle unchecked.
    /// </summary>
    public BelmeRixCmdRegisterForCbfcConnectionIndication(BelmeRixWord connectionHandle)
      : base("CMD_REGISTER_CBFC_CONNECTION_INDICATION_REQUEST", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
    }

    /// <summary>
    /// Used by Create only.
    /// </summary>
    private BelmeRixCmdRegisterForCbfcConnectionIndication()
      : base("CMD_REGISTER_CBFC_CONNECTION_INDICATION_REQUEST", "L2CAP")
    {
    }
    #endregion

    #region Properties
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdRegisterForCbfcConnectionIndication from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdRegisterForCbfcConnectionIndication</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdRegisterForCbfcConnectionIndication obj)
    {
      // Defaults to failure until the single read succeeds.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForCbfcConnectionIndication();
        // One read; on success, index ends just past the handle.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          return result;
        }
        // Success requires only that the handle was read.
        result = true;
      }
      catch (Exception)
      {
        // Exceptions from the read end as false.
        result = false;
      }
      finally
      {
        // Ensures obj is null whenever false is returned.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Output is the handle's bytes alone, matching what Create consumes.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Assigned by Create through an out argument.
    /// </summary>
    private BelmeRixWord m_connectionHandle;

    #endregion
  }

  /// <summary>
  /// Has no attributes and shares its two-word layout (connection handle, then local CID) with the
  /// three registration classes that follow. Only the command name passed to the base differs, so
  /// the bytes alone do not tell these types apart.
  /// </summary>
  public class BelmeRixCmdRegisterForCbfcDisconnectIndication : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores both words as given.
    /// </summary>
    public BelmeRixCmdRegisterForCbfcDisconnectIndication(BelmeRixWord connectionHandle, BelmeRixWord localCID)
      : base("CMD_REGISTER_CBFC_DISCONNECT_INDICATION_REQUEST", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
      m_localCID = localCID;
    }

    /// <summary>
    /// Blank target for Create.
    /// </summary>
    private BelmeRixCmdRegisterForCbfcDisconnectIndication()
      : base("CMD_REGISTER_CBFC_DISCONNECT_INDICATION_REQUEST", "L2CAP")
    {
    }
    #endregion

    #region Properties
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdRegisterForCbfcDisconnectIndication from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdRegisterForCbfcDisconnectIndication</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdRegisterForCbfcDisconnectIndication obj)
    {
      // Failure by default, so the finally block can clear obj on any early exit.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForCbfcDisconnectIndication();
        // The handle is read before the CID. The same two reads appear in the next three classes.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          // finally nulls obj; index keeps the advance made so far.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          return result;
        }
        // Both words read, so the object is complete.
        result = true;
      }
      catch (Exception)
      {
        // A throwing read becomes a false return.
        result = false;
      }
      finally
      {
        // A false result always leaves obj null.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Writes the handle then the CID, the exact reverse of nothing: the same order Create reads.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Out targets in Create, so not readonly.
    /// </summary>
    private BelmeRixWord m_connectionHandle;
    private BelmeRixWord m_localCID;

    #endregion
  }

  /// <summary>
  /// Same two-word layout as the disconnect-indication registration, with no attributes. Only the
  /// command name passed to the base sets it apart.
  /// </summary>
  public class BelmeRixCmdRegisterForCbfcDataReceivedNotification : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores the handle and CID unchecked.
    /// </summary>
    public BelmeRixCmdRegisterForCbfcDataReceivedNotification(BelmeRixWord connectionHandle, BelmeRixWord localCID)
      : base("CMD_REGISTER_CBFC_DATA_RECEIVED_NOTIFICATION_REQUEST", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
      m_localCID = localCID;
    }

    /// <summary>
    /// Used by Create as the object to fill.
    /// </summary>
    private BelmeRixCmdRegisterForCbfcDataReceivedNotification()
      : base("CMD_REGISTER_CBFC_DATA_RECEIVED_NOTIFICATION_REQUEST", "L2CAP")
    {
    }
    #endregion

    #region Properties
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdRegisterForCbfcDataReceivedNotification from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdRegisterForCbfcDataReceivedNotification</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdRegisterForCbfcDataReceivedNotification obj)
    {
      // Starts false so that failures and exceptions share one cleanup path in finally.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForCbfcDataReceivedNotification();
        // The handle comes first and the CID second, and index advances across both.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          // On this return, finally clears obj.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          return result;
        }
        // Set only after both reads succeed.
        result = true;
      }
      catch (Exception)
      {
        // Any exception becomes false.
        result = false;
      }
      finally
      {
        // Nulls obj on every failure path.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// The handle and CID are appended in the order Create reads them.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Filled through out arguments, so these fields cannot be readonly.
    /// </summary>
    private BelmeRixWord m_connectionHandle;
    private BelmeRixWord m_localCID;

    #endregion
  }

  /// <summary>
  /// Another two-word registration body (connection handle, local CID) with no attributes. Only the
  /// command name differs from its neighbours.
  /// </summary>
  public class BelmeRixCmdRegisterForCbfcRxCreditIndication : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Both words are stored as given.
    /// </summary>
    public BelmeRixCmdRegisterForCbfcRxCreditIndication(BelmeRixWord connectionHandle, BelmeRixWord localCID)
      : base("CMD_REGISTER_CBFC_RX_CREDIT_INDICATION_REQUEST", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
      m_localCID = localCID;
    }

    /// <summary>
    /// Blank instance for Create.
    /// </summary>
    private BelmeRixCmdRegisterForCbfcRxCreditIndication()
      : base("CMD_REGISTER_CBFC_RX_CREDIT_INDICATION_REQUEST", "L2CAP")
    {
    }
    #endregion

    #region Properties
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdRegisterForCbfcRxCreditIndication from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdRegisterForCbfcRxCreditIndication</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdRegisterForCbfcRxCreditIndication obj)
    {
      // Failure by default.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForCbfcRxCreditIndication();
        // The handle is read first; index moves past it before the CID is read.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          // finally nulls obj; index is not rewound.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          return result;
        }
        // Reached only after both reads succeed.
        result = true;
      }
      catch (Exception)
      {
        // Exceptions are reported as false.
        result = false;
      }
      finally
      {
        // A false return always comes with a null obj.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Writes the handle then the CID, mirroring Create.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Written by Create through out arguments.
    /// </summary>
    private BelmeRixWord m_connectionHandle;
    private BelmeRixWord m_localCID;

    #endregion
  }

  /// <summary>
  /// Same handle-then-CID layout as the three registration classes above, and likewise without
  /// attributes.
  /// </summary>
  public class BelmeRixCmdRegisterForCbfcTxCreditIndication : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores the handle and CID unchecked.
    /// </summary>
    public BelmeRixCmdRegisterForCbfcTxCreditIndication(BelmeRixWord connectionHandle, BelmeRixWord localCID)
      : base("CMD_REGISTER_CBFC_TX_CREDIT_INDICATION_REQUEST", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
      m_localCID = localCID;
    }

    /// <summary>
    /// Used only by Create.
    /// </summary>
    private BelmeRixCmdRegisterForCbfcTxCreditIndication()
      : base("CMD_REGISTER_CBFC_TX_CREDIT_INDICATION_REQUEST", "L2CAP")
    {
    }
    #endregion

    #region Properties
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixCmdRegisterForCbfcTxCreditIndication from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixCmdRegisterForCbfcTxCreditIndication</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixCmdRegisterForCbfcTxCreditIndication obj)
    {
      // Starts as failure so that the finally block can null obj on any exit before success.
      bool result = false;
      obj = null;
      try
      {
        obj = new BelmeRixCmdRegisterForCbfcTxCreditIndication();
        // Reads the handle, then the CID, advancing the shared index.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          // The early exit leaves obj to be nulled by finally.
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          return result;
        }
        // Success after both words are read.
        result = true;
      }
      catch (Exception)
      {
        // Any exception becomes a false return.
        result = false;
      }
      finally
      {
        // Clears obj whenever the result is false.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Appends the handle then the CID, in Create's order.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Not readonly, because Create assigns them through out arguments.
    /// </summary>
    private BelmeRixWord m_connectionHandle;
    private BelmeRixWord m_localCID;

    #endregion
  }

  /// <summary>
  /// Event type, carrying only a command-code attribute ("0500") and no timeout, though it still
  /// derives from BelmeRixProtocolCmdBase. It holds six words like
  /// BelmeRixCmdCbfcEstablishConnection, but its second word is local CID where that request has
  /// remote PSM, so the two layouts cannot be swapped.
  /// </summary>
  [ BelmeRixDongleCmd("0500", "1.0")]
  public class BelmeRixEvtCbfcConnectionIndication : BelmeRixProtocolCmdBase 
  {
    #region Constructors
    /// <summary>
    /// Stores all six words without validation.
    /// </summary>
    public BelmeRixEvtCbfcConnectionIndication(BelmeRixWord connectionHandle, BelmeRixWord localCID, BelmeRixWord localPSM, BelmeRixWord mTU, BelmeRixWord mPS, BelmeRixWord credit)
      : base("EVT_CBFC_CONNECTION_INDICATION", "L2CAP")
    {
      m_connectionHandle = connectionHandle;
      m_localCID = localCID;
      m_localPSM = localPSM;
      m_mTU = mTU;
      m_mPS = mPS;
      m_credit = credit;
    }

    /// <summary>
    /// Blank instance for Create to fill.
    /// </summary>
    private BelmeRixEvtCbfcConnectionIndication()
      : base("EVT_CBFC_CONNECTION_INDICATION", "L2CAP")
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// Six getters and no setters: a parsed event cannot be altered afterwards.
    /// </summary>
    public BelmeRixWord ConnectionHandle
    {
      get { return m_connectionHandle; }
    }

    public BelmeRixWord LocalCID
    {
      get { return m_localCID; }
    }

    public BelmeRixWord LocalPSM
    {
      get { return m_localPSM; }
    }

    public BelmeRixWord MTU
    {
      get { return m_mTU; }
    }

    public BelmeRixWord MPS
    {
      get { return m_mPS; }
    }

    public BelmeRixWord Credit
    {
      get { return m_credit; }
    }

    #endregion

    #region Factory
    /// <summary>
    /// Static factory method. Creates a BelmeRixEvtCbfcConnectionIndication from a block of bytes.
    /// </summary>
    /// <param name="data">the bytes that contain the cmd to create</param>
    /// <param name="index">the index into the bytes to start creation</param>
    /// <param name="obj">[OUT] The instantiated BelmeRixEvtCbfcConnectionIndication</param>
    public static bool Create(byte[] data, ref Int32 index, out BelmeRixEvtCbfcConnectionIndication obj)
    {
      // Defaults to failure so that only a full six-word parse returns true.
      bool result = false;
      obj = null;
      try
      {
        // Created before the reads so that its fields can be out targets.
        obj = new BelmeRixEvtCbfcConnectionIndication();
        // Reads proceed in wire order: handle, local CID, local PSM, MTU, MPS, credit. Each read
        // continues from where the previous one left index.
        result = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
        if (!result)
        {
          // finally nulls obj; any advance of index made so far is kept.
          return result;
        }
        // Local CID sits second here, which is where this layout departs from the connection
        // request's.
        result = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_localPSM);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_mTU);
        if (!result)
        {
          return result;
        }
        result = BelmeRixWord.Create(data, ref index, out obj.m_mPS);
        if (!result)
        {
          return result;
        }
        // Credit is the final word; a successful read leaves index just past the event.
        result = BelmeRixWord.Create(data, ref index, out obj.m_credit);
        if (!result)
        {
          return result;
        }
        result = true;
      }
      catch (Exception)
      {
        // An exception from any of the six reads becomes false.
        result = false;
      }
      finally
      {
        // Makes sure that a partly parsed event is never handed back.
        if (!result)
        {
          obj = null;
        }
      }
      return result;
    }
    #endregion

    #region Serialisation
    /// <summary>
    /// Rebuilds the six words in the same order Create reads them, growing the array from empty.
    /// </summary>
    public override void GetBytes(out byte[] bytes)
    {
      int index = 0;
      bytes = new byte[0];
      byte[] tmp; // temporary array


      // Changing the order of these appends without changing Create would make a serialised event
      // parse into the wrong fields.
      m_connectionHandle.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localCID.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_localPSM.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_mTU.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_mPS.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

      m_credit.GetBytes(out tmp);
      ArrayResizeAndCopy(tmp, 0, ref bytes, ref index, tmp.Length);

    }
    #endregion

    #region Private Data
    /// <summary>
    /// Assigned through out arguments in Create, so none of these fields can be readonly.
    /// </summary>
    private BelmeRixWord m_connectionHandle;
    private BelmeRixWord m_localCID;
    private BelmeRixWord m_localPSM;
    private BelmeRixWord m_mTU;
    private BelmeRixWord m_mPS;
    private BelmeRixWord m_credit;

    #endregion
  }
}
