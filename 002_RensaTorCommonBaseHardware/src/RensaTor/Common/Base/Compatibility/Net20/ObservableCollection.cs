/*
 * Keeps an ordered list and reports each change through CollectionChanged. When the item count
 * changes, it also raises PropertyChanged for "Count". Each mutating override calls
 * CheckReentrancy, changes the storage through the base Collection<T> methods, and then raises its
 * events inside a BlockReentrancy scope. While that scope is open, a handler that tries to change
 * the collection gets InvalidOperationException. InsertItems and Sort work on the base storage
 * directly and raise one event afterwards instead of one per item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace RensaTor.Common.Base.Compatibility.Net20
{
    [Serializable]
    public class ObservableCollection<T> : Collection<T>, INotifyPropertyChanged, INotifyCollectionChanged
    {
        /// <summary>
        /// These backing delegates are read and swapped atomically by the custom add and remove
        /// accessors below.
        /// </summary>
        private NotifyCollectionChangedEventHandler _CollectionChanged;
        private PropertyChangedEventHandler _PropertyChanged;
        /// <summary>
        /// Counts the open BlockReentrancy scopes; zero means changes are allowed.
        /// </summary>
        private int m_blockChanges;

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            // Subscribing builds a combined delegate from a snapshot and stores it only if the
            // field still holds that snapshot. If another thread swapped the field in between,
            // CompareExchange returns the newer value and the loop retries with it, so no
            // subscription is lost.
            add
            {
                NotifyCollectionChangedEventHandler handler = this._CollectionChanged;
                NotifyCollectionChangedEventHandler obj3;
                do
                {
                    obj3 = handler;
                    NotifyCollectionChangedEventHandler obj2 = (NotifyCollectionChangedEventHandler)Delegate.Combine(obj3, value);
                    handler = Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref this._CollectionChanged, obj2, obj3);
                }
                while (handler != obj3);
            }
            // Uses the same compare-and-swap loop with Delegate.Remove. Removing a handler that
            // was never added leaves the delegate unchanged.
            remove
            {
                NotifyCollectionChangedEventHandler handler = this._CollectionChanged;
                NotifyCollectionChangedEventHandler obj3;
                do
                {
                    obj3 = handler;
                    NotifyCollectionChangedEventHandler obj2 = (NotifyCollectionChangedEventHandler)Delegate.Remove(obj3, value);
                    handler = Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref this._CollectionChanged, obj2, obj3);
                }
                while (handler != obj3);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = this._PropertyChanged;
                PropertyChangedEventHandler obj3;
                do
                {
                    obj3 = handler;
                    PropertyChangedEventHandler obj2 = (PropertyChangedEventHandler)Delegate.Combine(obj3, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._PropertyChanged, obj2, obj3);
                }
                while (handler != obj3);
            }
            remove
            {
                PropertyChangedEventHandler handler = this._PropertyChanged;
                PropertyChangedEventHandler obj3;
                do
                {
                    obj3 = handler;
                    PropertyChangedEventHandler obj2 = (PropertyChangedEventHandler)Delegate.Remove(obj3, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._PropertyChanged, obj2, obj3);
                }
                while (handler != obj3);
            }
        }

        public ObservableCollection()
        {
        }

        /// <summary>
        /// Each item goes through Add and therefore InsertItem. No handlers can be attached yet, so
        /// no events reach anyone.
        /// </summary>
        public ObservableCollection(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so edits made directly
        /// to that list raise no events here.
        /// </summary>
        public ObservableCollection(List<T> list) : base(list)
        {
        }

        /// <summary>
        /// Each call raises the counter by one, and disposing the returned object lowers it again.
        /// Scopes can therefore nest, and changes stay blocked until every scope is closed.
        /// </summary>
        public IDisposable BlockReentrancy()
        {
            this.m_blockChanges++;
            return new BlockReentrancyContext(this); 
        }

        private void UnblockReentrancy()
        {
            this.m_blockChanges--;
            Trace.Assert(this.m_blockChanges >= 0);
        }

        public void CheckReentrancy()
        {
            if (this.m_blockChanges != 0)
            {
                throw new InvalidOperationException("Reentrant changes are not allowed");
            }
        }

        /// <summary>
        /// The contents are copied before clearing so the event can list them. Clear is reported as
        /// Remove of the old items with index -1, not as Reset.
        /// </summary>
        protected override void ClearItems()
        {
            this.CheckReentrancy();
            List<T> list = new List<T>(this);
            base.ClearItems();
            using (BlockReentrancy())
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, list));
            }
        }

        protected override void InsertItem(int index, T item)
        {
            this.CheckReentrancy();
            base.InsertItem(index, item);
            using (BlockReentrancy())
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            }
        }

        /// <summary>
        /// Items go through base.InsertItem, so none raises its own event, and one Add event then
        /// carries the whole batch. For example, inserting x and y at 1 into [a, b] gives [a, x, y,
        /// b] and an event with [x, y] at 1. An empty sequence still raises both events, with an
        /// empty list.
        /// </summary>
        public void InsertItems(int index, IEnumerable<T> items)
        {
            this.CheckReentrancy();
            int startingIndex = index;
            List<T> list = new List<T>();
            foreach (T local in items)
            {
                base.InsertItem(index++, local);
                list.Add(local);
            }
            using (BlockReentrancy())
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new ReadOnlyCollection<T>(list), startingIndex));
            }
        }

        /// <summary>
        /// Both indexes must lie within the current count, which is the same before removal and
        /// after reinsertion.
        /// </summary>
        public void Move(int oldIndex, int newIndex)
        {
            if ((oldIndex < 0) || (oldIndex >= base.Count))
            {
                throw new ArgumentOutOfRangeException("oldIndex");
            }
            if ((newIndex < 0) || (newIndex >= base.Count))
            {
                throw new ArgumentOutOfRangeException("newIndex");
            }
            this.CheckReentrancy();
            this.MoveItem(oldIndex, newIndex);
        }

        /// <summary>
        /// The item is removed first and then reinserted at newIndex, so newIndex is a position in
        /// the final list. For example, moving 0 to 2 in [a, b, c] gives [b, c, a]. The count does
        /// not change, so only CollectionChanged is raised.
        /// </summary>
        protected virtual void MoveItem(int oldIndex, int newIndex)
        {
            this.CheckReentrancy();
            T item = base[oldIndex];
            base.RemoveItem(oldIndex);
            base.InsertItem(newIndex, item);
            using (BlockReentrancy())
            {
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, newIndex, oldIndex));
            }
        }

        protected override void RemoveItem(int index)
        {
            this.CheckReentrancy();
            // The item is read before removal so the event can report it with its old index.
            T item = base[index];
            base.RemoveItem(index);
            using (BlockReentrancy())
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }
        }

        /// <summary>
        /// Replacing keeps the count, so no Count notification is sent. The Replace event carries
        /// both the new item and the overwritten one at index.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            this.CheckReentrancy();
            T oldItem = base[index];
            base.SetItem(index, item);
            using (BlockReentrancy())
            {
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
            }
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Copying the delegate to a local means a concurrent unsubscribe cannot make it null
            // between the check and the call.
            NotifyCollectionChangedEventHandler handler = this._CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = this._PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void Sort()
        {
            // Comparer<T>.Default is used, so if T has no default ordering, List.Sort throws.
            this.Sort(Comparer<T>.Default);
        }

        /// <summary>
        /// Sorts a copy and writes each element back through base.SetItem, so no per-item Replace
        /// events fire. One Reset is sent at the end because any position may have changed. The
        /// count stays the same, so no Count notification is sent.
        /// </summary>
        public void Sort(Comparison<T> comparer)
        {
            this.CheckReentrancy();
            List<T> list = new List<T>(this);
            list.Sort(comparer);
                
            for (int i = 0; i < list.Count; i++) 
            {
                base.SetItem(i, list[i]);
            }
            using (BlockReentrancy())
            {
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void Sort(IComparer<T> comparer)
        {
            this.CheckReentrancy();
            List<T> list = new List<T>(this);
            list.Sort(comparer);
            for (int i = 0; i < list.Count; i++)
            {
                base.SetItem(i, list[i]);
            }
            using (BlockReentrancy())
            {
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        // Nested Types
        private class BlockReentrancyContext : IDisposable
        {
            // Fields
            private ObservableCollection<T> m_collection;

            // Methods
            public BlockReentrancyContext(ObservableCollection<T> collection)
            {
                // Keeps the collection whose counter this scope lowers when it is disposed.
                this.m_collection = collection;
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected void Dispose(bool isDisposing)
            {
                // The reference is cleared after unblocking, so disposing twice lowers the counter
                // only once. The finalizer passes false and leaves the collection untouched.
                if (isDisposing && (this.m_collection != null))
                {
                    this.m_collection.UnblockReentrancy();
                    this.m_collection = null;
                }
            }

            ~BlockReentrancyContext()
            {
                this.Dispose(false);
            }

        }
    }
}
