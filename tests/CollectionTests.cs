/*
 * Exercises the project's blocking queues, thread-safe list and Net20 ObservableCollection with
 * xUnit facts. The queue tests run real threads, and StartAndWaitUntilBlocked spins until a new
 * thread is parked in a wait, so the test thread's next step meets a reader or writer that is
 * already blocked. The two shared helpers take a queue's SyncRoot and delegates, so one scenario
 * checks both BelmeRixSyncQueue and BelmeRixPrioritySyncQueue. Disposal ends each threaded
 * scenario, and the helper threads swallow ObjectDisposedException, so a disposal that unblocks
 * them ends the thread quietly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RensaTor.Common.Base;
using RensaTor.Common.Base.Compatibility.Net20;
using Xunit;

namespace RensaTor.Tests
{
    /// <summary>
    /// Job 6: the thread-safe queues and list, and the Net20 ObservableCollection.
    /// </summary>
    public class CollectionTests
    {
        [Fact]
        public void PriorityQueueServesTheLowestUnmaskedKeyFirst()
        {
            using var queue = new BelmeRixPrioritySyncQueue<int, string>();
            queue.Enqueue(2, "low-a");
            queue.Enqueue(1, "high");
            queue.Enqueue(2, "low-b");
            // Masking key 1 hides "high" from readers, so the next Dequeue takes a key-2 item even
            // though 1 is the lowest key.
            queue.SetMask(1);

            Assert.Equal("low-a", queue.Dequeue());
            // With only key 1 masked, Pvt_GetCurrentMask renders the mask as the text "1".
            Assert.Equal("1", queue.Pvt_GetCurrentMask());
            queue.ClearMask(1);
            // Once unmasked, key 1 wins over the remaining key-2 item, and items under one key
            // leave in the order they came in: "low-a" before "low-b".
            Assert.Equal("high", queue.Dequeue());
            Assert.Equal("low-b", queue.Dequeue());
            // The overload without a timeout returns false at once on an empty queue, unlike the
            // -1 timeout used further down, which waits.
            Assert.False(queue.TryDequeue(out string _));
        }

        [Fact]
        public void PriorityQueueWithOnlyMaskedItemsWaitsAndCountsThemToItsBound()
        {
            // Bound 2: the queue holds at most two items, and masked items count toward that
            // bound.
            using var queue = new BelmeRixPrioritySyncQueue<int, string>(2);
            queue.SetMask(1);
            Assert.True(queue.TryEnqueue(1, "a"));
            Assert.True(queue.TryEnqueue(1, "b"));

            // Both slots hold masked items, so a third item fails after waiting 10 ms, even under
            // an unmasked key.
            Assert.False(queue.TryEnqueue(2, "c", 10));
            // Readers cannot see masked items, so with nothing else queued the dequeue also gives
            // up after 10 ms, while Count still reports both.
            Assert.False(queue.TryDequeue(out string _, 10));
            Assert.Equal(2, queue.Count);

            // Clearing every mask makes "a" readable, and taking it frees one slot, so "c" then
            // fits.
            queue.ClearAllMasks();
            Assert.Equal("a", queue.Dequeue());
            Assert.True(queue.TryEnqueue(2, "c"));
        }

        [Fact]
        public void SyncQueueIsFirstInFirstOutWithinItsBoundAndWakesAWaitingReader()
        {
            var queue = new BelmeRixSyncQueue<int>(2);
            queue.Enqueue(1);
            Assert.True(queue.TryEnqueue(2));
            // The queue is full at two items, so this waits 10 ms and fails.
            Assert.False(queue.TryEnqueue(3, 10));
            Assert.Equal(1, queue.Dequeue());
            Assert.Equal(2, queue.Dequeue());

            int read = 0;
            // The reader blocks in Dequeue on the empty queue until the Enqueue below wakes it
            // with 7. Join has no limit, so a missed wakeup would hang the test.
            var reader = new Thread(() => read = queue.Dequeue());
            reader.Start();
            queue.Enqueue(7);
            reader.Join();
            Assert.Equal(7, read);

            // Once this queue is disposed, even the non-blocking TryDequeue throws
            // ObjectDisposedException.
            queue.Dispose();
            Assert.True(queue.InstanceDisposed);
            Assert.Throws<ObjectDisposedException>(() => queue.TryDequeue(out int _));
        }

        [Fact]
        public void BoundedQueuesWakeTheWriterBlockedOnTheBoundWhenAReaderFreesRoom()
        {
            // Both kinds of queue get bound 1. The priority queue puts every item under key 0, so
            // priority plays no part.
            var queue = new BelmeRixSyncQueue<int>(1);
            AssertAReaderFreesRoomForTheBlockedWriter(queue.SyncRoot, () => queue.Dequeue(), item => queue.Enqueue(item), queue.Dispose);
            var priorityQueue = new BelmeRixPrioritySyncQueue<int, int>(1);
            AssertAReaderFreesRoomForTheBlockedWriter(priorityQueue.SyncRoot, () => priorityQueue.Dequeue(),
                item => priorityQueue.Enqueue(0, item), priorityQueue.Dispose);
        }

        [Fact]
        public void QueuesDisposedUnderAWaitingReaderHandOutNothingAndTakeNothingMore()
        {
            var queue = new BelmeRixSyncQueue<int>();
            // The reader waits with no limit (-1). The false result shows that the wakeup after
            // disposal handed it nothing, even though an item had been added under the same lock.
            Assert.False(DisposeWhileAReaderWakes(queue.SyncRoot, () => queue.TryDequeue(out int _, -1), () => queue.Enqueue(5), queue.Dispose));
            // A disposed queue refuses further items with ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => queue.TryEnqueue(6));

            var priorityQueue = new BelmeRixPrioritySyncQueue<int, int>();
            Assert.False(DisposeWhileAReaderWakes(priorityQueue.SyncRoot, () => priorityQueue.TryDequeue(out int _, -1),
                () => priorityQueue.Enqueue(0, 5), priorityQueue.Dispose));
            Assert.Throws<ObjectDisposedException>(() => priorityQueue.TryEnqueue(0, 6));
        }

        [Fact]
        public void ThreadSafeListKeepsEveryItemAddedFromManyThreads()
        {
            var list = new BelmeRixThreadSafeList<int>();
            var threads = new List<Thread>();
            for (int t = 0; t < 4; t++)
            {
                int start = t * 1000;
                // Thread t adds t*1000 through t*1000+999, so all 4000 values differ and any lost
                // add shows as a Count below 4000.
                var thread = new Thread(() => { for (int i = 0; i < 1000; i++) list.Add(start + i); });
                threads.Add(thread);
                thread.Start();
            }
            threads.ForEach(thread => thread.Join());

            Assert.Equal(4000, list.Count);
            // Thread 2 added 2500, and only once, so one Remove leaves no copy.
            Assert.True(list.Remove(2500));
            // Insert at 0 shifts every item up one place, so IndexOf finds -1 at the front.
            list.Insert(0, -1);
            Assert.Equal(0, list.IndexOf(-1));
            Assert.DoesNotContain(2500, list);
        }

        /// <summary>
        /// Two readers wait on an empty queue of bound 1. A writer, holding the queue's lock, adds
        /// an item, which wakes the first reader, and blocks on the bound with a second item. The
        /// first reader's take must wake the writer as well as the second reader.
        /// </summary>
        private static void AssertAReaderFreesRoomForTheBlockedWriter(object syncRoot, Func<int> dequeue, Action<int> enqueue, Action dispose)
        {
            var read = new List<int>();
            ThreadStart reader = () => { int item = dequeue(); lock (read) read.Add(item); };
            // Each reader is started and awaited until blocked before the next one starts, so both
            // are waiting on the empty queue before the writer runs.
            var threads = new List<Thread> { StartAndWaitUntilBlocked(reader), StartAndWaitUntilBlocked(reader) };
            // The writer holds SyncRoot across both enqueues, so a woken reader can take item 1
            // only after the second Enqueue has blocked on the full queue.
            threads.Add(StartAndWaitUntilBlocked(() => { lock (syncRoot) { enqueue(1); enqueue(2); } }));

            // Each thread gets up to five seconds, so a lost wakeup shows as false here rather
            // than as a hung run.
            bool allDone = threads.TrueForAll(thread => thread.Join(5000));
            // Disposing before the asserts releases any thread still blocked, and that thread then
            // ends through the catch in StartAndWaitUntilBlocked.
            dispose();
            Assert.True(allDone);
            // The readers may finish in either order, so the items are sorted before comparing.
            Assert.Equal(new[] { 1, 2 }, read.OrderBy(item => item));
        }

        /// <summary>
        /// Adds an item for a reader that waits on the queue, and disposes the queue before the
        /// reader gets the lock back; gives the reader's result.
        /// </summary>
        private static bool DisposeWhileAReaderWakes(object syncRoot, Func<bool> tryDequeue, Action enqueue, Action dispose)
        {
            // Starts as true, so a false can only come from the reader's TryDequeue.
            bool result = true;
            Thread reader = StartAndWaitUntilBlocked(() => result = tryDequeue());
            lock (syncRoot)
            {
                enqueue();
                dispose();
            }
            // The reader gets up to five seconds. If it throws ObjectDisposedException, the
            // exception is swallowed and result stays true.
            Assert.True(reader.Join(5000));
            return result;
        }

        private static Thread StartAndWaitUntilBlocked(ThreadStart body)
        {
            // Background threads cannot keep the test process alive if one stays blocked.
            // ObjectDisposedException is swallowed because these tests use disposal to release
            // blocked threads.
            var thread = new Thread(() => { try { body(); } catch (ObjectDisposedException) { } }) { IsBackground = true };
            thread.Start();
            // The loop also ends when the body finishes without ever waiting, since IsAlive then
            // turns false.
            while (thread.IsAlive && (thread.ThreadState & ThreadState.WaitSleepJoin) == 0)
            {
                Thread.Yield();
            }
            return thread;
        }

        [Fact]
        public void ObservableCollectionReportsEachChange()
        {
            var collection = new ObservableCollection<string>();
            var changes = new List<NotifyCollectionChangedEventArgs>();
            var counts = new List<string>();
            collection.CollectionChanged += (sender, e) => changes.Add(e);
            // Only the number of property notifications is checked, not their names.
            collection.PropertyChanged += (sender, e) => counts.Add(e.PropertyName);

            collection.Add("a");
            collection.Add("b");
            collection[1] = "c";
            collection.Insert(0, "d");
            // Before the move the list is [d, a, c]; moving index 0 to 2 leaves [a, c, d].
            collection.Move(0, 2);
            collection.Remove("a");
            collection.Clear();

            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Add,
                NotifyCollectionChangedAction.Replace, NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Move,
                NotifyCollectionChangedAction.Remove, NotifyCollectionChangedAction.Remove },
                changes.ConvertAll(e => e.Action));
            // Seven changes give five property notifications, one for each change of size (two
            // Adds, Insert, Remove, Clear); the replace and the move raise none.
            Assert.Equal(5, counts.Count);

            // The replace at index 1 swapped "b" for "c", so both starting indexes are 1.
            var replace = changes[2];
            Assert.Equal("c", replace.NewItems[0]);
            Assert.Equal("b", replace.OldItems[0]);
            Assert.Equal(1, replace.NewStartingIndex);
            Assert.Equal(1, replace.OldStartingIndex);

            var move = changes[4];
            Assert.Equal("d", move.OldItems[0]);
            Assert.Equal(0, move.OldStartingIndex);
            Assert.Equal(2, move.NewStartingIndex);

            // Removing "a" from [a, c, d] reports index 0.
            Assert.Equal("a", changes[5].OldItems[0]);
            Assert.Equal(0, changes[5].OldStartingIndex);

            // Clear is reported as a Remove, not a Reset. It carries the removed items [c, d] with
            // index -1 and an empty NewItems list.
            var clear = changes[6];
            Assert.Equal(new object[] { "c", "d" }, clear.OldItems);
            Assert.Equal(-1, clear.OldStartingIndex);
            Assert.Empty(clear.NewItems);
        }

        [Fact]
        public void ObservableCollectionRefusesAnEditFromItsHandler()
        {
            var collection = new ObservableCollection<int>();
            // The handler adds on every change, so each of its adds would raise the handler again.
            collection.CollectionChanged += (sender, e) => collection.Add(2);

            // The handler's Add throws InvalidOperationException, which surfaces through the outer
            // Add, yet the outer item stays in the collection.
            Assert.Throws<InvalidOperationException>(() => collection.Add(1));
            Assert.Equal(new[] { 1 }, collection);
        }
    }
}
