using System;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a software location detail controller
    /// </summary>
    public interface ISoftwareLocationDetailsController
    {
        /// <summary>
        /// Raised when the location tree should be reloaded
        /// </summary>
        event EventHandler ReloadLocationTreeEventHandler;

        /// <summary>
        /// Raised if the typicals are already partitioned and the similar typicals are dragged back into the project typical tree
        /// </summary>
        event TypicalsDividedEventHandler TypicalsDivided;

        /// <summary>
        /// Creates the detail view, where the project typicals and the templates are displayed and
        /// the similar typicals can be generated
        /// </summary>
        /// <param name="formTag">the form tag</param>
        /// <returns>The detail view collection</returns>
        IBaseUC[] CreateDetailViews( int formTag);

        /// <summary>
        /// Load project typicals by manufacturer
        /// </summary>
        /// <param name="manufacturer">the Manufacturer</param>
        void ReloadProjectTypicals( string manufacturer );

        /// <summary>
        /// Show project typicals by manufacturer
        /// </summary>
        /// <param name="manufacturer">the Manufacturer</param>
        void SetProjectTypicalsDataSource( string manufacturer );

        /// <summary>
        /// Set the details of a template software
        /// </summary>
        /// <param name="template">the template</param>
        void SetTemplateDetails( ITemplateSoftware template );

        /// <summary>
        /// Set the template data source
        /// </summary>
        void SetTemplateDataSource( string manufacturer );

        /// <summary>
        /// Called when the focused tree node changes; nodeItem is the IType item of that node.
        /// </summary>
        void TreeListNodeChanged(object sender, IType nodeItem );
        /// <summary>
        /// Takes a sender and event arguments so it can serve as a handler for cell value changes
        /// in the tree. The tab controllers raise AfterTreeSetCellValue for such changes.
        /// </summary>
        void AfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e);
    }
}
