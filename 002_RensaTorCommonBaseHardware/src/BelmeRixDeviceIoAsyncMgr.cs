using System;
using System.Threading;
using RensaTor.Common.Base.Logging;
using RensaTor.Common.Base.Compatibility.Net20;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Device I/O manager based on async approach.
    /// Manages the device communication using async approach.
    /// 
    /// IMPORTANT NOTE:
    /// * For each device only one instance of this class will be created.
    /// * This instance will end only when all the queued up requests 
    ///   go to complete status.
    /// * If dispose device is called then no need to call destructor on this class
    ///   instance explicitly, when it goes to end state, this object calls the
    ///   destructor by itself.
    /// </summary>
    public abstract class BelmeRixDeviceIoAsyncMgr : IDisposable
    {
        #region -- consts/enums --

        /// <summary>
        /// Longest time the response worker waits on m_sync before handling each response. After
        /// 250 ms the response is handled anyway.
        /// </summary>
        private const int SYNC_WAIT_TIME = 250; // milli secs

        #endregion

        #region -- private/protected members --

        private bool m_disposed;

        /// <summary>
        /// Requests are served by priority of their RequestType.
        /// </summary>
        protected readonly BelmeRixPrioritySyncQueue<BelmeRixCommandType, IBelmeRixCommandRequest> m_requestQueue;
        /// <summary>
        /// Responses are served by the urgency given to QueueResponseData.
        /// </summary>
        protected readonly BelmeRixPrioritySyncQueue<BelmeRixResponsePriority, BelmeRixDonglePacket> m_responseQueue;

        private Thread m_requestMgrThread;
        private Thread m_responseMgrThread;
        /// <summary>
        /// Reset while a request is executing and set when it finishes. It starts signaled, as no
        /// request runs yet.
        /// </summary>
        private ManualResetEvent m_sync;

        #endregion -- private/protected members --

        #region -- abstract methods --

        /// <summary>
        /// Should be called when response data is received in response queue.
        /// Implementation should dequeue the response.
        /// </summary>
        protected abstract void NotifyResponse(BelmeRixDonglePacket responseData);

        /// <summary>
        /// Should be called when request is executed.
        /// implementation should enqueue request.
        /// </summary>
        /// <param name="request">command request.</param>
        protected abstract void RequestExecuted(IBelmeRixCommandRequest request);

        /// <summary>
        /// Should be called to prepare for execution.
        /// </summary>
        /// <param name="request">command request.</param>
        /// <returns>true if can execute, otherwise false.</returns>
        protected abstract bool PrepareForExecute(IBelmeRixCommandRequest request);

        /// <summary>
        /// Will be called when the request is timed out.
        /// </summary>
        /// <param name="eventArgs">request timedout event argument.</param>
        protected abstract void RequestTimedOut(BelmeRixCommandRequestTimedOutEventArgs eventArgs);

        #endregion -- abstract methods --

        #region -- properties --

        private bool IsOnReponseWorkerThread
        {
            get { return Thread.CurrentThread == m_responseMgrThread; }
        }

        private bool IsOnRequestWorkerThread
        {
            get { return Thread.CurrentThread == m_requestMgrThread; }
        }

        #endregion -- properties

        #region -- Constructors --

        /// <summary>
        /// Both worker threads are started here and run until m_disposed is set.
        /// </summary>
        public BelmeRixDeviceIoAsyncMgr()
        {
            m_disposed = false;
            m_requestQueue = new BelmeRixPrioritySyncQueue<BelmeRixCommandType, IBelmeRixCommandRequest>();
            m_responseQueue = new BelmeRixPrioritySyncQueue<BelmeRixResponsePriority, BelmeRixDonglePacket>();

            m_sync = new ManualResetEvent(true);

            m_requestMgrThread = new Thread(RequestWorkerThread);
            // Invariant culture keeps formatting on the worker threads independent of the user's
            // locale.
            m_requestMgrThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            m_requestMgrThread.Name = "Request Worker Thread";
            // Foreground thread, so the process does not exit while it runs; the loop ends only
            // after Dispose. The response thread is a background thread and does not hold exit.
            m_requestMgrThread.IsBackground = false;
            m_requestMgrThread.Start();

            m_responseMgrThread = new Thread(ResponseWorkerThread);
            m_responseMgrThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            m_responseMgrThread.Name = "Response Worker Thread";
            m_responseMgrThread.IsBackground = true;
            m_responseMgrThread.Start();
        }

        #endregion -- Constructors --

        #region -- Public Methods --

        /// <summary>
        /// Queues the request to the queue.
        /// Called by outside of the this class.
        /// </summary>
        /// <param name="request">request to be sent.</param>
        public void QueueRequest(IBelmeRixCommandRequest request)
        {
            // Throws ObjectDisposedException after Dispose.
            CheckForDisposed();
            m_requestQueue.Enqueue(request.RequestType, request);
            request.UpdateStateTo(BelmeRixCommandRequestState.QUEUED);
        }

        #endregion -- Public Method --

        #region -- Protected Methods --

        /// <summary>
        /// Called by outside of this class.
        /// </summary>
        /// <param name="responseData">response data received.</param>
        protected void QueueResponseData(BelmeRixResponsePriority urgency, BelmeRixDonglePacket responseData)
        {
            CheckForDisposed();
            m_responseQueue.Enqueue(urgency, responseData);
        }

        #endregion -- Protected Method --

        #region -- Private methods --

        private void CheckOnResponseWorkerThread()
        {
            if (!IsOnReponseWorkerThread)
            {
                throw new InvalidOperationException("This operation must be excuted only from Response Worker thread");
            }
        }

        private void CheckOnRequestWorkerThread()
        {
            if (!IsOnRequestWorkerThread)
            {
                throw new InvalidOperationException("This operation must be excuted only from Request Worker thread");
            }

        }

        /// <summary>
        /// Checks whether it has been disposed.
        /// </summary>
        private void CheckForDisposed()
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        /// <summary>
        /// This method does the
        ///  * Dequeues the IO requests the queue that are queued up
        ///  * Calls the abstract methods to send/receive.
        /// </summary>
        private void RequestWorkerThread()
        {
            IBelmeRixCommandRequest request;

            while (!m_disposed)
            {
                request = m_requestQueue.Dequeue();

                // A null dequeue, or a disposal noticed after waking, skips the request; the loop
                // condition then decides whether to go on.
                if (m_disposed || request == null) continue;

                request.UpdateStateTo(BelmeRixCommandRequestState.EXECUTING);
                // Each dequeued request gets a handler that forwards its timeout to
                // RequestTimedOut.
                request.RequestTimedOut += (o, e) =>
                {
                    RequestTimedOut(e);
                };

                // Requests refused by PrepareForExecute are not executed, and their state stays
                // EXECUTING.
                if (PrepareForExecute(request))
                {
                    try
                    {
                        // Reset before Execute and set after RequestExecuted, so the response
                        // worker holds new responses (up to SYNC_WAIT_TIME) while a request is
                        // being sent and registered.
                        m_sync.Reset();
                        request.Execute();
                        RequestExecuted(request);
                    }
                    catch (Exception ex)
                    { // nop
                    }
                    finally
                    {
                        // Set even when Execute or RequestExecuted throws, so later responses
                        // are not held.
                        m_sync.Set();
                    }
                }
            }
        }

        /// <summary>
        /// This method does the
        ///  * Dequeues the Response packet from the queue and 
        ///  * Calls the notify method on the derived class.
        /// </summary>
        private void ResponseWorkerThread()
        {
            while (!m_disposed)
            {
                BelmeRixDonglePacket response = m_responseQueue.Dequeue();
                // allow the SetReportResponse sufficient time to finish
                // serve this response incase if it expects any
                m_sync.WaitOne(SYNC_WAIT_TIME);

                if (response == null || m_disposed) continue;

                // NotifyResponse always runs on the response worker thread.
                NotifyResponse(response);
            }
        }

        #endregion -- Private methods --

        #region -- IDisposable --

        /// <summary>
        /// Implements IDispose. 
        /// Called by both user or destructor.
        /// </summary>
        /// <param name="wasUser">was called from user/destructor.</param>
        protected virtual void Dispose(bool wasUser)
        {
            // m_disposed is set before the queues are disposed, so a worker woken by the disposal
            // sees the flag and leaves its loop. The finalizer path does nothing.
            if (wasUser)
            {
                m_disposed = true;
                m_requestQueue.Dispose();
                m_responseQueue.Dispose();
            }
        }

        /// <summary>
        /// Called by the user. Cleans all the managed and un-managed code.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Disposal is complete here, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor called by GC
        /// </summary>
        ~BelmeRixDeviceIoAsyncMgr()
        {
            Dispose(false);
        }

        #endregion -- IDisposable --
    }
}
