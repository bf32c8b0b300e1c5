/*
 * Instance version of the tree view factory, exposed through ITreeViewService. It maps the same
 * TreeViewTypes values to the same collection classes as the static factory. The location level
 * provider comes in as a Lazy, so it is created only when a software location view is first
 * requested and then reused. The interface methods are implemented explicitly, so callers reach
 * them only through ITreeViewService.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public partial class TreeViewFactoryV2 : ITreeViewService
	{
        /// <summary>
        /// The lazy wrapper is stored without reading Value, so building this service does not
        /// create the provider.
        /// </summary>
        public TreeViewFactoryV2(Lazy<ILocationLevelProvider> softwareLocationService)
        {
            SoftwareLocationService = Guard.ArgumentNotNull(softwareLocationService, nameof(ILocationLevelProvider));
        }		

		/// <summary>
		/// The overload without a manufacturer passes null, which only the software location views
		/// use.
		/// </summary>
		ITreeViewCollection ITreeViewService.GetTreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject)
		{
			return GetTreeViewCollection(treeViewType, rootObject, null);
		}

		ITreeViewCollection ITreeViewService.GetTreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject, string manufacturer)
		{
			return GetTreeViewCollection(treeViewType, rootObject, manufacturer);
		}

		/// <summary>
		/// Same mapping as the static factory, with the cases in a slightly different order; the
		/// order of cases does not change the outcome.
		/// </summary>
		private ITreeViewCollection GetTreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject, string manufacturer)
		{
			switch (treeViewType)
			{
				case TreeViewTypes.Product:
					return new TreeViewProduct(treeViewType, rootObject);
				case TreeViewTypes.ProductDetailsLibrary:
					return new TreeViewProductDetailsLibrary(treeViewType, rootObject);
				case TreeViewTypes.ProductDetailsProject:
					return new TreeViewProductDetailsProject(treeViewType, rootObject);
				case TreeViewTypes.IoPanel:
					return new TreeViewIoPanel(treeViewType, rootObject);
				case TreeViewTypes.IoPosition:
					return new TreeViewIoPosition(treeViewType, rootObject);
				case TreeViewTypes.ElectricalLocation:
					return new TreeViewElectricalLocation(treeViewType, rootObject);
				case TreeViewTypes.SoftwareLocation:
				case TreeViewTypes.SoftwareLocationConfigurations:
					// The first access to Value creates the provider; later calls reuse that same
					// instance.
					return new TreeViewSoftwareLocation(treeViewType, rootObject, manufacturer, SoftwareLocationService.Value);
				case TreeViewTypes.ElectricalPanel:
					return new TreeViewElectricalPanel(treeViewType, rootObject);
				case TreeViewTypes.DocumentDesignNavigation:
					return new TreeViewDocumentDesignNavigation(treeViewType, rootObject);
				case TreeViewTypes.DocumentLocationFormat:
					return new TreeViewDocumentLocationFormat(treeViewType, rootObject);
				case TreeViewTypes.AttributeRelation:
					return new TreeViewAttributeRelation(treeViewType, rootObject);
				case TreeViewTypes.SelectSourceInterfaceProductInterfaceLibrary:
					return new TreeViewSelectSourceInterfaceProductInterfaceLibrary(treeViewType, rootObject);
				case TreeViewTypes.SelectSourceInterfaceProductInterfaceProject:
					// An IProjectProduct root is checked before an IHardwareProduct root; any
					// other root falls through to the exception.
					if (rootObject is IProjectProduct) return new TreeViewSelectSourceInterfaceProjectProduct(treeViewType, rootObject);
					if (rootObject is IHardwareProduct) return new TreeViewSelectSourceInterfaceProductHardwareProduct(treeViewType, rootObject);
					break;
				case TreeViewTypes.SystemSettings:
					return new TreeViewSystemSettings(treeViewType, rootObject);
				case TreeViewTypes.TagCodeFormat:
					return new TreeViewTagCodeFormat(treeViewType, rootObject);
				case TreeViewTypes.ElectricalLocationCogineer:
					return new TreeViewElectricalLocationCogineer(treeViewType, rootObject);
				case TreeViewTypes.ElectricalLocationSeeElectrical:
					return new TreeViewElectricalLocationSeeElectrical(treeViewType, rootObject);
				case TreeViewTypes.ElectricalLocationEecOne:
					return new TreeViewElectricalLocationEecOne(treeViewType, rootObject);
                case TreeViewTypes.ElectricalLocationAutoCAD:
                    return new TreeViewElectricalLocationAutoCAD(treeViewType, rootObject);
            }
			// Unmapped types and unmatched roots end here.
			throw new NotSupportedException($"{nameof(TreeViewFactory)}. GetTreeViewCollection not supported type '{treeViewType}' provided.");
		}
	}
}
