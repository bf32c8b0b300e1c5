/*
 * Drives DevExpress grids whose rows are attributes, as an abstract base that subclasses finish by
 * handling value-button presses. SetAttributeBaseViewDelegates hooks the grid's events to handlers
 * here. Styling and editor read-only choices combine the shared ReadOnly flag with each
 * attribute's own editability checks. Button-edit clicks go either to expression editing or to the
 * subclass's ManageAttributeValueChange, which can call the internal overload that links or
 * unlinks articles or value-set values. The article list is loaded once from CurrentSession and
 * kept in a field, and deletion first validates removability and then warns when attributes appear
 * in other attributes' expressions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.DataAccess.UI.ExpressionEditor;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using JetBrains.Annotations;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;
using StringResources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Subclasses supply only the button-press entry point ManageAttributeValueChange; grid
    /// styling, editor locking, article and value-set linking, expression editing and delete checks
    /// are shared here.
    /// </summary>
    abstract class AttributeBaseController : BaseController, IAttributeBaseController
    {
        /// <summary>
        /// Filled on first use by GetArticleCollection; nothing in this class clears it, so every
        /// later article dialog reuses the first-loaded collection.
        /// </summary>
        private XPCollection<Article> fArticleCollection;
        private IArticleService ArticleService { get; }
        private IArticleSyncService ArticleSyncService { get; }
        private IAnalyticsManager AnalyticsManager { get; }
        private IValueSetService ValueSetService { get; }
        /// <summary>
        /// Wrapped in Lazy so the expression helper is only created when DoAllowDelete first reads
        /// Value for a non-empty list.
        /// </summary>
        private Lazy<IAttributeExpressionHelper> AttributeExpressionHelper { get; }
        protected IValueSetHelper ValueSetHelper { get; }
        private IAttributeExpressionEditorController AttributeExpressionEditorController { get; }
        private IArticleDisplayFieldsBuilder ArticleFieldsBuilder { get; }
        private IValueSetValueController ValueSetValueController { get; }
        private IDragDropArticleHelper DragDropArticleHelper { get; }
        private IFilterableContextMenuExtender FilterableContextMenuExtender { get; }
        [NotNull]
        protected IToggleValueSetContextMenuExtender ToggleValueSetContextMenuExtender { get; }
        [NotNull]
        protected IAttributeDisplayFieldsBuilder DisplayFieldsBuilder { get; }
        /// <summary>
        /// Session used to load articles and to resolve drag-dropped articles; virtual so a
        /// subclass can supply a different one.
        /// </summary>
        protected virtual IContextSession CurrentSession
        {
            get { return BusinessServices.Data.CurrentSession; }
        }
        /// <summary>
        /// When true, the four editable columns (Description, ReadOnly, Expression, ValueAsObject)
        /// are greyed and locked, and DoBeforeShowingGridEditor turns off editing for the whole
        /// view.
        /// </summary>
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Invoked from OnAttributeCellValueChanged after the grid has been refreshed, for every
        /// cell change on a hooked grid.
        /// </summary>
        public CellValueChangedEventHandler OnAttributeValueChanged { get; set; }

        /// <summary>
        /// Called from OnButtonEditClicked for a button press in any focused column other than
        /// Expression.
        /// </summary>
        internal abstract void ManageAttributeValueChange(IAttributeBase attribute, ButtonPressedEventArgs e, GridView view);

        /// <summary>
        /// Every dependency is checked with MustNotBeNull before any is stored, so a missing one
        /// fails construction instead of failing later inside a grid event handler.
        /// </summary>
        protected AttributeBaseController(IArticleService articleService,
            [NotNull] IArticleSyncService articleSyncService,
            [NotNull] IValueSetHelper valueSetHelper,
            [NotNull] IDragDropArticleHelper dragDropArticleHelper,
            [NotNull] IAnalyticsManager analyticsManager,
            [NotNull] IArticleDisplayFieldsBuilder articleFieldsBuilder,
            [NotNull] IAttributeDisplayFieldsBuilder attributeDisplayFieldsBuilder,
            [NotNull] IValueSetValueController valueSetController,
            [NotNull] IAttributeExpressionEditorController attributeExpressionEditorController,
            [NotNull] IValueSetService valueSetService,
            [NotNull] IFilterableContextMenuExtender filterableContextMenuExtender,
            [NotNull] IToggleValueSetContextMenuExtender toggleValueSetContextMenuExtender,
            [NotNull] Lazy<IAttributeExpressionHelper> attributeExpressionHelper)
            : base(GuiView.Default)
        {
            articleService.MustNotBeNull("IArticleService");
            articleSyncService.MustNotBeNull("IArticleSyncService");
            valueSetHelper.MustNotBeNull("IValueSetHelper");
            dragDropArticleHelper.MustNotBeNull("IDragDropArticleHelper");
            analyticsManager.MustNotBeNull("IAnalyticsManager");
            articleFieldsBuilder.MustNotBeNull("IArticleDisplayFieldsBuilder");
            attributeDisplayFieldsBuilder.MustNotBeNull("IAttributeDisplayFieldsBuilder");
            valueSetController.MustNotBeNull("IValueSetValueController");
            attributeExpressionEditorController.MustNotBeNull("IAttributeExpressionEditorController");
            valueSetService.MustNotBeNull("IValueSetService");
            filterableContextMenuExtender.MustNotBeNull("IFilterableContextMenuExtender");
            toggleValueSetContextMenuExtender.MustNotBeNull("IToggleValueSetContextMenuExtender");
            attributeExpressionHelper.MustNotBeNull("IAttributeExpressionHelper");

            ArticleService = articleService;
            ArticleSyncService = articleSyncService;
            ValueSetHelper = valueSetHelper;
            DragDropArticleHelper = dragDropArticleHelper;
            AnalyticsManager = analyticsManager;
            ArticleFieldsBuilder = articleFieldsBuilder;
            DisplayFieldsBuilder = attributeDisplayFieldsBuilder;
            ValueSetValueController = valueSetController;
            AttributeExpressionEditorController = attributeExpressionEditorController;
            ValueSetService = valueSetService;
            FilterableContextMenuExtender = filterableContextMenuExtender;
            ToggleValueSetContextMenuExtender = toggleValueSetContextMenuExtender;
            AttributeExpressionHelper = attributeExpressionHelper;
        }

        /// <summary>
        /// Resolves the same dependencies from the ServiceLocator; unlike the injecting
        /// constructor, no null checks are made on what it returns.
        /// </summary>
        protected AttributeBaseController(GuiView view)
            : base(view)
        {
            ArticleService = ServiceLocator.Get<IArticleService>();
            ArticleSyncService = ServiceLocator.Get<IArticleSyncService>();
            ValueSetHelper = ServiceLocator.Get<IValueSetHelper>();
            DragDropArticleHelper = ServiceLocator.Get<IDragDropArticleHelper>();
            AnalyticsManager = ServiceLocator.Get<IAnalyticsManager>();
            ArticleFieldsBuilder = ServiceLocator.Get<IArticleDisplayFieldsBuilder>();
            DisplayFieldsBuilder = ServiceLocator.Get<IAttributeDisplayFieldsBuilder>();
            ValueSetValueController = ServiceLocator.Get<IValueSetValueController>();
            AttributeExpressionEditorController = ServiceLocator.Get<IAttributeExpressionEditorController>();
            ValueSetService = ServiceLocator.Get<IValueSetService>();
            FilterableContextMenuExtender = ServiceLocator.Get<IFilterableContextMenuExtender>();
            ToggleValueSetContextMenuExtender = ServiceLocator.Get<IToggleValueSetContextMenuExtender>();
            AttributeExpressionHelper = ServiceLocator.Get<Lazy<IAttributeExpressionHelper>>();
        }

        /// <summary>
        /// Chains to the locator-based constructor using the default view.
        /// </summary>
        protected AttributeBaseController()
            : this(GuiView.Default)
        {
        }

        /// <summary>
        /// Convenience overload for callers that do not need to know whether a dialog was already
        /// shown.
        /// </summary>
        public bool DoAllowDelete(List<IAttributeBase> entities, bool isValidated) => DoAllowDelete(entities, isValidated, out _);

        /// <summary>
        /// Returns true when deletion may go ahead; showDeleteQuestion becomes false only when this
        /// method has itself shown the yes/no warning, so a caller can tell that asking again would
        /// repeat the question.
        /// </summary>
        public bool DoAllowDelete(List<IAttributeBase> entities, bool isValidated, out bool showDeleteQuestion)
        {
            showDeleteQuestion = true;

            // A FunctionalException thrown by validation propagates from here, so a removal
            // blocked by ValidateAttributeRemove never reaches the expression warning.
            if (!isValidated)
            {
                ValidateAttributeRemove(entities);
            }

            // For an empty list Any is false and true is returned at once without touching the
            // lazy helper; otherwise one attribute found in another attribute's expression is
            // enough to require the warning.
            if (!entities.Any(x => AttributeExpressionHelper.Value.IsAttributeInAnyExpression(x)))
            {
                return true;
            }

            showDeleteQuestion = false;
            return FormDialog.ShowWarningYesNoDialog(StringResources.WarningAttributeInUseInExpressionOfOtherAttributes) == DialogResult.Yes;
        }

        /// <summary>
        /// Only entries implementing IRemovable are checked, others pass; the first non-empty
        /// message is thrown as a FunctionalException, so later entities are not validated.
        /// </summary>
        private void ValidateAttributeRemove(List<IAttributeBase> entities)
        {
            foreach (var attribute in entities.OfType<IRemovable>())
            {
                string message = attribute.ValidateRemove();
                if (message.IsNotNullOrEmpty())
                {
                    throw new FunctionalException(message);
                }
            }
        }

        /// <summary>
        /// A null attribute is ignored; a value-set key attribute that is an
        /// IValueSetAttributeValue with no ValueSetAttribute yet takes the value-set path, and
        /// everything else, including a key attribute whose ValueSetAttribute is already set, takes
        /// the article path.
        /// </summary>
        internal void ManageAttributeValueChange(IAttributeBase attribute, ButtonPredefines buttonKind)
        {
            if (attribute == null)
            {
                return;
            }

            if (attribute.IsValueSetKeyAttribute && attribute is IValueSetAttributeValue valueSetAttribute && valueSetAttribute.ValueSetAttribute == null)
            {
                ManagerValueSetKeyAttributeValueChange(attribute, buttonKind);
                return;
            }

            ManageAttributeArticleValueChange(attribute, buttonKind);
        }

        /// <summary>
        /// Close links and Right unlinks; any other button kind does nothing.
        /// </summary>
        private void ManageAttributeArticleValueChange(IAttributeBase articleAttribute, ButtonPredefines buttonKind)
        {
            switch (buttonKind)
            {
                case ButtonPredefines.Close:
                    LinkArticleToAttribute(articleAttribute);
                    break;

                case ButtonPredefines.Right:
                    UnlinkArticleFromArticleAttribute(articleAttribute);
                    break;
            }
        }

        private void LinkArticleToAttribute(IAttributeBase articleAttribute)
        {
            ShowArticlesForm(GetArticleCollection(), articleAttribute);
        }

        /// <summary>
        /// The ?? assignment loads articles once per controller, so the service query runs only on
        /// the first article dialog.
        /// </summary>
        private XPBaseCollection GetArticleCollection()
        {
            return fArticleCollection ?? (fArticleCollection = ArticleService.GetArticles(CurrentSession));
        }

        /// <summary>
        /// For an attribute with a relation the article is read from
        /// AttributeRelationValueAttribute; if that target is not an article attribute nothing
        /// happens.
        /// </summary>
        private void ShowArticlesForm(XPBaseCollection collection, IAttributeBase attribute)
        {
            var targetAttribute = attribute.HasRelation ? attribute.AttributeRelationValueAttribute : attribute;
            if (!(targetAttribute is IAttributeArticle articleAttribute))
            {
                return;
            }

            // The dialog's starting count is 1 when no article is linked yet, otherwise the
            // attribute's current Count, e.g. a linked article with Count 4 opens the dialog at 4.
            var articleCount = 1;
            if (articleAttribute.Article != null)
            {
                articleCount = articleAttribute.Count;
            }

            // With the external connector enabled, only the linked article number (null when none
            // is linked) is passed on and the local dialog and its linking handler are skipped;
            // the analytics event records which path was taken.
            if (ArticleSyncService.IsBeeFinityEnabled)
            {
                AnalyticsManager.TrackEvent("Articles", "Show Articles - BeeFinity");
                ArticleSyncService.BeeFinityConnector.OpenBeeFinity(articleAttribute.Article?.Article_number);
            }
            else
            {
                AnalyticsManager.TrackEvent("Articles", "Show Articles - Local");

                var columns = ArticleFieldsBuilder.GetArticleDisplayFields();
                // The form is disposed once the modal ShowDialog returns, so the selection handler
                // below only fires while the dialog is open.
                using (var form = FormBuilder.BuildSelectArticleForm(collection, articleAttribute.Article, articleCount, columns))
                {
                    // A null selection is ignored; the value-set helper is told of the change
                    // before linking only for attributes without a relation or with a value
                    // relation, and its result does not stop the link, after which the chosen
                    // count is stored.
                    form.OnArticleSelected += (sender, args) =>
                    {
                        if (args.Item == null)
                        {
                            return;
                        }

                        if (!attribute.HasRelation || attribute.IsValueRelationType())
                        {
                            ValueSetHelper.OnValueSetAttributeValueChanged(articleAttribute);
                        }

                        BusinessServices.Linker.Link(args.Item, articleAttribute);
                        articleAttribute.Count = args.ArticleCount;
                    };
                    form.Text = StringResources.Caption_SelectArticle;
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Uses the same relation redirect as ShowArticlesForm; nothing happens unless the target
        /// is an article attribute.
        /// </summary>
        private void UnlinkArticleFromArticleAttribute(IAttributeBase attributeBase)
        {
            if (!((attributeBase.HasRelation ? attributeBase.AttributeRelationValueAttribute : attributeBase) is IAttributeArticle attributeArticle))
            {
                return;
            }

            // No unlink when no article is linked, or when the value-set helper returns true for
            // this attribute.
            if (attributeArticle.Article == null || ValueSetHelper.OnValueSetAttributeValueChanged(attributeArticle))
            {
                return;
            }

            BusinessServices.Linker.UnLink(attributeArticle.Article as Article, attributeArticle);
        }

        /// <summary>
        /// Same button mapping as the article path: Close links a value-set value, Right unlinks
        /// it, other kinds are ignored.
        /// </summary>
        private void ManagerValueSetKeyAttributeValueChange(IAttributeBase attribute, ButtonPredefines buttonKind)
        {
            switch (buttonKind)
            {
                case ButtonPredefines.Close:
                    LinkValueSetValueToAttribute(attribute);
                    break;

                case ButtonPredefines.Right:
                    UnlinkValueSetValueFromAttribute(attribute);
                    break;
            }
        }

        /// <summary>
        /// Non-key attributes are ignored; the completeness check throws rather than returning
        /// false, so the popup is only shown when the module holds every key attribute of its value
        /// set.
        /// </summary>
        protected void LinkValueSetValueToAttribute(IAttributeBase attribute)
        {
            if (!attribute.IsValueSetKeyAttribute)
            {
                return;
            }

            if (!CheckSetValueSetValuesIsPossible(attribute.Module.ValueSet, attribute.Module))
            {
                return;
            }

            ValueSetValueController.ShowValueSetPopUp(attribute);
        }

        protected void UnlinkValueSetValueFromAttribute(IAttributeBase attribute)
        {
            ValueSetService.UnlinkValueSetValueFromAttribute(attribute);
        }

        /// <summary>
        /// Collects the value set's key attributes whose definition ID matches no attribute of the
        /// module; returns true when none are missing and otherwise throws, so it never returns
        /// false.
        /// </summary>
        private bool CheckSetValueSetValuesIsPossible(IValueSet valueSet, IModuleBase module)
        {
            // A missing key attribute without a name contributes an empty string to the list.
            var missingKeyAttributes = valueSet.KeyAttributes.Where(keyAttribute => module.Attributes.All(x => x.DefinitionId != keyAttribute.Attribute.DefinitionId))
                .Select(keyAttribute => keyAttribute.Attribute?.Name ?? string.Empty).ToList();

            if (!missingKeyAttributes.Any())
            {
                return true;
            }

            // Puts each missing name on its own line with a dash prefix, e.g. Width and Height
            // become "- Width", newline, "- Height".
            var missingAttribtesString = $"- {string.Join($"{Environment.NewLine}- ", missingKeyAttributes)}";

            throw new FunctionalException(StringResources.Warning_ModuleDoesNotContainsAllKeyAttributesForValueset.Format(missingAttribtesString));
        }

        /// <summary>
        /// Both editing and applying a count filter string end in DoAfterEditFilterString, so the
        /// value column is refreshed either way.
        /// </summary>
        protected void AddEditCountFilterButton(IContextMenuUC baseGridUC)
        {
            FilterableContextMenuExtender.ExtendUC(baseGridUC, StringResources.Caption_EditCountFilterString);
            FilterableContextMenuExtender.AfterEditFilterString += DoAfterEditFilterString;
            FilterableContextMenuExtender.OnApplyFilterString += DoAfterEditFilterString;
        }

        /// <summary>
        /// A grid control refreshes its own view, a tree view control refreshes its focused view
        /// cast to GridView, and any other sender is ignored.
        /// </summary>
        private void DoAfterEditFilterString(object sender, EventArgs e)
        {
            switch (sender)
            {
                case IBaseGridUC gridUC:
                    RefreshValueAsObjectColumn(gridUC.GridView);
                    break;

                case BaseTreeViewUC treeViewUC:
                    RefreshValueAsObjectColumn(treeViewUC.GridControl.FocusedView as GridView);
                    break;
            }
        }

        /// <summary>
        /// Matches the first column whose field name contains the text, so longer field names
        /// containing it also match, and refreshes only the focused row's cell in that column.
        /// </summary>
        private static void RefreshValueAsObjectColumn(GridView view)
        {
            var valueAsObjectColumn = view.Columns.FirstOrDefault(x => x.FieldName.Contains("ValueAsObject"));
            if (valueAsObjectColumn == null)
            {
                return;
            }

            view.RefreshRowCell(view.FocusedRowHandle, valueAsObjectColumn);
        }

        /// <summary>
        /// Hooks value typing, editor setup, styling, read-only decisions, button clicks,
        /// validation and change notification on the control; the flags add the value-set menu
        /// items, the count-filter menu item and article drag-drop.
        /// </summary>
        protected void SetAttributeBaseViewDelegates(IBaseGridUC uc, bool allowArticleDragDrop, bool showValueSetContextMenuItems, bool showEditFilterMenuItem)
        {
            uc.GridController.OnGetXpoCellValueType += DoGetCellValueAttributeType;
            uc.GridController.CustomRowCellEdit += CustomRowCellEdit;
            uc.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            uc.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            uc.GridController.DoButtonEditOnClickEvent += OnButtonEditOnClickEvent;
            uc.GridView.ValidatingEditor += OnAttributeValidatingEditor;
            uc.GridView.CellValueChanged += OnAttributeCellValueChanged;

            // A new tooltip presenter is created and attached on every call.
            var formController = new GuiToolTipPresenter();
            formController.ExtendUserControl(uc, true);

            if (showValueSetContextMenuItems)
            {
                ToggleValueSetContextMenuExtender.ExtendUC(uc);
            }

            if (showEditFilterMenuItem)
            {
                AddEditCountFilterButton(uc);
            }

            if (allowArticleDragDrop)
            {
                uc.AcceptRecords += DoAcceptArticleRecords;
                uc.SetRecordLink += DoLinkArticleRecords;
            }
        }

        /// <summary>
        /// Only the ValueAsObject column is adjusted: check-box editors get their glyph
        /// left-aligned and no caption text.
        /// </summary>
        private void CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName != "ValueAsObject")
            {
                return;
            }

            if (e.RepositoryItem is RepositoryItemCheckEdit itemCheckEdit)
            {
                itemCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                itemCheckEdit.Caption = string.Empty;
            }
        }

        /// <summary>
        /// Rows that are not attributes get null; a checked combo editor gets the checked-box field
        /// from the helper, any other editor the attribute's normal grid field.
        /// </summary>
        protected virtual GridField DoGetCellValueAttributeType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            if (!(fentavexBase is IAttributeBase attributeBase))
            {
                return null;
            }

            var helper = new AttributeGridFieldHelper(attributeBase);

            if (e.RepositoryItem is RepositoryItemCheckedComboBoxEdit)
            {
                return helper.GetAttributeTypeCheckedBox(false);
            }

            return helper.GetGridFieldForAttribute();
        }

        /// <summary>
        /// The single flag is passed for all three read-only parameters of the builder, so those
        /// fields are either all read-only or all editable.
        /// </summary>
        [NotNull]
        public List<GridField> GetDisplayFieldsAttributeWithValues(bool allButValueReadonly, bool withDerivedFromVariable)
        {
            return DisplayFieldsBuilder.GetDisplayFieldsAttributeWithValues(allButValueReadonly, allButValueReadonly, allButValueReadonly, withDerivedFromVariable);
        }

        [NotNull]
        public List<GridField> GetDisplayFieldsAttributeWithValues(bool allButValueReadonly)
        {
            return DisplayFieldsBuilder.GetDisplayFieldsAttributeWithValues(allButValueReadonly, allButValueReadonly, allButValueReadonly);
        }

        [NotNull]
        public List<GridField> GetDisplayFieldsAttributeDetailTabs()
        {
            return DisplayFieldsBuilder.GetDetailFieldsAttributesViewDetail(true, false);
        }

        /// <summary>
        /// Explicit interface member that forwards to the protected method so subclasses and
        /// interface callers share one implementation.
        /// </summary>
        void IAttributeBaseController.RefreshAllValueAsObjectCells(IBaseGridUC gridUC)
        {
            RefreshAllValueAsObjectCells(gridUC);
        }

        /// <summary>
        /// A null control or view makes this a no-op; both the value and the type text columns are
        /// refreshed because they are shown side by side for the same attribute.
        /// </summary>
        protected void RefreshAllValueAsObjectCells(IBaseGridUC gridUC)
        {
            gridUC?.GridView?.RefreshColumnCells("ValueAsObject");
            gridUC?.GridView?.RefreshColumnCells("TypeAsString");
        }

        /// <summary>
        /// Rows that are not attributes keep their default appearance.
        /// </summary>
        protected void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView view && view.GetRow(e.RowHandle) is IAttributeBase attribute))
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                // Mandatory key attributes without a relation, or with a value relation, get
                // italic values; break rather than return lets the editability check below still
                // grey the cell.
                case "ValueAsObject" when attribute.IsMandatory() && attribute.IsValueSetKeyAttribute && (!attribute.HasRelation || attribute.IsValueRelationType()):
                    e.Appearance.FontStyleDelta = FontStyle.Italic;
                    break;
                // Returning here keeps the key colour on the Name cell instead of letting the
                // disabled colour below overwrite it.
                case "Name" when attribute.IsValueSetKeyAttribute:
                    e.Appearance.BackColor = GuiSupport.Appearance.ItemValueSetKeyColor;
                    return;
            }

            if (!IsEditable(e.Column.FieldName, attribute))
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        /// <summary>
        /// Only the four listed columns depend on ReadOnly and the attribute; for each it returns
        /// the negation of the matching Is...ReadOnly helper, so cell colour and editor locking
        /// agree, and any other column counts as editable.
        /// </summary>
        private bool IsEditable(string fieldName, IAttributeBase attribute)
        {
            switch (fieldName)
            {
                case "Description":
                    return !ReadOnly && attribute.IsDescriptionEditable();
                case "ReadOnly":
                    return !ReadOnly && attribute.IsReadOnlyEditable();
                case "Expression":
                    return !ReadOnly && attribute.IsExpressionEditable();
                case "ValueAsObject":
                    return !ReadOnly && attribute.IsValueEditable();
                default:
                    return true;
            }
        }

        /// <summary>
        /// Locks the editor for the four attribute-dependent columns; other columns keep whatever
        /// ReadOnly value the event arrived with.
        /// </summary>
        protected void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is GridView view && view.GetRow(e.RowHandle) is IAttributeBase attribute))
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                case "ValueAsObject":
                    e.ReadOnly = IsValueAsObjectReadOnly(attribute);
                    break;
                case "Description":
                    e.ReadOnly = IsDescriptionReadOnly(attribute);
                    break;
                case "ReadOnly":
                    e.ReadOnly = IsReadOnlyReadOnly(attribute);
                    break;
                case "Expression":
                    e.ReadOnly = IsExpressionReadOnly(attribute);
                    break;
            }

            // Reapplied on every editor show, so toggling ReadOnly takes effect the next time an
            // editor opens.
            view.OptionsBehavior.Editable = !ReadOnly;
        }

        private bool IsValueAsObjectReadOnly(IAttributeBase attribute) => ReadOnly || !attribute.IsValueEditable();

        private bool IsDescriptionReadOnly(IAttributeBase attribute) => ReadOnly || !attribute.IsDescriptionEditable();

        private bool IsReadOnlyReadOnly(IAttributeBase attribute) => ReadOnly || !attribute.IsReadOnlyEditable();

        private bool IsExpressionReadOnly(IAttributeBase attribute) => ReadOnly || !attribute.IsExpressionEditable();

        /// <summary>
        /// The whole view is refreshed when the focused row is an attribute, before outside
        /// subscribers are notified; they are notified even when it is not.
        /// </summary>
        private void OnAttributeCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (sender is GridView view && view.GetRow(view.FocusedRowHandle) is IAttributeBase)
            {
                view.RefreshData();
            }

            OnAttributeValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Proceeds only when the sender is a ButtonEdit inside a GridControl whose focused view is
        /// a GridView with at least one selected row, and the focused row is an attribute.
        /// </summary>
        protected void OnButtonEditOnClickEvent(object sender, ButtonPressedEventArgs e)
        {
            if (!(sender is ButtonEdit buttonEdit && buttonEdit.Parent is GridControl gridControl && gridControl.FocusedView is GridView view && view.GetSelectedRows().Any()))
            {
                return;
            }

            var attribute = view.GetRow(view.FocusedRowHandle) as IAttributeBase;
            if (attribute == null)
            {
                return;
            }

            OnButtonEditClicked(e, view, attribute);
        }

        /// <summary>
        /// A press in the Expression column edits the expression, passing the row cast to
        /// AttributeBase (null when it is another implementation); every other column goes to the
        /// subclass.
        /// </summary>
        protected virtual void OnButtonEditClicked([NotNull] ButtonPressedEventArgs e, [NotNull] GridView view, [NotNull] IAttributeBase attribute)
        {
            if (view.FocusedColumn.FieldName == "Expression")
            {
                EditExpression(view, e.Button.Kind, attribute as AttributeBase);
            }
            else
            {
                ManageAttributeValueChange(attribute, e, view);
            }
        }

        /// <summary>
        /// Only edits of the ValueAsObject cell on an attribute row are inspected.
        /// </summary>
        protected void OnAttributeValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (!(sender is GridView view && view.FocusedColumn.FieldName == "ValueAsObject" && view.GetRow(view.FocusedRowHandle) is IAttributeBase attribute))
            {
                return;
            }

            // When the value-set helper returns true the editor is closed with HideEditor, which
            // does not post the edited value.
            if (ValueSetHelper.OnValueSetAttributeValueChanged(attribute))
            {
                view.HideEditor();
            }
        }

        /// <summary>
        /// The drop target is cast to IAttributeBase, so a non-attribute target reaches the helper
        /// as null together with the dragged text and session.
        /// </summary>
        protected void DoLinkArticleRecords(object sender, SetLinkEventArgs e)
        {
            DragDropArticleHelper.SetArticle(e.Target as IAttributeBase, e.DraggedText, CurrentSession);
        }

        /// <summary>
        /// If the helper accepts the drop or has recorded error messages, the result is true only
        /// when there are no errors, e.g. a rejected article with one message gives false without
        /// asking the base; otherwise the base decision is used.
        /// </summary>
        protected bool DoAcceptArticleRecords(object sender, AcceptObjectsEventArgs e)
        {
            if (DragDropArticleHelper.AcceptsArticle(e, CurrentSession) || e.ErrorMessages.IsNotNullOrEmpty())
            {
                return e.ErrorMessages.IsNullOrEmpty();
            }

            return base.DoAcceptsObjects(sender, e);
        }

        /// <summary>
        /// Close opens the editor and refreshes the row only when a new expression was stored;
        /// Right clears a non-empty expression to null after the user confirms with OK; other kinds
        /// do nothing.
        /// </summary>
        internal void EditExpression(GridView view, ButtonPredefines buttonKind, AttributeBase attribute)
        {
            switch (buttonKind)
            {
                case ButtonPredefines.Close:
                    if (DoShowExpressionForm(attribute))
                    {
                        view.RefreshRow(view.FocusedRowHandle);
                    }

                    break;

                case ButtonPredefines.Right:
                    if (attribute != null && attribute.Expression.IsNotNullOrEmpty())
                    {
                        if (FormDialog.ShowWarningCancelableDialog(StringResources.Remove_AttributeExpression) == DialogResult.OK)
                        {
                            SetExpressionInAttribute(attribute, null);
                            view.RefreshRow(view.FocusedRowHandle);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns false when the expression is not editable, the controller gives no editor or the
        /// dialog ends with anything but OK; only an OK result stores the editor's expression
        /// string.
        /// </summary>
        private bool DoShowExpressionForm(AttributeBase attribute)
        {
            if (!attribute.IsExpressionEditable())
            {
                return false;
            }

            using (var form = AttributeExpressionEditorController.GetExpressionEditorView(attribute))
            {
                if (form == null || form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                SetExpressionInAttribute(attribute, form.ExpressionString);
                return true;
            }
        }

        /// <summary>
        /// Virtual so subclasses can extend how an expression is stored; the remove path passes
        /// null to clear it.
        /// </summary>
        protected virtual void SetExpressionInAttribute(AttributeBase attribute, string expression)
        {
            attribute.Expression = expression;
        }
    }
}
