/*
 * Defines EventArgs payloads: a message, a plain or generic list, a list with an accepted flag, a
 * string value, a growing string list, wait progress, a decision and a percentage. Several are
 * writable after construction: Message, Value, Accepted, DecisionType, the generic collection
 * through SetCollection, and the contents of the string list. This means a handler can change them
 * after the event object is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Events;

namespace App
{
    public class MessageEventArgs : EventArgs
    {
        private string message;
        public string Message
        {
            get {
                return message;
            }
            set {
                message = value;
            }
        }
        /// <summary>
        /// Delegates the emptiness test to StringSplitter.IsNullOrEmptyText on Message.
        /// </summary>
        public bool HasMessage
        {
            get {
                return StringSplitter.IsNullOrEmptyText(Message);
            }
        }
    }

    /// <summary>
    /// Adds to the CollectionEventArgs declared below a settable Accepted flag, which starts false.
    /// </summary>
    public class AcceptedCollectionEventArgs : CollectionEventArgs
    {
        private bool accepted;
        public AcceptedCollectionEventArgs(IList collection) : base(collection)
        {
        }

        public bool Accepted
        {
            get {
                return accepted;
            }
            set {
                accepted = value;
            }
        }
    }

    public class GenericCollectionEventArgs<T0> : EventArgs
    {
        private IList<T0> collection;
        public GenericCollectionEventArgs()
        {
        }

        /// <summary>
        /// SetCollection is public, so the list can be replaced after construction even though the
        /// property setter is private; the parameterless constructor leaves Collection null.
        /// </summary>
        public GenericCollectionEventArgs(IList<T0> collection)
        {
            SetCollection(collection);
        }

        public void SetCollection(IList<T0> collection)
        {
            Collection = collection;
        }

        public IList<T0> Collection
        {
            get {
                return collection;
            }
            private set {
                collection = value;
            }
        }
    }

    public class CollectionEventArgs : EventArgs
    {
        private IList collection;
        /// <summary>
        /// Stores the list as given, null included; only code inside this assembly can replace it
        /// later.
        /// </summary>
        public CollectionEventArgs(IList collection)
        {
            Collection = collection;
        }

        public IList Collection
        {
            get {
                return collection;
            }
            internal set {
                collection = value;
            }
        }
    }

    /// <summary>
    /// Value is fixed at construction, while the inherited Message stays settable.
    /// </summary>
    public class TextMessageEventArgs : MessageEventArgs
    {
        private readonly string value;
        public TextMessageEventArgs(string value)
        {
            this.value = value;
        }

        public string Value
        {
            get {
                return value;
            }
        }
    }

    public class ValueEventArgs : EventArgs
    {
        private string value;
        public string Value
        {
            get {
                return value;
            }
            set {
                this.value = value;
            }
        }
    }

    public class StringListEventArgs : EventArgs
    {
        private readonly List<string> collection;
        /// <summary>
        /// The list is created once and its reference can never be swapped; callers fill it in
        /// place.
        /// </summary>
        public StringListEventArgs()
        {
            collection = new List<string>();
        }

        public List<string> Collection
        {
            get {
                return collection;
            }
        }
    }

    public class WaitProgressEventArgs : EventArgs
    {
        private readonly int current;
        private readonly int total;
        private readonly string description;
        /// <summary>
        /// Stores the values exactly as given, with no check that current lies between 0 and total;
        /// a consumer that divides by Total must handle 0.
        /// </summary>
        public WaitProgressEventArgs(int current, int total, WaitAction waitAction, string description)
        {
            this.current = current;
            this.total = total;
            this.description = description;
            WaitAction = waitAction;
        }

        public int Current
        {
            get {
                return current;
            }
        }

        public int Total
        {
            get {
                return total;
            }
        }

        public string Description
        {
            get {
                return description;
            }
        }

        public WaitAction WaitAction { get; }
    }

    public class DecisionEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the enum's zero value until someone sets it.
        /// </summary>
        public DecisionType DecisionType { get; set; }

        public DecisionEventArgs()
        {
        }
    }

    public class PercentageEventArgs : EventArgs
    {
        private readonly int percentage;
        /// <summary>
        /// There is no range check, so values below 0 or above 100 pass through unchanged.
        /// </summary>
        public PercentageEventArgs(int percentage)
        {
            this.percentage = percentage;
        }

        public int Percentage
        {
            get {
                return percentage;
            }
        }
    }
}
