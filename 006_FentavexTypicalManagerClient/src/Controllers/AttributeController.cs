/*
 * Runs the attribute list grid. BuildForm loads every attribute into a grid user control and wires
 * its events to handlers here and in the base controller. Edits to the unbound type, group and
 * in-use columns then go through the services and the attribute definition form controller, and
 * are followed by a save. New or copied attributes are added to the shared collection and selected
 * in the grid. A type change instead re-reads the collection and reloads the grid. Handlers that
 * use fAttributeCollection or fAttributeUC expect BuildForm to have run. Other views reuse the
 * cell, editor and style handlers through the SetAttributeViewDelegates overloads.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Components;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.CopyPaste;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using IAttributeSyncService = Fentavex.TypicalManager.IArticleSyncService;
using ValidateRowEventArgs = Fentavex.TypicalManager.Common.UI.Events.ValidateRowEventArgs;
using TextComponent = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// Controller for the attribute list view. It can be built from a GuiView or from injected
	/// services, and every constructor resolves its own extra services and subscribes to the
	/// definition form controller.
	/// </summary>
	internal sealed class AttributeController : AttributeBaseController, IAttributeController
    {
		/// <summary>
		/// Field name of the unbound type column. The unbound data, button and grid lookups match
		/// columns by this name, so it must equal the name given in GetDisplayFieldsAttributes.
		/// </summary>
		private const String UNBOUND_ATTRIBUTE_TYPE = "Type";
		/// <summary>
		/// Field name of the unbound group column. BuildForm, the group refresh and the validation
		/// handler all find the lookup column by this name.
		/// </summary>
		private const string UNBOUND_ATTRIBUTE_GROUP = "Unbound_AttributeGroup";
        
		private IAttributeDefinitionTypeDtoHelper fAttributeDefinitionTypeDtoHelper;
		private IAttributeDefinitionFormController fAttributeDefinitionFormController;
        private IAttributeGroupsController fAttributeGroupsController;
        /// <summary>
        /// Lazy, so the extender is only resolved when BuildForm adds its refresh button or the
        /// in-use column asks for data.
        /// </summary>
        private Lazy<IGridColumnRefreshInUseExtender> fGridHeaderRefreshExtender;
        private IAttributeService fAttributeService;
        private IAttributeTypeService fAttributeTypeService;
        private IAttributeLookUpService fAttributeLookUpService;
		
        /// <summary>
        /// Set by BuildForm and replaced again after a type change. Records that are added or
        /// copied are appended here before saving.
        /// </summary>
        private XPCollection<AttributeBase> fAttributeCollection;
		/// <summary>
		/// Stays null until BuildForm runs. Only ManagerAttributeTypeChange and Dispose check it
		/// for null.
		/// </summary>
		private BaseGridUC fAttributeUC;

		public AttributeController(GuiView view) : base(view) 
		{
			CreateServices();
            SetEvents();
		}

        /// <summary>
        /// Resolves each base dependency from the service locator and chains to the full
        /// constructor, which then resolves the extra services as well.
        /// </summary>
        internal AttributeController() : this
            (
                ServiceLocator.Get<IArticleService>(),
                ServiceLocator.Get<IAttributeSyncService>(),
                ServiceLocator.Get<IValueSetHelper>(),
                ServiceLocator.Get<IDragDropArticleHelper>(),
                ServiceLocator.Get<IAnalyticsManager>(),
                ServiceLocator.Get<IArticleDisplayFieldsBuilder>(),
                ServiceLocator.Get<IAttributeDisplayFieldsBuilder>(),
                ServiceLocator.Get<IValueSetValueController>(),
                ServiceLocator.Get<IAttributeExpressionEditorController>(),
                ServiceLocator.Get<IValueSetService>(),
                ServiceLocator.Get<IFilterableContextMenuExtender>(),
                ServiceLocator.Get<IToggleValueSetContextMenuExtender>(),
                ServiceLocator.Get<Lazy<IAttributeExpressionHelper>>()
            )
        {
        }

        public AttributeController(IArticleService articleService, 
									IAttributeSyncService articleSyncService, 
									IValueSetHelper valueSetHelper, 
									IDragDropArticleHelper dragDropArticleHelper,
                                    IAnalyticsManager analyticsManager, 
                                    IArticleDisplayFieldsBuilder articleFieldsBuilder,
                                    IAttributeDisplayFieldsBuilder attributeDisplayFieldsBuilder,
                                    IValueSetValueController valueSetController, 
                                    IAttributeExpressionEditorController attributeExpressionEditorController,
                                    IValueSetService valueSetService,
                                    IFilterableContextMenuExtender filterableContextMenuExtender,
                                    IToggleValueSetContextMenuExtender toggleValueSetContextMenuExtender,
                                    Lazy<IAttributeExpressionHelper> attributeExpressionHelper) : 
								base(articleService, 
									articleSyncService, 
									valueSetHelper,
									dragDropArticleHelper,
                                    analyticsManager,
                                    articleFieldsBuilder,
                                    attributeDisplayFieldsBuilder,
                                    valueSetController,
                                    attributeExpressionEditorController,
                                    valueSetService,
                                    filterableContextMenuExtender,
                                    toggleValueSetContextMenuExtender,
                                    attributeExpressionHelper
                                )
		{
			// CreateServices must run before SetEvents. SetEvents subscribes to
			// fAttributeDefinitionFormController, which is only assigned in CreateServices, so the
			// reverse order would dereference null.
			CreateServices();
            SetEvents();
		}

		/// <summary>
		/// Raised for each cell type request from a tree view. Subscribers decide, per attribute,
		/// whether a lookup cell also shows an ellipsis button.
		/// </summary>
		public event EnableLookUpEllipsisEventHandler EnableLookUpEllipsisEventHandler;

        #region Constructor Helper

        private void CreateServices()
        {
            fAttributeService = ServiceLocator.Get<IAttributeService>();
            fAttributeTypeService = ServiceLocator.Get<IAttributeTypeService>();
            fAttributeDefinitionFormController = ServiceLocator.Get<IAttributeDefinitionFormController>();
            fAttributeDefinitionTypeDtoHelper = ServiceLocator.Get<IAttributeDefinitionTypeDtoHelper>();
            fAttributeLookUpService = ServiceLocator.Get<IAttributeLookUpService>();
            fAttributeGroupsController = ServiceLocator.Get<IAttributeGroupsController>();
            fGridHeaderRefreshExtender = ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>();
        }

        /// <summary>
        /// Answers the definition form's delete check. Only items that are ILookUpListItem are
        /// passed to the lookup service. Its result becomes CanDelete, and its dictionary of used
        /// items is handed back for display. With null Items the args are left as they were.
        /// </summary>
        private void AttributeDefinitionFormControllerCanDeleteItems(object sender, CanDeleteItemsEventArgs e)
        {
            if (e.Items == null) return;
            var result = fAttributeLookUpService.LookUpItemsInUse(e.Items.OfType<ILookUpListItem>(), out Dictionary<string, int> usedItems);
            e.CanDelete = result;
            e.UsedItems = usedItems;
        }

        #endregion

        #region Build Form

        public void BuildForm()
        {
            // Each call re-reads all attributes and creates a fresh grid control, so ReloadData
            // rebuilds the view from scratch.
            fAttributeCollection = AttributeBase.GetAll();
            fAttributeUC = new BaseGridUC(GuiView);
            GuiToolTipPresenter uiPresenter = new GuiToolTipPresenter();
            uiPresenter.ExtendUserControl(fAttributeUC, true);

            // The handlers are attached before Configure, so the cell type and unbound data
            // handlers are in place when the grid is set up with the fields below.
            SetEvents(fAttributeUC, true);

            SetTags(fAttributeUC, Position.Default);
            AddEditCountFilterButton(fAttributeUC);
            
            fAttributeUC.GridController.Configure(fAttributeCollection, GetDisplayFieldsAttributes());
            fGridHeaderRefreshExtender.Value.AddRefreshButton(fAttributeUC);

            // Clears the selection before the view-changed handling runs for the new control.
            fAttributeUC.SetActiveRow(null);
            DoViewChanged(fAttributeUC);

            // First throws if no column has the group field name, so the group field must stay in
            // GetDisplayFieldsAttributes. The as cast yields null if that column's editor is not a
            // lookup edit.
            var repositoryItemLookUpEditButtonHelper = new LookUpEditButtonHelper(fAttributeUC.GridView.Columns.First(x => x.FieldName == UNBOUND_ATTRIBUTE_GROUP).ColumnEdit as RepositoryItemLookUpEdit);
            repositoryItemLookUpEditButtonHelper.AddButton(TextComponent.Gridheader_Groups, GroupButton_Click);
            fAttributeGroupsController.OnGroupFormClosed += OnAttributeGroupFormClosed;
        }

        /// <summary>
        /// Opens the group editor as a popup. Closing it raises OnGroupFormClosed, which refreshes
        /// the group lookup list.
        /// </summary>
        private void GroupButton_Click(object sender, EventArgs e)
        {
            fAttributeGroupsController.ShowAsPopup();
        }

        /// <summary>
        /// Builds the cell description for the attribute grid. Attribute rows get a context image
        /// from the helper, aligned to the far side. Every row, attribute or not, is typed as
        /// unbound and shown with an ellipsis.
        /// </summary>
        internal GridField DoGetCellValueType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            var gridField = new GridField();
			if (fentavexBase is IAttributeBase attributeBase)
			{
				var attributeGridFieldHelper = new AttributeGridFieldHelper(attributeBase);
				gridField.ContextImage = attributeGridFieldHelper.CreateAttributeContextImage();
				gridField.ContextImageAlignment = ContextImageAlignment.Far;
			}

			gridField.DisplayType = GridFieldDisplayFieldType.Ellipsis;
			gridField.FieldType = typeof(UnboundColumnType);
			return gridField;
        }

		/// <summary>
		/// Takes the base cell description and raises EnableLookUpEllipsisEventHandler with the row
		/// as an attribute, which is null for other rows. The lookup's ellipsis is switched on only
		/// when the base produced a lookup and a subscriber set IsEllipsisEnabled. With no
		/// subscribers the flag keeps its starting value.
		/// </summary>
		protected override GridField DoGetCellValueAttributeType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
		{
			var fieldValue = base.DoGetCellValueAttributeType(fentavexBase, e);
			var enableLookUpEllipsisEventArgs = new EnableLookUpEllipsisEventArgs(fentavexBase as IAttributeBase);
			EnableLookUpEllipsisEventHandler?.Invoke(this, enableLookUpEllipsisEventArgs);

            if (fieldValue?.Lookup != null && enableLookUpEllipsisEventArgs.IsEllipsisEnabled)
            {
                fieldValue.Lookup.EnableEllipsis = true;
            }
            return fieldValue;
        }

		/// <summary>
		/// A null attribute is ignored. Otherwise the base overload applies the pressed button's
		/// kind, everything is saved, and only then is the editor closed.
		/// </summary>
		internal override void ManageAttributeValueChange(IAttributeBase attribute, 
			ButtonPressedEventArgs e, 
			GridView view)
		{
			if (attribute == null) return;

			ManageAttributeValueChange(attribute, e.Button.Kind);

			DoSaveAll();
			view.HideEditor();
		}
        #endregion

		#region UiInformation
        /// <summary>
        /// Column definitions for the grid. Name is sorted ascending. Type, group and in-use are
        /// unbound columns whose values come from ManageCustomUnboundColumnData. The type column's
        /// editor is handled manually by the button handler, not by the grid.
        /// </summary>
        private List<GridField> GetDisplayFieldsAttributes()
		{
            // The group lookup list is read once here. OnAttributeGroupFormClosed swaps in a fresh
            // list after groups are edited.
            var fields = new List<GridField>
            {
                new GridField(typeof(String), "Name", TextComponent.Gridheader_Attribute, false, ColumnSortOrder.Ascending,
                    visible: true, defaultAdd: false),
                new GridField(typeof(String), "CadFieldName", TextComponent.Gridheader_CADFieldName, false),
                new GridField(typeof(String), "Description", TextComponent.Gridheader_Description, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Memo, true),
                new GridField(typeof(UnboundColumnType), UNBOUND_ATTRIBUTE_TYPE, TextComponent.Gridheader_AttributeType,
                    false, ColumnSortOrder.None, GridFieldDisplayFieldType.Ellipsis, true)
                    {HandleEditControlManually = true},
                new GridField(typeof(UnboundColumnType), UNBOUND_ATTRIBUTE_GROUP, TextComponent.Gridheader_AttributeGroup, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Lookup)
                {
                    Lookup = new GridFieldLookupData(AttributeGroup.GetAll(), 
                        "Name", 
                        "Name", 
                        new List<string> { "Name" },
                        true,
                        false)
                },
                new GridField(typeof(bool), "ReadOnly", TextComponent.Gridheader_ReadOnly, false),
                new GridField(typeof(bool), "Enabled", TextComponent.Gridheader_Enable, false),
                new GridField(typeof(string), "Expression", TextComponent.Gridheader_Expression, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Expression, true),
                new GridField(typeof(UnboundColumnType), "UnboundInUse", TextComponent.Gridheader_InUse, true, ColumnSortOrder.None, GridFieldDisplayFieldType.CheckBoxEdit, true),
            };

            return fields;
        }
        #endregion

        #region Set Events

        /// <summary>
        /// Subscriptions that do not depend on a grid control, made once per controller.
        /// </summary>
        private void SetEvents()
        {
            fAttributeDefinitionFormController.CanDeleteItems += AttributeDefinitionFormControllerCanDeleteItems;
            fAttributeDefinitionFormController.OnGroupFormClosed += OnAttributeGroupFormClosed;
        }

        /// <summary>
        /// Wires a grid control to this controller. Base delegates are only set when the flag is
        /// true, and BuildForm always passes true.
        /// </summary>
        private void SetEvents(BaseGridUC attributeUC, bool setBaseDelegates)
        {
            if (setBaseDelegates) SetDelegates(attributeUC);
            attributeUC.GridController.OnGetXpoCellValueType += DoGetCellValueType;
            attributeUC.AddNewUnknownTypeRecord += DoAddNewUnknownTypeRecord;
            attributeUC.CopyBaseTypeRecord += DoCopyBaseTypeRecord;
            attributeUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            attributeUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            attributeUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;
			attributeUC.GridController.DoButtonEditOnClickEvent += OnButtonEditOnClickEvent;
			attributeUC.OnCustomUnboundColumnValidate += AttributeUC_OnCustomUnboundColumnValidate;
			attributeUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
            CopyPasteAttributeExpressionExtender.ExtendUC(attributeUC);
        }

        /// <summary>
        /// Replaces the group column's lookup source with a freshly read list, so renamed, added or
        /// removed groups show up without a reload.
        /// </summary>
        private void OnAttributeGroupFormClosed(object sender, EventArgs e)
        {
            fAttributeUC.GridView.ChangeLookUpColumnDataSource(UNBOUND_ATTRIBUTE_GROUP, AttributeGroup.GetAll());
        }
        #endregion

        #region Attribute View Delegates

        /// <summary>
        /// These overloads chain with defaults: no article drag and drop, value set menu items
        /// shown, edit filter item shown. The last overload hands all four settings to the base
        /// controller.
        /// </summary>
        public void SetAttributeViewDelegates(IBaseGridUC uc)
        {
            SetAttributeViewDelegates(uc, false);
        }

        public void SetAttributeViewDelegates(IBaseGridUC uc, bool allowArticleDragDrop)
        {
            SetAttributeViewDelegates(uc, allowArticleDragDrop, true);
        }

        public void SetAttributeViewDelegates(IBaseGridUC uc, bool allowArticleDragDrop, bool showValueSetContextMenuItems)
        {
            SetAttributeViewDelegates(uc, allowArticleDragDrop, showValueSetContextMenuItems, true);
        }

        public void SetAttributeViewDelegates(IBaseGridUC uc, bool allowArticleDragDrop, bool showValueSetContextMenuItems, bool showEditFilterMenuItem)
        {
            SetAttributeBaseViewDelegates(uc, allowArticleDragDrop, showValueSetContextMenuItems, showEditFilterMenuItem);
        }

        /// <summary>
        /// Tree views use DoGetCellValueAttributeType, which can enable the lookup ellipsis,
        /// instead of DoGetCellValueType. They also validate editors through
        /// OnAttributeValidatingEditor and get the value set menu and count filter button.
        /// </summary>
        public void SetAttributeViewDelegates(BaseTreeViewUC uc)
        {
            uc.GridController.OnGetXpoCellValueType += DoGetCellValueAttributeType;
            uc.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            uc.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
			uc.GridController.DoButtonEditOnClickEvent += OnButtonEditOnClickEvent;
			uc.OnValidatingEditor += OnAttributeValidatingEditor;
			new GuiToolTipPresenter().ExtendUserControl(uc, true);

            ToggleValueSetContextMenuExtender.ExtendUC(uc);
            AddEditCountFilterButton(uc);
        }
        #endregion

        #region Add Buttons
        /// <summary>
        /// Opens the definition form for a standard new attribute. A null result means the form was
        /// cancelled and nothing changes. Otherwise the new attribute is added, saved and focused.
        /// </summary>
        private void DoAddNewUnknownTypeRecord(object sender, EventArgs e)
        {
			var attributeDefinitionDto = new AttributeDefinitionFormDto { AttributeMutation = AttributeMutation.Standard };
			var attribute = (AttributeBase)fAttributeDefinitionFormController.OpenAttributeForm(attributeDefinitionDto);

			if (attribute == null) return;
			fAttributeCollection.Add(attribute);
            DoSaveAll();
            fAttributeUC.SetActiveRow(attribute);
        }

		/// <summary>
		/// Copies an attribute's type. The type DTO is built from the source attribute, which is
		/// also stored in it, and the form opens in CopyBaseType mode. A cancelled form returns
		/// null and leaves the grid unchanged.
		/// </summary>
		private void DoCopyBaseTypeRecord(IFentavexBase fentavexBase)
		{
			fentavexBase.Cast<AttributeBase>(out var attribute);

			AttributeDefinitionTypeDto attributeDefinitionTypeDto = fAttributeDefinitionTypeDtoHelper.GetAttributeTypeDto(attribute);
			attributeDefinitionTypeDto.Attribute = attribute;

			var attributeDefinitionFormDto = new AttributeDefinitionFormDto
												{
													AttributeDefinitionTypeDto = attributeDefinitionTypeDto,
													AttributeMutation = AttributeMutation.CopyBaseType
												};

            var newAttribute = (AttributeBase)fAttributeDefinitionFormController.OpenAttributeForm(attributeDefinitionFormDto);

			if (newAttribute == null) return;
			fAttributeCollection.Add(newAttribute);
            DoSaveAll();
            fAttributeUC.SetActiveRow(newAttribute);
        }
        #endregion

        #region Key Actions

        /// <summary>
        /// Supplies and stores unbound column values; non-attribute rows are skipped. The type
        /// column is read only, so writes are ignored. The group column reads the attribute's group
        /// name and, on write, links it to the chosen group. The in-use column is handed to the
        /// extender for both reads and writes.
        /// </summary>
        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Row is not AttributeBase attribute) return;

            switch (e.Column.FieldName)
            {
                case UNBOUND_ATTRIBUTE_TYPE:
                    if(e.IsGetData) e.Value = attribute.TypeAsString;
                    break;
                case UNBOUND_ATTRIBUTE_GROUP:
                {
                    if (e.IsGetData) e.Value = attribute.Group;
                    else DoManageLinkAttributeToGroup(attribute, e.Value.CheckCast<string>());
                } break;
                case "UnboundInUse":
                    fGridHeaderRefreshExtender.Value.UpdateInUseState(e);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// A button on the type column starts a type change. Buttons on other columns go to the
        /// base handling.
        /// </summary>
        protected override void OnButtonEditClicked(ButtonPressedEventArgs e, GridView view, IAttributeBase attribute)
		{
			if(view.FocusedColumn.FieldName == UNBOUND_ATTRIBUTE_TYPE) 
				ManagerAttributeTypeChange(attribute as AttributeBase, view);
			else base.OnButtonEditClicked(e, view, attribute);
		}

		/// <summary>
		/// Shows a progress dialog while the base sets and compiles the expression and everything
		/// is saved. The finally block closes the dialog even if either step throws.
		/// </summary>
		protected override void SetExpressionInAttribute(AttributeBase attribute, string expression)
		{
			try
			{
				DialogProgress.ShowForm(WaitAction.CompileAndSaveDataset);
				base.SetExpressionInAttribute(attribute, expression);
				DoSaveAll();
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		/// <summary>
		/// Shows the wait cursor during the change and restores it in finally. An attribute in use
		/// may only change subtype. One not in use gets the full type form, but only on the main
		/// grid and only after pending edits save. If saving fails, the change stops.
		/// </summary>
		private void ManagerAttributeTypeChange(IAttributeBase attribute, GridView view)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (attribute.InUse)
				{
					EditAttributeInUseSubtype(attribute, view);
				}
				else if (fAttributeUC != null)
				{
					if (!fAttributeUC.SaveModifications()) return;
					EditAttributeNotInUseType(attribute);
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Only an AttributeTakeOver whose subtype the service allows to change within use can
		/// proceed; any other gets a warning. A null result from the form means cancel. Otherwise
		/// the type is changed with enum values converted to int and the subtype is applied. A
		/// countable AttributeCount also gets the form's filter string. Then all is saved and the
		/// focused row redrawn.
		/// </summary>
		private void EditAttributeInUseSubtype(IAttributeBase attribute, GridView view)
		{
			if (!(attribute is AttributeTakeOver attributeTakeOver)
				|| !fAttributeTypeService.CanChangeSubtype(attribute, AttributeMutation.WithinInUse))
			{
				String message = TextComponent.Warning_ChangeType_AttributeInUse;
				FormDialog.ShowWarningDialog(message);
				return;
			}
			
			var attributeDefinitionTypeDto = fAttributeDefinitionFormController.OpenChangeAttributeInUseForm(fAttributeDefinitionTypeDtoHelper.GetAttributeTypeDto(attributeTakeOver));
            if (attributeDefinitionTypeDto == null) return;

			fAttributeService.ChangeAttributeTypeToSubtype(attributeTakeOver, fAttributeDefinitionTypeDtoHelper.SetEnumAttributeValueToInt(attributeDefinitionTypeDto));
			fAttributeService.SetSubtypeToAttributeTakeOver(attributeDefinitionTypeDto.SubtypeDto, attributeTakeOver);
			
			if (attributeDefinitionTypeDto.AttributeMainType == AttributeMainType.Countable 
				&& attribute is AttributeCount attributeCount)
			{
				fAttributeService.ChangeNamedFilterString(
					attributeDefinitionTypeDto.SubtypeDto.FilterString,
					attributeCount);
			}

            DoSaveAll();
            view.RefreshRow(view.FocusedRowHandle);
		}

		/// <summary>
		/// A null result means the form was cancelled, and the attribute is left unchanged.
		/// </summary>
		private void EditAttributeNotInUseType(IAttributeBase attribute)
		{
			var attributeDefinitionTypeDto = fAttributeDefinitionFormController.OpenChangeAttributeNotInUseForm(fAttributeDefinitionTypeDtoHelper.GetAttributeTypeDto(attribute));
			if(attributeDefinitionTypeDto != null)
				DoAfterAttributeTypeIsChanged(attributeDefinitionTypeDto);
		}

        /// <summary>
        /// The attribute changed is the focused row, not a parameter, so the focus must still be on
        /// the clicked row. The service returns the changed attribute. After saving, the collection
        /// is re-read and the grid reloaded so that attribute is among the rows before it is
        /// selected and its editor opened.
        /// </summary>
        private void DoAfterAttributeTypeIsChanged(AttributeDefinitionTypeDto attributeDefinitionTypeDto)
        {
            try
            {
                // The style handler is detached during the swap and re-attached in finally, so it
                // is restored even if the change, save or reload throws.
                fAttributeUC.RowCellSetStyleEvent -= DoRowCellSetStyleEvent;
                var view = fAttributeUC.gridViewBase;
                AttributeBase currentAttribute = view.GetRow(view.FocusedRowHandle) as AttributeBase;
                IAttributeBase attributeTypeChanged = fAttributeService.ChangeAttributeTypeFromAttribute(currentAttribute, attributeDefinitionTypeDto);
                DoSaveAll();

                fAttributeCollection = AttributeBase.GetAll();
                fAttributeUC.GridController.Reload(fAttributeCollection);
				
				fAttributeUC.SetActiveRow(attributeTypeChanged);
				fAttributeUC.gridViewBase.ShowEditor();
			}
            finally
            {
                fAttributeUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            }
		}
        #endregion

        #region GridView Events
        
		/// <summary>
		/// Only the group column of attribute rows is validated here. The attribute's own error
		/// text for its Group property is written into ErrorInfo.
		/// </summary>
		private void AttributeUC_OnCustomUnboundColumnValidate(object sender, ValidateRowEventArgs e)
		{
			if (e.Row is not AttributeBase attribute || e.FieldName != UNBOUND_ATTRIBUTE_GROUP) return;
			attribute.GetPropertyError(nameof(attribute.Group), e.ErrorInfo);
		}

        #endregion

		#region Link AttributeBase To Group

		/// <summary>
		/// A name that matches a group links the attribute to it. Any name with no matching group
		/// instead unlinks the attribute from the group named by its current Group value.
		/// </summary>
		private void DoManageLinkAttributeToGroup(AttributeBase source, String groupName)
        {
            var attributeGroup = AttributeGroup.GetAttributeGroupByName(groupName);
            if (attributeGroup != null)
            {
                BusinessServices.Linker.Link(attributeGroup, source);
            }
			else
            {
                BusinessServices.Linker.UnLink(AttributeGroup.GetAttributeGroupByName(source.Group), source);
            }
        }

        #endregion

		/// <summary>
		/// Entities that are not attributes are dropped before the check. The false flag is passed
		/// to the base overload.
		/// </summary>
		public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
		{
			return DoAllowDelete(entities.OfType<IAttributeBase>().ToList(), false, out showDeleteQuestion);
		}

		/// <summary>
		/// The hard cast throws InvalidCastException for any object that is not an AttributeBase.
		/// </summary>
		public override void DoAddBase(IFentavexBase fentavexObject)
		{
			fAttributeCollection.Add((AttributeBase)fentavexObject);
		}

        /// <summary>
        /// Reloading rebuilds the form, which re-reads the collection and creates a new grid
        /// control.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        #region necessary dispose

        /// <summary>
        /// The grid control is only disposed when called from Dispose and only if BuildForm created
        /// it. The base is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.fAttributeUC?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
