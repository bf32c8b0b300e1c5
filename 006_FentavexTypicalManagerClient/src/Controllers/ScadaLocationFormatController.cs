/*
 * Builds and runs the SCADA location format screen. The main tree grid lists location formats,
 * with nested template types and nested level name and level description rows. A library grid of
 * SCADA templates sits in a lower tab, and an information panel shows the selected format.
 * BuildForm creates the main view, wires its events and the find-references menu, then creates the
 * information panel and hands all views to DoViewChanged. Dragging a template onto a template
 * type, or an attribute onto a location format level, links them through BusinessServices.Linker.
 * The right button of a button-edit cell unlinks them, and linking, unlinking and saving from the
 * information panel all end in DoSaveAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using DevExpress.Xpo;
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
    /// Presents the SCADA variant of the location format screen. Main-view setup, detail columns,
    /// editing rules, drag-and-drop linking and delete rules are layered over the behaviour
    /// inherited from LocationFormatBaseController.
    /// </summary>
    internal class ScadaLocationFormatController : LocationFormatBaseController, Fentavex.TypicalManager.Client.Controllers.MenuControl.IFormPresenter
    {
        // Member variables
        private readonly IFindReferencesContextMenuExtender fFindReferencesContextMenuExtender;

        // UCs
        private BaseTreeViewUC fContentUC;

        /// <summary>
        /// Only assigned by CreateInformationUC during BuildForm, so it is null until the form has
        /// been built; SetMemoDescription guards against that with a null-conditional call.
        /// </summary>
        private InformationDetailViewUC fInformationUC;

        #region Constructor

        public ScadaLocationFormatController(IFindReferencesContextMenuExtender findReferencesContextMenuExtender)
        {
            // The extender is checked here because BuildForm calls ExtendUC on it without any
            // further check.
            Check.Argument.IsNotNull(findReferencesContextMenuExtender, nameof(IFindReferencesContextMenuExtender));
            fFindReferencesContextMenuExtender = findReferencesContextMenuExtender;
        }

        #endregion

        #region Create configurations

        /// <summary>
        /// Order matters here: SetEvents runs before Configure so the handlers are in place when
        /// the grid is populated. The content UC is configured before CreateInformationUC, because
        /// that method reads the current selection from fContentUC. ReloadData calls this again, so
        /// each call builds new user controls and subscribes fresh handlers to them.
        /// </summary>
        public void BuildForm()
        {
            var dataObject = GetScadaLocationFormatBusinessObject();
            var displayFields = GetDisplayFieldsMainView();

            // The main view accepts both drags and drops, so library templates and attributes can
            // be dropped onto its rows.
            fContentUC = new BaseTreeViewUC(GuiView.Main, DragDropMode.DragAndDrop);
            SetTags(fContentUC, Position.Upper);
            SetDelegates(fContentUC);
            fContentUC.OnGetDefaultSorting += OnGetDefaultSorting;

            // Create Detail's
            List<DetailType> detailViews = GetLocationFormatDetailsViewDetail();
            // Created before the events are set, and passed with the content and information UCs
            // to DoViewChanged at the end of BuildForm.
            var libraryDataView = GetLibraryDataView();

            SetEvents(fContentUC);

            // Binds the location formats to the tree grid together with the nested detail
            // definitions from GetLocationFormatDetailsViewDetail.
            fContentUC.GridController.Configure(fContentUC, dataObject, displayFields, detailViews);
            fFindReferencesContextMenuExtender.ExtendUC(fContentUC);
            // Must follow Configure, because the initial memo is filled from the first selected
            // row of the configured content UC.
            CreateInformationUC();
            SetTags(fInformationUC, Position.Lower);
            DoViewChanged(fContentUC, libraryDataView, fInformationUC);
        }

        /// <summary>
        /// Get the information about the main view
        /// For user control : colum header in wich file
        /// For API: property witch will fill the header
        /// </summary>
        protected List<GridField> GetDisplayFieldsMainView()
        {
            string descriptionName = "Gridheader_LocationFormatName".GetTranslatedValue();
            string descriptionEnable = "Gridheader_Enable".GetTranslatedValue();
            string descriptionDefault = "Gridheader_Default".GetTranslatedValue();

            // Columns of the top-level grid: the format name, sorted ascending by default, plus
            // its Enabled and Default flags.
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(LocationFormatScada.Name), descriptionName, false, ColumnSortOrder.Ascending, true),
                new GridField(typeof(bool), nameof(LocationFormatScada.Enabled), descriptionEnable, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Default, true),
                new GridField(typeof(bool), nameof(LocationFormatScada.Default), descriptionDefault, false)
            };
        }

        /// <summary>
        /// Builds one detail level under each location format, the template types. Level names and
        /// level descriptions are added as two sibling details beneath each template type, giving a
        /// three-level tree.
        /// </summary>
        private List<DetailType> GetLocationFormatDetailsViewDetail()
        {
            var descriptionTemplateType = "Caption_LocationFormat_TemplateType".GetTranslatedValue();
            var descriptionLevelName = "Caption_LocationFormat_LevelName".GetTranslatedValue();
            var descriptionLevelDescription = "Caption_LocationFormat_LevelDescription".GetTranslatedValue();

            DetailType templateTypeView = new DetailType(descriptionTemplateType, "TemplateTypeSoftwares", GetDetailFieldsTemplateTypes());
            DetailType locationFormatDetailsLocationLevelName = new DetailType(descriptionLevelName, "LocationFormatLevelNames", GetDetailFieldsLocationFormatLevelName());
            templateTypeView.Details.Add(locationFormatDetailsLocationLevelName);
            DetailType locationFormatDetailsLocationLevelDescription = new DetailType(descriptionLevelDescription, "LocationFormatLevelDescriptions", GetDetailFieldsLocationFormatLevelDescription());
            templateTypeView.Details.Add(locationFormatDetailsLocationLevelDescription);

            return new List<DetailType> { templateTypeView };
        }

        private List<GridField> GetDetailFieldsTemplateTypes()
        {
            var descriptionName = "Gridheader_TemplateType".GetTranslatedValue();
            var descriptionTemplate = "Gridheader_TemplateTypeTemplate".GetTranslatedValue();

            var displayFields = new List<GridField>();
            displayFields.Add(new GridField(typeof(string), nameof(TemplateTypeScada.Name), descriptionName, true, ColumnSortOrder.Ascending));
            // Shown as a ButtonEdit so that pressing its right button reaches UnLinkItem and
            // unlinks the template from the template type.
            displayFields.Add(new GridField(typeof(string), ExpressionHelperForGui.GetPropertyName<TemplateTypeSoftware>(x => x.TemplateSoftware.Name),
                descriptionTemplate, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ButtonEdit));

            return displayFields;
        }

        /// <summary>
        /// Columns of the level-name detail. NameAsNumeric is the int column that
        /// OnGetDefaultSorting uses for ordering.
        /// </summary>
        private List<GridField> GetDetailFieldsLocationFormatLevelName()
        {
            var descriptionLocationLevelName = "Gridheader_LocationLevelName".GetTranslatedValue();
            var descriptionAttribute = "Gridheader_Attribute".GetTranslatedValue();
            var descriptionAttributeValue = "Gridheader_AttributeValue".GetTranslatedValue();
            var descriptionAttributeType = "Gridheader_AttributeType".GetTranslatedValue();

            var displayFields = new List<GridField>();
            displayFields.Add(new GridField(typeof(int), ExpressionHelperForGui.GetPropertyName<LocationFormatLevelName>(x => x.NameAsNumeric),
                descriptionLocationLevelName, true));
            displayFields.Add(new GridField(typeof(string), ExpressionHelperForGui.GetPropertyName<LocationFormatLevelName>(x => x.Attribute.Name),
                descriptionAttribute, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ButtonEdit));
            // The editor of this column differs per row, so it is built manually through
            // DoGetCellValueAttributeType. It sorts by display text because the underlying value
            // type changes with each row's attribute.
            displayFields.Add(new GridField(typeof(string), "AttributeValue", descriptionAttributeValue, false)
            {
                HandleEditControlManually = true,
                SortMode = ColumnSortMode.DisplayText
            });
            displayFields.Add(new GridField(typeof(string), ExpressionHelperForGui.GetPropertyName<LocationFormatLevelName>(x => x.Attribute.TypeAsString),
                descriptionAttributeType, true));

            return displayFields;
        }

        /// <summary>
        /// Defines the same four columns as GetDetailFieldsLocationFormatLevelName, bound to
        /// LocationFormatLevelDescription, so both nested level details look alike and share the
        /// AttributeValue handling.
        /// </summary>
        private List<GridField> GetDetailFieldsLocationFormatLevelDescription()
        {
            var descriptionLocationLevelName = "Gridheader_LocationLevelName".GetTranslatedValue();
            var descriptionAttribute = "Gridheader_Attribute".GetTranslatedValue();
            var descriptionAttributeValue = "Gridheader_AttributeValue".GetTranslatedValue();
            var descriptionAttributeType = "Gridheader_AttributeType".GetTranslatedValue();

            var displayFields = new List<GridField>();
            displayFields.Add(new GridField(typeof(int), ExpressionHelperForGui.GetPropertyName<LocationFormatLevelDescription>(x => x.NameAsNumeric), descriptionLocationLevelName, true));
            displayFields.Add(new GridField(typeof(string), ExpressionHelperForGui.GetPropertyName<LocationFormatLevelDescription>(x => x.Attribute.Name), descriptionAttribute, false,
                ColumnSortOrder.None, GridFieldDisplayFieldType.ButtonEdit));
            displayFields.Add(new GridField(typeof(string), "AttributeValue", descriptionAttributeValue, false)
            {
                HandleEditControlManually = true,
                SortMode = ColumnSortMode.DisplayText
            });
            displayFields.Add(new GridField(typeof(string), ExpressionHelperForGui.GetPropertyName<LocationFormatLevelDescription>(x => x.Attribute.TypeAsString),
                descriptionAttributeType, true));
            return displayFields;
        }

        /// <summary>
        /// Supplies the lower tab that holds the SCADA template library, tagged for the lower
        /// position like the information UC.
        /// </summary>
        protected override TabPage CreateTabPageCustomTemplateDetail()
        {
            var tabPageTemplate = new TabPage
            {
                Name = "Caption_ScadaTemplates".GetTranslatedValue(),
                Control = GetScadaTemplateLibraryView()
            };

            SetTags(tabPageTemplate.Control, Position.Lower);

            return tabPageTemplate;
        }

        private BaseUC GetScadaTemplateLibraryView()
        {
            // library templates
            var libraryTemplates = GetScadaTemplateLibraryBusinessObject();
            var displayFields = GetDisplayFieldsLibraryScadaTemplates();

            // The library is drag-only and single-select, so one template at a time can be dragged
            // onto the main view and nothing can be dropped into the library.
            var baseGridUC = new BaseGridUC(GuiView.Library, DragDropMode.Drag) { MultiSelectMode = false };
            SetDelegates(baseGridUC);

            baseGridUC.GridController.Configure(libraryTemplates, displayFields);
            // Starts the library with no active row.
            baseGridUC.SetActiveRow(null);

            return baseGridUC;
        }

        /// <summary>
        /// Reloads only the nested detail views of the main tree, leaving the library and
        /// information panel as they are.
        /// </summary>
        protected override void RefreshViews()
        {
            fContentUC.ReloadDetailViews();
        }

        private List<GridField> GetDisplayFieldsLibraryScadaTemplates()
        {
            var descriptionTemplateName = "Gridheader_TemplateName".GetTranslatedValue();
            var descriptionTemplateDescription = "Gridheader_TemplateDescription".GetTranslatedValue();
            var descriptionGroups = "Gridheader_Group".GetTranslatedValue();
            var descriptionSubGroups = "Gridheader_SubGroup".GetTranslatedValue();

            var displayFields = new List<GridField>()
            {
                new GridField(typeof(string), nameof(TemplateScada.Name), descriptionTemplateName, true),
                new GridField(typeof(string), nameof(TemplateScada.Description), descriptionTemplateDescription, true),
                new GridField(typeof(string), nameof(TemplateScada.Group), descriptionGroups, true),
                new GridField(typeof(string), nameof(TemplateScada.SubGroup), descriptionSubGroups, true)
            };

            return displayFields;
        }

        #endregion

        #region Create Information User Control

        private void CreateInformationUC()
        {
            // Subscribes the save handler as soon as the panel exists, then fills the memo from
            // the current selection.
            fInformationUC = new InformationDetailViewUC(false);

            fInformationUC.OnSaveChanges += fInformationUC_OnSaveChanges;
            // With no location format selected this passes null, so the panel starts empty.
            SetMemoDescription(GetSelectedLocationFormat());
        }

        private void fInformationUC_OnSaveChanges()
        {
            DoSaveAll();
        }

        private void SetMemoDescription(IFentavexBase fentavexObject)
        {
            fInformationUC?.SetMemoData(fentavexObject);
        }

        private LocationFormatScada GetSelectedLocationFormat()
        {
            // With several rows selected only the first one is used. A null record list, or an
            // empty one, gives null.
            var records = fContentUC.GetSelectedRecords<LocationFormatScada>();
            return records?.FirstOrDefault();
        }

        #endregion

        #region Events

        /// <summary>
        /// Called once per BuildForm for the freshly created content UC. It connects unlinking,
        /// per-row AttributeValue editors, cell styling, editor read-only state and tooltips.
        /// </summary>
        private void SetEvents(BaseTreeViewUC contentUC)
        {
            contentUC.GridController.DoButtonEditOnClickEvent += UnLinkItem;
            contentUC.GridController.OnGetXpoCellValueType += DoGetCellValueAttributeType;
            contentUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            contentUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            contentUC.GridControl.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
        }

        private void UnLinkItem(object sender, ButtonPressedEventArgs e)
        {
            // Only the predefined Right button unlinks; clicks on any other button of the
            // ButtonEdit are ignored.
            if (e.Button.Kind != ButtonPredefines.Right)
            {
                return;
            }

            // Acts on the first selected record, not on the row of the pressed button.
            var fentavexBase = fContentUC.GetSelectedRecords()?.FirstOrDefault();

            if (fentavexBase is TemplateTypeScada templateTypeScada)
            {
                UnlinkTemplateFromTemplateType(templateTypeScada);
            }
            else if (fentavexBase is LocationFormatLevelBase locationFormatLevelBase)
            {
                UnlinkAttributeFromLevel(locationFormatLevelBase);
            }
            else
            {
                return;
            }
            // Refreshes the focused detail view only when one of the two unlink branches ran.
            fContentUC.GridControl.FocusedView.RefreshData();
        }

        private void UnlinkTemplateFromTemplateType(TemplateTypeScada templateTypeScada)
        {
            // Nothing is linked, so there is nothing to unlink and no save is made.
            if (templateTypeScada.TemplateSoftware == null)
            {
                return;
            }
            // The template is passed first and the template type second, matching the
            // owner-then-target order used when linking in OnDoSetLink.
            BusinessServices.Linker.UnLink(templateTypeScada.TemplateSoftware, templateTypeScada);
            DoSaveAll();
        }

        private void UnlinkAttributeFromLevel(LocationFormatLevelBase locationFormatLevelBase)
        {
            // A level without an attribute is left untouched and nothing is saved.
            if (locationFormatLevelBase.Attribute == null)
            {
                return;
            }
            BusinessServices.Linker.UnLink(locationFormatLevelBase, locationFormatLevelBase.Attribute);
            DoSaveAll();
        }

        /// <summary>
        /// Gives the per-row editor for the AttributeValue column, built from the level's
        /// attribute. Name and description levels are matched separately, and any other row, for
        /// example a template type, gets null.
        /// </summary>
        private GridField DoGetCellValueAttributeType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            switch (fentavexBase)
            {
                case LocationFormatLevelName locationFormatLevelName:
                    AttributeGridFieldHelper attributeGridField = new AttributeGridFieldHelper(locationFormatLevelName.Attribute);
                    return attributeGridField.GetGridFieldForAttribute();
                case LocationFormatLevelDescription locationFormatLevelDescription:
                    AttributeGridFieldHelper attributeGridField2 = new AttributeGridFieldHelper(locationFormatLevelDescription.Attribute);
                    return attributeGridField2.GetGridFieldForAttribute();
                default:
                    return null;
            }
        }

        private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            // Only AttributeValue cells are styled, and only when the sender is a GridView.
            if (!(sender is GridView gridView) || e.Column.FieldName != "AttributeValue")
            {
                return;
            }

            var currentLocationFormatLevel = gridView.GetRow(e.RowHandle) as LocationFormatLevelBase;
            if (currentLocationFormatLevel == null)
            {
                return;
            }

            // A level with no attribute, or a non-editable one, is greyed out, matching the
            // read-only rule in DoBeforeShowingGridEditor.
            if (!IsEditable(currentLocationFormatLevel.Attribute))
            {
                e.Appearance.BackColor = Appearance.ItemDisabledColor;
            }
        }

        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (e.Column.FieldName != "AttributeValue")
            {
                return;
            }
            // Null-safe on every step. A missing row, a row that is not a level, or a level
            // without an attribute all give null, and IsEditable(null) is false, so those
            // AttributeValue cells open read-only.
            var currentLocationFormatLevel = (sender as GridView)?.GetRow(e.RowHandle) as LocationFormatLevelBase;
            e.ReadOnly = !IsEditable(currentLocationFormatLevel?.Attribute);
        }

        private void OnGetDefaultSorting(object sender, SortingEventArgs e)
        {
            if (!(sender is BaseTreeViewUC baseTreeViewUC))
            {
                return;
            }

            // Both nested level details qualify, since "LocationFormatLevelNames" and
            // "LocationFormatLevelDescriptions" each contain "LocationFormatLevel".
            if (baseTreeViewUC.GridControl.FocusedView is GridView gridView &&
                !StringUtils.IsNullOrEmpty(gridView.LevelName) &&
                gridView.LevelName.Contains("LocationFormatLevel"))
            {
                // Sorts numerically, so levels 2 and 10 appear as 2, 10 rather than the text order
                // 10, 2. Other views keep whatever sorting e already carries.
                e.ColumnSortings = new Dictionary<string, ColumnSortOrder>() { { "NameAsNumeric", ColumnSortOrder.Ascending } };
            }
        }

        /// <summary>
        /// The SCADA location formats of the active company standard.
        /// </summary>
        private IEnumerable<LocationFormatScada> GetScadaLocationFormatBusinessObject() => BusinessServices.LocationFormatScada.GetAll(false);

        /// <summary>
        /// The SCADA templates of the active company standard's library.
        /// </summary>
        private IEnumerable<TemplateScada> GetScadaTemplateLibraryBusinessObject() => ((CompanyStandard)BusinessServices.Configuration).Modules.OfType<TemplateScada>().ToList();

        /// <summary>
        /// A null attribute counts as not editable; otherwise the attribute's own IsEditable flag
        /// decides.
        /// </summary>
        private bool IsEditable(AttributeBase attribute)
        {
            return attribute != null && ((IAttributeBase)attribute).IsEditable;
        }
        
        #endregion

        #region Base Controller

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // Only location formats are added here; the as cast yields null for any other object.
            BusinessServices.LocationFormatScada.Add(fentavexObject as LocationFormatScada);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // Copies only when the source is a location format. A destination that is not
            // ICopyable reaches Copy as null.
            if (source is LocationFormatScada locationFormatScada)
            {
                locationFormatScada.Copy(destination as ICopyable);
            }
        }

        /// <summary>
        /// Keeps the memo in step with the selection: a location format is shown, and null clears
        /// the panel. Selecting a detail row such as a template type or a level leaves the memo
        /// unchanged.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (gridView == null)
            {
                return;
            }
            if (entity == null || entity is LocationFormatScada)
            {
                SetMemoDescription(entity);
            }
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // An empty drag is refused at once, so the FirstOrDefault calls below always see an
            // object.
            if (e.XpoSources.Count == 0)
            {
                return false;
            }

            // Only the first dragged object is checked. A template may go onto a template type,
            // with the template passed to Accepts as the owner.
            if (e.XpoSources.FirstOrDefault() is TemplateBase)
            {
                var targetData = e.Target as TemplateTypeBase;
                if (targetData != null)
                {
                    return BusinessServices.Linker.Accepts(e.XpoSources.FirstOrDefault() as ILinkedOwner, targetData);
                }
            }

            // An attribute may go onto a location format level. Here the level comes first and the
            // attribute second, the reverse role order of the template case.
            if (e.XpoSources.FirstOrDefault() is AttributeBase)
            {
                var targetData = e.Target as LocationFormatLevelBase;
                if (targetData != null)
                {
                    return BusinessServices.Linker.Accepts(targetData, e.XpoSources.FirstOrDefault() as ILinked);
                }
            }

            // Every other combination of source and target is refused.
            return false;
        }

        /// <summary>
        /// Applies the same two cases as DoAcceptsObjects, so at most one link is created per drop,
        /// from the first dragged object.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            IList<ILinked> linkedItems = new List<ILinked>();

            if (e.XpoSources.FirstOrDefault() is TemplateBase)
            {
                var targetData = e.Target as TemplateTypeBase;
                if (targetData != null)
                {
                    linkedItems.Add(BusinessServices.Linker.Link(e.XpoSources.FirstOrDefault() as ILinkedOwner, targetData));
                }
            }

            if (e.XpoSources.FirstOrDefault() is AttributeBase)
            {
                var targetData = e.Target as LocationFormatLevelBase;
                if (targetData != null)
                {
                    linkedItems.Add(BusinessServices.Linker.Link(targetData, e.XpoSources.FirstOrDefault() as ILinked));
                }
            }

            // Saves even when no link was made. The list, which may be empty, is returned through
            // e.LinkedItems.
            DoSaveAll();
            e.LinkedItems = linkedItems;
        }

        /// <summary>
        /// Only the first entity is inspected. If it is a location format the delete goes ahead
        /// with the usual confirmation question. Otherwise a warning is shown and the question is
        /// suppressed.
        /// </summary>
        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            showDeleteQuestion = true;

            // A null or empty list refuses the delete without a warning, and showDeleteQuestion
            // stays true.
            if (entities == null || entities.Count <= 0)
            {
                return false;
            }

            if (entities[0] is LocationFormatScada)
            {
                return true;
            }
            FormDialog.ShowWarningDialog("Warning_OnlyDeleteLocationFormat".GetTranslatedValue());
            showDeleteQuestion = false;
            return false;
        }

        #endregion

        #region Other
        
        /// <summary>
        /// Reloading rebuilds the whole form through BuildForm, replacing the content and
        /// information user controls.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        #endregion
    }
}
