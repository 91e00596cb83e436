/*
 * Represents the "GAP" update-connection-parameters response as two words, connection handle then
 * response. Create parses them in that order from the caller's buffer, and GetBytes writes them
 * back identically. The two methods must stay in step if fields change. The attributes give
 * "FE9F", "1.0" and timeout "5000".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE9F", "1.0")]
    public class BelmeRixCmdUpdateConnectionParametersRsp : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The first word on the wire. It is followed by m_response.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// Stored as an opaque word. This class does not interpret or check its value.
        /// </summary>
        private BelmeRixWord m_response;

        #endregion

        #region Properties

        public BelmeRixWord ConnectionHandle { get { return m_connectionHandle; } }
        public BelmeRixWord Response { get { return m_response; } }

        #endregion


        #region Constructor
        public BelmeRixCmdUpdateConnectionParametersRsp(BelmeRixWord connectionHandle, BelmeRixWord response)
            : base("CMD_UPDATE_CONNECTION_PARAMETERS_RESPONSE", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_response = response;
        }

        /// <summary>
        /// Only Create calls this. Both fields remain null until parsed.
        /// </summary>
        private BelmeRixCmdUpdateConnectionParametersRsp()
            : base("CMD_UPDATE_CONNECTION_PARAMETERS_RESPONSE", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses the handle word and then the response word. A failure or exception at either step
        /// leaves obj null and returns false.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdUpdateConnectionParametersRsp obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdUpdateConnectionParametersRsp();

                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                {
                    return success;
                }

                // If this read fails, index has already passed the handle and is not restored.
                success = BelmeRixWord.Create(data, ref index, out obj.m_response);
                if (!success)
                {
                    return success;
                }
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }

        /// <summary>
        /// Builds the payload by appending the handle bytes and then the response bytes to an empty
        /// array. Both fields must be non-null, which the public constructor does not check.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_connectionHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_response.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
