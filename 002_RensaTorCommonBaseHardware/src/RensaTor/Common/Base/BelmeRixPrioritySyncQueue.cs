/*
 * A blocking, bounded queue that hands out items by priority. Items go into a FIFO per key inside
 * a SortedDictionary. A dequeue takes from the lowest-sorting key whose queue has items and is not
 * masked. Every operation runs under one lock object. Producers wait while the total count, masked
 * items included, is at the bound, and consumers wait while no unmasked item exists. Each change
 * that may unblock someone calls PulseAll, and Dispose sets a flag and wakes all waiters so
 * blocked calls return or throw.
 */
namespace RensaTor.Common.Base
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;

    public class BelmeRixPrioritySyncQueue<TKey, TValue> : ICollection, IEnumerable, IDisposable where TKey : IComparable
    {
        /// <summary>
        /// Keys are kept in TKey's comparison order, so enumeration visits the smallest key, the
        /// highest priority, first.
        /// </summary>
        private SortedDictionary<TKey, Queue<TValue>> m_priorityQueue;

        private readonly object m_lock;

        private readonly int m_upperBound;

        private bool m_disposed;

        /// <summary>
        /// A key absent from this map counts as unmasked. A masked key's items stay stored but are
        /// skipped by dequeues.
        /// </summary>
        private Dictionary<TKey, bool> m_mask;

        public BelmeRixPrioritySyncQueue()
            : this(int.MaxValue)
        {
        }

        /// <summary>
        /// A bound of zero or less becomes int.MaxValue, the same value the parameterless
        /// constructor passes.
        /// </summary>
        public BelmeRixPrioritySyncQueue(int upperBound)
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
            this.m_priorityQueue = new SortedDictionary<TKey, Queue<TValue>>();
            this.m_mask = new Dictionary<TKey, bool>();
        }

        /// <summary>
        /// Waits without a time limit until there is room. It returns only after adding the item,
        /// and throws ObjectDisposedException if the queue is disposed before or during the wait.
        /// </summary>
        public void Enqueue(TKey key, TValue item)
        {
            this.TryEnqueue(key, item, -1);
        }

        public bool TryEnqueue(TKey key, TValue item)
        {
            return this.TryEnqueue(key, item, 0);
        }

        public bool TryEnqueue(TKey key, TValue item, int milliSecondsTimeout)
        {
            bool flag;
            lock (this.m_lock)
            {
                this.CheckDisposed();
                // The key's queue is created before the bound is checked, so even a call that then
                // fails leaves an empty queue under that key. A mask set earlier by SetMask is
                // kept.
                if (!this.m_priorityQueue.ContainsKey(key))
                {
                    this.m_priorityQueue.Add(key, new Queue<TValue>());
                    if (!this.m_mask.ContainsKey(key))
                    {
                        this.m_mask.Add(key, false);
                    }
                }
                Queue<TValue> queues = this.m_priorityQueue[key];
                // The bound counts all items, masked ones included. For example, with a bound of 2
                // and both stored items under a masked key, producers block even though no
                // consumer can take anything.
                if (this.GetQueueCount() >= this.m_upperBound)
                {
                    if (milliSecondsTimeout >= 0)
                    {
                        this.CheckDisposed();
                        // Waits only once. A pulse from any other call ends the wait early, and if
                        // the queue is still full then, false is returned without using the rest
                        // of the timeout. A timeout of 0 still releases the lock briefly.
                        Monitor.Wait(this.m_lock, milliSecondsTimeout);
                        if (this.GetQueueCount() >= this.m_upperBound)
                        {
                            flag = false;
                            return flag;
                        }
                    }
                    else
                    {
                        // Rechecks after each wake-up, because PulseAll wakes every producer and
                        // another one may take the freed slot first. CheckDisposed turns a Dispose
                        // during the wait into an exception rather than another loop.
                        while (this.GetQueueCount() >= this.m_upperBound)
                        {
                            this.CheckDisposed();
                            Monitor.Wait(this.m_lock);
                        }
                    }
                }
                queues.Enqueue(item);
                // Pulses only when some item can be dequeued. Adding to a masked key does not wake
                // consumers. All waiters wake, so a consumer is not passed over for a producer.
                if (this.GetUnmaskedQueueCount() > 0)
                {
                    Monitor.PulseAll(this.m_lock);
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Returns default(TValue) if Dispose wakes it before an item is taken, since the result of
        /// TryDequeue is ignored here.
        /// </summary>
        public TValue Dequeue()
        {
            TValue tValue;
            this.TryDequeue(out tValue, -1);
            return tValue;
        }

        public bool TryDequeue(out TValue item)
        {
            return this.TryDequeue(out item, 0);
        }

        /// <summary>
        /// A negative timeout waits until an unmasked item appears or the queue is disposed, while
        /// zero or more waits at most once. The helpers called here lock m_lock again, which works
        /// because Monitor locks are re-entrant.
        /// </summary>
        public bool TryDequeue(out TValue item, int millisecondsTimeout)
        {
            bool flag = false;
            item = default(TValue);
            bool flag1;
            lock (this.m_lock)
            {
                this.CheckDisposed();
                if (this.GetUnmaskedQueueCount() != 0)
                {
                    flag = true;
                }
                else if (millisecondsTimeout >= 0)
                {
                    Monitor.Wait(this.m_lock, millisecondsTimeout);
                    if (this.GetUnmaskedQueueCount() > 0)
                    {
                        flag = true;
                    }
                }
                else
                {
                    while (this.GetUnmaskedQueueCount() == 0 && !this.m_disposed)
                    {
                        Monitor.Wait(this.m_lock);
                    }
                    if (this.GetUnmaskedQueueCount() > 0)
                    {
                        flag = true;
                    }
                }
                if (flag && !this.m_disposed)
                {
                    flag = false;
                    // Keys come in ascending order, so the first unmasked, non-empty queue has the
                    // highest priority. For keys 1, 2 and 3, with key 1 masked and key 2 empty,
                    // the item comes from the front of key 3's queue.
                    using (IEnumerator<TKey> enumerator = this.m_priorityQueue.Keys.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            TKey current = enumerator.Current;
                            if (this.IsKeyMasked(current) || this.m_priorityQueue[current].Count <= 0)
                            {
                                continue;
                            }
                            item = this.m_priorityQueue[current].Dequeue();
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        // Wakes every waiter, so a producer blocked on the bound is not passed over
                        // for another consumer.
                        Monitor.PulseAll(this.m_lock);
                    }
                }
                // A queue disposed while the reader waited hands out nothing.
                flag1 = flag && !this.m_disposed;
            }
            return flag1;
        }

        /// <summary>
        /// Copies every stored item, masked ones included, in ascending key order and FIFO order
        /// within each key. No room check is made, so array needs Count free slots from index, or
        /// an exception is thrown part way through.
        /// </summary>
        public void CopyTo(TValue[] array, int index)
        {
            lock (this.m_lock)
            {
                this.CheckDisposed();
                foreach (TKey key in this.m_priorityQueue.Keys)
                {
                    foreach (TValue keys in this.m_priorityQueue[key])
                    {
                        int num = index;
                        index = num + 1;
                        array[num] = keys;
                    }
                }
            }
        }

        /// <summary>
        /// Masking a key that has no queue yet is allowed and takes effect when items arrive. No
        /// pulse is sent, because masking can only make fewer items available.
        /// </summary>
        public void SetMask(TKey key)
        {
            lock (this.m_lock)
            {
                this.CheckDisposed();
                if (!this.m_mask.ContainsKey(key))
                {
                    this.m_mask.Add(key, false);
                }
                this.m_mask[key] = true;
            }
        }

        public void ClearMask(TKey key)
        {
            lock (this.m_lock)
            {
                this.CheckDisposed();
                if (this.m_mask.ContainsKey(key) && this.m_mask[key])
                {
                    this.m_mask[key] = false;
                    if (this.GetUnmaskedQueueCount() > 0)
                    {
                        Monitor.PulseAll(this.m_lock);
                    }
                }
            }
        }

        public void ClearAllMasks()
        {
            lock (this.m_lock)
            {
                this.CheckDisposed();
                // The keys are copied first, so the dictionary is not changed while it is being
                // enumerated.
                List<TKey> keys = new List<TKey>(this.m_mask.Keys);
                foreach (TKey key in keys)
                {
                    this.m_mask[key] = false;
                }
                if (this.GetUnmaskedQueueCount() > 0)
                {
                    Monitor.PulseAll(this.m_lock);
                }
            }
        }

        /// <summary>
        /// Joins the masked keys with '|', for example "1|3" for int keys 1 and 3, or returns an
        /// empty string when none is masked. The order follows the mask dictionary, and this method
        /// does not check for disposal.
        /// </summary>
        public string Pvt_GetCurrentMask()
        {
            string str;
            lock (this.m_lock)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (TKey key in this.m_mask.Keys)
                {
                    if (!this.m_mask[key])
                    {
                        continue;
                    }
                    stringBuilder.AppendFormat("{0}|", key.ToString());
                }
                str = stringBuilder.ToString().TrimEnd(new char[] { '|' });
            }
            return str;
        }

        private void CheckDisposed()
        {
            if (this.m_disposed)
            {
                throw new ObjectDisposedException(base.GetType().FullName);
            }
        }

        private int GetQueueCount()
        {
            int count;
            lock (this.m_lock)
            {
                count = 0;
                using (IEnumerator<Queue<TValue>> enumerator = this.m_priorityQueue.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        count += enumerator.Current.Count;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Counts only the items a dequeue could take now. This count, not the total, decides
        /// whether consumers wait or get pulsed.
        /// </summary>
        private int GetUnmaskedQueueCount()
        {
            int count;
            lock (this.m_lock)
            {
                count = 0;
                foreach (TKey key in this.m_priorityQueue.Keys)
                {
                    if (this.IsKeyMasked(key))
                    {
                        continue;
                    }
                    count += this.m_priorityQueue[key].Count;
                }
            }
            return count;
        }

        private bool IsKeyMasked(TKey key)
        {
            bool item = false;
            lock (this.m_lock)
            {
                if (this.m_mask.ContainsKey(key))
                {
                    item = this.m_mask[key];
                }
            }
            return item;
        }

        public void CopyTo(Array array, int index)
        {
            this.CopyTo((TValue[])array, index);
        }

        /// <summary>
        /// Includes masked items and does not check for disposal.
        /// </summary>
        public int Count
        {
            get
            {
                return this.GetQueueCount();
            }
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
        /// The lock covers only creating the enumerator, and iteration happens after it is
        /// released. Each element is a key paired with its whole queue, not a single item.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            IEnumerator enumerator;
            lock (this.m_lock)
            {
                enumerator = this.m_priorityQueue.GetEnumerator();
            }
            return enumerator;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only a call from Dispose does anything; the finalizer passes false. An enqueue blocked
        /// without a time limit wakes and throws from CheckDisposed, and any dequeue woken here
        /// returns false.
        /// </summary>
        protected virtual void Dispose(bool wasUser)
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

        ~BelmeRixPrioritySyncQueue()
        {
            this.Dispose(false);
        }
    }
}
