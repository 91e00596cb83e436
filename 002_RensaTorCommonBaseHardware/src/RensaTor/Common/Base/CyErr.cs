/*
 * Carries the outcome of an operation as a value: an integer id where ID_OK (0) means success, a
 * message, and optionally a wrapped exception and a captured stack trace. Every public constructor
 * funnels into the protected six-argument constructor. That constructor formats the message, falls
 * back to the exception's message and then to a fixed failure text, and captures a trace only on
 * request. A single shared success instance is built once and handed out by both Ok and OK. Two
 * errors compare equal when id, message, exception text and trace text all match, and the hash
 * code and the == and != operators follow the same rule.
 */
using System;
using System.Diagnostics;

namespace RensaTor.Common.Base
{
    [DebuggerDisplay ("Message = {Message}")]
    public class CyErr
    {
        /// <summary>
        /// IsOk and IsNotOk test only the id against this value, so any error whose id is 0 counts
        /// as success whatever its message.
        /// </summary>
        public const int ID_OK = 0;
        public const int ID_FAIL = -1;

        /// <summary>
        /// The static constructor builds this through the four-argument constructor, so it has no
        /// stack trace and carries the success text as its message.
        /// </summary>
        private static CyErr m_ok;

        /// <summary>
        /// Only the private parameterless constructor leaves this default in place; every other
        /// constructor assigns the id.
        /// </summary>
        int m_errId = ID_FAIL;
        Exception m_exception;
        string m_msg;
        StackTrace m_trace;

        const string m_okMsg = "Success!";
        const string m_unknownFailureMsg = "Unknown failure.";

        static CyErr ()
        {
            m_ok = new CyErr (0, null, null, m_okMsg);
        }

        private CyErr ()
        { }

        public CyErr (string msg)
            : this (ID_FAIL, false, 2, null, msg, null)
        { }

        /// <summary>
        /// These five arguments bind to the exception-plus-format overload with a null exception
        /// and a null args array, so msg is stored unformatted and no stack is captured.
        /// </summary>
        public CyErr (int errId, string msg)
            : this (errId, false, null, msg, null)
        { }

        public CyErr (int errId, bool captureStack, string msg)
            : this (errId, captureStack, 2, null, msg, null)
        { }

        /// <summary>
        /// When no extra arguments are passed, args arrives as an empty array, not null, so fmt
        /// still goes through String.Format and any literal braces in it must be doubled.
        /// </summary>
        public CyErr (string fmt , params Object[] args)
            : this (ID_FAIL, false, 2, null, fmt, args)
        { }

        public CyErr (int errId, string fmt, params Object[] args)
            : this (errId, false, 2, null, fmt, args)
        { }

        public CyErr (int errId, bool captureStack, string fmt, params Object[] args)
            : this (errId, captureStack, 2, null, fmt, args)
        { }

        public CyErr (System.Exception e)
            : this (ID_FAIL, false, 2, e, null, null)
        { }

        public CyErr (int errId, System.Exception e)
            : this (errId, false, 2, e, null, null)
        { }

        public CyErr (int errId, bool captureStack, System.Exception e)
            : this (errId, captureStack, 2, e, null, null)
        { }

        public CyErr (System.Exception e, string msg)
            : this (ID_FAIL, false, 2, e, msg, null)
        { }

        public CyErr (int errId, System.Exception e, string msg)
            : this (errId, false, 2, e, msg, null)
        { }

        public CyErr (int errId, bool captureStack, System.Exception e, string msg)
             : this (errId, captureStack, 2, e, msg, null)
        { }

        public CyErr (System.Exception e, string fmt , params Object[] args)
            : this (ID_FAIL, false, 2, e, fmt, args)
        { }

        public CyErr (int errId, System.Exception e, string fmt, params Object[] args)
            : this (errId, false, 2, e, fmt , args)
        { }

        public CyErr (int errId, bool captureStack, System.Exception e, string fmt, params Object[] args)
            : this (errId, captureStack, 2, e, fmt, args)
        { }

        /// <summary>
        /// The message is chosen in this order: fmtOrMsg formatted with args when args is non-null,
        /// then fmtOrMsg as given, then the exception's Message, then the unknown-failure text. The
        /// public constructors pass 2 for stackFramesToSkip, so a captured trace starts at the code
        /// that created the error rather than inside these constructors.
        /// </summary>
        protected CyErr (int errId, bool captureStack, int stackFramesToSkip, System.Exception e, string fmtOrMsg, Object[] args)
        {
            if (args != null)
                fmtOrMsg = String.Format (fmtOrMsg, args);

            if (fmtOrMsg == null && e != null)
                fmtOrMsg = e.Message;

            if (fmtOrMsg == null)
                fmtOrMsg = m_unknownFailureMsg;

            m_errId = errId;
            m_exception = e;
            m_msg = fmtOrMsg;

            // The trace includes file and line information; without captureStack it stays null and
            // HasStackTrace is false.
            if (captureStack)
                m_trace = new StackTrace (stackFramesToSkip , true);
        }

