using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a product interface properties helper
    /// </summary>
    internal interface IProductInterfacePropertiesControllerHelper
    {
        /// <summary>
        /// Handle the before showing the grid editor of a tree list
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the arguments</param>
        void DoBeforeShowingGridEditor( object sender, BeforeShowingGridEditorEventArgs e );

        /// <summary>
        /// Sets the cell custom source data
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        void DoSetCustomSourceData( object sender, CustomColumnDataEventArgs e );

        /// <summary>
        /// Gets the cell value type
        /// </summary>
        /// <param name="fentavexBase">the object</param>
        /// <param name="e">the arguments</param>
        /// <returns>the type</returns>
        GridField DoGetCellValueType( IFentavexBase fentavexBase, CustomRowCellEditEventArgs e );
    }
}
