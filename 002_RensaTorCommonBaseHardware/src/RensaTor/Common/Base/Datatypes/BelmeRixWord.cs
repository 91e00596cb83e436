/*
 * Wraps a 16-bit unsigned value that goes on the wire as two bytes in BitConverter order. Create
 * reads the two bytes at the caller's index and advances it by two, and GetBytes writes the same
 * bytes back.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;
using System.Diagnostics;

namespace RensaTor.Common.Base.Datatypes
{
    [DebuggerDisplay ("Value = {Value}")]
    public class BelmeRixWord : BelmeRixBaseDataType<UInt16>
    {
        /// <summary>
        /// This is public static rather than const. Create reads it for both the range check and
        /// the advance of index.
        /// </summary>
        public static int LENGTH_IN_BYTES = 2;
        UInt16 m_value;
        public BelmeRixWord (UInt16 word)
        {
            this.m_value = word;
        }

        private BelmeRixWord () : this (0) {}

        public static bool Create (byte[] data, ref int index, out BelmeRixWord wordData)
        {
            bool success = false;
            wordData = null;

            try
            {
                // With fewer than two bytes left, the range check or ToUInt16 fails, so false is
                // returned and index is left unchanged.
                if (BelmeRixBaseDataType<UInt16>.IsValidRange (data.Length, index, LENGTH_IN_BYTES))
                {
                    wordData = new BelmeRixWord ();
                    // On a little-endian machine the bytes 34 12 read as 0x1234.
                    wordData.m_value = BitConverter.ToUInt16 (data, index);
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
                // Guarantees that wordData is null whenever false is returned.
                if (!success)
                    wordData = null;
            }

            return success;
        }

        public override void GetBytes (out byte[] bytes)
        {
            bytes = BitConverter.GetBytes (this.m_value);
        }

        public override UInt16 Value
        {
            get { return this.m_value; }
        }

        /// <summary>
        /// Every ushort is accepted, so this always returns true.
        /// </summary>
        public override bool SetValue (UInt16 newValue)
        {
            this.m_value = newValue;
            return true;
        }
    }
}
