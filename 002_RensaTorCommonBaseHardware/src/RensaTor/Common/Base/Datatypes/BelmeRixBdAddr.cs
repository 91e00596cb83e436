/*
 * Holds a Bluetooth device address as a 48-bit value plus an address type, and converts it to and
 * from a seven-byte wire form: six address bytes in BitConverter order followed by one type byte.
 * Create parses that form from a buffer at an index the caller holds and advances that index.
 * GetBytes writes the same layout, so the two round-trip. Equals matches on type and address
 * against any IBelmeRixAutoBDAddr, while the hash uses the address alone.
 */
using System;
using System.Text;
using RensaTor.Automation.Base;
using RensaTor.Common.Base.Datatypes;
using System.Diagnostics;

namespace RensaTor.Common.Base.Datatypes
{
    /// <summary>
    /// The value constructor throws this when the address does not fit in 48 bits.
    /// </summary>
    [Serializable]
    public class BelmeRixInvalidBdAddrException : Exception
    {
        public BelmeRixInvalidBdAddrException() { }
        public BelmeRixInvalidBdAddrException(string message) : base(message) { }
        public BelmeRixInvalidBdAddrException(string message, Exception inner) : base(message, inner) { }
        protected BelmeRixInvalidBdAddrException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    [DebuggerDisplay ("Address = {BluetoothDeviceAddress}, Type = {BluetoothDeviceAddressType}")]
    public class BelmeRixBdAddr : BelmeRixBaseDataType<IBelmeRixAutoBDAddr>, IBelmeRixAutoBDAddr
    {
        const int TYPE_LENGTH_IN_BYTES              = 1;
        const int ADDR_LENGTH_IN_BYTES              = 6;
        const int TOTAL_LENGTH_IN_BYTES             = (TYPE_LENGTH_IN_BYTES + ADDR_LENGTH_IN_BYTES);

        /// <summary>
        /// Six address bytes give 48 bits, so this mask is also MAX_VALUE.
        /// </summary>
        const ulong ADDR_MASK   = 0x0000FFFFFFFFFFFF;

        public const ulong MAX_VALUE = ADDR_MASK;
        public const ulong MIN_VALUE = 0;
        public static BelmeRixBdAddr BD_ADDR_ZERO      = new BelmeRixBdAddr (BelmeRixAutoBdAddrType.BELMERIX_GAP_ADDR_TYPE_PUBLIC, 0);

        private BelmeRixAutoBdAddrType m_type;
        private ulong m_addr;

        public BelmeRixBdAddr (BelmeRixAutoBdAddrType type , ulong address)
            : base ()
        {
            this.m_type = type;

            // An address of 0x1000000000000 (bit 48 set) throws; 0xFFFFFFFFFFFF is the largest
            // accepted.
            if (address > ADDR_MASK)
                throw new BelmeRixInvalidBdAddrException ();

            this.m_addr = address;
        }

        /// <summary>
        /// Copies both values from the source without the 48-bit check; a null source throws
        /// NullReferenceException.
        /// </summary>
        public BelmeRixBdAddr (IBelmeRixAutoBDAddr addr)
            : base ()
        {
            this.m_type = addr.BluetoothDeviceAddressType;
            this.m_addr = addr.BluetoothDeviceAddress;
        }

        private BelmeRixBdAddr ()
            : base ()
        { }

        public static bool Create (byte[] data, ref int index, out BelmeRixBdAddr obj)
        {
            bool success = false;
            obj = null;

            try
            {
                if (BelmeRixBdAddr.IsValidRange (data.Length, index, TOTAL_LENGTH_IN_BYTES))
                {
                    obj = new BelmeRixBdAddr ();
                    // Starting from eight zero bytes keeps the two high bytes of the ulong at
                    // zero, so the parsed value never exceeds ADDR_MASK. On a little-endian
                    // machine the bytes 01 02 03 04 05 06 give 0x060504030201.
                    byte[] addrBytes = BitConverter.GetBytes ((ulong)0);

                    Array.Copy (data, index, addrBytes, 0, ADDR_LENGTH_IN_BYTES);
                    obj.m_addr = BitConverter.ToUInt64 (addrBytes, 0);
                    index += ADDR_LENGTH_IN_BYTES;

                    // An undefined type byte makes GetName return null, Parse then throws and the
                    // catch reports failure. By then index has already advanced by seven and is
                    // not rewound.
                    byte typeEnum = data[index++];
                    obj.m_type = (BelmeRixAutoBdAddrType)Enum.Parse (typeof (BelmeRixAutoBdAddrType), Enum.GetName (typeof (BelmeRixAutoBdAddrType), typeEnum));

                    success = true;
                }
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                // Guarantees that obj is null whenever false is returned, including when the range
                // check fails.
                if (!success)
                    obj = null;
            }

            return success;
        }

        public override void GetBytes (out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[TOTAL_LENGTH_IN_BYTES];
            // Takes the low six of BitConverter's eight bytes, mirroring Create, then writes the
            // type, cast to a byte, at position 6.
            byte [] byteArr = BitConverter.GetBytes (m_addr);
            Array.Copy (byteArr, 0 , bytes, index, ADDR_LENGTH_IN_BYTES);
            index += ADDR_LENGTH_IN_BYTES;
            bytes[index] = (byte)m_type;
        }

        public override IBelmeRixAutoBDAddr Value
        {
            // Returns this object itself, so a later SetValue is seen by every holder of the
            // returned reference.
            get { return this; }
        }

        public override bool SetValue (IBelmeRixAutoBDAddr newValue)
        {
            // A null source leaves the address unchanged and returns false; the copied address is
            // not checked against the 48-bit range.
            if (newValue == null)
                return false;

            this.m_type = newValue.BluetoothDeviceAddressType;
            this.m_addr = newValue.BluetoothDeviceAddress;

            return true;
        }

        /// <summary>
        /// Matches any IBelmeRixAutoBDAddr by type and address, so it can be true against another
        /// class.
        /// </summary>
        public override bool Equals (object obj)
        {
            bool isEqual = false;
            IBelmeRixAutoBDAddr bdAddr = obj as IBelmeRixAutoBDAddr;

            if (bdAddr != null)
                isEqual = this.BluetoothDeviceAddressType == bdAddr.BluetoothDeviceAddressType &&
                          this.BluetoothDeviceAddress == bdAddr.BluetoothDeviceAddress;

            return isEqual;
        }

        public override int GetHashCode ()
        {
            // Objects that are equal under Equals share an address, so they hash alike.
            return BluetoothDeviceAddress.GetHashCode ();
        }

        public BelmeRixAutoBdAddrType BluetoothDeviceAddressType
        {
            get { return this.m_type; }
        }

        public ulong BluetoothDeviceAddress
        {
            get { return this.m_addr; }
        }
    }
}
