/*
 * Builds and drives the attribute filter maintenance screen: a tree grid of engineering attribute
 * filters on the left, with each filter's attribute links as a detail level, and a library tab
 * listing all attributes on the right. Attributes dropped onto a filter or link are checked and
 * linked through the business Linker and then saved. An unbound "applicable for" column maps
 * module types to and from each filter, and popup menu buttons switch project or library
 * enablement for the selected filters. BuildForm must run before the menu handlers fire, because
 * they read the tree control it creates; ReloadData simply runs BuildForm again.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers
{
	using DevExpress.Data;
	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
	using Fentavex.TypicalManager.Client.Controllers.MenuControl;
	using Fentavex.TypicalManager.Client.Interfaces;
	using Fentavex.TypicalManager.Client.UserControls;
	using Fentavex.TypicalManager.Client.UserControls.Base;
	using Fentavex.TypicalManager.Client.Utils;
	using Fentavex.TypicalManager.Common.UI;
	using Fentavex.TypicalManager.Common.UI.Events;
	using static Fentavex.TypicalManager.Common.UI.GuiSupport;
	using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Responsible for the user controls and datasets for the Attribute Filter.
	/// </summary>
	internal class AttributeFilterController : BaseController, IFormPresenter
	{
		#region << Private Consts >>

		/// <summary>
		/// Field name of the unbound column, used both where the column is defined and where its
		/// data is handled, so the two must stay equal.
		/// </summary>
		private const string UnboundModuleType = "Unbound_ModuleType";

		#endregion

		#region << Enumerations >>

		// The objecttype type to check for instance types
		private enum TargetType
		{
			/// <summary>
			/// Returned for any target that is neither a filter nor a link; drop acceptance then
			/// returns false and linking sets no items.
			/// </summary>
			Unknown,
			AttributeFilterLink,
			AttributeFilter
		}

		#endregion

		#region << Private fields >>

		/// <summary>
		/// Created by BuildForm and replaced on every rebuild; the enable and disable handlers act
		/// on whichever instance is current.
		/// </summary>
		private BaseTreeViewUC fAttributeFilterUC;
		private readonly IAttributeDisplayFieldsBuilder fAttributeDisplayFieldsBuilder;

		#endregion

		#region << Constructors >>

		/// <summary>
		/// Initializes an instance of the <see cref="AttributeFilterController"/> class.
		/// </summary>
		public AttributeFilterController()
			: base(GuiView.WorkingArea)
		{
			// Resolved once per controller from the service locator and reused for every rebuild
			// of the library tab.
			fAttributeDisplayFieldsBuilder = ServiceLocator.Get<IAttributeDisplayFieldsBuilder>();
		}

		#endregion

		#region << Private Methods >>

		/// <summary>
		/// Build all parts of this form and wire up events.
		/// </summary>
		public void BuildForm()
		{
			// A fresh tree control on each build, so the handlers below are attached to the new
			// instance.
			fAttributeFilterUC = new BaseTreeViewUC(GuiView.Select, DragDropMode.Create);
			SetTags(fAttributeFilterUC, Position.Left);
			SetDelegates(fAttributeFilterUC);

			// Routes the grid's unbound-data requests here so the ApplicableFor column reads and
			// writes each filter's SelectedModuleTypes.
			fAttributeFilterUC.GridController.DoCustomUnboundColumnData += DoManageCustomUnboundColumnData;

			// The only detail level: the filter's attribute links, with columns from
			// GetDetailFieldsAttributes.
			var attributeFilterLinkDetail = new DetailType(Resources.Caption_Attributes, "AttributeFilterLinks", GetDetailFieldsAttributes());
			var list = new List<DetailType>(1) { attributeFilterLinkDetail };
			BaseUC libraryDetails = GetLibraryDetails();

			// The grid is bound to the same collection DoAddBase appends to, so added filters
			// appear in it.
			fAttributeFilterUC.GridController.Configure(fAttributeFilterUC, BusinessServices.AttributeFilter.GetAllEngineeringAttributeFilters(), 
				GetDisplayFieldsMaintenanceView(), list);

			// Shows the library panel beside the filter tree.
			DoViewChanged(fAttributeFilterUC, new[] {libraryDetails});
			SetPopupMenuButtons(fAttributeFilterUC);
		}

		/// <summary>
		/// VisibleRowCount equals the number of module types, so all entries show in the
		/// dropdown at once.
		/// </summary>
		private List<GridField> GetDisplayFieldsMaintenanceView()
		{
			var moduleTypeDataSet = GetModuleTypeDataSet();

			// Name sorts ascending; the ApplicableFor column is unbound and its values come from
			// DoManageCustomUnboundColumnData.
			return new List<GridField>
				   {
					   new GridField(typeof(string), "Name", Resources.Gridheader_AttributeFilter, false, ColumnSortOrder.Ascending, true, false),
					   new GridField(typeof(string), "Description", Resources.Gridheader_Description, false, ColumnSortOrder.None, GridFieldDisplayFieldType.MemoTextBox, true),
					   new GridField(typeof(string), "Group", Resources.Gridheader_Group, false, ColumnSortOrder.None, true),
					   new GridField(typeof(string), "SubGroup", Resources.Gridheader_SubGroup, false, ColumnSortOrder.None, true),
					   new GridField(
						   typeof(UnboundColumnType),
						   UnboundModuleType,
						   Resources.GridHeader_ApplicableFor,
						   false,
						   ColumnSortOrder.None,
						   GridFieldDisplayFieldType.UnboundComboboxEdit)
					   {
						   Lookup = new GridFieldLookupData(moduleTypeDataSet, "Key", "Value", new List<string>())
						   {
							   SelectAllItemVisible = true,
							   VisibleRowCount = moduleTypeDataSet.Count
						   }
					   },
						new GridField(typeof(bool), "EnabledProject", Resources.GridHeader_ProjectEnabled, false),
						new GridField(typeof(bool), "EnabledLibrary", Resources.GridHeader_LibraryEnabled, false)
				   };
		}

		/// <summary>
		/// Serves both directions of the unbound column: IsGetData reads from the filter, otherwise
		/// the edited value is written back. Rows that are not AttributeFilter, such as detail link
		/// rows, and all other columns are ignored.
		/// </summary>
		private void DoManageCustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			var attributeFilter = e.Row as AttributeFilter;
			if (attributeFilter == null)
			{
				return;
			}

			if (e.Column.FieldName == UnboundModuleType)
			{
				if (e.IsGetData)
				{
					e.Value = attributeFilter.SelectedModuleTypes;
				}
				else
				{
					// The editor's value is enumerated and each item cast to ModuleType, replacing
					// the filter's list with a new one.
					attributeFilter.SelectedModuleTypes = ((System.Collections.IEnumerable)e.Value).Cast<ModuleType>().ToList();
				}
			}
		}

		// Builds the module type lookup dictionary for the applicable module types.
		private Dictionary<ModuleType, string> GetModuleTypeDataSet()
		{
			// Unknown is excluded from the choices. Distinct is needed because Enum.GetValues
			// returns every name, and two names sharing one value would cast to the same key twice
			// and make ToDictionary throw.
			return Enum.GetValues(typeof(ModuleType)).Cast<ModuleType>().Where(t => t != ModuleType.Unknown).Distinct()
				.ToDictionary(t => t, t => ModuleTypeHelper.GetCaption(t));
		}

		private List<GridField> GetDetailFieldsAttributes()
		{
			var fields = new List<GridField>();

			var attributeMemberName = Resources.Gridheader_Attribute;
			var sequenceNumberMemberName = Resources.Gridheader_SequenceNumber;

			fields.Add(new GridField(typeof(string), "Attribute.Name", attributeMemberName, true, ColumnSortOrder.None));
			// Detail rows are ordered by SequenceNumber ascending, the same number OnDoSetLink
			// uses to place new links.
			fields.Add(new GridField(typeof(int), "SequenceNumber", sequenceNumberMemberName, true, ColumnSortOrder.Ascending, false));

			return fields;
		}

		private BaseUC GetLibraryDetails()
		{
			// The count given to the tab builder only sets the list's initial capacity; exactly
			// one tab is created.
			BaseUC libraryAttributeFilters = new TabViewUC(GetTabPagesLibraryAttributeFilters(1));
			SetTags(libraryAttributeFilters, Position.Right);
			libraryAttributeFilters.Caption = Resources.Caption_LibraryDetail;
			return libraryAttributeFilters;
		}

		private List<TabViewUC.TabPage> GetTabPagesLibraryAttributeFilters(int tabPagesCount)
		{
			var result = new List<TabViewUC.TabPage>(tabPagesCount)
			{
				new TabViewUC.TabPage
				{
					Name = Resources.Caption_Attributes,
					Control = GetAttributeDataViewLibrary()
				}
			};

			// Tags the tab's inner grid as well as the tab container, both on the right side.
			SetTags(result[0].Control, Position.Right);

			return result;
		}

		private BaseUC GetAttributeDataViewLibrary()
		{
			var displayFields = fAttributeDisplayFieldsBuilder.GetDisplayFieldsAttributeLibraryTabs();
			var controller = new BaseGridUC(GuiView.WorkingArea, DragDropMode.None);

			SetDelegates(controller);

			// The library grid lists every attribute from AttributeBase.GetAll; clearing the
			// active row starts it with nothing selected.
			controller.GridController.Configure(AttributeBase.GetAll(), displayFields);
			controller.SetActiveRow(null);

			return controller;
		}

		/// <summary>
		/// Maps a drop target to the case that the accept and link handlers switch on.
		/// </summary>
		private TargetType GetTargetType(IFentavexBase target)
		{
			if (target is AttributeFilter)
				return TargetType.AttributeFilter;
			if (target is AttributeFilterLink)
				return TargetType.AttributeFilterLink;

			return TargetType.Unknown;
		}

		/// <summary>
		/// Adds a new Attribute Filter.
		/// </summary>
		/// <param name="fentavexObject">The object passed on as Attribute Filter.</param>
		public override void DoAddBase(IFentavexBase fentavexObject)
		{
			// Appends to the collection the tree grid is bound to, so the new filter shows in the
			// list.
			BusinessServices.AttributeFilter.GetAllEngineeringAttributeFilters().Add(fentavexObject as AttributeFilter);
		}

		/// <summary>
		/// Copies an Attribute Filter to another Attribute Filter.
		/// </summary>
		/// <param name="source">The Attribute Filter which should be copied.</param>
		/// <param name="destination">The Attribute Filter onto which the source object is copied.</param>
		public override void DoCopy(IFentavexBase source, IFentavexBase destination)
		{
			((AttributeFilter)source).Copy(destination as ICopyable);
		}

		/// <summary>
		/// Determines whether the object type can be accepted by the specific drop target.
		/// </summary>
		/// <param name="sender">The sender of the Event.</param>
		/// <param name="e">The arguments of the Event.</param>
		/// <returns><c>True</c> if object type can be accepted, otherwise <c>False</c>.</returns>
		public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
		{
			switch (GetTargetType(e.Target))
			{
				case TargetType.AttributeFilterLink:
					// For a drop on a link row, acceptance is decided for the link's parent
					// filter.
					return BusinessServices.Linker.Accepts(((AttributeFilterLink)e.Target).AttributeFilter, e.XpoSources);
				case TargetType.AttributeFilter:
					return BusinessServices.Linker.Accepts((AttributeFilter)e.Target, e.XpoSources);
			}

			return false;
		}

		/// <summary>
		/// Sets the done link.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="SetLinkEventArgs">Event arguments</see>.</param>
		protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
		{
			switch (GetTargetType(e.Target))
			{
				case TargetType.AttributeFilterLink:
					// A drop on a link inserts after it: for a link with SequenceNumber 4 the
					// sources are linked to its filter from position 5. A drop on a filter uses
					// the Linker's default placement.
					e.LinkedItems = BusinessServices.Linker.Link(((AttributeFilterLink)e.Target).AttributeFilter, e.XpoSources, ((AttributeFilterLink)e.Target).SequenceNumber + 1);
					break;
				case TargetType.AttributeFilter:
					e.LinkedItems = BusinessServices.Linker.Link((AttributeFilter)e.Target, e.XpoSources);
					break;
			}

			// Saves in every case, including an Unknown target where nothing was linked.
			DoSaveAll();
		}

		/// <summary>
		/// Reloads all Attributes (that are displayed).
		/// </summary>
		protected internal override void ReloadData()
		{
			// Rebuilds the whole form, including new controls and a fresh grid binding.
			BuildForm();
		}

		private void SetPopupMenuButtons(IBaseTreeViewUC attributeFilterUC)
		{
			// Captions are composed as "<enable or disable> <library or project>" from the
			// resources below.
			var buttonEnableCaption = Resources.Button_EnableCaption;
			var buttonDisableCaption = Resources.Button_DisableCaption;
			var menuLibraryNameCaption = Resources.Menu_Library;
			var menuProjectNameCaption = Resources.Menu_Project;


			void enableLibrary(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
				SetLibraryEnabled(true);
			}

			void disableLibrary(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
				SetLibraryEnabled(false);
			}

			void enableProject(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
				SetProjectEnabled(true);
			}

			void disableProject(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
				SetProjectEnabled(false);
			}

			attributeFilterUC.AddCustomButtonsToPopupMenu($"{buttonEnableCaption} {menuLibraryNameCaption}", enableLibrary, true);
			attributeFilterUC.AddCustomButtonsToPopupMenu($"{buttonDisableCaption} {menuLibraryNameCaption}", disableLibrary, false);
			attributeFilterUC.AddCustomButtonsToPopupMenu($"{buttonEnableCaption} {menuProjectNameCaption}", enableProject, false);
			attributeFilterUC.AddCustomButtonsToPopupMenu($"{buttonDisableCaption} {menuProjectNameCaption}", disableProject, false);
		}

		private void SetLibraryEnabled(bool enabled)
		{
			// Acts only on selected rows that are AttributeFilter; the flags are set on the
			// objects and no save happens here.
			var selectedItems = fAttributeFilterUC.GetSelectedRecords<AttributeFilter>();
			if (selectedItems.Any())
			{
				selectedItems.ForEach(x => x.EnabledLibrary = enabled);
			}
		}

		private void SetProjectEnabled(bool enabled)
		{
			// Same as SetLibraryEnabled but for the project flag; with no selection nothing
			// changes.
			var selectedItems = fAttributeFilterUC.GetSelectedRecords<AttributeFilter>();
			if (selectedItems.Any())
			{
				selectedItems.ForEach(x => x.EnabledProject = enabled);
			}
		}

		#endregion
	}
}
