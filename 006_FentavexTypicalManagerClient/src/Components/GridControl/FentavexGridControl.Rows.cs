using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Utils;

namespace Fentavex.TypicalManager.Client.Components.GridControl
{
    public partial class FentavexGridControl
    {
        /// <summary>
        /// The selected records of the focused view.
        /// </summary>
        public List<T> GetSelectedRows<T>() where T : class => GridHelper.GetSelectedRows<T>(this);

        /// <summary>
        /// The focused record of the focused view, or null.
        /// </summary>
        public T GetFocusedRow<T>() where T : class => GridHelper.GetFocusedRow<T>(this);
    }
}
