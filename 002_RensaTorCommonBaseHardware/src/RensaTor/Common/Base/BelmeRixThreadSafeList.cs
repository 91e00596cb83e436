/*
 * Wraps a List<T> so that each member takes one private lock before touching the list, and single
 * calls from different threads never overlap. The lock is not exposed, so no caller can hold it
 * across several calls. A sequence such as Contains followed by Add can therefore have another
 * thread act in between.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RensaTor.Common.Base
{
    public class BelmeRixThreadSafeList<T> : IList<T>, ICollection<T>, IEnumerable<T>, IEnumerable
    {
        private readonly object m_lock;

        private readonly List<T> m_list;

        public BelmeRixThreadSafeList()
        {
            m_lock = new object();
            m_list = new List<T>();
        }

        public int IndexOf(T item)
        {
            lock (m_lock)
            {
                return m_list.IndexOf(item);
            }
        }

        /// <summary>
        /// Index checks are List&lt;T&gt;'s own: an index outside 0 to Count throws
        /// ArgumentOutOfRangeException. A Count read in an earlier call may already be out of date
        /// by then.
        /// </summary>
        public void Insert(int index, T item)
        {
            lock (m_lock)
            {
                m_list.Insert(index, item);
            }
        }

        public void RemoveAt(int index)
        {
            lock (m_lock)
            {
                m_list.RemoveAt(index);
            }
        }

        public T this[int index]
        {
            get
            {
                lock (m_lock)
                {
                    return (this.m_list[index]);
                }
            }
            set
            {
                lock (m_lock)
                {
                    m_list[index] = value;
                }
            }
        }

        public void Add(T item)
        {
            lock (m_lock)
            {
                m_list.Add(item);
            }
        }

        public void Clear()
        {
            lock (m_lock)
            {
                m_list.Clear();
            }
        }

        public bool Contains(T item)
        {
            lock (m_lock)
            {
                return (m_list.Contains(item));
            }
        }

        /// <summary>
        /// Count is taken inside the lock, so array needs that many free slots from arrayIndex at
        /// the moment of the call.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            lock (m_lock)
            {
                m_list.CopyTo(array, arrayIndex);
            }
        }

        public int Count
        {
            get
            {
                lock (m_lock)
                {
                    return (m_list.Count);
                }
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(T item)
        {
            lock (m_lock)
            {
                return (m_list.Remove(item));
            }
        }

        /// <summary>
        /// The lock covers only creating the enumerator, and iteration runs unlocked.
        /// List&lt;T&gt;'s enumerator throws InvalidOperationException if another thread changes
        /// the list in the meantime.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            lock (m_lock)
            {
                return (IEnumerator<T>)(m_list.GetEnumerator());
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (m_lock)
            {
                return ((IEnumerable) m_list).GetEnumerator();
            }
        }
    }
}
