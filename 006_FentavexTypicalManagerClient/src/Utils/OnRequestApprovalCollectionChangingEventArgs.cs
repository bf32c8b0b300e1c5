using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Asks the handler whether a change to the items may go ahead; it goes ahead unless a handler
    /// sets Accepted to false.
    /// </summary>
    public class OnRequestApprovalCollectionChangingEventArgs<T> : OnCollectionChangingEventArgs<T>
    {
        public OnRequestApprovalCollectionChangingEventArgs(IList<T> collection) : base(collection)
        {
        }

        public bool Accepted { get; set; } = true;
    }
}
