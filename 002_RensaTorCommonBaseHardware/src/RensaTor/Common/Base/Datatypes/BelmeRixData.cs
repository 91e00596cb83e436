/*
 * Holds a byte blob that goes on the wire as a length prefix followed by the bytes. Tlen chooses
 * the prefix width: one byte for byte, two for ushort and four for uint, each in BitConverter
 * order. Create reads the prefix at the caller's index and then that many bytes, advancing index
 * past both, and GetBytes writes the same layout. Any other Tlen gives a length of zero when
 * parsing and an empty array from GetBytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RensaTor.Automation.Base;
using System.Diagnostics;

namespace RensaTor.Common.Base.Datatypes
{
    [DebuggerDisplay ("DataLength = {DataLength}")]
    public class BelmeRixData<Tlen> : BelmeRixBaseDataType<IBelmeRixData>, IBelmeRixData where Tlen : struct
    {
        uint m_length;
        byte [] m_data;

        /// <summary>
        /// Keeps the caller's array itself rather than a copy. A null argument becomes an empty
        /// array, so Data is not null after this constructor.
        /// </summary>
        public BelmeRixData (params byte [] data)
        {
            if (data == null)
                this.m_data = new byte[0];
            else
                this.m_data = data;

            this.m_length = (uint)this.m_data.Length;
        }

        private BelmeRixData () : this (new byte[0]) {}

        public static bool Create (byte[] data, ref int index, out BelmeRixData<Tlen> obj)
        {
            bool success = false;
            obj = null;

            try
            {
                // At least one byte must remain even for the wider prefixes; if a buffer is too
                // short for a two- or four-byte prefix, BitConverter throws and the catch reports
                // failure.
                if (index < data.Length)
                {
                    uint lengthField = GetLengthField(data,ref index);
                    // A zero length succeeds with an empty blob and leaves index just past the
                    // prefix. For example, with Tlen = ushort on a little-endian machine, 03 00 AA
                    // BB CC gives length 3 and data AA BB CC, and index moves by 5.
                    if (lengthField == 0)
                    {
                        obj = new BelmeRixData<Tlen>();
                        success = true;
                    }
                    else if (lengthField > 0 && BelmeRixData<Tlen>.IsValidRange(data.Length, index, ((int)lengthField)))
                    {
                        obj = new BelmeRixData<Tlen> ();
                        obj.m_length = lengthField;
                        byte[] byteData = new byte[0];
                        Array.Resize (ref byteData, (int) obj.m_length);
                        Array.Copy (data, index, byteData, 0, obj.m_length);
                        obj.m_data = byteData;
                        index += ((int)obj.m_length);
                        success = true;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                    obj = null;
            }

            return success;
        }

        /// <summary>
        /// Advances index by the prefix width; for any other Tlen it returns 0 and consumes
        /// nothing.
        /// </summary>
        private static uint GetLengthField(byte[] data, ref int index)
        {
            uint length = 0;
            if (typeof(Tlen) == typeof(byte))
            {
                length = data[index++];
            }
            else if (typeof(Tlen) == typeof(ushort))
            {
                length = BitConverter.ToUInt16 (data, index);
                index += 2;
            }
            else if (typeof(Tlen) == typeof(uint))
            {
                length = BitConverter.ToUInt32(data, index);
                index += 4;
            }
            return length;
        }

        private byte[] GetLengthFieldAsBytes()
        {
            byte[] length = null;
            if (typeof (Tlen) == typeof (byte))
            {
                // Only the low 8 bits are kept, so a length of 300 would be written as 44; the
                // ushort case likewise keeps only the low 16 bits.
                length = new byte[] { (byte)this.m_length };
            }
            else if (typeof (Tlen) == typeof (ushort))
            {
                length = BitConverter.GetBytes((ushort)this.m_length);
            }
            else if (typeof (Tlen) == typeof (uint))
            {
                length = BitConverter.GetBytes(this.m_length);
            }
            return length;
        }

        public override IBelmeRixData Value
        {
            get { return this; }
        }

        /// <summary>
        /// Takes the other object's length and its data array by reference, without checking that
        /// the two agree.
        /// </summary>
        public override bool SetValue (IBelmeRixData newValue)
        {
            if (newValue == null)
                return false;

            this.m_length = newValue.DataLength;
            this.m_data = newValue.Data;

            return true;
        }

        public override void GetBytes (out byte[] bytes)
        {
            var retlBytes = new List<byte>();
            byte[] length = GetLengthFieldAsBytes();

            // A null prefix, which any other Tlen produces, leaves out the data as well, so the
            // result is empty.
            if (length != null)
            {
                retlBytes.AddRange(length);
                retlBytes.AddRange(this.m_data);
            }
            bytes = retlBytes.ToArray();
        }

        public uint DataLength
        {
            get { return this.m_length; }
        }

        public byte[] Data
        {
            get { return this.m_data; }
        }
    }
}
