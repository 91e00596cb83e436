/*
 * Represents a UUID that is always stored as a 16-byte list, along with a type tag recording
 * whether it came from a 16-, 32- or 128-bit form. Short forms are widened by copying
 * BLUETOOTH_SIG_BASE_UUID and writing their BitConverter bytes from offset 12, and UUID16 and
 * UUID32 read back from that offset. GetBytes writes a tag byte followed by two bytes for 16-bit
 * values or sixteen bytes otherwise. Create reads a tag byte and hands the rest of the parse to
 * the helper for that form. Equality compares only the 16 bytes, so the tag plays no part.
 */
using System;
using System.Text;
using System.Collections.Generic;
using RensaTor.Automation.Base;
using RensaTor.Common.Base.Datatypes;
using System.Diagnostics;

namespace RensaTor.Common.Base.Datatypes
{
    [DebuggerDisplay ("UUID16 = {IsUUID16Valid}, UUID32 = {IsUUID32Valid}, UUID = {UUID128}")]
    public class BelmeRixUUID : BelmeRixBaseDataType<IBelmeRixAutoUUID>, IBelmeRixAutoUUID, ICloneable
    {
        /// <summary>
        /// Each widened short form starts from a copy of this list, so the list itself is not
        /// changed here; ToString prints the stored order reversed.
        /// </summary>
        public static readonly List<byte> BLUETOOTH_SIG_BASE_UUID = new List<byte> (new byte[] {
            0xFB, 0x34, 0x9B, 0x5F, 0x80, 0x00, 0x00, 0x80, 0x00, 0x10, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
        });

        /// <summary>
        /// Both short forms start at the same offset: a 16-bit value fills positions 12–13 and a
        /// 32-bit value fills 12–15. On a little-endian machine, UUID16 of a 32-bit UUID therefore
        /// returns its low half.
        /// </summary>
        public const int UUID16_START_INDEX_IN_UUID128  = 12;
        public const int UUID32_START_INDEX_IN_UUID128  = 12;
        public const int UUID16_LENGTH_IN_BYTES         = 2;
        public const int UUID32_LENGTH_IN_BYTES         = 4;
        public const int UUID128_LENGTH_IN_BYTES        = 16;

        BelmeRixAutoUUIDType m_uuidType;
        List<byte> m_uuid;

        /// <summary>
        /// Create uses this: the tag is Unknown and the list is empty until a helper fills it.
        /// </summary>
        private BelmeRixUUID ()
            : this (BelmeRixAutoUUIDType.Unknown,0,0,false)
        { }

        public BelmeRixUUID (UInt16 uuid16)
            : this (BelmeRixAutoUUIDType.Uuid16, uuid16, 0, true)
        { }

        public BelmeRixUUID (UInt32 uuid32)
            : this (BelmeRixAutoUUIDType.Uuid32, 0, uuid32, true)
        { }

        /// <summary>
        /// The bytes are stored in the order and count given.
        /// </summary>
        public BelmeRixUUID (params byte [] uuid128)
            : this (BelmeRixAutoUUIDType.Uuid128, 0, 0, false, uuid128)
        { }

        /// <summary>
        /// The list starts as uuid128, which is empty when the params list is left out. When
        /// buildUuid128 is set, it is replaced by the widened form for the tag, and the tag is
        /// assigned first because IsUUID16Valid and IsUUID32Valid read it. For example, on a
        /// little-endian machine 0x1234 puts 34 at position 12 and 12 at position 13.
        /// </summary>
        private BelmeRixUUID (BelmeRixAutoUUIDType uuidType, UInt16 uuid16, UInt32 uuid32, bool buildUuid128 , params byte[] uuid128)
        {
            this.m_uuidType = uuidType;
            List<byte> uuid = new List<byte>(uuid128);

            if (buildUuid128)
            {
                if (IsUUID16Valid)
                    uuid = GetUUIDFromUUID16 (uuid16);
                else if (IsUUID32Valid)
                    uuid = GetUUIDFromUUID32 (uuid32);
            }

            this.m_uuid = uuid;
        }

        public BelmeRixUUID (IBelmeRixAutoUUID uuid)
            : base ()
        {
            SetValue (uuid);
        }

        public override IBelmeRixAutoUUID Value
        {
            get { return this; }
        }

