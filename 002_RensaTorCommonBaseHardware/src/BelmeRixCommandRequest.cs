using System;
using RensaTor.Common.Base.Logging;
using RensaTor.Common.Base.Compatibility.Net20;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Holds the result value of a command.
    /// </summary>
    /// <typeparam name="T">result type.</typeparam>
    public class BelmeRixCommandResult<T>
    {
        private readonly T m_value;

        public T Value { get { return m_value; } }

        public BelmeRixCommandResult(T value)
        {
            m_value = value;
        }
    }

    /// <summary>
    /// For internal use only. Used to hold data that's received 
    /// as part of response.
    /// </summary>
    public class BelmeRixResponseData : BelmeRixCommandResult<BelmeRixDonglePacket>
    {
        /// <summary>
        /// Starts false. A handler sets it to mark that the response has been dealt with.
        /// </summary>
        public bool ResponseHandled { get; set; }

        public BelmeRixResponseData(BelmeRixDonglePacket rspData)
            : base(rspData)
        {
            ResponseHandled = false;
        }
    }

    /// <summary>
    /// Class used to hold the
    ///       * result
    ///       * result type (values or exceptions)
    ///       * user supplied data
    /// </summary>
    /// <typeparam name="Ttag"></typeparam>
    public class BelmeRixCommandIoResult<Tdata, Ttag> : CyResultOrError<Tdata>
    {
        #region -- ctors ------------------------------------------------------

        /// <summary>
        /// The two-argument constructors leave RequestState at the enum's default value; the others
        /// take it explicitly.
        /// </summary>
        public BelmeRixCommandIoResult(Tdata data, Ttag tag)
            : base(data)
        {
            m_tag = tag;
        }

        public BelmeRixCommandIoResult(Tdata data, Ttag tag, BelmeRixCommandRequestState requestState)
            : this(data, tag)
        {
            m_requestState = requestState;
        }

        public BelmeRixCommandIoResult(CyErr err, Ttag tag)
            : base(err)
        {
            m_tag = tag;
        }

        public BelmeRixCommandIoResult(CyErr err, Ttag tag, BelmeRixCommandRequestState requestState)
            : this(err, tag)
        {
            m_requestState = requestState;
        }

        #endregion -- ctors

        #region -- members ----------------------------------------------------

        private readonly Ttag m_tag;
        private readonly BelmeRixCommandRequestState m_requestState;
        public Ttag TagData { get { return m_tag; } }
        public BelmeRixCommandRequestState RequestState { get { return m_requestState; } }
        public bool IsRequestCompleted { get { return RequestState == BelmeRixCommandRequestState.COMPLETED; } }
        /// <summary>
        /// No constructor sets these; callers attach the extra data and the packet after
        /// construction.
        /// </summary>
        public object AdditionalData { get; set; }
        public BelmeRixDonglePacket Packet { get; set; }

        #endregion -- members
    }

    /// <summary>
    /// Command request. BLE operation that should be dispatched to worker thread.
    /// 
    /// Note: Class methods are not synchronized. It is the responsibility of the caller to 
    /// ensure the thread synchronization.
    /// </summary>
    public abstract class BelmeRixCommandRequestBase<Tdata, Ttag> : IBelmeRixCommandRequest, IDisposable
    {
        #region -- data members -----------------------------------------------

        /// <summary>
        /// Guards state, the disposal flag and timeout subscriptions, and is shared with derived
        /// classes.
        /// </summary>
        protected readonly object m_lock = new object();

        protected readonly object m_sender;
        protected readonly IBelmeRixTransportChannel m_channel;
        protected readonly BelmeRixCommandRequestCallback<Tdata, Ttag> m_callback;
        protected readonly Ttag m_tagData;

        /// <summary>
        /// Read and written through State and UpdateStateTo under m_lock. Starts as NOT_QUEUED.
        /// </summary>
        protected BelmeRixCommandRequestState m_state;
        /// <summary>
        /// The base class never sets this, so it stays false unless a derived class changes it.
        /// </summary>
        protected bool m_sync;

        protected BelmeRixCommandRequestTimer m_requestTimer;
        protected bool m_disposed;
        protected BelmeRixCommandType m_requestType;
        /// <summary>
        /// Read through IsRequestedTimedOut under m_lock; only derived classes set it.
        /// </summary>
        protected bool m_isRequestTimedout;

        #endregion

        #region -- abstract members

        /// <summary>
        /// Will be called when the request time is up.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">timer event args.</param>
        protected abstract void RequestTimedoutHandler(object sender, EventArgs e);

        /// <summary>
        /// Execute
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Called when response is received.
        /// </summary>
        /// <param name="response">response data.</param>
        public abstract void ResponseReceived(BelmeRixResponseData response);

        /// <summary>
        /// Called by other classes to wait for completion of request.
        /// This method is only called by the class instance 
        /// from within worker thread.
        /// </summary>
        public abstract void WaitForCompletion();

        /// <summary>
        /// Called to clean up the request once all the above operations
        /// are carried out. 
        /// </summary>
        public abstract void Dispose();

        #endregion

        #region -- member events ----------------------------------------------

        /// <summary>
        /// Backing delegate for RequestTimedOut. Adding or removing handlers goes through m_lock.
        /// </summary>
        protected event EventHandler<BelmeRixCommandRequestTimedOutEventArgs> m_requestTimedOut;

        #endregion

        #region -- member properties ------------------------------------------

        protected bool IsRequestedTimedOut
        {
            get
            {
                lock (m_lock) return m_isRequestTimedout;
            }
        }

        /// <summary>
        /// Is this Class instance disposed.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                lock (m_lock) return m_disposed;
            }
            private set
            {
                lock (m_lock) { m_disposed = value; }
            }
        }

        #endregion

        #region -- ctors and relatives

        protected BelmeRixCommandRequestBase(object sender, IBelmeRixTransportChannel channel,
            BelmeRixCommandRequestCallback<Tdata, Ttag> cb, Ttag tagData)
        {
            m_disposed = false;
            m_sender = sender;
            m_channel = channel;
            m_callback = cb;
            m_tagData = tagData;
            m_state = BelmeRixCommandRequestState.NOT_QUEUED;
            // The request queue uses RequestType as the priority key, so a derived class must set
            // m_requestType before the request is queued.
            m_requestType = BelmeRixCommandType.NORMAL_OPERATION;

            // Each request owns its timer from construction, and Dispose(true) releases it.
            m_requestTimer = new BelmeRixCommandRequestTimer
            (
                this,
                RequestTimedoutHandler
            );
        }

        protected void OnRequestTimedOut(BelmeRixCommandRequestTimedOutEventArgs eventArgs)
        {
            // Copied first, so a handler removed after the null check cannot make the call fail.
            EventHandler<BelmeRixCommandRequestTimedOutEventArgs> handler = m_requestTimedOut;
            if (handler != null) handler(this, eventArgs);
        }

        #endregion

        #region -- IBelmeRixCommandRequest members

        /// <summary>
        /// Sender of this register request.
        /// </summary>
        public object Sender { get { return m_sender; } }

        /// <summary>
        /// Channel using which this request should be sent.
        /// </summary>
        public IBelmeRixTransportChannel Channel { get { return m_channel; } }

        /// <summary>
        /// Request state.
        /// </summary>
        public BelmeRixCommandRequestState State { get { lock (m_lock) { return m_state; } } }

        /// <summary>
        /// Request type.
        /// </summary>
        public BelmeRixCommandType RequestType { get { return m_requestType; } }

        /// <summary>
        /// Updates the request state to new state.
        /// </summary>
        /// <param name="newState">new state.</param>
        public void UpdateStateTo(BelmeRixCommandRequestState newState)
        {
            // The state is changed from the worker thread (QUEUED, EXECUTING) and by Dispose
            // (COMPLETED), hence the lock.
            lock (m_lock) { m_state = newState; }
        }

        /// <summary>
        /// to wait for completion.
        /// </summary>
        public bool IsSync { get { return m_sync; } }

        /// <summary>
        /// used to remove request from processing in case timeout has occurred
        /// </summary>
        public event EventHandler<BelmeRixCommandRequestTimedOutEventArgs> RequestTimedOut
        {
            add
            {
                lock (m_lock)
                {
                    m_requestTimedOut += value;
                }
            }
            remove
            {
                lock (m_lock)
                {
                    m_requestTimedOut -= value;
                }
            }
        }

        #endregion

        #region -- IDisposable

        /// <summary>
        /// Base dispose logic.
        /// </summary>
        /// <param name="wasUser">is called from user or destructor.</param>
        protected virtual void Dispose(bool wasUser)
        {
            // The IsDisposed check makes repeated Dispose calls no-ops. The state becomes
            // COMPLETED before the timer is released. The finalizer path does nothing, because the
            // timer is a managed object.
            if (wasUser && !IsDisposed)
            {
                UpdateStateTo(BelmeRixCommandRequestState.COMPLETED);
                IsDisposed = true;

                m_requestTimer.Dispose();
                m_requestTimer = null;
            }
        }

        ~BelmeRixCommandRequestBase()
        {
            Dispose(false);
        }

        #endregion
    }
}
