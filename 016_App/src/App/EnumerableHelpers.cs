/*
 * Private helpers for sequences: singleton holders for an int identity and an int maximum, each
 * with a static Func field; a lazy DistinctBy that yields the first item for each key; and a
 * holder that adds items to a list. DistinctBy is a hand-written iterator state machine. The
 * helper stores the source and the key selector. Each enumeration reuses the first iterator or
 * gets a new one, walks the source once and keeps a HashSet of keys already seen.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace App
{
    public static class EnumerableHelpers
    {
        [Serializable]
        private sealed class IdentitySelector
        {
            public static readonly IdentitySelector instance = new IdentitySelector();
            public static Func<int, int> identity;
            internal int Identity(int value) {
                return value;
            }
        }

        [Serializable]
        private sealed class MaxSelector<T>
        {
            public static readonly MaxSelector<T> instance = new MaxSelector<T>();
            public static Func<int, int, int> maxFunc;
            /// <summary>
            /// Ties go to the first argument because of the &lt;= test; Max(3, 3) returns the first
            /// 3, and Max(2, 5) returns 5.
            /// </summary>
            internal int Max(int first, int second) {
                if (second <= first) {
                    return first;
                }

                return second;
            }
        }

        /// <summary>
        /// Holds the state for DistinctBy: source and keySelector must be set before enumeration
        /// starts, because MoveNext reads both through owner.
        /// </summary>
        private sealed class DistinctByHelper<T0, T1>
        {
            public IEnumerable<T1> source;
            public Func<T1, T0> keySelector;
            /// <summary>
            /// Returns an iterator in state -2 without touching the source, so the work is deferred
            /// until the first MoveNext.
            /// </summary>
            internal IEnumerable<T1> DistinctBy() {
                return new DistinctByIterator(-2) {
                    owner = this
                };
            }

            internal sealed class DistinctByIterator : IEnumerable<T1>, IEnumerable, IEnumerator<T1>, IDisposable, IEnumerator
            {
                public DistinctByHelper<T0, T1> owner;
                /// <summary>
                /// State values: -2 created, 0 ready to start, -3 running inside the source
                /// enumerator, 1 suspended after a yield, -1 finished or disposed.
                /// </summary>
                private int state;
                private T1 current;
                private int initialThreadId;
                private HashSet<T0> seenKeys;
                private IEnumerator<T1> enumerator;

                [System.Diagnostics.DebuggerHidden]
                public DistinctByIterator(int state) {
                    this.state = state;
                    initialThreadId = Environment.CurrentManagedThreadId;
                }

                [System.Diagnostics.DebuggerHidden]
                void IDisposable.Dispose() {
                    // Only the two states that hold a live source enumerator release it, so
                    // disposing before the first MoveNext or after completion does nothing.
                    if (state == -3 || state == 1) {
                        DisposeEnumerator();
                    }
                }

                bool IEnumerator.MoveNext() {
                    // completed stays false only when an exception escapes, for example from the
                    // source's MoveNext or from keySelector; the finally block then disposes this
                    // iterator, which releases an open source enumerator.
                    bool completed = false;
                    try {
                        switch (state) {
                        case 0:
                            state = -1;
                            // Each start creates a new key set, so separate enumerations remove
                            // duplicates independently of each other.
                            seenKeys = new HashSet<T0>();
                            enumerator = owner.source.GetEnumerator();
                            state = -3;
                            break;
                        case 1:
                            state = -3;
                            break;
                        default:
                            completed = true;
                            return false;
                        }

                        while (enumerator.MoveNext()) {
                            T1 item = enumerator.Current;
                            // HashSet.Add returns false for a key it already holds, so only the
                            // first item per key is yielded; items a1, b1, a2 keyed by letter
                            // yield a1 and then b1. Keys use the default equality comparer, and
                            // the selector runs once per item.
                            if (seenKeys.Add(owner.keySelector(item))) {
                                current = item;
                                state = 1;
                                completed = true;
                                return true;
                            }
                        }

                        // The source is exhausted: it is released and the state moves to -1, so
                        // any further MoveNext returns false.
                        DisposeEnumerator();
                        enumerator = null;
                        completed = true;
                        return false;
                    }
                    finally {
                        if (!completed) {
                            ((IDisposable)this).Dispose();
                        }
                    }
                }

                private void DisposeEnumerator() {
                    state = -1;
                    if (enumerator != null) {
                        enumerator.Dispose();
                    }
                }

                T1 IEnumerator<T1>.Current
                {
                    [System.Diagnostics.DebuggerHidden]
                    get {
                        return current;
                    }
                }

                [System.Diagnostics.DebuggerHidden]
                void IEnumerator.Reset() {
                    // To enumerate again, call GetEnumerator rather than Reset.
                    throw new NotSupportedException();
                }

                object IEnumerator.Current
                {
                    [System.Diagnostics.DebuggerHidden]
                    get {
                        return current;
                    }
                }

                [System.Diagnostics.DebuggerHidden]
                IEnumerator<T1> IEnumerable<T1>.GetEnumerator() {
                    DistinctByIterator iterator;
                    // The first GetEnumerator call on the creating thread reuses this object and
                    // moves it from -2 to 0; any later or cross-thread call gets a new iterator
                    // with the same owner, so each enumeration has its own state and key set.
                    if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId) {
                        state = 0;
                        iterator = this;
                    }
                    else {
                        iterator = new DistinctByIterator(0);
                        iterator.owner = owner;
                    }

                    return iterator;
                }

                [System.Diagnostics.DebuggerHidden]
                IEnumerator IEnumerable.GetEnumerator() {
                    return ((IEnumerable<T1>)this).GetEnumerator();
                }
            }
        }

        private sealed class ListAdder<T0>
        {
            public IList<T0> list;
            /// <summary>
            /// Forwards to the captured list, so list must be assigned first; while it is null, Add
            /// throws NullReferenceException.
            /// </summary>
            internal void Add(T0 item) {
                list.Add(item);
            }
        }
    }
}