        /// <summary>
        /// Copies the source's bytes into a new list, so the two objects share no storage, and
        /// rebuilds the tag from the source's flags; anything that is neither 16- nor 32-bit
        /// becomes Uuid128.
        /// </summary>
        public override bool SetValue (IBelmeRixAutoUUID newValue)
        {
            if (newValue == null)
                return false;

            this.m_uuid = new List<byte>(newValue.UUID128);

            if (newValue.IsUUID16Valid)
                this.m_uuidType = BelmeRixAutoUUIDType.Uuid16;
            else if (newValue.IsUUID32Valid)
                this.m_uuidType = BelmeRixAutoUUIDType.Uuid32;
            else
                this.m_uuidType = BelmeRixAutoUUIDType.Uuid128;

            return true;
        }

        /// <summary>
        /// A 32-bit UUID is written under the Uuid128 tag with all sixteen bytes, so it reads back
        /// as a 128-bit UUID. A 16-bit UUID writes the tag and positions 12–13. Unknown and other
        /// tags give an empty array.
        /// </summary>
        public override void GetBytes (out byte[] bytes)
        {
            bytes = new byte[0];
            List<byte> retBytes = new List<byte>();
            switch (this.m_uuidType)
            {
                case BelmeRixAutoUUIDType.Uuid16:
                    retBytes.Add ((byte)BelmeRixAutoUUIDType.Uuid16);
                    retBytes.AddRange (BitConverter.GetBytes (UUID16));
                    break;

                case BelmeRixAutoUUIDType.Uuid32:
                case BelmeRixAutoUUIDType.Uuid128:
                    retBytes.Add ((byte)BelmeRixAutoUUIDType.Uuid128);
                    retBytes.AddRange (this.m_uuid.ToArray ());
                    break;

                default:
                    retBytes = new List<byte>();
                    break;
            }

            bytes = retBytes.ToArray ();
        }

