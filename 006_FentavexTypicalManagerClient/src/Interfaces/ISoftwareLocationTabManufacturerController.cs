using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a software location tab manufacturer controller
    /// </summary>
    public interface ISoftwareLocationTabManufacturerController
    {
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
        /// Raised after sources have been linked
        /// </summary>
        event EventHandler AfterLinkSources;

        /// <summary>
        /// Raised when the focused node is changed
        /// </summary>
        event FocusedNodeChanged TreeListFocusedNodeChanged;

        /// <summary>
        /// Raised when data in the grid is entered and the cell is left
        /// </summary>
        event AfterTreeSetCellValueEventHandler AfterTreeSetCellValue;

        /// <summary>
        /// Add typicals to the dragged typicals collection
        /// </summary>
        /// <param name="collection">the collection of typicals</param>
        void AddTypicalToTheAddedTypicalCollection(IList<ISelectionTypicalSoftware> collection);

        /// <summary>
        /// Gets the focused row
        /// </summary>
        /// <returns>The focused row</returns>
        IFentavexBase GetFocusedRow();

        /// <summary>
        /// Gets the node collection of the selected node
        /// </summary>
        /// <returns>the node collection</returns>
        List<IFentavexBase> GetSelectedLocations();

        /// <summary>
        /// Get the tab page of specified project
        /// </summary>
        /// <param name="project">the project</param>
        /// <returns>the tab page</returns>
        TabViewUC.TabPage GetTabPage(IProject project );

        /// <summary>
        /// Get the manufacturer the controller belongs to
        /// </summary>
        string Manufacturer { get; }

        /// <summary>
        /// Mirrors ISoftwareLocationTabController.ReloadLocationTree. Both contracts declare the
        /// same unlink, link, generate, focus and cell value events, so a change to one of these
        /// members must be made in both to keep them in step. AddTypicalToTheAddedTypicalCollection
        /// differs: here it takes an IList, in the tab controller an IEnumerable.
        /// </summary>
        void ReloadLocationTree();
    }
}
