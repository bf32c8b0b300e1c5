using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	/// <summary>
	/// Defines the event handler for when a tree cell value is requested.
	/// </summary>
	/// <param name="sender">The event sender/</param>
	/// <param name="e">The event arguments.</param>
	public delegate void CustomTreeGetCellValueEventHandler(
		object sender, CustomTreeGetCellValueEventArgs e);

	/// <summary>
	/// Treelist item was copied to clipboard
	/// </summary>
	/// <param name="source">Instance of copied xpo object</param>
	public delegate void CopyBaseType(IFentavexBase source);

	/// <summary>
	/// Fentavex Object was copied to clipboard
	/// </summary>
	/// <param name="source">Instance of copied xpo object</param>
	public delegate void CopyManual(IFentavexBase source);

	/// <summary>
	/// Fentavex Object was pasted from clipboard
	/// </summary>
	/// <param name="source">Instance of previously copied xpo object</param>
	/// <param name="destination">Instance of current xpo object</param>
	public delegate void Copy(IFentavexBase source, IFentavexBase destination);

	/// <summary>
	/// Returns the list of linked objects produced when the dragged sources are linked to the
	/// target at the given drop position. Callers read the link result from this return value
	/// rather than from the sources list passed in.
	/// </summary>
	public delegate IList<ILinked> LinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition);

	/// <summary>
	/// Defines the event handler for linking sources.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void LinkSourcesEventHandler(object sender, LinkSourceEventArgs e);

	/// <summary>
	/// Defines the event handler for linking a product item.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void LinkProductItemEventHandler(object sender, LinkProductItemEventArgs e);

	/// <summary>
	/// Defines the event handler for setting a link.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void SetLinkEventHandler(
		object sender, SetLinkEventArgs e);

	/// <summary>
	/// Unlinks the given objects.
	/// </summary>
	/// <param name="fentavexObjects"></param>
	public delegate void UnLink(List<IFentavexBase> fentavexObjects);

	/// <summary>
	/// Unlinks the given tree objects.
	/// </summary>
	/// <param name="treeObjects"></param>
	public delegate void UnLinkTreeObjectEventHandler(List<IType> treeObjects);

	/// <summary>
	/// Occurs when a new document needs to be created.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void NewEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Occurs when a user control has been loaded.
	/// </summary>
	/// <param name="sender">The loaded user control</param>
	public delegate void OnLoadUserControl(IBaseUC sender);

	/// <summary>
	/// Defines the object changed in the given gridView.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="fentavexObject"></param>
	public delegate void OnChanged(GridView sender, IFentavexBase fentavexObject);

	/// <summary>
	/// Defines the typical changed in the given gridView.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="fentavexObjects"></param>
	public delegate void Select(GridView sender, List<IFentavexBase> fentavexObjects);
	
	/// <summary>
	/// Defines the typical changed in the given gridView.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="fentavexObjects"></param>
	public delegate void Select<TEntity>(GridView sender, List<TEntity> fentavexObjects);

	/// <summary>
	///     Defines the event handler for custom drawing of a tree node cell.
	/// </summary>
	/// <param name="sender">The event sender/</param>
	/// <param name="e">The event arguments.</param>
	public delegate void CustomDrawNodeCell(
		object sender, CustomDrawNodeCellEventArgs e);

	/// <summary>
	///     Defines the event handler for providing a custom editor for a tree node cell.
	/// </summary>
	/// <param name="sender">The event sender/</param>
	/// <param name="e">The event arguments.</param>
	public delegate void CustomNodeCellEdit(
		object sender, GetCustomNodeCellEditEventArgs e);

	/// <summary>
	///     Defines the event handler for diagram item events.
	/// </summary>
	/// <param name="sender">The event sender/</param>
	/// <param name="e">The event arguments.</param>
	public delegate void DiagramItemsEventHandler(
		object sender, DiagramItemsEventArgs e);

	/// <summary>
	///     Defines the event handler for a double click on a record.
	/// </summary>
	/// <param name="sender">The event sender/</param>
	/// <param name="e">The event arguments.</param>
	public delegate void DoubleClickRecordEventHandler(
		object sender, DoubleClickRecordEventArgs e);

	/// <summary>
	/// Defines the event handler raised when validation is requested. The handler reads and reports
	/// its outcome through the DoValidateEventArgs instance.
	/// </summary>
	public delegate void DoValidateEventHandler(object sender, DoValidateEventArgs e);


	/// <summary>
	///     Defines the event handler for creating a new object.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void NewObjectEventHandler(
		object sender, NewObjectEventArgs e);
	
	/// <summary>
	///     Defines the event handler for creating a new sequence object.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void NewSequenceObjectEventHandler(
		object sender, NewSequenceObjectEventArgs e);

	/// <summary>
	///     Defines the event handler for node editor is active.
	/// </summary>
	/// <param name="sender">The event sender/</param>
	/// <param name="e">The event arguments.</param>
	public delegate void NodeEditorActive(
		object sender, BeforeShowingTreeEditorEventArgs e);

	/// <summary>
	///     Defines the event handler for cancelling tree list node changes.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void OnCancelTreeListNodeChangesEventHandler(
		object sender, KeyEventArgs e);

	/// <summary>
	///     Defines the event handler for providing unbound column data.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void OnCustomUnboundColumnData(
		object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e);

	/// <summary>
	///     Handle user events after node changes
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void OnValidTreeListNodeEventHandler(
		object sender, OnValidTreeListNodeEventArgs e);

	/// <summary>
	///     Defines the delegate for reloading data.
	/// </summary>
	public delegate void OnReloadData();

	/// <summary>
	///     Saves the given layout settings
	/// </summary>
	/// <param name="layoutSettings">Layout settings that should be saved</param>
	public delegate void OnSaveLayout(List<GuiSupport.LayoutSetting> layoutSettings);

	/// <summary>
	///     Occurs when a row has been added.
	/// </summary>
	/// <param name="fentavexObject"></param>
	public delegate void RowAdded(IFentavexBase fentavexObject);

	/// <summary>
	///     Occurs when a row has been copied.
	/// </summary>
	/// <param name="fentavexObject"></param>
	public delegate void RowCopied(IFentavexBase fentavexObject);


	/// <summary>
	///     Set a focus status of an given datagrid.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="status"></param>
	public delegate void SelectionStatusChanged(object sender, bool status);

	/// <summary>
	///     Delegate to note valid events on tree view changes.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="nodeItem"></param>
	public delegate void FocusedNodeChanged(object sender, IType nodeItem);

	/// <summary>
	/// Defines the selected typical items changed
	/// </summary>
	/// <typeparam name="T">Generic definition of  interface to use</typeparam>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">ItemEventArgs of typeparameter T</param>
	public delegate void ItemEventHandler<T>(object sender, ItemEventArgs<T> e);

	/// <summary>
	/// Defines an event handler for a collection of items
	/// </summary>
	/// <typeparam name="T">Generic definition of  interface to use</typeparam>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">ItemsEventArgs of typeparameter T</param>
	public delegate void ItemsEventHandler<T>(object sender, ItemsEventArgs<T> e);

	/// <summary>
	/// Defines the selected typical items changed
	/// </summary>
	/// <typeparam name="T">Generic definition of  interface to use</typeparam>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">ItemsEventArgs of typeparameter T</param>
	public delegate void SelectedItemsChangedEventHandler<T>(object sender, ItemsEventArgs<T> e);

	/// <summary>
	/// Defines an event handler for graying out grid view items
	/// </summary>
	/// <typeparam name="T">Generic definition of  interface to use</typeparam>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">the event arguments</param>
	public delegate void GrayOutGridViewItemEventHandler<T>(object sender, GrayOutGridViewItemEventArgs<T> e);

	/// <summary>
	/// Defines an event handler for graying out tree list items
	/// </summary>
	/// <typeparam name="T">Generic definition of  interface to use</typeparam>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">the event arguments</param>
	public delegate void GrayOutTreeListItemEventHandler<T>(object sender, GrayOutTreeListItemEventArgs<T> e);
	
	/// <summary>
	///     Defines the delegate for validating a row.
	/// </summary>
	public delegate void ValidateRowEventHandler(
		object sender, ValidateRowEventArgs e);

	/// <summary>
	///     Defines the delegate for validating the focused item.
	/// </summary>
	public delegate void ValidateFocusedItemEventHandler(
		object sender, ValidateFocusedItemEventArgs e);

	/// <summary>
	///     Defines the event for the custom unbound column control.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void CustomUnboundColumnValidate(
		object sender, ValidateRowEventArgs e);

	/// <summary>
	///     Defines the event handler for providing an unbound image.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void UnboundImageEventHandler(
		object sender, UnboundImageEventArgs e);

	/// <summary>
	///     Defines the callback to enable the lookup edit ellipsis
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void EnableLookUpEllipsisEventHandler(
		object sender, EnableLookUpEllipsisEventArgs e);

	/// <summary>
	///     Defines a delegate for customer token edit background color
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">the event arguments</param>
	public delegate void TokenEditorCustomBackGroundEventHandler(
		object sender, TokenEditorCustomBackGroundEventArgs e);

	/// <summary>
	///     Defines the method that will resolve the cell value type
	///     of a Xpo cell. This is requried because for Lookup types, the value
	///     can be either string or a guid as it is used how to save the value in the
	///     Xpo object (none of our business)
	/// </summary>
	/// <param name="fentavexBase"></param>
	/// <param name="e"></param>
	public delegate GridField GetXpoCellValueType(
		IFentavexBase fentavexBase, CustomRowCellEditEventArgs e);

	/// <summary>
	///     Defines the method that will resolve the cell value type
	///     of a Dto cell. This is requried because for Lookup types, the value
	///     can be either string or a guid as it is used how to save the value in the
	///     Dto object (none of our business)
	/// </summary>
	/// <param name="dto"></param>
	/// <param name="e"></param>
	public delegate GridField GetDtoCellValueType(IDtoDataSource dto, CustomRowCellEditEventArgs e);

	/// <summary>
	///     Defines a delegate for the Editor Changing Event of a
	///     Grid Lookup looking at an Xpo object
	/// </summary>
	/// <param name="fentavexBase">the object to handle</param>
	/// <param name="editValue">the new edit value</param>
	/// <param name="e">the Editing Event</param>
	/// <param name="gv">the gidView that hosts the lookup</param>
	/// <returns>True means ok to continue false vetoes the edition</returns>
	public delegate bool LookupValueXpoChanging(
		IFentavexBase fentavexBase, object editValue, EventArgs e, GridView gv);

	/// <summary>
	///     Defines a delegate for the Editor Changing Event of a
	///     Grid Lookup looking at a Dto
	/// </summary>
	/// <param name="dto">the dto to handle</param>
	/// <param name="e">the Editing Event</param>
	/// <param name="gv">the gidView that hosts the lookup</param>
	public delegate bool LookupValueDtoChanging(
		IDtoDataSource dto, ChangingEventArgs e, GridView gv);

	/// <summary>
	///     Defines a delegate for text value changed
	/// </summary>
	/// <param name="dto">the dto to handle</param>
	/// <param name="editValue">the new change value</param>
	/// <param name="gridView">the gidView that hosts the item</param>
	public delegate bool TextValueDtoChanged(
		IDtoDataSource dto, object editValue, GridView gridView);

	/// <summary>
	///     Defines the event handler for deleting objects.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void DoDeleteEventHandler(
		object sender, DoDeleteEventArgs e);


	/// <summary>
	/// Defines the selected page of XtraPageControl changed
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">TabPageChangedEventArgs which indicates the previous selected page and the current selected page</param>
	public delegate void SelectedPageChangedEventHandler(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e);


	/// <summary>
	/// Defines the selectedPage changed
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">SingleTabPageChangedEventArgs of the changed page</param>
	public delegate void SingleTabPageChangedEventHandler(object sender, SingleTabPageChangedEventArgs e);


	/// <summary>
	/// Defines the columns to sort by event
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">SortingEventArgs which indicates a collection of GridColumns that should be sorted</param>
	public delegate void SortingEventHandler(object sender, SortingEventArgs e);

	/// <summary>
	///     Defines a delegate for a changed default off value
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">the event arguments</param>
	public delegate void DefaultOffChangedEventHandler(object sender, DefaultOffChangedEventArgs e);

	/// <summary>
	///     Defines a delegate to find all references
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">the event arguments</param>
	public delegate void FindAllReferencesEventHandler(object sender, FindAllReferencesEventArgs e);

	/// <summary>
	///     Defines a delegate to typicals divided event
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">TypicalsDividedEventArgs</param>
	public delegate void TypicalsDividedEventHandler(object sender, TypicalsDividedEventArgs e);

	/// <summary>
	/// Defines the event handler for showing attribute relations. The arguments carry the base
	/// objects whose relations are to be shown.
	/// </summary>
	public delegate void ShowAttributeRelationsEventHandler(object sender, ItemsEventArgs<IFentavexBase> e);

	/// <summary>
	///     Defines a delegate for a selected article
	/// </summary>
	/// <param name="sender">object that raised the event</param>
	/// <param name="e">the event arguments</param>
	public delegate void SelectArticleEventHandler(object sender, SelectArticleEventArgs e);
}

