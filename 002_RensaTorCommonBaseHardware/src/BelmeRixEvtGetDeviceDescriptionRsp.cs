/*
 * Represents the EVT_GET_DEVICE_DESCRIPTION_RESPONSE event in the General group. It carries a
 * command opcode word and two variable-length BelmeRixData<byte> fields for manufacturer and
 * product. Create reads the opcode, then the manufacturer data, then the product data, all through
 * a single ref index. GetBytes writes them back in that order. Because the two data fields vary in
 * length, each field's own encoding decides where the next one begins, and the fields cannot be
 * reordered in only one of the two methods.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("040A", "1.0")]
    public class BelmeRixEvtGetDeviceDescriptionRsp : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_commandOpCode = null;
        /// <summary>
        /// The length of this field is not fixed by this class. It comes entirely from what
        /// BelmeRixData&lt;byte&gt;.Create consumes.
        /// </summary>
        BelmeRixData<byte> m_manufacturerString = null;
        BelmeRixData<byte> m_productString = null;
        public BelmeRixEvtGetDeviceDescriptionRsp(BelmeRixWord commandOpCode, BelmeRixData<byte> manufacturerString, BelmeRixData<byte> productString)
            : base("EVT_GET_DEVICE_DESCRIPTION_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_manufacturerString = manufacturerString;
            this.m_productString = productString;
        }

        /// <summary>
        /// This constructor exists only for Create, which assigns the three fields through out
        /// arguments after construction.
        /// </summary>
        private BelmeRixEvtGetDeviceDescriptionRsp()
            : base("EVT_GET_DEVICE_DESCRIPTION_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixData<byte> ManufacturerString { get { return m_manufacturerString; } }
        public BelmeRixData<byte> ProductString { get { return m_productString; } }

        /// <summary>
        /// The two strings are read back to back, so each BelmeRixData must consume exactly its own
        /// bytes; if the manufacturer field reads the wrong length, the product field starts at the
        /// wrong place. On any failure obj is null and false is returned, while index may already
        /// have advanced.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetDeviceDescriptionRsp obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetDeviceDescriptionRsp();

                    // The opcode is read first, so the manufacturer data starts at whatever index
                    // this read leaves.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixData<byte>.Create(data, ref index, out obj.m_manufacturerString);
                    if (rtn == false)
                    {
                        break;
                    }

                    // The product read starts exactly where the manufacturer read stopped. It is
                    // the last field, so any bytes after it are left unread and index points at
                    // them.
                    rtn = BelmeRixData<byte>.Create(data, ref index, out obj.m_productString);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // Failures inside either data reader surface here as false, with no detail
                    // kept.
                    rtn = false;
                }
            } while (false);

            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // The output is the opcode followed by the two data fields' own byte forms, with
            // nothing added between them.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_manufacturerString.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_productString.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
