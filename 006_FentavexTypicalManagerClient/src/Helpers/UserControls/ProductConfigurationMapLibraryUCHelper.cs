/*
 * Supports the product configuration map diagram. It decides whether two view elements may be
 * connected and drops library entities already covered by a listed parent module. It also wraps
 * DevExpress diagram calls for coordinate conversion, hit testing and z-order, and lists the view
 * model's selected items.
 */
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.Helpers.UserControls
{
    /// <summary>
    /// ProductConfigurationMapLibraryUC
    /// </summary>
    public sealed class ProductConfigurationMapLibraryUCHelper : IProductConfigurationMapLibraryUCHelper
    {
        /// <summary>
        /// Returns false when the target is missing, when source and container are both missing, or
        /// when target and source are the same element. Because &amp;&amp; binds tighter than ||,
        /// the middle test needs both to be null. Any non-null container allows the connection;
        /// otherwise the source's value attribute must exist and must not be a lookup attribute.
        /// </summary>
        bool IProductConfigurationMapLibraryUCHelper.IsConnectionPossible(IProductConfigurationViewElement sourceElement, IProductConfigurationViewElement targetElement, DiagramContainer diagramContainer)
        {
            if (targetElement is null || sourceElement is null && diagramContainer is null || targetElement == sourceElement)
            {
                return false;
            }

            if (diagramContainer is not null)
            {
                return true;
            }

            var valueAttribute = sourceElement.ProductConfigurationElement?.ValueAttribute;

            return valueAttribute is not null && valueAttribute is not Interface.BusinessLayer.ProductConfiguration.IProductConfigurationAttributeLookUp;
        }

        void IProductConfigurationMapLibraryUCHelper.FilterChildObjects(List<Interface.BusinessLayer.Basic.IFentavexBase> entityData)
        {
            entityData.ArgumentNotNull(nameof(entityData));

            // Removes selection typicals whose parent module also appears in the list, matched by
            // global id. Entities with no module parent are kept. The module id list is rebuilt
            // for each entity checked.
            entityData.RemoveAll(entity =>
                entity is ISelectionTypicalBase sTypical && sTypical.GetParentModule() is IModuleBase parentModule
                    ? entityData.Where(e => e is IModuleBase).Select(m => ((Interface.BusinessLayer.Basic.IEntityBase)m).GetGlobalId()).Contains(parentModule.GlobalId)
                    : false);
        }

        Point IProductConfigurationMapLibraryUCHelper.PointToClient(DevExpress.XtraDiagram.DiagramControl control, Point point)
            => control.PointToClient(point);

        IDiagramItem IProductConfigurationMapLibraryUCHelper.CalcHitItem(DevExpress.XtraDiagram.DiagramControl control, Point point)
            => control.CalcHitItem(point);

        void IProductConfigurationMapLibraryUCHelper.BringItemsToFront(DevExpress.Diagram.Core.IDiagramControl diagram, IEnumerable<IDiagramItem> items)
            => DevExpress.Diagram.Core.Native.ArrangeActions.BringItemsToFront(diagram, items);

        /// <summary>
        /// Returns a new list, so later selection changes do not alter the result.
        /// </summary>
        IList<IProductConfigurationViewElement> IProductConfigurationMapLibraryUCHelper.GetSelectedItems(IProductConfigurationBaseViewModel productConfigurationBaseViewModel)
            => productConfigurationBaseViewModel.Items.Where(x => x.Selected).ToList();
    }
}
