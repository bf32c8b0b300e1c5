using System.Collections.Generic;
using System.Drawing;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Helper for the product configuration map library user control. It groups the diagram rules
    /// the control relies on: whether two view elements may be connected, dropping child objects
    /// from a drag list whose parent is already in it, hit testing and screen-to-client conversion
    /// on a DiagramControl, z-order, and reading the selected view elements from a view model.
    /// CalcHitItem may return null when no item lies under the point.
    /// </summary>
    public interface IProductConfigurationMapLibraryUCHelper
    {
        /// <summary>
        /// Is it possible to connect on from another element
        /// </summary>
        /// <param name="sourceElement">the element that should be the source of a connection</param>
        /// <param name="targetElement">the element that should be the target of a connection</param>
        /// <param name="diagramContainer">the diagram container</param>
        /// <returns>bool</returns>
        bool IsConnectionPossible(
            IProductConfigurationViewElement sourceElement,
            IProductConfigurationViewElement targetElement,
            DiagramContainer diagramContainer
        );

        /// <summary>
        /// Filters the child object from the currently dragged object list.
        /// It checks if the parent of this data object is already in the list.
        /// When so then remove, as a drag & drop of the parent will delete the object the child object list as well
        /// And child objects are always dragged then.
        /// </summary>
        /// <param name="entityData">the object list</param>
        void FilterChildObjects( List<IFentavexBase> entityData );

        /// <summary>
        /// Find the item under the cursor
        /// </summary>
        /// <param name="control">the control</param>
        /// <param name="point">the point</param>
        /// <returns>the diagram item or null</returns>
        IDiagramItem CalcHitItem( DiagramControl control, Point point );

        /// <summary>
        /// Convert screen cooredinates of a mouse location to diagram control's client coordinates
        /// </summary>
        Point PointToClient( DiagramControl control, Point point );

        /// <summary>
        /// Brings the items of the diagram in their own z-order to the front
        /// </summary>
        /// <param name="diagram">the diagram</param>
        /// <param name="items">the diagram items</param>
        void BringItemsToFront( IDiagramControl diagram, IEnumerable<IDiagramItem> items );

        /// <summary>
        /// Get the selection items
        /// </summary>
        IList<IProductConfigurationViewElement> GetSelectedItems(IProductConfigurationBaseViewModel productConfigurationBaseViewModel);
    }
}