namespace Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity
{
	/// <summary>
	/// Defines the shared contract for the product configuration diagram view models. It holds view
	/// elements as items and the connections drawn between them.
	/// </summary>
	public interface IProductConfigurationBaseViewModel
	{
		/// <summary>
		/// Every view element added through AddItem, exposed read-only so that only AddItem can
		/// grow the set.
		/// </summary>
		IEnumerable<IProductConfigurationViewElement> Items { get; }
		/// <summary>
		/// Every connection added through AddConnection. Each connection pairs a start element with
		/// an end element.
		/// </summary>
		IEnumerable<IProductConfigurationLink> Connections { get; }

		/// <summary>
		/// Adds a single view element to Items.
		/// </summary>
		void AddItem(IProductConfigurationViewElement configurationViewElement);
		/// <summary>
		/// Records a connection that runs from the start element to the end element. Direction
		/// matters, because IProductConfigurationLink exposes From and To separately.
		/// </summary>
		void AddConnection(IProductConfigurationViewElement startConfigurationViewElement, IProductConfigurationViewElement endConfigurationViewElement);
		/// <summary>
		/// Removes all items and connections, so the view model can be rebuilt from a fresh
		/// configuration.
		/// </summary>
		void Clear();
	}

	/// <summary>
	/// View model for a configuration shown in a project. It needs the product as well as the
	/// configuration in order to build its elements.
	/// </summary>
	public interface IProductConfigurationProjectViewModel : IProductConfigurationBaseViewModel
	{
		/// <summary>
		/// Rebuilds the view elements from the configuration within the context of the given
		/// product.
		/// </summary>
		void UpdateViewModel(IProductConfiguration productConfiguration, IProduct product);
	}

