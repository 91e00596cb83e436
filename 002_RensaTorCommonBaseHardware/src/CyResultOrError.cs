/*
 * Carries either a value or a CyErr, and guards Value so that reading it after an error throws
 * instead of returning a default.
 */
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Holds either a result value or an error.
    /// </summary>
    /// <typeparam name="Tdata">result type.</typeparam>
    public class CyResultOrError<Tdata>
    {
        #region -- members ----------------------------------------------------

        private readonly Tdata m_value;

        public Tdata Value
        {
            get
            {
                if (!IsSuccessful)
                {
                    throw new InvalidOperationException("Value is not available due to an error.");
                }
                return m_value;
            }
        }

        /// <summary>
        /// Tests the stored value against null. For non-nullable value types it is therefore always
        /// true; after an error constructor it is false for reference types.
        /// </summary>
        public bool IsValueValid { get { return m_value != null; } }

        public CyErr Error { get; private set; }

        /// <summary>
        /// A null Error also counts as success.
        /// </summary>
        public bool IsSuccessful { get { return Error == null || Error.IsOK; } }

        public bool IsError { get { return Error.IsNotOK; } }

        #endregion -- members

        #region -- ctors ------------------------------------------------------

        public CyResultOrError(Tdata value)
        {
            m_value = value;
            Error = CyErr.OK;
        }

        public CyResultOrError(CyErr error)
        {
            if (error == null)
            {
                // Rejects null so that an error-built result always has an Error to report.
                throw new ArgumentNullException("error");
            }
            Error = error;
        }

        public CyResultOrError(Exception error)
        {
            if (error == null)
            {
                throw new ArgumentNullException("error");
            }
            // Wraps the exception in a CyErr so callers see a single error type.
            Error = new CyErr(error);
        }

        #endregion -- ctors

        public override string ToString()
        {
            // Successful results print their value; failed ones print the error text.
            if (!IsError)
            {
                return Convert.ToString(Value);
            }
            return Error.ToString();
        }
    }
}
