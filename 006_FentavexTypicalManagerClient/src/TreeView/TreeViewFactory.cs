/*
 * Static factory that turns a TreeViewTypes value into a new tree view collection for the given
 * root object. It also has helpers that pass settings to a collection only when it is the matching
 * concrete class. For software location views, the location level provider is fetched from
 * ServiceLocator each time a collection is built. For the project interface selection type, the
 * class depends on the kind of root object. Unmapped types, and roots of neither kind, end in
 * NotSupportedException.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Ninject;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.TreeView
{
	internal static class TreeViewFactory
	{
		/// <summary>
		/// Passes a null manufacturer; only the software location cases below use it.
		/// </summary>
		internal static ITreeViewCollection GetTreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject)
		{
			return GetTreeViewCollection(treeViewType, rootObject, null);
		}
		
		internal static ITreeViewCollection GetTreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject, string manufacturer)
		{
			switch (treeViewType)
			{
				case TreeViewTypes.Product:
					return new TreeViewProduct(treeViewType, rootObject);
				case TreeViewTypes.ProductDetailsLibrary:
					return new TreeViewProductDetailsLibrary(treeViewType, rootObject);
				case TreeViewTypes.ProductDetailsProject:
					return new TreeViewProductDetailsProject(treeViewType, rootObject);
				// Both enum values build the same class; the requested type is passed through
				// unchanged.
				case TreeViewTypes.SoftwareLocation:
				case TreeViewTypes.SoftwareLocationConfigurations:
					// The provider is resolved from the service locator on every call, not cached
					// here.
					return new TreeViewSoftwareLocation(treeViewType, rootObject, manufacturer, ServiceLocator.Get<ILocationLevelProvider>());
				case TreeViewTypes.IoPanel:
					return new TreeViewIoPanel(treeViewType, rootObject);
				case TreeViewTypes.IoPosition:
					return new TreeViewIoPosition(treeViewType, rootObject);
				case TreeViewTypes.ElectricalLocation:
					return new TreeViewElectricalLocation(treeViewType, rootObject);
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
					// IProjectProduct is tested first, so a root that implements both interfaces
					// gets the project product view. A root that implements neither breaks out to
					// the exception below.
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
			// Reached for any enum value that has no case, and for the unmatched root object
			// above.
			throw new NotSupportedException($"{nameof(TreeViewFactory)}.{nameof(GetTreeViewCollection)} not supported type '{treeViewType}' provided.");
		}

		/// <summary>
		/// The as-cast makes this a no-op for any other collection type, and also for a null
		/// collection.
		/// </summary>
		internal static void SetViewAllModeInProductTreeViewCollection(ITreeViewCollection collection, bool viewAllMode)
		{
			var treeViewProductDetailsProject = collection as TreeViewProductDetailsProject;
			treeViewProductDetailsProject?.SetViewAllMode(viewAllMode);
		}

		/// <summary>
		/// Works only on TreeViewAttributeRelation collections; any other collection, or null, is
		/// left untouched.
		/// </summary>
		internal static void SetFilterItemsInAttributeRelationTreeViewCollection(ITreeViewCollection collection, System.Collections.IList filterCollection)
		{
			var treeViewAttributeRelationDetailsProject = collection as TreeViewAttributeRelation;
			treeViewAttributeRelationDetailsProject?.SetFilterItemsInAttributeRelationTreeViewCollection(filterCollection);
		}

		/// <summary>
		/// Same type filter as above: clears the filter only on attribute relation collections.
		/// </summary>
		internal static void ClearFilterItemsInAttributeRelationTreeViewCollection(ITreeViewCollection collection)
		{
			var treeViewAttributeRelationDetailsProject = collection as TreeViewAttributeRelation;
			treeViewAttributeRelationDetailsProject?.ClearFilterItemsInAttributeRelationTreeViewCollection();
		}

		/// <summary>
		/// Applies to any collection derived from TreeViewSelectSourceInterfaceBase, so it covers
		/// both library and project selection views.
		/// </summary>
		internal static void SetActiveProductInterfaceInTreeViewCollection(ITreeViewCollection collection, ISelectionProductInterface selectionProductInterface)
		{
			var treeViewSelectSourceInterfaceBase = collection as TreeViewSelectSourceInterfaceBase;
			treeViewSelectSourceInterfaceBase?.SetActiveProductInterface(selectionProductInterface);
		}
	}
}
