/*
 * Builds the editor for logical location formats. A tree grid lists the formats, and each format
 * expands into its template types, which in turn expand into level names and level descriptions. A
 * library grid of logical templates and a memo panel for the selected format sit beside it.
 * BuildForm creates the controls, configures the columns and detail levels, and wires the grid
 * events, so it must run before any handler or RefreshViews touches fContentUC. Dragging a
 * template onto a template type, or an attribute onto a level, creates a link through
 * BusinessServices.Linker. The row button removes that link again, and each link or unlink is
 * followed by DoSaveAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Data;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Der Controller für die Erzeugung von LocationFormat Logical
    /// </summary>
    internal class LogicalLocationFormatController : LocationFormatBaseController, IFormPresenter
    {
        /// <summary>
        /// Injected in the constructor and used once per BuildForm to add the find-references
        /// context menu to the content tree.
        /// </summary>
        private readonly IFindReferencesContextMenuExtender fFindReferencesContextMenuExtender;

        #region fields

        /// <summary>
        /// Created anew by every BuildForm, so ReloadData replaces it. The selection, refresh and
        /// unlink logic all read from this instance.
        /// </summary>
        private BaseTreeViewUC fContentUC;
        /// <summary>
        /// Stays null until CreateInformationUC runs; SetMemoDescription uses a null-conditional
        /// call, so memo updates made earlier are ignored.
        /// </summary>
        private InformationDetailViewUC fInformationUC;

        #endregion

        #region constructor

        /// <param name="findReferencesContextMenuExtender">
        ///     <see cref="IFindReferencesContextMenuExtender" />
        /// </param>
        public LogicalLocationFormatController(IFindReferencesContextMenuExtender findReferencesContextMenuExtender)
        {
            // The extender is checked against null before it is stored.
            findReferencesContextMenuExtender.CheckIsNotNull(nameof(IFindReferencesContextMenuExtender));

            fFindReferencesContextMenuExtender = findReferencesContextMenuExtender;
        }

        #endregion

        #region Build View

        /// <summary>
        /// The steps run in a fixed order: the tree is configured, then the context menu is added,
        /// then the information panel is created. The panel reads the current selection from the
        /// already configured tree.
        /// </summary>
        public void BuildForm()
        {
            // Move mode: rows dragged inside the tree are moved rather than copied, unlike the
            // library grid, which allows copy and move.
            fContentUC = new BaseTreeViewUC(GuiView.Library, DragDropMode.Move);
            SetTags(fContentUC, Position.LeftTop);
            SetDelegates(fContentUC);
            // Subscribed here rather than in SetEvents so that the default sorting is in place
            // before Configure loads data.
            fContentUC.OnGetDefaultSorting += OnGetDefaultSorting;

            // display fields
            List<DetailType> details = GetLocationFormatDetailsViewDetail();

            BaseUC library = GetLibraryDataView();

            // set events
            SetEvents(fContentUC);

            // set data
            IEnumerable<LocationFormatLogical> list = FormModel.LocationFormats(false);
            // The detail hierarchy built above is handed over together with the root list, so
            // every format row can expand into its template types and their levels.
            fContentUC.GridController.Configure(fContentUC, list, GetDisplayFieldsMainView(), details);

            fFindReferencesContextMenuExtender.ExtendUC(fContentUC);

            // Must follow Configure, because CreateInformationUC fills the memo from the tree's
            // current selection.
            CreateInformationUC();

            SetTags(fInformationUC, Position.RightBottom);
            // The three panels are passed in the order content, library, information; the tags set
            // earlier mark their positions.
            DoViewChanged(fContentUC, library, fInformationUC);
        }

        /// <summary>
        /// Root columns: Name is sorted ascending, and Enabled uses a bool editor with sorting
        /// turned on.
        /// </summary>
        protected List<GridField> GetDisplayFieldsMainView()
        {
            string displayFieldGroupAttributeName = "Gridheader_LocationFormatName".Translate();
            string displayFieldGroupAttributeEnable = "Gridheader_Enable".Translate();
            string displayFieldDefaultAttribute = "Gridheader_Default".Translate();

            return new List<GridField>
                   {
                       new GridField(typeof(string), nameof(LocationFormatLogical.Name), displayFieldGroupAttributeName, false, ColumnSortOrder.Ascending, true, false),
                       new GridField(typeof(bool), nameof(LocationFormatLogical.Enabled), displayFieldGroupAttributeEnable, false, ColumnSortOrder.None, itemEditType: GridFieldDisplayFieldType.BoolEditor, sorting: true),
                       new GridField(typeof(bool), nameof(LocationFormatLogical.Default), displayFieldDefaultAttribute, false)
                   };
        }

        /// <summary>
        /// Returns a single top-level detail (template types). It owns two child details, so each
        /// template type row expands into both a level-name grid and a level-description grid.
        /// </summary>
        private List<DetailType> GetLocationFormatDetailsViewDetail()
        {
            string templateTypeDetailCaption = "Caption_LocationFormat_TemplateType".Translate();
            string locationFormatLevelNameCaption = "Caption_LocationFormat_LevelName".Translate();
            string locationFormatLevelDescriptionCaption = "Caption_LocationFormat_LevelDescription".Translate();

            // The second argument is the property path the detail binds to on each format; nameof
            // keeps it in step with the property name.
            DetailType templateTypeDetailType = new DetailType(templateTypeDetailCaption, nameof(LocationFormatLogical.TemplateTypeSoftwares), GetDetailFieldsTemplateTypes());

            DetailType locationFormatLevelName = new DetailType(locationFormatLevelNameCaption, nameof(LocationFormatLogical.LocationFormatLevelNames), GetDetailFieldsLocationFormatLevelName());
            templateTypeDetailType.Details.Add(locationFormatLevelName);

            DetailType locationFormatLevelDescription = new DetailType(locationFormatLevelDescriptionCaption, nameof(LocationFormatLogical.LocationFormatLevelDescriptions), GetDetailFieldsLocationFormatLevelDescription());
            templateTypeDetailType.Details.Add(locationFormatLevelDescription);

            return new List<DetailType>
                   {
                       templateTypeDetailType
                   };
        }

        /// <summary>
        /// Template type columns. nameof(LocationFormatLogical.Name) yields just "Name", so the
        /// column binds to the Name of the template type row. The second column follows the dotted
        /// path TemplateSoftware.Name and is edited through a template lookup.
        /// </summary>
        private static List<GridField> GetDetailFieldsTemplateTypes()
        {
            string displayFieldGroup1AttributeName = "Gridheader_TemplateType".Translate();
            string displayFieldGroup1AttributeProductGroup = "Gridheader_TemplateTypeTemplate".Translate();

            return new List<GridField>
                   {
                       new GridField(typeof(string), nameof(LocationFormatLogical.Name), displayFieldGroup1AttributeName, true, ColumnSortOrder.Ascending),
                       new GridField(typeof(string), $"{nameof(TemplateTypeLogical.TemplateSoftware)}.{nameof(TemplateLogical.Name)}", displayFieldGroup1AttributeProductGroup, false, itemEditType: GridFieldDisplayFieldType.TemplateLookUpEditor)
                   };
        }

        /// <summary>
        /// Level-name columns. The level is shown as an int through NameAsNumeric, and the
        /// attribute is chosen through a lookup. AttributeValue has no fixed editor here;
        /// DoGetCellValueAttributeType builds one per row from that row's attribute.
        /// </summary>
        private static List<GridField> GetDetailFieldsLocationFormatLevelName()
        {
            string gridHeader1LevelName = "Gridheader_LocationLevelName".Translate();
            string gridHeader1Attribute = "Gridheader_Attribute".Translate();
            string gridHeader1AttributeValue = "Gridheader_AttributeValue".Translate();
            string gridHeader1AttributeType = "Gridheader_AttributeType".Translate();

            List<GridField> fields = new List<GridField>();

            fields.Add(new GridField(typeof(int), ExpressionHelper<LocationFormatLevelName>.GetMemberName(x => x.NameAsNumeric), gridHeader1LevelName, true));
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelName>.GetMemberName(x => x.Attribute.Name), gridHeader1Attribute, false, itemEditType: GridFieldDisplayFieldType.AttributeLookUpEditor));
            // Values can be of different attribute types, so sorting uses the displayed text
            // rather than the raw value.
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelName>.GetMemberName<object>(x => x.AttributeValue), gridHeader1AttributeValue, false, ColumnSortOrder.None) { HandleEditControlManually = true, SortMode = ColumnSortMode.DisplayText });
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelName>.GetMemberName(x => x.Attribute.TypeAsString), gridHeader1AttributeType, true));

            return fields;
        }

        /// <summary>
        /// Same four columns as the level-name grid, bound to LocationFormatLevelDescription rows
        /// instead.
        /// </summary>
        private static List<GridField> GetDetailFieldsLocationFormatLevelDescription()
        {
            string gridHeader1LevelName = "Gridheader_LocationLevelName".Translate();
            string gridHeader1Attribute = "Gridheader_Attribute".Translate();
            string gridHeader1AttributeValue = "Gridheader_AttributeValue".Translate();
            string gridHeader1AttributeType = "Gridheader_AttributeType".Translate();

            List<GridField> fields = new List<GridField>();

            fields.Add(new GridField(typeof(int), ExpressionHelper<LocationFormatLevelDescription>.GetMemberName(x => x.NameAsNumeric), gridHeader1LevelName, true));
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelDescription>.GetMemberName(x => x.Attribute.Name), gridHeader1Attribute, false, itemEditType: GridFieldDisplayFieldType.AttributeLookUpEditor));
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelDescription>.GetMemberName<object>(x => x.AttributeValue), gridHeader1AttributeValue, false, ColumnSortOrder.None) { HandleEditControlManually = true, SortMode = ColumnSortMode.DisplayText });
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelDescription>.GetMemberName(x => x.Attribute.TypeAsString), gridHeader1AttributeType, true));

            return fields;
        }

        /// <summary>
        /// Supplies the tab page for custom templates. Its control is the logical template library
        /// grid, tagged for the bottom-right position.
        /// </summary>
        protected override TabPage CreateTabPageCustomTemplateDetail()
        {
            TabPage page = new TabPage { Name = "Caption_LogicalTemplates".Translate(), Control = GetLogicalTemplateLibraryView() };
            SetTags(page.Control, Position.RightBottom);
            return page;
        }

        /// <summary>
        /// Library of logical templates that act as drag sources. Single selection and copy-or-move
        /// dragging; the grid starts with no active row.
        /// </summary>
        private BaseUC GetLogicalTemplateLibraryView()
        {
            IEnumerable<TemplateLogical> templates = FormModel.LogicalTemplates(true);
            List<GridField> gridFields = GetDisplayFieldsLibraryLogicalTemplates();

            BaseGridUC baseGridUC = new BaseGridUC(GuiView.GridView, DragDropMode.CopyAndMove);
            baseGridUC.MultiSelectMode = false;
            SetDelegates(baseGridUC);

            baseGridUC.GridController.Configure(templates, gridFields);
            // Clearing the active row means no template is preselected when the tab opens.
            baseGridUC.SetActiveRow(null);

            return baseGridUC;
        }

        /// <summary>
        /// Reloads only the detail views of the tree; the root list and the library are left as
        /// they are.
        /// </summary>
        protected override void RefreshViews()
        {
            fContentUC.ReloadDetailViews();
        }

        /// <summary>
        /// Read-only name, description, group and subgroup columns for the template library.
        /// </summary>
        private List<GridField> GetDisplayFieldsLibraryLogicalTemplates()
        {
            string displayFieldGroup1AttributeName = "Gridheader_TemplateName".Translate();
            string displayFieldGroup1AttributeDescription = "Gridheader_TemplateDescription".Translate();
            string displayFieldGroup1AttributeProductGroup = "Gridheader_Group".Translate();
            string displayFieldGroup1AttributeProduct = "Gridheader_SubGroup".Translate();

            return new List<GridField>
                   {
                       new GridField(typeof(string), nameof(TemplateLogical.Name), displayFieldGroup1AttributeName, true),
                       new GridField(typeof(string), nameof(TemplateLogical.Description), displayFieldGroup1AttributeDescription, true),
                       new GridField(typeof(string), nameof(TemplateLogical.Group), displayFieldGroup1AttributeProductGroup, true),
                       new GridField(typeof(string), nameof(TemplateLogical.SubGroup), displayFieldGroup1AttributeProduct, true)
                   };
        }

        #endregion

        #region Memo Description

        /// <summary>
        /// After a save request from the panel, all changes are persisted. The memo then shows the
        /// first selected format, or null if nothing is selected.
        /// </summary>
        private void CreateInformationUC()
        {
            fInformationUC = new InformationDetailViewUC(false);
            fInformationUC.OnSaveChanges += InformationUC_OnSaveChanges;
            SetMemoDescription(GetSelectedLocationFormat());
        }

        private void InformationUC_OnSaveChanges()
        {
            DoSaveAll();
        }

        /// <summary>
        /// A null entity is passed on unchanged, so clearing the selection also clears the memo.
        /// </summary>
        private void SetMemoDescription(IFentavexBase entity)
        {
            fInformationUC?.SetMemoData(entity);
        }

        /// <summary>
        /// Returns the first selected record that is a LocationFormatLogical, or null when none is
        /// selected.
        /// </summary>
        private LocationFormatLogical GetSelectedLocationFormat()
        {
            return fContentUC.GetSelectedRecords<LocationFormatLogical>().FirstOrDefault();
        }

        #endregion

        #region Events

        /// <summary>
        /// Wires the unlink button, the per-row editor lookup, the disabled styling, the read-only
        /// check and the tooltips onto the content tree.
        /// </summary>
        private void SetEvents(BaseTreeViewUC contentUC)
        {
            contentUC.GridController.DoButtonEditOnClickEvent += UnLinkItem;
            contentUC.GridController.OnGetXpoCellValueType += DoGetCellValueAttributeType;
            contentUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            contentUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            ((EditorContainer)contentUC.GridControl).ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
        }

        /// <summary>
        /// Reacts only to the Right-kind button. The row type decides what is unlinked: a template
        /// type loses its template, and a level loses its attribute.
        /// </summary>
        private void UnLinkItem(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Right)
            {
                return;
            }

            // A null selection list or empty selection yields null, which falls into the default
            // case and returns without refreshing.
            IFentavexBase baseObject = fContentUC.GetSelectedRecords()?.FirstOrDefault();
            switch (baseObject)
            {
                case TemplateTypeLogical templateTypeLogical:
                    UnlinkTemplateFromTemplateType(templateTypeLogical);
                    break;
                case LocationFormatLevelBase locationLevelBase:
                    UnlinkAttributeFromLevel(locationLevelBase);
                    break;
                default:
                    return;
            }

            // Refreshes the focused detail view so the cleared link disappears from the cell.
            fContentUC.GridControl.FocusedView.RefreshData();
        }

        /// <summary>
        /// Does nothing when no template is linked, so no save is triggered for an empty cell.
        /// </summary>
        private void UnlinkTemplateFromTemplateType(TemplateTypeLogical templateTypeLogical)
        {
            if (templateTypeLogical.TemplateSoftware != null)
            {
                BusinessServices.Linker.UnLink(templateTypeLogical.TemplateSoftware, templateTypeLogical);

                DoSaveAll();
            }
        }

        private void UnlinkAttributeFromLevel(LocationFormatLevelBase locationLevelBase)
        {
            if (locationLevelBase.Attribute != null)
            {
                // The level is passed first and the attribute second, the same order used by
                // Accepts and Link further down.
                BusinessServices.Linker.UnLink(locationLevelBase, locationLevelBase.Attribute);

                DoSaveAll();
            }
        }

        /// <summary>
        /// Builds the editor field for an AttributeValue cell from the row's attribute, so the
        /// value is edited according to that attribute's type. Rows that are not levels return
        /// null.
        /// </summary>
        private GridField DoGetCellValueAttributeType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            if (fentavexBase is LocationFormatLevelName locationLogical)
            {
                AttributeGridFieldHelper attributeGridFieldHelper = new AttributeGridFieldHelper(locationLogical.Attribute);
                return attributeGridFieldHelper.GetGridFieldForAttribute();
            }

            if (fentavexBase is LocationFormatLevelDescription templateLogical)
            {
                AttributeGridFieldHelper attributeGridFieldHelper = new AttributeGridFieldHelper(templateLogical.Attribute);
                return attributeGridFieldHelper.GetGridFieldForAttribute();
            }

            return null;
        }

        /// <summary>
        /// Paints the AttributeValue cell with the disabled color when the row's attribute is not
        /// generic. Level names and level descriptions share the property name, so the single check
        /// covers both grids.
        /// </summary>
        private static void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == nameof(LocationFormatLevelName.AttributeValue) && sender is GridView view)
            {
                if (view.GetRow(e.RowHandle) is LocationFormatLevelBase CustomInformationLink && !IsEditable(CustomInformationLink.Attribute))
                {
                    e.Appearance.BackColor = Appearance.ItemDisabledColor;
                }
            }
        }

        /// <summary>
        /// Uses the same IsEditable test as the styling, so a cell that looks disabled also opens
        /// read-only.
        /// </summary>
        private static void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (e.Column.FieldName == nameof(LocationFormatLevelName.AttributeValue) && sender is GridView view)
            {
                if (view.GetRow(e.RowHandle) is LocationFormatLevelBase CustomInformationLink)
                {
                    e.ReadOnly = !IsEditable(CustomInformationLink.Attribute);
                }
            }
        }

        /// <summary>
        /// Sorts a focused level grid by NameAsNumeric ascending. With levels named after the
        /// relations, "LocationFormatLevelNames" and "LocationFormatLevelDescriptions" both contain
        /// the substring, while "TemplateTypeSoftwares" does not and keeps its own sorting.
        /// </summary>
        private static void OnGetDefaultSorting(object sender, SortingEventArgs e)
        {
            if (sender is BaseTreeViewUC baseTreeViewUC)
            {
                if (baseTreeViewUC.GridControl.FocusedView is GridView gridView && !string.IsNullOrEmpty(gridView.LevelName) && gridView.LevelName.Contains("LocationFormatLevel"))
                {
                    e.ColumnSortings = new Dictionary<string, ColumnSortOrder>
                                       {
                                           {nameof(LocationFormatLevelBase.NameAsNumeric), ColumnSortOrder.Ascending}
                                       };
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// An attribute value may be edited only when the attribute is generic.
        /// </summary>
        private static bool IsEditable(IAttributeBase attribute)
        {
            return AttributeExtensions.IsGeneric(attribute);
        }

        #endregion

        #region Base

        /// <inheritdoc />
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            FormModel.AddLocationFormat(fentavexObject as LocationFormatLogical);
        }

        /// <inheritdoc />
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // Copying is handled only when the source is a format. Other sources are ignored, and
            // the destination is passed on as ICopyable.
            if (source is LocationFormatLogical locationFormatLogical)
            {
                locationFormatLogical.Copy(destination as ICopyable);
            }
        }

        /// <inheritdoc />
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            // Only a null entity or a format changes the memo. Selecting a template type or a
            // level row leaves the last format's memo shown.
            if (gridView == null)
            {
                return;
            }

            if (entity == null || entity is LocationFormatLogical)
            {
                SetMemoDescription(entity);
            }
        }

        /// <inheritdoc />
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // A drop with no sources is refused outright.
            if (e.XpoSources == null || e.XpoSources.Count == 0)
            {
                return false;
            }

            // Only the first dragged object is considered, even when several are dragged.
            IFentavexBase source = e.XpoSources.FirstOrDefault();

            // Two drop pairs are accepted: a template onto a template type, or an attribute onto a
            // level; the Linker decides about each.
            if (source is TemplateBase template && e.Target is TemplateTypeBase templateTypeBase)
            {
                return BusinessServices.Linker.Accepts(template, templateTypeBase);
            }

            if (source is AttributeBase attributeBase && e.Target is LocationFormatLevelBase locationFormatLevelBase)
            {
                return BusinessServices.Linker.Accepts(locationFormatLevelBase, attributeBase);
            }

            return false;
        }

        /// <inheritdoc />
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // Mirrors DoAcceptsObjects, so the list holds at most one link. DoSaveAll still runs
            // when neither pair matches.
            IList<ILinked> linkedItems = new List<ILinked>();
            IFentavexBase source = e.XpoSources.FirstOrDefault();

            if (source is TemplateBase templateBase && e.Target is TemplateTypeBase templateTypeBase)
            {
                linkedItems.Add(BusinessServices.Linker.Link(templateBase, templateTypeBase));
            }
            else if (source is AttributeBase attribute && e.Target is LocationFormatLevelBase locationFormatLevelBase)
            {
                linkedItems.Add(BusinessServices.Linker.Link(locationFormatLevelBase, attribute));
            }

            DoSaveAll();
            e.LinkedItems = linkedItems;
        }


        /// <summary>
        /// Only the first entity is tested. A selection that starts with a format may be deleted
        /// after the usual question, and an empty or null list is allowed as well.
        /// </summary>
        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            showDeleteQuestion = true;

            // Deleting template types or levels from here is refused with a warning, and no
            // confirmation question is shown.
            if (entities?.Count > 0 && !(entities[0] is LocationFormatLogical))
            {
                FormDialog.ShowWarningDialog("Warning_OnlyDeleteLocationFormat".Translate());
                showDeleteQuestion = false;
                return false;
            }

            return true;
        }

        #endregion

        #region Interface IFormPresenter

        /// <summary>
        /// Reloading rebuilds the whole form, creating fresh controls and subscribing their events
        /// again.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        #endregion
    }
}
