using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The data a view is about to show; a handler may put another collection in its place.
    /// </summary>
    public class DataSourceChangingEventArgs<T> : OnCollectionChangingEventArgs<T>
    {
        public DataSourceChangingEventArgs(IList<T> collection) : base(collection)
        {
        }
    }
}