	/// <summary>
	/// View model for a configuration shown in a library, where there is no product context.
	/// </summary>
	public interface IProductConfigurationLibraryViewModel : IProductConfigurationBaseViewModel
	{
		/// <summary>
		/// Rebuilds the view elements from the configuration alone.
		/// </summary>
		void UpdateViewModel(IProductConfiguration productConfiguration);
	}

	/// <summary>
	/// A single node of the configuration diagram. Nodes form a tree through Parent and Children.
	/// </summary>
	public interface IProductConfigurationViewElement
	{
		/// <summary>
		/// Attribute name shown for the element, kept apart from Name.
		/// </summary>
		string AttributeName { get; }
		string Name { get; }
		/// <summary>
		/// Identifier of the element.
		/// </summary>
		Guid Id { get; }
		/// <summary>
		/// Has a setter so the parent can be assigned when a child is attached with AddChild.
		/// </summary>
		IProductConfigurationViewElement Parent { get; set; }
		/// <summary>
		/// Child elements added through AddChild.
		/// </summary>
		IEnumerable<IProductConfigurationViewElement> Children { get; }

		/// <summary>
		/// Selection state of this element itself, which the user can change.
		/// </summary>
		bool Selected { get; set; }
		/// <summary>
		/// Read-only selection state, as opposed to the settable Selected flag.
		/// </summary>
		bool IndirectSelect { get; }
		/// <summary>
		/// When true, the element is shown but is not meant to be changed.
		/// </summary>
		bool ReadOnly { get; }

		/// <summary>
		/// Attaches a child element below this one.
		/// </summary>
		void AddChild(IProductConfigurationViewElement child);

		/// <summary>
		/// The configuration element that this view element represents.
		/// </summary>
		IProductConfigurationElement ProductConfigurationElement { get; }
	}

	/// <summary>
	/// A directed connection between two view elements.
	/// </summary>
	public interface IProductConfigurationLink
	{
		/// <summary>
		/// Start element of the connection.
		/// </summary>
		IProductConfigurationViewElement From { get; }
		/// <summary>
		/// End element of the connection.
		/// </summary>
		IProductConfigurationViewElement To { get; }
	}
}
