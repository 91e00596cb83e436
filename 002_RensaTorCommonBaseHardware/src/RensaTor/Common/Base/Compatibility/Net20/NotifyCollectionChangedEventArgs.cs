/*
 * Carries the details of a collection change: which action happened, the items added or removed,
 * and the positions they occupy. Each public constructor accepts only the actions it can describe
 * and throws ArgumentException for any other. Single-item overloads wrap the item in a one-element
 * array and forward to the list overloads, which all start from the private constructor's
 * defaults. Every setter is private, so the object cannot be changed from outside once it is
 * built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RensaTor.Common.Base.Compatibility.Net20
{
    public class NotifyCollectionChangedEventArgs : EventArgs 
    {
        // fields
        private NotifyCollectionChangedAction action;
        private IList newItems;
        private int newStartingIndex;
        private IList oldItems;
        private int oldStartingIndex;

        
        // constructors
        private NotifyCollectionChangedEventArgs() 
        {
            // Both sides start as the shared empty list with index -1, and a constructor
            // overwrites only the side its action uses. A reader therefore gets an empty list
            // rather than null for an unused side, unless a caller passed null.
            this.newItems = NotifyCollectionChangedEventArgs.EmptyList;
            this.newStartingIndex = -1;
            this.oldItems = NotifyCollectionChangedEventArgs.EmptyList;
            this.oldStartingIndex = -1;
        }

        /// <summary>
        /// Only Reset is accepted here. Both lists stay empty and both indexes stay -1.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action) : this() 
        {
            if (action != NotifyCollectionChangedAction.Reset) 
            {
                throw new ArgumentException("Action must be Reset", "action");
            }
            this.action = action;
        }

        /// <summary>
        /// Forwards with startingIndex -1, so the position is reported as unknown.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList changedItems)
            : this(action, changedItems, -1) 
        {
        }

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem) 
            : this(action, new object[] { changedItem }) 
        {
        }

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems, IList oldItems) 
            : this(action, newItems, oldItems, -1) 
        {
        }

        /// <summary>
        /// Add fills the new side, while Remove and Reset both fill the old side. For example,
        /// Remove with [x] at 3 gives OldItems [x] and OldStartingIndex 3, while NewItems stays
        /// empty and NewStartingIndex stays -1.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList changedItems, int startingIndex) : this() 
        {
            if (action == NotifyCollectionChangedAction.Add || action == NotifyCollectionChangedAction.Remove ||
                action == NotifyCollectionChangedAction.Reset) 
            {

                this.action = action;

                if (action == NotifyCollectionChangedAction.Add) 
                {
                    this.newItems = changedItems;
                    this.newStartingIndex = startingIndex;
                }
                else
                {
                    this.oldItems = changedItems;
                    this.oldStartingIndex = startingIndex;
                }
                return;
            }
            throw new ArgumentException("Action must be Add, Remove, or Reset", "action");
        }

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem, int startingIndex) 
            : this(action, new object[] { changedItem }, startingIndex) 
        {
        }

        /// <summary>
        /// Replace reports both lists at the same index: the old items are the ones overwritten and
        /// the new items the ones written there.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems, IList oldItems, int startingIndex) 
            : this() 
        {
            if (action != NotifyCollectionChangedAction.Replace) 
            {
                throw new ArgumentException("Action must be Replace", "action");
            }
            this.oldItems = oldItems;
            this.oldStartingIndex = startingIndex;
            this.newItems = newItems;
            this.newStartingIndex = startingIndex;
            this.action = action;
        }

        /// <summary>
        /// The new item comes before the old item here, and each is wrapped in a one-element array.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object newItem, object oldItem, int index) 
            : this(action, new object[] { newItem }, new object[] { oldItem }, index) 
        {
        }

        /// <summary>
        /// For Move, the moved items go into OldItems only, and NewItems keeps the shared empty
        /// list. index is where they land and oldIndex is where they came from.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList changedItems, int index, int oldIndex) 
            : this() 
        {
            if (action != NotifyCollectionChangedAction.Move) 
            {
                throw new ArgumentException("Action must be Move", "action");
            }
            this.oldItems = changedItems;
            this.oldStartingIndex = oldIndex;
            this.newStartingIndex = index;
            this.action = action;
        }

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem, int index, int oldIndex) 
            : this(action, new object[] { changedItem }, index, oldIndex) 
        {
        }

        public NotifyCollectionChangedAction Action 
        {
            get { return this.action; }
            private set { this.action = value; }
        }

        public IList NewItems
        {
            get { return this.newItems; }
            private set { this.newItems = value; }
        }

        public int NewStartingIndex
        {
            get { return this.newStartingIndex; }
            private set { this.newStartingIndex = value; }
        }

        public IList OldItems
        {
            get { return this.oldItems; }
            private set { this.oldItems = value; }
        }

        public int OldStartingIndex
        {
            get { return this.oldStartingIndex; }
            private set { this.oldStartingIndex = value; }
        }

        /// <summary>
        /// A single empty ReadOnlyCollection serves every instance. It rejects Add and Remove, so
        /// sharing it cannot carry changes from one event to another.
        /// </summary>
        private static IList EmptyList = new ReadOnlyCollection<object>(new object[0]);
    }
}
