/*
 * Private helpers for lists: a copy-and-append that leaves its input unchanged, a single-item list
 * factory, holders for a list of lists and a linked list, and a lazy iterator that splits a list
 * into consecutive chunks. The chunk iterator is a hand-written state machine. GetEnumerator
 * copies the source and chunkSize fields into it, and then each MoveNext produces a new sublist.
 */
using System.Collections.Generic;

namespace App
{
    public static class ListHelpers
    {
        [System.Serializable]
        private sealed class ListAppender<T>
        {
            public static readonly ListAppender<T> instance = new ListAppender<T>();
            public static System.Func<T, List<T>, List<T>> appender;
            internal List<T> Append(T item, List<T> list) {
                // Copies the list and then adds the item, so the argument is not changed;
                // appending 4 to [1,2,3] returns a new [1,2,3,4]. A null list makes the List
                // constructor throw ArgumentNullException.
                return new List<T>(list) {item};
            }
        }

        [System.Serializable]
        private sealed class SingleItemListFactory<T>
        {
            public static readonly SingleItemListFactory<T> instance = new SingleItemListFactory<T>();
            public static System.Func<T, List<T>> factory;
            internal List<T> Create(T item) {
                // The capacity of 1 matches the single element it holds.
                return new List<T>(1) {item};
            }
        }

        private sealed class NestedListProvider<T0>
        {
            public List<List<T0>> lists;
            /// <summary>
            /// Ignores item and returns the same captured lists on every call.
            /// </summary>
            internal IEnumerable<List<T0>> GetLists(T0 item) {
                return lists;
            }
        }

        private sealed class LinkedListAdder<T0>
        {
            public LinkedList<T0> list;
            internal void Add(T0 item) {
                list.AddLast(item);
            }
        }

        private sealed class ChunkIterator<T0> : System.Collections.Generic.IEnumerable<List<T0>>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerator<List<T0>>, System.IDisposable, System.Collections.IEnumerator
        {
            public List<T0> source;
            public int chunkSize;
            /// <summary>
            /// State values: -2 created, 0 ready, 1 after yielding a chunk, -1 finished.
            /// </summary>
            private int state;
            private List<T0> current;
            private int initialThreadId;
            private List<T0> items;
            private int size;
            private int index;
            [System.Diagnostics.DebuggerHidden]
            public ChunkIterator(int state) {
                this.state = state;
                initialThreadId = System.Environment.CurrentManagedThreadId;
            }

            /// <summary>
            /// The iterator holds no enumerator or other resource, so there is nothing to release.
            /// </summary>
            [System.Diagnostics.DebuggerHidden]
            void System.IDisposable.Dispose() {
            }

            bool System.Collections.IEnumerator.MoveNext() {
                switch (state) {
                case 0:
                    state = -1;
                    index = 0;
                    break;
                case 1:
                    state = -1;
                    // Resuming steps past the chunk just returned; with size 3, index goes 0, 3,
                    // 6.
                    index += size;
                    break;
                default:
                    return false;
                }

                if (index < items.Count) {
                    // GetRange copies, so a chunk keeps its contents even if the source changes
                    // later, and the last chunk may be shorter: 7 items with size 3 give [0..2],
                    // [3..5], [6]. An empty source yields nothing. A size of 0 returns empty
                    // chunks without ever advancing index, and a negative size makes GetRange
                    // throw ArgumentOutOfRangeException.
                    current = items.GetRange(index, System.Math.Min(size, items.Count - index));
                    state = 1;
                    return true;
                }

                return false;
            }

            List<T0> System.Collections.Generic.IEnumerator<System.Collections.Generic.List<T0>>.Current
            {
                [System.Diagnostics.DebuggerHidden]
                get {
                    return current;
                }
            }

            [System.Diagnostics.DebuggerHidden]
            void System.Collections.IEnumerator.Reset() {
                throw new System.NotSupportedException();
            }

            object System.Collections.IEnumerator.Current
            {
                [System.Diagnostics.DebuggerHidden]
                get {
                    return current;
                }
            }

            [System.Diagnostics.DebuggerHidden]
            System.Collections.Generic.IEnumerator<List<T0>> System.Collections.Generic.IEnumerable<List<T0>>.GetEnumerator() {
                ChunkIterator<T0> iterator;
                // The first call on the creating thread reuses this object, and any other call
                // gets a new one; either way source and chunkSize are copied in at this point, so
                // assigning those fields afterwards does not affect an enumeration already
                // started.
                if (state == -2 && initialThreadId == System.Environment.CurrentManagedThreadId) {
                    state = 0;
                    iterator = this;
                }
                else {
                    iterator = new ChunkIterator<T0>(0);
                }

                iterator.items = source;
                iterator.size = chunkSize;
                return iterator;
            }

            [System.Diagnostics.DebuggerHidden]
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return ((System.Collections.Generic.IEnumerable<List<T0>>)this).GetEnumerator();
            }
        }
    }
}
