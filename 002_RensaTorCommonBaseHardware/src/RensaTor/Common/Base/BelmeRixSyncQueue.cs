/*
 * A blocking, bounded FIFO queue shared between threads. Every member runs under one private lock
 * object, which is also exposed as SyncRoot. Writers wait while the count is at the bound and
 * readers wait while the queue is empty. Each add, remove, clear or dispose calls PulseAll so that
 * waiters recheck. After Dispose, a reader returns with nothing and a writer waiting without a
 * time limit throws.
 */
namespace RensaTor.Common.Base
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;

    public class BelmeRixSyncQueue<T> : ICollection, IEnumerable, IDisposable
    {
        private Queue<T> m_queue;

        private readonly object m_lock;

        private readonly int m_upperBound;

        private bool m_disposed;

        /// <summary>
        /// Lets a caller test for disposal without catching the ObjectDisposedException that other
        /// members throw.
        /// </summary>
        public bool InstanceDisposed
        {
            get
            {
                bool mDisposed;
                lock (this.m_lock)
                {
                    mDisposed = this.m_disposed;
                }
                return mDisposed;
            }
        }

        public BelmeRixSyncQueue()
            : this(int.MaxValue)
        {
        }

        /// <summary>
        /// A bound of zero or less becomes int.MaxValue, which is also what the parameterless
        /// constructor uses.
        /// </summary>
        public BelmeRixSyncQueue(int upperBound)
        {
            if (upperBound > 0)
            {
                this.m_upperBound = upperBound;
            }
            else
            {
                this.m_upperBound = int.MaxValue;
            }
            this.m_lock = new object();
            this.m_queue = new Queue<T>();
        }

        /// <summary>
        /// Blocks until there is room, and throws ObjectDisposedException if the queue is disposed
        /// before or during the wait.
        /// </summary>
        public void Enqueue(T item)
        {
            this.TryEnqueue(item, -1);
        }

        public bool TryEnqueue(T item)
        {
            return this.TryEnqueue(item, 0);
        }

        public bool TryEnqueue(T item, int milliSecondsTimeout)
        {
            bool flag;
            lock (this.m_lock)
            {
                this.CheckDisposed();
                if (this.m_queue.Count >= this.m_upperBound)
                {
                    if (milliSecondsTimeout >= 0)
                    {
                        this.CheckDisposed();
                        // Waits only once. Any pulse ends the wait early, and if the queue is
                        // still full then, the call fails without using the rest of the timeout. A
                        // timeout of 0 still releases the lock briefly.
                        Monitor.Wait(this.m_lock, milliSecondsTimeout);
                        if (this.m_queue.Count >= this.m_upperBound)
                        {
                            flag = false;
                            return flag;
                        }
                    }
                    else
                    {
                        // Rechecks after each wake-up, because PulseAll also wakes other writers
                        // that may take the freed slot first.
                        while (this.m_queue.Count >= this.m_upperBound)
                        {
                            this.CheckDisposed();
                            Monitor.Wait(this.m_lock);
                        }
                    }
                }
                this.m_queue.Enqueue(item);
                // Wakes every waiter, so a reader is not passed over for a writer still blocked on
                // the bound.
                Monitor.PulseAll(this.m_lock);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Returns default(T) if Dispose wakes it before an item arrives, since the result of
        /// TryDequeue is ignored.
        /// </summary>
        public T Dequeue()
        {
            T t;
            this.TryDequeue(out t, -1);
            return t;
        }

        public bool TryDequeue(out T item)
        {
            return this.TryDequeue(out item, 0);
        }

        public bool TryDequeue(out T item, int millisecondsTimeout)
        {
            bool flag = false;
            item = default(T);
            bool flag1;
            lock (this.m_lock)
            {
                this.CheckDisposed();
                if (this.m_queue.Count != 0)
                {
                    flag = true;
                }
                else if (millisecondsTimeout >= 0)
                {
                    Monitor.Wait(this.m_lock, millisecondsTimeout);
                    if (this.m_queue.Count > 0)
                    {
                        flag = true;
                    }
                }
                else
                {
                    // The loop ends either with an item ready or because Dispose set the flag. The
                    // checks below tell these two cases apart.
                    while (this.m_queue.Count == 0 && !this.m_disposed)
                    {
                        Monitor.Wait(this.m_lock);
                    }
                    if (this.m_queue.Count > 0)
                    {
                        flag = true;
                    }
                }
                if (flag && !this.m_disposed)
                {
                    item = this.m_queue.Dequeue();
                    // Wakes every waiter, so a producer blocked on the bound is not passed over for
                    // another consumer.
                    Monitor.PulseAll(this.m_lock);
                }
                // A queue disposed while the reader waited hands out nothing.
                flag1 = flag && !this.m_disposed;
            }
            return flag1;
        }

        /// <summary>
        /// Pulses so that writers blocked on the bound see the room that was freed.
        /// </summary>
        public void Clear()
        {
            lock (this.m_lock)
            {
                this.CheckDisposed();
                this.m_queue.Clear();
                Monitor.PulseAll(this.m_lock);
            }
        }

        /// <summary>
        /// No room check is made, so array needs Count free slots from arrayIndex. Items are copied
        /// oldest first.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            lock (this.m_lock)
            {
                this.CheckDisposed();
                foreach (T t in this.m_queue)
                {
                    int num = arrayIndex;
                    arrayIndex = num + 1;
                    array[num] = t;
                }
            }
        }

        private void CheckDisposed()
        {
            if (this.m_disposed)
            {
                throw new ObjectDisposedException(base.GetType().FullName);
            }
        }

        /// <summary>
        /// Does nothing when called from the finalizer with wasUser false.
        /// </summary>
        protected void Dispose(bool wasUser)
        {
            if (wasUser)
            {
                lock (this.m_lock)
                {
                    this.m_disposed = true;
                    Monitor.PulseAll(this.m_lock);
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~BelmeRixSyncQueue()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Throws ObjectDisposedException after Dispose, because it calls CheckDisposed.
        /// </summary>
        public int Count
        {
            get
            {
                int count;
                lock (this.m_lock)
                {
                    this.CheckDisposed();
                    count = this.m_queue.Count;
                }
                return count;
            }
        }

        public void CopyTo(Array array, int index)
        {
            this.CopyTo((T[])array, index);
        }

        public bool IsSynchronized
        {
            get
            {
                return true;
            }
        }

        public object SyncRoot
        {
            get
            {
                return this.m_lock;
            }
        }

        /// <summary>
        /// The lock covers only creating the enumerator. Queue&lt;T&gt;'s enumerator throws
        /// InvalidOperationException if the queue changes during iteration, and holding SyncRoot
        /// while iterating keeps every other member out.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            IEnumerator enumerator;
            lock (this.m_lock)
            {
                enumerator = ((IEnumerable)this.m_queue).GetEnumerator();
            }
            return enumerator;
        }
    }
}
