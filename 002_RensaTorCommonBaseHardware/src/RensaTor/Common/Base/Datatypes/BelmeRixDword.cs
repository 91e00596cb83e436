/*
 * Wraps a 32-bit unsigned value that goes on the wire as four bytes in BitConverter order. Create
 * reads the four bytes at the caller's index and advances it by four, and GetBytes writes the same
 * bytes back.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;
using System.Diagnostics;

namespace RensaTor.Common.Base.Datatypes
{
    [DebuggerDisplay ("Value = {Value}")]
    public class BelmeRixDword : BelmeRixBaseDataType<uint>
    {
        const int LENGTH_IN_BYTES = 4;

        uint m_value;

        private BelmeRixDword () : this (0) { }

        public BelmeRixDword (uint value)
            : base ()
        {
            this.m_value = value;
        }

        public static bool Create (byte[] data, ref int index, out BelmeRixDword obj)
        {
            bool success = false;
            obj = null;

            try
            {
                // With fewer than four bytes left, the range check or ToUInt32 fails, so false is
                // returned with obj null and index unchanged.
                if (BelmeRixDword.IsValidRange (data.Length, index, LENGTH_IN_BYTES))
                {
                    obj = new BelmeRixDword ();
                    // On a little-endian machine the bytes 78 56 34 12 read as 0x12345678.
                    obj.m_value = BitConverter.ToUInt32 (data, index);
                    index += LENGTH_IN_BYTES;
                    success = true;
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

        public override void GetBytes (out byte[] bytes)
        {
            bytes = BitConverter.GetBytes (this.m_value);
        }

        public override uint Value
        {
            get { return this.m_value; }
        }

        /// <summary>
        /// Every uint is accepted, so this always returns true.
        /// </summary>
        public override bool SetValue (uint newValue)
        {
            this.m_value = newValue;
            return true;
        }
    }
}
