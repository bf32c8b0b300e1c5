using System.Collections.Generic;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// The contract for a project typical tree list user control
    ///</summary>
    public  interface IProjectTypicalsUC : IContextMenuUC, IGridViewUC, ICopyPasteUC
    {
        /// <summary>
        /// Raised when divide project typicals
        /// </summary>
        event ProjectTypicalsUC.DivideTypicals OnDivideProjectTypicals;
        
        /// <summary>
        /// Get the typical grid view user control
        /// </summary>
        IBaseGridUC TypicalGridUC {get;}

        /// <summary>
        /// Configures the projects typicals tree list in an default manner
        /// </summary>
        /// <param name="data">The data to be set to the tree list</param>
        /// <param name="displayFields">The configuration for the tree list view</param>
        void Configure( object data, List<GridField> displayFields );

        /// <summary>
        /// Reload data
        /// </summary>
        /// <param name="data">the data</param>
        void Reload(object data);
    }
}
