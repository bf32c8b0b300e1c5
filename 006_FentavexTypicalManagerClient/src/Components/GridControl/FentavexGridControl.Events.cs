using System;
using DevExpress.XtraGrid.Views.Base;

namespace Fentavex.TypicalManager.Client.Components.GridControl
{
    public partial class FentavexGridControl
    {
        /// <summary>
        /// Raised when a list is bound; a handler may replace the list through the arguments' Collection.
        /// </summary>
        public event EventHandler<DataSetEventArgs> OnDataSourceSet;
    }
}
