using System;

namespace RensaTor.Common.Base.Datatypes
{
    /// <summary>
    /// Base of the wire datatypes: a value of type T that is read from bytes by the derived
    /// class's static Create and written back by GetBytes.
    /// </summary>
    [Serializable]
    public abstract class BelmeRixBaseDataType<T>
    {
        protected BelmeRixBaseDataType ()
        { }

        public abstract T Value { get; }

        public abstract bool SetValue (T newValue);

        public abstract void GetBytes (out byte[] bytes);

        /// <summary>
        /// True when length bytes stand in a buffer of dataLength bytes from index on.
        /// </summary>
        public static bool IsValidRange (int dataLength, int index, int length)
        {
            return index >= 0 && length >= 0 && index <= dataLength - length;
        }
    }
}