        /// <summary>
        /// The tag byte is read without a bounds check, so an index past the end throws and the
        /// catch reports failure. An undefined tag makes GetName return null and Parse throw. A
        /// defined tag other than the three forms leaves success false. In each of these failure
        /// cases index has already moved past the tag.
        /// </summary>
        public static bool Create (byte[] data, ref int index, out BelmeRixUUID obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixUUID();
                obj.m_uuidType = (BelmeRixAutoUUIDType) Enum.Parse(typeof(BelmeRixAutoUUIDType), Enum.GetName(typeof(BelmeRixAutoUUIDType), data[index++]));

                switch (obj.m_uuidType)
                {
                    case BelmeRixAutoUUIDType.Uuid16:
                        success = CreateUUID16(data, ref index, ref obj);
                        break;
                    case BelmeRixAutoUUIDType.Uuid32:
                        success = CreateUUID32 (data, ref index, ref obj);
                        break;
                    case BelmeRixAutoUUIDType.Uuid128:
                        success = CreateUUID128 (data, ref index, ref obj);
                        break;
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
        /// Returns -1 for any type other than the three forms.
        /// </summary>
        public static int GetUuidLengthInBytes (BelmeRixAutoUUIDType uuidType)
        {
            int length = -1;

            switch (uuidType)
            {
                case BelmeRixAutoUUIDType.Uuid16:
                    length = UUID16_LENGTH_IN_BYTES;
                    break;
                case BelmeRixAutoUUIDType.Uuid32:
                    length = UUID32_LENGTH_IN_BYTES;
                    break;
                case BelmeRixAutoUUIDType.Uuid128:
                    length = UUID128_LENGTH_IN_BYTES;
                    break;
                default:
                    length = -1;
                    break;
            }

            return length;
        }

        /// <summary>
        /// Only another BelmeRixUUID can match. A 16-bit UUID equals a 128-bit one built from the
        /// same sixteen bytes.
        /// </summary>
        public override bool Equals (object obj)
        {
            bool result = false;
            var other = obj as BelmeRixUUID;

            if (other != null)
            {
                result = this.UUID128.Length == other.UUID128.Length;
                if (result)
                {
                    for (int index = 0; index < this.UUID128.Length; index ++)
                    {
                        if (this.UUID128[index] != other.UUID128[index])
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads positions 12–15, which equal objects share, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode ()
        {
            return (int)UUID32;
        }

        public override string ToString ()
        {
            if (IsUUID16Valid)
                return string.Format ("0x{0:X4}", UUID16);

            if (IsUUID32Valid)
                return string.Format ("0x{0:X8}", UUID32);

            // UUID128 returns a fresh array, so reversing it leaves the stored list untouched.
            var comparableUUID = UUID128;
            Array.Reverse (comparableUUID);
            // '\0' means no separator, so a 16-byte UUID prints as 32 hex digits.
            return GetRawDataBytesAsString (comparableUUID, '\0');
        }

        private static List<byte> GetUUIDFromUUID16 (ushort uuid16)
        {
            byte [] buf = BitConverter.GetBytes (uuid16);
            List<byte> uuid = new List<byte>(BelmeRixUUID.BLUETOOTH_SIG_BASE_UUID);
            for (int bufIdx = 0; bufIdx < buf.Length; bufIdx++)
            {
                uuid[UUID16_START_INDEX_IN_UUID128 + bufIdx] = buf[bufIdx];
            }
            return uuid;
        }

        private static List<byte> GetUUIDFromUUID32 (uint uuid32)
        {
            byte[] buf = BitConverter.GetBytes (uuid32);
            List<byte> uuid = new List<byte>(BelmeRixUUID.BLUETOOTH_SIG_BASE_UUID);
            for (int bufIdx = 0; bufIdx < buf.Length; bufIdx++)
            {
                uuid[UUID32_START_INDEX_IN_UUID128 + bufIdx] = buf[bufIdx];
            }
            return uuid;
        }

        /// <summary>
        /// Each helper fills the list of the object passed by ref and advances index only on
        /// success.
        /// </summary>
        private static bool CreateUUID16 (byte [] data, ref int index, ref BelmeRixUUID uuid16)
        {
            bool success = false;
            try
            {
                if (BelmeRixUUID.IsValidRange (data.Length, index, UUID16_LENGTH_IN_BYTES))
                {
                    UInt16 uuid16bits = BitConverter.ToUInt16 (data, index);
                    index += UUID16_LENGTH_IN_BYTES;
                    uuid16.m_uuid = GetUUIDFromUUID16 (uuid16bits);
                    success = true;
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        private static bool CreateUUID32 (byte[] data, ref int index, ref BelmeRixUUID uuid32)
        {
            bool success = false;
            try
            {
                if (BelmeRixUUID.IsValidRange (data.Length, index, UUID32_LENGTH_IN_BYTES))
                {
                    uint uuid32bits = BitConverter.ToUInt32 (data, index);
                    index += UUID32_LENGTH_IN_BYTES;
                    uuid32.m_uuid = GetUUIDFromUUID32 (uuid32bits);
                    success = true;
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        private static bool CreateUUID128 (byte[] data, ref int index, ref BelmeRixUUID uuid128)
        {
            bool success = false;
            try
            {
                if (BelmeRixUUID.IsValidRange (data.Length, index, UUID128_LENGTH_IN_BYTES))
                {
                    byte[] uuid128Arr = new byte[UUID128_LENGTH_IN_BYTES];
                    Array.Copy (data, index, uuid128Arr, 0, UUID128_LENGTH_IN_BYTES);
                    index += UUID128_LENGTH_IN_BYTES;
                    uuid128.m_uuid = new List<byte>(uuid128Arr);
                    success = true;
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits followed by the separator, and the trailing
        /// separator is trimmed; for example, 01 AB with ':' gives "01:AB".
        /// </summary>
        private static string GetRawDataBytesAsString (byte[] data, char splitChar)
        {
            string outString = string.Empty;
            StringBuilder sb = new StringBuilder ();
            string splitCharStr = splitChar.Equals ('\0') ? string.Empty : char.ToString (splitChar);
            foreach (var dataByte in data)
            {
                sb.Append (string.Format ("{0:X2}{1}", dataByte, splitCharStr));
            }
            outString = sb.ToString ().TrimEnd (new char[] { splitChar });

            return outString;
        }

        public bool IsUUID16Valid
        {
            get
            {
                return this.m_uuidType == BelmeRixAutoUUIDType.Uuid16;
            }
        }

        public UInt16 UUID16
        {
            get
            {
                // Reads positions 12–13 whatever the tag, so it also yields a value for 32- and
                // 128-bit UUIDs.
                return BitConverter.ToUInt16(this.m_uuid.ToArray(),UUID16_START_INDEX_IN_UUID128);
            }
        }

        public bool IsUUID32Valid
        {
            get
            {
                return this.m_uuidType == BelmeRixAutoUUIDType.Uuid32;
            }
        }

        public UInt32 UUID32
        {
            get
            {
                return BitConverter.ToUInt32 (this.m_uuid.ToArray (), UUID32_START_INDEX_IN_UUID128);
            }
        }

        public byte[] UUID128
        {
            get
            {
                // Returns a copy, so callers can change it without affecting this object.
                return this.m_uuid.ToArray ();
            }
        }

        /// <summary>
        /// Starts from a one-byte placeholder, which SetValue then replaces with a copy of this
        /// object's bytes and its tag.
        /// </summary>
        public object Clone ()
        {
            BelmeRixUUID uuid128 = new BelmeRixUUID(new byte[1]);
            uuid128.SetValue (this.Value);
            return uuid128;
        }

    }
}
