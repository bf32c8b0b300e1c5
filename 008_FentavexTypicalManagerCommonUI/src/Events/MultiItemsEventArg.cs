using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Event data that carries several items.
    /// </summary>
    public class MultiItemsEventArg<T> : EventArgs
    {
        public MultiItemsEventArg(IList<T> items)
        {
            Collection = items;
        }

        public IList<T> Collection { get; }
    }
}
