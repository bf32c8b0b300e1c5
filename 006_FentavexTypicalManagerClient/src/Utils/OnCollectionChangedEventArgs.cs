using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The items a change in a view concerns, after the change.
    /// </summary>
    public class OnCollectionChangedEventArgs<T> : EventArgs
    {
        public OnCollectionChangedEventArgs(IList<T> collection)
        {
            Collection = collection;
        }

        public IList<T> Collection { get; }
    }
}
