using System.Collections.Generic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Asks a handler for a list of items; the list is empty until a handler sets one.
    /// </summary>
    public class CollectionItemEventArgs<T> : ItemsEventArgs<T>
    {
        public CollectionItemEventArgs() : base(new List<T>())
        {
        }

        public IList<T> Collection => (IList<T>)Items;
    }
}
