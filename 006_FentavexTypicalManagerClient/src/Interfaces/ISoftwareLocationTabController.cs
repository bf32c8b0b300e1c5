using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a software tab controller
    /// </summary>
    public interface ISoftwareLocationTabController
    {
        /// <summary>
        /// Event is raised, when data in the grid is entered and the cell is left
        /// </summary>
        event AfterTreeSetCellValueEventHandler AfterTreeSetCellValue;

        /// <summary>
        /// Event is raised, when new manufacturer is available
        /// </summary>
        event EventHandler AfterLinkSources;

        /// <summary>
        /// Raised when objects are unlinked
        /// </summary>
        event EventHandler AfterUnlinkTreeObjects;

        /// <summary>
        /// Raised when objects are unlinked
        /// </summary>
        event EventHandler BeforeUnlinkTreeObjects;
        
        /// <summary>
        /// Raised when generate the software should be done
        /// </summary>
        event EventHandler GenerateSoftware;

        /// <summary>
        /// Raised when the project typicals must be refreshed. It carries only plain EventArgs, so
        /// no manufacturer is passed, and handlers can read Manufacturer.
        /// </summary>
        event EventHandler RefreshProjectTypicals;
        /// <summary>
        /// Same as RefreshProjectTypicals, raised for the templates.
        /// </summary>
        event EventHandler RefreshTemplates;

        /// <summary>
        /// Raised when the focused node is changed
        /// </summary>
        event FocusedNodeChanged TreeListFocusedNodeChanged;

        /// <summary>
        /// Carries the template whose details are to be refreshed.
        /// </summary>
        event ItemEventHandler<ITemplateSoftware> RefreshTemplateDetails;

        /// <summary>
        /// Get the manufacturer the project tab controller belongs to
        /// </summary>
        string Manufacturer { get; }

        /// <summary>
        /// Add typicals that have been divided to the project typicals divided typicals collection
        /// </summary>
        /// <param name="dividedTypicals">the typicals</param>
        void AddTypicalToTheAddedTypicalCollection(IEnumerable<ISelectionTypicalSoftware> dividedTypicals);

        /// <summary>
        /// Create tabView control with main page
        /// </summary>
        /// <returns>the main tab view control</returns>
        ITabViewUC CreateMainTabView();

        /// <summary>
        /// Gets the node collection of the selected node
        /// </summary>
        /// <returns>the node collection</returns>
        List<IFentavexBase> GetSelectedLocations();

        /// <summary>
        /// Shows the manufacturer tab of given manufacturer or default manufacturer
        /// </summary>
        /// <param name="manufacturer">the manufacturer</param>
        void ShowManufacturerTab( string manufacturer = null );

        /// <summary>
        /// Reloads the Location Tree
        /// </summary>
        void ReloadLocationTree();
    }
}
