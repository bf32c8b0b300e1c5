using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The items a change in a view is about to apply to; a handler may put another collection in
    /// their place.
    /// </summary>
    public class OnCollectionChangingEventArgs<T> : EventArgs
    {
        public OnCollectionChangingEventArgs(IList<T> collection)
        {
            Collection = collection;
        }

        public IList<T> Collection { get; set; }

        /// <summary>Puts another collection in place of the items.</summary>
        public void Modify(IList<T> collection) => Collection = collection;
    }
}
