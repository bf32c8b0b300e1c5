/*
 * Builds and drives the editor for electrical location formats. The main tree grid lists every
 * electrical location format, with a nested grid of template types under each format and a nested
 * grid of level names under each template type. Alongside it sit a view from GetLibraryDataView, a
 * bottom information memo, and a bottom tab of electrical templates that can be dragged onto
 * template types. BuildForm creates the tree, wires its events, loads it, and then creates the
 * memo panel, which reads the tree's focused record. Drops are checked by DoAcceptsObjects and
 * linked by OnDoSetLink; delete buttons in cells undo the same pairs, and each change ends in
 * DoSaveAll.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Translator = Fentavex.TypicalManager.Client.Properties.Resources;
using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// Facade implementation for the library dialog
	/// </summary>
	internal class ElectricalLocationFormatController : LocationFormatBaseController, MenuControl.IFormPresenter
	{
		/// <summary>
		/// Adds the find-references context menu to each content tree that BuildForm creates; it is
		/// set once, in the constructor.
		/// </summary>
		private readonly IFindReferencesContextMenuExtender fFindReferencesContextMenuExtender;

		/// <summary>
		/// The main tree grid. Most handlers dereference it without a null check, so BuildForm must
		/// run before them; ReloadData replaces it with a new instance.
		/// </summary>
		private BaseTreeViewUC fContentUC;
		private BaseUC fDetailsUC;
		private InformationDetailViewUC fInformationUC;

		public ElectricalLocationFormatController(IFindReferencesContextMenuExtender findReferencesContextMenuExtender)
		{
			Guard.IsNotNull(findReferencesContextMenuExtender, nameof(IFindReferencesContextMenuExtender));

			fFindReferencesContextMenuExtender = findReferencesContextMenuExtender;
		}

		public void BuildForm()
		{
			// The tree only accepts drops, while the template grid from
			// GetElectricalTemplateLibraryView only drags, so templates move from that grid onto
			// the tree.
			fContentUC = new BaseTreeViewUC(GuiView.Library, DragDropMode.AcceptOnly);
			SetTags(fContentUC);
			SetDelegates(fContentUC);

			// Describes the nesting: each format has TemplatesTypeElectrical rows, and each of
			// those has LocationFormatLevelNames rows.
			List<DetailType> details = GetLocationFormatDetailsViewDetail();

			fDetailsUC = GetLibraryDataView();

			SetEvents(fContentUC);

			// Loads the formats from GetAll(false) as the top level, with the main columns and the
			// two nested detail levels.
			fContentUC.GridController.Configure(fContentUC, BusinessServices.LocationFormatElectrical.GetAll(false), GetDisplayFieldsMainView(), details);

			fFindReferencesContextMenuExtender.ExtendUC(fContentUC);

			// Must follow Configure, because the memo's first content is taken from the tree's
			// focused record.
			CreateInformationUC();
			SetTags(fInformationUC, Position.Bottom);

			DoViewChanged(fContentUC, new IBaseUC[] { fDetailsUC, fInformationUC });
		}

		/// <summary>
		/// Main columns: Name sorted ascending, Enabled shown as a check box, and Default.
		/// </summary>
		private List<GridField> GetDisplayFieldsMainView()
		{
			string gridHeaderName = Translator.GetString("Gridheader_LocationFormatName");
			string gridHeaderEnable = Translator.GetString("Gridheader_Enable");
			string gridHeaderDefault = Translator.GetString("Gridheader_Default");

			return new List<GridField>
				   {
					   new GridField(typeof(string), "Name", gridHeaderName, false, ColumnSortOrder.Ascending,
												  true),
					   new GridField(typeof(bool), "Enabled", gridHeaderEnable, false, ColumnSortOrder.None,
												  GridFieldDisplayFieldType.CheckBox, true),
					   new GridField(typeof(bool), "Default", gridHeaderDefault, false)
				   };
		}

		private List<DetailType> GetLocationFormatDetailsViewDetail()
		{
			DetailType detailLocationFormatTemplateType = new DetailType(Translator.GetString("Caption_LocationFormat_TemplateType"), "TemplatesTypeElectrical", GetDetailFieldsTemplateTypes());
			List<DetailType> dataViewDetails = new List<DetailType>();
			dataViewDetails.Add(detailLocationFormatTemplateType);

			DetailType detailLocationLevels = new DetailType("Level name", "LocationFormatLevelNames", GetDetailFieldsLocationLevels());
			detailLocationFormatTemplateType.Details.Add(detailLocationLevels);

			return dataViewDetails;
		}

		/// <summary>
		/// The TemplateElectrical.Name column is a combo box; its delete button is handled in
		/// UnLinkItem, which unlinks the template from the focused template type.
		/// </summary>
		private List<GridField> GetDetailFieldsTemplateTypes()
		{
			string gridHeaderTemplateType = Translator.GetString("Gridheader_TemplateType");
			string gridHeaderTemplateTypeStartTemplate = Translator.GetString("Gridheader_TemplateTypeStartTemplate");
			string gridHeaderTemplateTypeTemplate = Translator.GetString("Gridheader_TemplateTypeTemplate");

			return new List<GridField>
			       {
					   new GridField(typeof(string), "Name", gridHeaderTemplateType, true, ColumnSortOrder.Ascending),
					   new GridField(typeof(int), "StartTemplate", gridHeaderTemplateTypeStartTemplate, false),
					   new GridField(typeof(string), "TemplateElectrical.Name", gridHeaderTemplateTypeTemplate, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ComboBox)
				   };
		}

		/// <summary>
		/// The attribute columns bind through the level's Attribute property, using nameof for
		/// Attribute.Name and Attribute.TypeAsString. AttributeValue is marked
		/// HandleEditControlManually and sorts by display text, because its type depends on the
		/// row's attribute. DoGetCellValueAttributeType supplies that per-row field.
		/// </summary>
		private List<GridField> GetDetailFieldsLocationLevels()
		{
			string gridHeaderName = Translator.GetString("Gridheader_LocationLevelName");
			string gridHeaderDescription = Translator.GetString("Gridheader_LocationLevelDescription");
			string gridHeaderAttributeName = Translator.GetString("Gridheader_Attribute");
			string gridHeaderValue = Translator.GetString("Gridheader_AttributeValue");
			string gridHeaderAttributeType = Translator.GetString("Gridheader_AttributeType");

			return new List<GridField>
			       {
					   new GridField(typeof(string), "Name", gridHeaderName, true),
					   new GridField(typeof(string), "Description", gridHeaderDescription, false),
					   new GridField(typeof(string), nameof(LocationFormatLevelName.Attribute) + "." + nameof(AttributeBase.Name), gridHeaderAttributeName, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ComboBox),
					   new GridField(typeof(string), "AttributeValue", gridHeaderValue, false, ColumnSortOrder.None) {HandleEditControlManually = true, SortMode = ColumnSortMode.DisplayText},
					   new GridField(typeof(string), nameof(LocationFormatLevelName.Attribute) + "." + nameof(AttributeBase.TypeAsString), gridHeaderAttributeType, true)
			       };
		}

		/// <summary>
		/// Supplies the bottom tab of electrical templates and tags its control to the bottom
		/// position.
		/// </summary>
		protected override TabPage CreateTabPageCustomTemplateDetail()
		{
			TabPage templateLibraryPage = new TabPage
			{
				Name = Translator.GetString("Caption_ElectricalTemplates"),
				Control = GetElectricalTemplateLibraryView()
			};
			SetTags(templateLibraryPage.Control, Position.Bottom);

			return templateLibraryPage;
		}

		public BaseUC GetElectricalTemplateLibraryView()
		{
			// Loads all electrical templates together with their properties as the drag source.
			XPCollection<TemplateElectrical> focusedNodeData = BusinessServices.TypicalElectrical.GetAllTemplateElectricalsWithProperties();
			List<GridField> libraryGridDisplayFields = GetDisplayFieldsLibraryElectricalTemplates();

			// Single-select and drag-only, so one template is dragged at a time.
			BaseGridUC libraryGridUC = new BaseGridUC(GuiView.Normal, DragDropMode.DragOnly)
			{
				MultiSelectMode = false
			};
			SetDelegates(libraryGridUC);

			libraryGridUC.GridController.Configure(focusedNodeData, libraryGridDisplayFields);
			libraryGridUC.SetActiveRow(null);

			return libraryGridUC;
		}

		/// <summary>
		/// Reloads only the nested detail grids of the existing tree; it needs BuildForm to have
		/// run first.
		/// </summary>
		protected override void RefreshViews()
		{
			fContentUC.ReloadDetailViews();
		}

		private List<GridField> GetDisplayFieldsLibraryElectricalTemplates()
		{
			string gridHeaderName = Translator.GetString("Gridheader_TemplateName");
			string gridHeaderDescription = Translator.GetString("Gridheader_TemplateDescription");
			string gridHeaderGroup = Translator.GetString("Gridheader_Group");
			string gridHeaderSubGroup = Translator.GetString("Gridheader_SubGroup");

			return new List<GridField>
			       {
					   new GridField(typeof(string), "Name", gridHeaderName, true),
					   new GridField(typeof(string), "Description", gridHeaderDescription, true),
					   new GridField(typeof(string), "Group", gridHeaderGroup, true),
					   new GridField(typeof(string), "SubGroup", gridHeaderSubGroup, true)
				   };
		}

		/// <summary>
		/// Saving from the memo panel calls DoSaveAll, which saves all pending changes, not just
		/// the memo.
		/// </summary>
		private void CreateInformationUC()
		{
			fInformationUC = new InformationDetailViewUC(false);
			fInformationUC.OnSaveChanges += fInformationUC_OnSaveChanges;

			// Shows the focused format, or null when nothing is focused or the focused record is
			// not a format.
			SetMemoDescription(GetSelectedLocationFormat());
		}

		private void fInformationUC_OnSaveChanges()
		{
			DoSaveAll();
		}

		private void SetMemoDescription(IFentavexBase fentavexObject)
		{
			// Does nothing while fInformationUC has not yet been created.
			fInformationUC?.SetMemoData(fentavexObject);
		}

		private FentavexBase GetSelectedLocationFormat()
		{
			// The as cast yields null when the focused record is a template type or a level rather
			// than a format.
			return fContentUC.GetFocusedRecord() as LocationFormatElectrical;
		}

		private void SetEvents(BaseTreeViewUC contentUC)
		{
			contentUC.GridController.DoButtonEditOnClickEvent += UnLinkItem;
			contentUC.GridController.OnGetXpoCellValueType += DoGetCellValueAttributeType;
			contentUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
			contentUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
			contentUC.GridControl.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
		}

		/// <summary>
		/// Reacts only to a Delete button. The focused record's type picks the action: a template
		/// type loses its template, a level loses its attribute, and any other record is left
		/// unchanged.
		/// </summary>
		private void UnLinkItem(object sender, ButtonPressedEventArgs e)
		{
			IFentavexBase selectedObject = fContentUC.GetFocusedRecord();
			if (selectedObject == null)
			{
				return;
			}

			if (e.Button.Kind == ButtonPredefines.Delete)
			{
				TemplateTypeElectrical templateType = selectedObject as TemplateTypeElectrical;

				if (templateType != null)
				{
					UnlinkTemplateFromTemplateType(templateType);
				}
				else
				{
					LocationFormatLevelBase locationLevel = selectedObject as LocationFormatLevelBase;

					if (locationLevel != null)
					{
						UnlinkAttributeFromLevel(locationLevel);
					}
				}

				// Refreshes the focused detail grid so that the cleared cell is redrawn.
				this.fContentUC.GridControl.FocusedView.RefreshData();
			}
		}

		private void UnlinkTemplateFromTemplateType(TemplateTypeElectrical templateType)
		{
			if (templateType.TemplateElectrical != null)
			{
				// Argument order is template, then template type, the same order used by Link in
				// OnDoSetLink; the level unlink below likewise puts the level first.
				BusinessServices.Linker.UnLink(templateType.TemplateElectrical, templateType);
				// Saves only when a template was actually linked; an empty cell causes no save.
				DoSaveAll();
			}
		}

		private void UnlinkAttributeFromLevel(LocationFormatLevelBase locationLevel)
		{
			if (locationLevel.Attribute != null)
			{
				BusinessServices.Linker.UnLink(locationLevel, locationLevel.Attribute);
				DoSaveAll();
			}
		}

		/// <summary>
		/// Returns null for any row that is not a level, such as a template type or a format.
		/// </summary>
		private GridField DoGetCellValueAttributeType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
		{
			LocationFormatLevelBase locationLevel = fentavexBase as LocationFormatLevelBase;

			if (locationLevel != null)
			{
				AttributeGridFieldHelper attributeGridFieldHelper = new AttributeGridFieldHelper(locationLevel.Attribute);

				return attributeGridFieldHelper.GetGridFieldForAttribute();
			}

			return null;
		}

		/// <summary>
		/// Greys the AttributeValue cell when the level has no attribute or its attribute is not
		/// editable.
		/// </summary>
		private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
		{
			GridView gridView = sender as GridView;

			if (gridView != null && e.Column.FieldName == "AttributeValue")
			{
				LocationFormatLevelBase locationFormatLevelName = gridView.GetRow(e.RowHandle) as LocationFormatLevelBase;

				if (locationFormatLevelName != null && !IsEditable(locationFormatLevelName.Attribute))
				{
					e.Appearance.BackColor = Appearance.ItemDisabledColor;
				}
			}
		}

		private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
		{
			GridView gridView = sender as GridView;

			if (gridView != null && gridView.FocusedColumn.FieldName == "AttributeValue")
			{
				// The direct cast relies on AttributeValue existing only in the level grid, as
				// defined in GetDetailFieldsLocationLevels. The editor becomes read-only under the
				// same rule that greys the cell.
				e.ReadOnly = !IsEditable(((LocationFormatLevelBase)gridView.GetRow(e.RowHandle)).Attribute);
			}
		}

		/// <summary>
		/// A null attribute counts as not editable.
		/// </summary>
		private bool IsEditable(AttributeBase attribute)
		{
			return attribute != null && attribute.IsEditable;
		}

		public override void DoAddBase(IFentavexBase fentavexObject)
		{
		    BusinessServices.LocationFormatElectrical.Add(fentavexObject as LocationFormatElectrical);
		}

		/// <summary>
		/// Copies only when the source is an electrical location format; any other source leaves
		/// the destination unchanged.
		/// </summary>
		public override void DoCopy(IFentavexBase source, IFentavexBase destination)
		{
			LocationFormatElectrical locationFormatElectrical = source as LocationFormatElectrical;

			if (locationFormatElectrical != null)
			{
				locationFormatElectrical.Copy(destination as ICopyable);
			}
		}

		/// <summary>
		/// Updates the memo for a format, or clears it for null. Focusing a template type or a
		/// level leaves the previous memo in place.
		/// </summary>
		public override void DoOnChanged(GridView gridView, IFentavexBase entity)
		{
			if (gridView == null)
			{
				return;
			}

			if (entity == null || entity is LocationFormatElectrical)
			{
				SetMemoDescription(entity);
			}
		}

		/// <summary>
		/// Only the first dragged source is checked. A template is accepted only on a template
		/// type, and an attribute only on a level, subject to the linker. For example, an attribute
		/// dropped on a template type returns false.
		/// </summary>
		public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
		{
			if (e.XpoSources.Count == 0)
				return false;

			TemplateBase template = e.XpoSources.FirstOrDefault() as TemplateBase;

			if (template != null)
			{
				TemplateTypeBase templateType = e.Target as TemplateTypeBase;

				if (templateType != null)
				{
					return BusinessServices.Linker.Accepts(template, templateType);
				}
			}

			AttributeBase attributeBase = e.XpoSources.FirstOrDefault() as AttributeBase;

			if (attributeBase != null)
			{
				LocationFormatLevelBase locationLevel = e.Target as LocationFormatLevelBase;

				if (locationLevel != null)
				{
					return BusinessServices.Linker.Accepts(locationLevel, attributeBase);
				}
			}

			return false;
		}

		/// <summary>
		/// Mirrors DoAcceptsObjects and adds at most one link from each branch. DoSaveAll runs even
		/// when nothing was linked, and LinkedItems may be empty.
		/// </summary>
		protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
		{
			IList<ILinked> linkedItems = new List<ILinked>();

			if (e.XpoSources.FirstOrDefault() is TemplateBase)
			{
				TemplateTypeBase templateType = e.Target as TemplateTypeBase;

				if (templateType != null)
				{
					linkedItems.Add(BusinessServices.Linker.Link(e.XpoSources.FirstOrDefault() as ILinkedOwner, templateType));
				}
			}

			if (e.XpoSources.FirstOrDefault() is AttributeBase)
			{
				LocationFormatLevelBase locationLevel = e.Target as LocationFormatLevelBase;

				if (locationLevel != null)
				{
					linkedItems.Add(BusinessServices.Linker.Link(locationLevel, e.XpoSources.FirstOrDefault() as ILinked));
				}
			}

			DoSaveAll();

			e.LinkedItems = linkedItems;
		}

		/// <summary>
		/// Only the first entity decides. For example, [format, level] is allowed, while [level,
		/// format] shows a warning, returns false and suppresses the question. An empty or null
		/// list returns false but leaves showDeleteQuestion true.
		/// </summary>
		public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
		{
			showDeleteQuestion = true;
			if (entities == null || entities.Count <= 0)
			{
				return false;
			}
			if (entities[0] is LocationFormatElectrical)
			{
				return true;
			}

			FormDialog.ShowWarningDialog(Translator.GetString("Warning_OnlyDeleteLocationFormat"));
			showDeleteQuestion = false;
			return false;
		}

		/// <summary>
		/// Rebuilds the whole form, creating a new tree, details view and memo panel and assigning
		/// them to the fields.
		/// </summary>
		internal protected override void ReloadData()
		{
			BuildForm();
		}

		/// <summary>
		/// Disposes the three views this controller created, each only if it exists.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				fContentUC?.Dispose();
				fDetailsUC?.Dispose();
				fInformationUC?.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
