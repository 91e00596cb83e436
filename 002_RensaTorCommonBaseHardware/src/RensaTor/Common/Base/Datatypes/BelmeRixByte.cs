/*
 * Wraps a single byte for the wire format. Create reads the byte at the caller's index and
 * advances the index by one, and GetBytes returns the byte as a one-element array.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using System.Diagnostics;

namespace RensaTor.Common.Base.Datatypes
{
    [DebuggerDisplay ("Value = {Value}")]
    public class BelmeRixByte : BelmeRixBaseDataType<byte>
    {
        const int LENGTH_IN_BYTES = 1;
        byte m_value;

        public BelmeRixByte (byte value)
            : base ()
        {
            this.m_value = value;
        }

        private BelmeRixByte () : this (0) { }

        public static bool Create (byte[] data, ref int index, out BelmeRixByte obj)
        {
            bool success = false;
            obj = null;

            try
            {
                // When index is outside the buffer or data is null, the check or the read fails
                // and is caught, so false is returned with obj null and index unchanged.
                if (BelmeRixByte.IsValidRange (data.Length, index, LENGTH_IN_BYTES))
                {
                    obj = new BelmeRixByte ();
                    obj.m_value = data[index];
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
            int index = 0;
            bytes = new byte[LENGTH_IN_BYTES];
            bytes[index] = this.m_value;
        }

        public override byte Value
        {
            get { return this.m_value; }
        }

        /// <summary>
        /// Any byte is accepted, so this always returns true.
        /// </summary>
        public override bool SetValue (byte newValue)
        {
            this.m_value = newValue;
            return true;
        }
    }
}