        /// <summary>
        /// Stores all four values as given, with no formatting or fallback, so msg can be null
        /// here.
        /// </summary>
        protected CyErr (int errId, StackTrace stackTrace, System.Exception e, string msg)
        {
            m_errId = errId;
            m_trace = stackTrace;
            m_exception = e;
            m_msg = msg;
        }

        public StackTrace StackTrace
        {
            get { return m_trace; }
        }

        public bool HasStackTrace
        {
            get { return m_trace != null; }
        }

        public System.Exception WrappedException
        {
            get { return m_exception; }
        }

        public bool HasWrappedException
        {
            get { return m_exception != null; }
        }

        public int ErrorId
        {
            get { return m_errId; }
        }

        public string Message
        {
            get { return m_msg; }
        }

        public override string ToString ()
        {
            return this.m_msg;
        }

        public static CyErr Ok
        {
            get { return m_ok; }
        }

        /// <summary>
        /// OK and Ok return the same shared instance.
        /// </summary>
        public static CyErr OK
        {
            get { return m_ok; }
        }

        public bool IsOk
        {
            get { return this.m_errId == ID_OK; }
        }

        public bool IsOK
        {
            get { return this.IsOk; }
        }

        public bool IsNotOk
        {
            get { return this.m_errId != ID_OK; }
        }

        public bool IsNotOK
        {
            get { return this.IsNotOk; }
        }

        /// <summary>
        /// obj must be an instance of this object's runtime type or of a type derived from it, so
        /// null and unrelated types return false at the first check. Exceptions and traces are
        /// compared by their ToString text, with a missing one treated as empty, so two distinct
        /// exception objects with identical text compare equal.
        /// </summary>
        public override bool Equals (object obj)
        {
            if (!(this.GetType ().IsInstanceOfType (obj)))
                return false;

            CyErr lhs = this;
            CyErr rhs = (CyErr)obj;

            if (Object.ReferenceEquals (rhs , null))
                return false;

            if (lhs.m_errId == rhs.m_errId && lhs.m_msg == rhs.m_msg)
            {
                string lExString = lhs.m_exception == null ? "" : lhs.m_exception.ToString ();
                string rExString = rhs.m_exception == null ? "" : rhs.m_exception.ToString ();

                if (lExString == rExString)
                {
                    string lTraceString = lhs.m_trace == null ? "" : lhs.m_trace.ToString ();
                    string rTraceString = rhs.m_trace == null ? "" : rhs.m_trace.ToString ();

                    return lTraceString == rTraceString;
                }
            }

            return false;
        }

        /// <summary>
        /// A null m_msg, which the constructors allow, hashes as an empty message.
        /// </summary>
        public override int GetHashCode ()
        {
            // The hash is built from the same four parts that Equals compares, so equal errors
            // hash alike.
            string exStr = m_exception == null ? "" : m_exception.ToString ();
            string trcStr = m_trace == null ? "" : m_trace.ToString ();
            string msgStr = m_msg == null ? "" : m_msg;

            return m_errId.GetHashCode () ^ exStr.GetHashCode () ^ msgStr.GetHashCode () ^ trcStr.GetHashCode ();
        }

        /// <summary>
        /// Two null references are equal, a null left side differs from any non-null right side,
        /// and otherwise Equals decides.
        /// </summary>
        public static bool operator == (CyErr a, CyErr b)
        {
            if (Object.ReferenceEquals (a , null))
            {
                if (Object.ReferenceEquals (b , null))
                    return true;

                return false;
            }

            return a.Equals (b);
        }

        /// <summary>
        /// Gives exactly the negation of ==.
        /// </summary>
        public static bool operator != (CyErr a, CyErr b)
        {
            if (Object.ReferenceEquals (a , null))
            {
                if (Object.ReferenceEquals (b, null))
                    return false;

                return true;
            }

            return (!a.Equals (b));
        }

        /// <summary>
        /// A public route to the protected four-argument constructor for rebuilding an error from
        /// parts that are already known; no message formatting or fallback is applied.
        /// </summary>
        public static CyErr pvt_MakeErr (int errId, StackTrace stackTrace, Exception exception, string msg)
        {
            return new CyErr (errId, stackTrace, exception, msg);
        }
    }

}
