/*
 * Runs a modal dialog for one product that shows its attributes in a pivot grid next to a tree of
 * the product's structure, and lets the user create, retype and remove attribute relations. In the
 * grid, attribute names run across the columns, owner kind, name and function run down the rows,
 * and a bullet marks cells whose attribute has a relation. ShowAttributeRelationForm stores the
 * product, builds both views from the caller's selection, shows the dialog and then clears that
 * state. All other methods run as event handlers wired during that build. The handlers share the
 * product, the user control, the sorted rows with their name ranks used for sorting, the
 * highlighted attributes used for cell colours, and the tree collection used for filtering.
 * Relation edits are committed through BusinessServices.Data.CommitAll before the views are
 * refreshed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Components.FentavexPivotGrid;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using DevExpress.XtraTreeList;
using PivotGridField = Fentavex.TypicalManager.Client.Utils.PivotGridField;
using static MoreLinq.Extensions.ForEachExtension;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class AttributeRelationController : BaseController, IAttributeRelationController
    {
        /// <summary>
        /// Produces the dialog title from three parts: the translated caption, the translated
        /// product-id header and the product id.
        /// </summary>
        private const string CAPTION_FORMAT = "{0}  -  {1}: {2}";
        private const string FIELD_NAME = "Name";
        private const string FIELD_TYPE = "Type";
        private const string FIELD_OWNER_NAME = "OwnerName";
        private const string FIELD_OWNER_FUNCTION = "OwnerFunction";
        /// <summary>
        /// FIELD_NAME also serves as a tree column and as a lookup field. FIELD_TYPE is also a
        /// hidden tree column.
        /// </summary>
        private const string FIELD_HAS_RELATION = "HasRelation";

        private AttributeRelationUC fAttributeRelationUC;
        private Product fProduct;
        /// <summary>
        /// Attributes currently selected in the grid, with duplicates removed.
        /// PivotGrid_CustomAppearance paints their cells with the related colour.
        /// </summary>
        private List<IAttributeRelatable> fHighLightedAttributes = new List<IAttributeRelatable>();
        /// <summary>
        /// Tree items to preselect when the form loads. They are set while the data source is
        /// built, and Form_Load reads them.
        /// </summary>
        private List<object> fSelectedItems;
        /// <summary>
        /// Tree collection for the current product. OnShowInTree and PivotGrid_ResetRelationTree
        /// filter it and clear its filter.
        /// </summary>
        private ITreeViewCollection fTreeViewCollection;
        /// <summary>
        /// Built on first use and then reused, so the captions are translated only once for each
        /// controller instance.
        /// </summary>
        private List<PivotGridField> fPivotGridFields;
        private BaseTMForm fAttributeRelationForm;
        /// <summary>
        /// The grid's data source after reordering by GetFormattedIndex. The grid's list-source row
        /// indexes point into this list during custom sorting.
        /// </summary>
        private List<IAttributeRelatable> fSortedAttributes = new List<IAttributeRelatable>();
        /// <summary>
        /// Maps each attribute name to the position where that name first occurs in
        /// fSortedAttributes. Attributes that share a name share one rank, and so share one grid
        /// column.
        /// </summary>
        private Dictionary<string, int> fIndexedAttributes = new Dictionary<string, int>();
        private IAttributeDefinitionTypeDtoHelper fAttributeDefinitionTypeDtoHelper;
        private IAttributeDefinitionFormController fAttributeDefinitionFormController;
        private IAttributeLookUpService fAllowedLookUpService;

        /// <summary>
        /// Raised after relations are created or removed, so that listeners can reload
        /// lookup-related data.
        /// </summary>
        public event EventHandler LookUpRelationEdited;

        public AttributeRelationController() 
            : base(GuiView.AttributeRelation)
        {
        }

        /// <summary>
        /// This helper and the two members below are created through CreateInstance on first access
        /// and then cached in their backing fields.
        /// </summary>
        private IAttributeDefinitionTypeDtoHelper AttributeDefinitionTypeDtoHelper => fAttributeDefinitionTypeDtoHelper ?? (fAttributeDefinitionTypeDtoHelper = CreateInstance<IAttributeDefinitionTypeDtoHelper>());

        private IAttributeDefinitionFormController AttributeDefinitionFormController => fAttributeDefinitionFormController ?? (fAttributeDefinitionFormController = CreateInstance<IAttributeDefinitionFormController>());

        private IAttributeLookUpService AllowedLookUpService => fAllowedLookUpService ?? (fAllowedLookUpService = CreateInstance<IAttributeLookUpService>());

        void IAttributeRelationController.ShowAttributeRelationForm(IProduct product, List<Object> selectedItems)
        {
            // Must be set before the user control is built, because the builders and the event
            // handlers read fProduct. If the product is not a Product, the cast leaves it null.
            fProduct = product as Product;
            try
            {
                // Disposing the form at the end of the using block closes the dialog's resources.
                // The finally block then clears the references, so stale state cannot reach a
                // later call.
                using (fAttributeRelationForm = new BaseTMForm(TmForms.AttributeRelationsForm))
                {
                    // The progress dialog stays open while the views are built.
                    // AttributeRelationFormOnShown closes it once the form is actually visible.
                    DialogProgress.ShowForm(WaitAction.LoadData);
                    fAttributeRelationForm.Load += Form_Load;
                    fAttributeRelationForm.Caption = String.Format(CAPTION_FORMAT, Translate("Caption_AttributeRelation"), Translate("Gridheader_ProductId"), product.Id);
                    fAttributeRelationForm.Name = "AttributeRelation";
                    fAttributeRelationForm.HideRibbon();
                    fAttributeRelationForm.ShowInTaskbar = false;
                    fAttributeRelationForm.MinimizeBox = false;
                    // Integer division happens before the multiplication. For example, a width of
                    // 1920 gives 1920 / 100 = 19, and 19 * 80 = 1520. A height of 1080 gives 10 *
                    // 80 = 800.
                    fAttributeRelationForm.Size = new Size(Screen.PrimaryScreen.Bounds.Width / 100 * 80, Screen.PrimaryScreen.Bounds.Height / 100 * 80);
                    fAttributeRelationForm.Shown += AttributeRelationFormOnShown;
                    // This call also fills fSelectedItems, which Form_Load later uses to select
                    // nodes in the tree.
                    List<IAttributeRelatable> attributes = GetDataSourceForRelationTableFromSelectedObjects(product, selectedItems);
                    AttributeRelationUC uc = GetAttributeRelationUC(product, attributes);
                    uc.Dock = DockStyle.Fill;
                    fAttributeRelationForm.AddUserControl(uc);
                    fAttributeRelationForm.ShowDialog();
                    // Detaches the control before the using block disposes the form, so the form's
                    // disposal does not dispose the control along with its own children.
                    uc.Parent.Controls.Remove(uc);
                }
            }
            finally
            {
                fProduct = null;
                fAttributeRelationForm = null;
            }
        }

        private void AttributeRelationFormOnShown(object sender, EventArgs e)
        {
            DialogProgress.CloseForm();
        }

        private AttributeRelationUC GetAttributeRelationUC(IProduct product, List<IAttributeRelatable> attributes)
        {
            // The order matters here. The grid is bound first, so its sort handlers fill
            // fSortedAttributes. The tree and the lookup follow. The last step takes the initial
            // selection from the control and highlights it.
            fAttributeRelationUC = new AttributeRelationUC();
            SetTags(fAttributeRelationUC, Position.Single);
            SetAttributeRelationEvents(fAttributeRelationUC);
            BuildAttributeRelationPivotGrid(attributes);
            BuildAttributeRelationTree(product);
            InitSourceAttributeLookupData();
            fAttributeRelationUC.PivotGrid.FentavexPivotGrid.ToolTipController = new DevExpress.Utils.ToolTipController();
            GuiToolTipPresenter presenter = new GuiToolTipPresenter();
            presenter.ExtendUserControl(fAttributeRelationUC, true);
            // Starts the highlight and property panel from whatever the control reports as
            // selected right after setup.
            UpdateAttributeRelationViews(fAttributeRelationUC, fAttributeRelationUC.GetAllSelectedItems().ToList());
            return fAttributeRelationUC;
        }

        private void BuildAttributeRelationTree(IProduct product)
        {
            SetTags(fAttributeRelationUC.TreeList, Position.Single);
            List<GridField> treeDisplayFields = GetTreeDisplayFields();
            treeDisplayFields.DisableSorting();
            SetAttributeRelationTreeViewEvents(fAttributeRelationUC.TreeList);
            // Configures the tree columns and images before any data is bound. ChangeDataSource
            // and RefreshData then load the product's tree collection.
            fAttributeRelationUC.TreeList.Configure(null, treeDisplayFields, GetTreeImages());
            fAttributeRelationUC.TreeList.AllowDeleting = false;
            fAttributeRelationUC.TreeList.ShowExportExcelButton = false;

            SetBaseDelegates(fAttributeRelationUC.TreeList);

            fTreeViewCollection = TreeViewFactory.GetTreeViewCollection(TreeViewTypes.AttributeRelation, product);
            fAttributeRelationUC.TreeList.ChangeDataSource(fTreeViewCollection);
            fAttributeRelationUC.TreeList.RefreshData();
        }

        private void BuildAttributeRelationPivotGrid(List<IAttributeRelatable> attributes)
        {
            SetTags(fAttributeRelationUC.PivotGrid, Position.Single);
            SetAttributeRelationPivotGridEvents(fAttributeRelationUC.PivotGrid);
            List<PivotGridField> displayFields = GetPivotGridDisplayFields();
            fAttributeRelationUC.PivotGrid.Configure(displayFields);
            // Binding the data raises OnDataSourceChanging. PivotGrid_OnDataSourceChanging then
            // replaces the list with a sorted copy before the grid uses it.
            fAttributeRelationUC.PivotGrid.SetDataSource(attributes);
        }

        private void SetAttributeRelationEvents(AttributeRelationUC uc)
        {
            uc.OnAcceptCreateAttributeRelation += PivotGrid_AcceptCreateAttributeRelation;
            uc.OnCreateAttributeRelation += PivotGrid_CreateAttributeRelation;
            uc.OnAcceptRemoveAttributesFromRelation += PivotGrid_AcceptRemoveAttributesFromRelation;
            uc.OnRemoveAttributesFromRelation += PivotGrid_RemoveAttributesFromRelation;
            uc.OnRemoveAttributeRelations += PivotGrid_OnRemoveAttributeRelations;
            uc.OnShowInRelationTable += OnShowInRelationTable;
            uc.OnShowInTree += OnShowInTree;
            uc.OnChangeAttributeRelationType += OnChangeAttributeRelationType;
            uc.OnAttributeSelectionChanged += PivotGrid_OnAttributeSelectionChanged;
            uc.OnResetRelationTable += PivotGrid_ResetRelationTable;
            uc.OnResetRelationTree += PivotGrid_ResetRelationTree;
        }

        private void SetAttributeRelationPivotGridEvents(AttributeRelationPivotGridUC pivotGrid)
        {
            pivotGrid.FentavexPivotGrid.CustomAppearance += PivotGrid_CustomAppearance;
            pivotGrid.FentavexPivotGrid.CustomUnboundFieldData += PivotGrid_CustomUnboundFieldData;
            pivotGrid.FentavexPivotGrid.CustomCellValue += PivotGrid_CustomCellValue;
            pivotGrid.OnCustomFieldSort += PivotGrid_OnCustomFieldSort;
            pivotGrid.OnDefaultSorting += PivotGrid_OnDefaultSorting;
            pivotGrid.OnDataSourceChanging += PivotGrid_OnDataSourceChanging;
        }

        private void SetAttributeRelationTreeViewEvents(BaseDBTreeListUC treeView)
        {
            treeView.OnGetUnboundImage += TreeList_GetUnboundImage;
            treeView.CustomNodeCellEditor += TreeList_NodeCellEdit;
            treeView.BeforeShowingTreeEditor += TreeView_BeforeShowingTreeEditor;
            treeView.OnSelectionStatusChange += TreeView_OnSelectionStatusChange;
            treeView.DbTreeList.CellValueChanged += TreeView_CellValueChanged;
        }

        private List<PivotGridField> GetPivotGridDisplayFields()
        {
            if (fPivotGridFields == null)
            {
                var attributeColumnCaption = Translate("Gridheader_Attribute");
                var nameColumnCaption = Translate("Gridheader_Name");
                var funcColumnCaption = Translate("Gridheader_Function");
                var sourceColumnCaption = Translate("Gridheader_Type");
                fPivotGridFields = new List<PivotGridField>
                {
                    new PivotGridField(typeof(String), FIELD_NAME, attributeColumnCaption)
                    {
                        // Name is the only column field, so each distinct attribute name becomes
                        // one column. The three row fields group the attributes by owner kind,
                        // owner name and owner function.
                        PivotArea = PivotArea.ColumnArea,
                        PivotGridAllowedAreas = PivotGridAllowedAreas.ColumnArea
                    },
                    new PivotGridField(typeof(UnboundColumnType), FIELD_TYPE, sourceColumnCaption)
                    {
                        PivotArea = PivotArea.RowArea,
                        PivotGridAllowedAreas = PivotGridAllowedAreas.RowArea
                    },
                    new PivotGridField(typeof(UnboundColumnType), FIELD_OWNER_NAME, nameColumnCaption)
                    {
                        PivotArea = PivotArea.RowArea,
                        PivotGridAllowedAreas = PivotGridAllowedAreas.RowArea
                    },
                    new PivotGridField(typeof(UnboundColumnType), FIELD_OWNER_FUNCTION, funcColumnCaption)
                    {
                        PivotArea = PivotArea.RowArea,
                        PivotGridAllowedAreas = PivotGridAllowedAreas.RowArea
                    },
                    new PivotGridField(typeof(UnboundColumnType), FIELD_HAS_RELATION, FIELD_HAS_RELATION)
                    {
                        PivotArea = PivotArea.DataArea,
                        PivotGridAllowedAreas = PivotGridAllowedAreas.DataArea,
                        ReadOnly = true
                    },
                };
            }

            return fPivotGridFields;
        }

        private void PivotGrid_CustomCellValue(object sender, PivotCellValueEventArgs e)
        {
            // Only cells in the data area are rewritten; headers and row values are left alone.
            if (e.DataField.Area == PivotArea.DataArea)
            {
                // A cell shows the bullet only when its value, formatted as text, parses to
                // exactly 1. A value of 0, 2, null or non-numeric text leaves the cell empty.
                bool colConverted = Int32.TryParse($"{e.Value}", out int numVal);
                e.Value = colConverted && numVal == 1 ? "●" : null;
            }
        }

        private void PivotGrid_CustomUnboundFieldData(object sender, CustomFieldDataEventArgs e)
        {
            FentavexPivotGrid pivotGrid = sender as FentavexPivotGrid;
            // Unbound values are computed only when the data source is a list of
            // IAttributeRelatable, because the row index is looked up in that list.
            if (!(pivotGrid?.DataSource is IList<IAttributeRelatable> attributes))
            {
                return;
            }

            // This list is the sorted list that was passed to e.Modify, so the row index refers to
            // fSortedAttributes.
            IAttributeRelatable attribute = attributes[e.ListSourceRowIndex];
            switch (e.Field.FieldName)
            {
                case FIELD_TYPE:
                    // An owner of any kind not listed below leaves e.Value unset for the Type row.
                    switch (attribute.GetOwner())
                    {
                        case Product _:
                            e.Value = Translate("Gridheader_Product");
                            break;
                        case ModuleElectrical _:
                            e.Value = Translate("Gridheader_Electrical");
                            break;
                        case ModuleDocument _:
                            e.Value = Translate("Gridheader_Document");
                            break;
                        case ModuleLogical _:
                            e.Value = Translate("Gridheader_Logical");
                            break;
                        case ModuleScada _:
                            e.Value = Translate("Gridheader_Scada");
                            break;
                        case SelectionProductInterface _:
                            e.Value = Translate("Caption_Interfaces");
                            break;
                        case ModuleIo _:
                            e.Value = Translate("GridheaderIO");
                            break;
                    }
                    break;
                case FIELD_OWNER_NAME:
                    // Product is tested first, so a product owner gets empty text even when a
                    // later case would also match it. The same applies to the function field
                    // below.
                    switch (attribute.GetOwner())
                    {
                        case Product _:
                            e.Value = string.Empty;
                            break;
                        case ModuleBase moduleBase:
                            e.Value = moduleBase.Name;
                            break;
                        case SelectionProductInterface si:
                            e.Value = si.Name;
                            break;
                    }
                    break;
                case FIELD_OWNER_FUNCTION:
                    switch (attribute.GetOwner())
                    {
                        case Product _:
                            e.Value = string.Empty;
                            break;
                        case ModuleBase moduleBase:
                            e.Value = moduleBase.Function;
                            break;
                        case SelectionProductInterface si:
                            e.Value = si.Function;
                            break;
                    }
                    break;
                case FIELD_HAS_RELATION:
                    // The raw relation flag feeds the data area, and PivotGrid_CustomCellValue
                    // then renders it.
                    e.Value = attribute.HasRelation;
                    break;
            }
        }

        private void PivotGrid_OnDefaultSorting(object sender, EventArgs e)
        {
            // Sort orders can only be restored after the field definitions exist.
            if (fPivotGridFields == null || !(sender is AttributeRelationPivotGridUC uc))
            {
                return;
            }

            foreach (var field in uc.FentavexPivotGrid.Fields)
            {
                // Each grid field takes back the sort order of the configured field with the same
                // name. Single throws unless exactly one configured field matches.
                field.SortOrder = fPivotGridFields.Single(x => x.Name == field.FieldName).SortOrder;
            }
        }

        private void PivotGrid_OnDataSourceChanging(object sender, OnCollectionChangingEventArgs<IAttributeRelatable> e)
        {

            // A null collection leaves both the sort cache and the data source unchanged.
            if (!(sender is AttributeRelationPivotGridUC) || e.Collection == null)
            {
                return;
            }

            // Orders the rows by owner kind, then owner sequence, then attribute sequence, through
            // GetFormattedIndex. All later row indexes refer to this list.
            fSortedAttributes = e.Collection.OrderBy(GetFormattedIndex).ToList();
            fIndexedAttributes = new Dictionary<string, int>();

            int count = 0;
            // Only the first occurrence of each name gets a rank. For example, names "A", "B", "A"
            // in sorted order give A=0 and B=1.
            foreach (var attribute in fSortedAttributes.Where(attribute => !fIndexedAttributes.ContainsKey(attribute.Name)))
            {
                fIndexedAttributes.Add(attribute.Name, count++);
            }

            // Hands the sorted list back to the grid, so that the grid's list-source indexes match
            // fSortedAttributes.
            e.Modify(fSortedAttributes);
        }

        private void PivotGrid_OnCustomFieldSort(object sender, PivotGridCustomFieldSortEventArgs e)
        {
            // Leaving the function field unhandled lets the grid apply its own comparison to it.
            if (!(sender is AttributeRelationPivotGridUC) || e.Field.FieldName == FIELD_OWNER_FUNCTION)
            {
                return;
            }

            switch (e.Field.FieldName)
            {
                case FIELD_NAME:
                {
                    // Comparing name ranks instead of text makes the columns follow the order in
                    // which the names first appear in the sorted rows, rather than alphabetical
                    // order.
                    var att1 = fSortedAttributes[e.ListSourceRowIndex1];
                    var att2 = fSortedAttributes[e.ListSourceRowIndex2];
                    e.Result = fIndexedAttributes[att1.Name].CompareTo(fIndexedAttributes[att2.Name]);
                    e.Handled = true;
                    break;
                }
                case FIELD_TYPE:
                {
                    var owner1 = fSortedAttributes[e.ListSourceRowIndex1].GetOwner() as IFentavexBase;
                    var owner2 = fSortedAttributes[e.ListSourceRowIndex2].GetOwner() as IFentavexBase;
                    // Order of owner kinds: product, interface, I/O, document, logical, SCADA,
                    // electrical. An owner that is not IFentavexBase becomes null here and makes
                    // GetIndex throw.
                    e.Result = GetIndex(owner1).CompareTo(GetIndex(owner2));
                    e.Handled = true;
                    break;
                }
                // Sequence numbers are compared only when both owners implement IFentavexOid.
                // Otherwise the event stays unhandled and the grid's default comparison applies.
                case FIELD_OWNER_NAME when fSortedAttributes[e.ListSourceRowIndex1].GetOwner() is IFentavexOid it:
                {
                    if (fSortedAttributes[e.ListSourceRowIndex2].GetOwner() is IFentavexOid rt)
                    {
                        e.Result = it.SequenceNumber.CompareTo(rt.SequenceNumber);
                        e.Handled = true;
                    }

                    break;
                }
            }
        }


        /// <summary>
        /// Builds a numeric sort key. A product-owned attribute with sequence 7 gets 10007. For any
        /// other owner, the key is the digits of the owner-kind index, then 10000 plus the owner
        /// sequence, then 10000 plus the attribute sequence. For example, an I/O owner (index 3)
        /// with sequence 5 and an attribute with sequence 7 give the text "3" + "10005" + "10007",
        /// which is 31000510007.
        /// </summary>
        private long GetFormattedIndex(IAttributeRelatable attribute)
        {
            long index = 10_000 + attribute.SequenceNumber;

            switch (attribute.GetOwner())
            {
                case Product _:
                    return index;
                default:
                    var ownerIndex = GetIndex(attribute.GetOwner());
                    // The owner must implement IFentavexOid, or this cast throws
                    // InvalidCastException.
                    var atIndex = 10_000 + ((IFentavexOid)attribute.GetOwner()).SequenceNumber;
                    // Because the parts are joined as text, product keys have five digits while
                    // other keys have eleven. This puts product attributes first when the sequence
                    // numbers stay below 90000.
                    index = Convert.ToInt64(ownerIndex.ToString() + atIndex + index);
                    return index;
            }
        }
        
        /// <summary>
        /// Fixes the order of owner kinds used both by the Type column sort and by
        /// GetFormattedIndex. Any other owner, including null, throws TechnicalException.
        /// </summary>
        private int GetIndex(object owner)
        {
            switch (owner)
            {
                case Product _:
                    return 1;
                case SelectionProductInterface _:
                    return 2;
                case ModuleIo _:
                    return 3;
                case ModuleDocument _:
                    return 4;
                case ModuleLogical _:
                    return 5;
                case ModuleScada _:
                    return 6;
                case ModuleElectrical _:
                    return 7;
                default:
                    throw new TechnicalException($"Owner not found.");
            }
        }

        private void PivotGrid_OnAttributeSelectionChanged(object sender, OnCollectionChangedEventArgs<IAttributeRelatable> e)
        {
            // Copies the selection before passing it on, so the highlight list does not share the
            // event's collection.
            List<IAttributeRelatable> selectedAttributes = e.Collection.ToList();
            UpdateAttributeRelationViews(sender as AttributeRelationUC, selectedAttributes);
        }

        private void PivotGrid_ResetRelationTable(object sender, EventArgs e)
        {
            // Restores the full product attribute set, dropping any subset that was shown through
            // OnShowInRelationTable. The data-source-changing handler then sorts and ranks the new
            // list again.
            var attributes = GetAllAttributesFromProduct(fProduct);
            fAttributeRelationUC.PivotGrid.SetDataSource(attributes);
        }

        private void UpdateAttributeRelationViews(AttributeRelationUC uc, List<IAttributeRelatable> selectedAttributes)
        {
            // The relation value attributes represent the relations behind the selection. Removing
            // nulls and duplicates leaves one entry per relation. For example, three selected
            // attributes in the same relation give a single entry.
            var selectedAttributeRelationValueAttributes = selectedAttributes
                .Select(x => x.AttributeRelationValueAttribute)
                .Where(x => x != null)
                .Distinct()
                .ToList();
            UpdateAttributeRelationPropertyView(uc, selectedAttributeRelationValueAttributes, selectedAttributes);

            // Replaces the highlight set. Refreshing the ReadOnly cell of each highlighted
            // attribute in the tree makes the tree reflect the new selection.
            fHighLightedAttributes = selectedAttributes.RemoveDuplicates();
            foreach (IAttributeRelatable fHighLightedAttribute in fHighLightedAttributes)
            {
                fAttributeRelationUC.TreeList.RefreshCell(fHighLightedAttribute, "ReadOnly", false);
            }
        }

        private void UpdateAttributeRelationPropertyView(AttributeRelationUC uc, IReadOnlyCollection<IAttributeBase> attributeRelationValueAttributes, List<IAttributeRelatable> selectedAttributes)
        {
            // Exactly one relation shows its details. Several relations show an info text. None
            // clears the panel through the null string overload.
            if (attributeRelationValueAttributes.Any())
            {
                if (attributeRelationValueAttributes.Count == 1)
                {
                    // This cast requires the relation value attribute to be an AttributeBase; any
                    // other implementation throws InvalidCastException.
                    var attribute = (AttributeBase)attributeRelationValueAttributes.First();
                    bool takeOver = attribute.HasTakeOverRelations;
                    // A relation whose value attribute is an AttributeTakeOver is passed on as not
                    // changeable.
                    bool changeAble = attribute is not AttributeTakeOver;
                    var anyReadOnly = selectedAttributes.AreAnyReadOnly();
                    var sourceAttribute = selectedAttributes.GetSourceAttribute();
                    string relationType = GetRelationTypeAsString(attribute, sourceAttribute);
                    uc.SetSelectedAttributeRelationProperties(takeOver, changeAble, relationType, attribute.AttributeRelationId, sourceAttribute, anyReadOnly);
                }
                else
                {
                    uc.SetSelectedAttributeRelationProperties(Translate("Info_MultipleAttributeRelationsSelected"));
                }
            }
            else
            {
                uc.SetSelectedAttributeRelationProperties((string)null);
            }
        }

        private string GetRelationTypeAsString(IAttributeBase attribute, IAttributeBase sourceAttribute)
        {
            // Returns empty text when there is no relation attribute.
            if (attribute == null)
            {
                return string.Empty;
            }
            
            string type = attribute.TypeAsString;
            // A value-set-value source adds a translated suffix. For example, a type text "T"
            // becomes "T (<translated ValueSetValue caption>)".
            if (sourceAttribute?.ValueSetType == AttributeValueSetType.ValueSetValue)
            {
                type += $" ({Translate("Caption_ValueSetValue")})";
            }

            return type;
        }

        /// <summary>
        /// Sets up the drop-down used to pick a source attribute. It also wires the handlers that
        /// apply the picked value and format its display text.
        /// </summary>
        internal void InitSourceAttributeLookupData()
        {
            GridLookupUC uc = new GridLookupUC(GetAttributeSourceEditorDisplayFields());
            uc.GridController.DoCustomUnboundColumnData += GridController_DoCustomUnboundColumnData;
            var gridLookUpEditorData = new GridFieldLookupData(uc.GridView, uc.DataSource, null, FIELD_NAME);
            fAttributeRelationUC.SetAttributeSourceLookupData(gridLookUpEditorData);
            fAttributeRelationUC.OnSourceAttributeChanged += DoOnSourceAttributeChanged;
            fAttributeRelationUC.OnCustomDisplayTextSourceAttribute += DoOnCustomDisplayTextSourceAttribute;
        }

        private void GridController_DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                // Only the unbound Module.Type column is computed here. Its text comes from the
                // owner module, and owners that are not ModuleBase get empty text.
                if (e.Column.FieldName.Equals("Module.Type"))
                {
                    if (e.Row is AttributeBase attribute)
                    {
                        e.Value = GetModuleType(attribute.GetOwner() as ModuleBase);
                    }
                }
            }
        }

        private void DoOnSourceAttributeChanged(object sender, EventArgs e)
        {
            if(!(sender is GridLookUpEdit gridLookUpEdit))
            {
                return;
            }

            // The picked attribute becomes the source attribute for everything currently selected
            // in the control. The views are then rebuilt from that same selection.
            var selectedItems = fAttributeRelationUC.GetAllSelectedItems().ToList();
            (gridLookUpEdit.EditValue as IAttributeRelatable).SetSourceAttribute(selectedItems);
            UpdateAttributeRelationViews(fAttributeRelationUC, selectedItems);
        }

        private List<GridField> GetAttributeSourceEditorDisplayFields()
        {
            return new List<GridField>
            {
                new GridField(typeof(String), FIELD_NAME, Translate("Gridheader_Attribute")),
                new GridField(typeof(UnboundColumnType), "Module.Type", Translate("Gridheader_ModuleType")),
                new GridField(typeof(String), "Module.Name", Translate("Gridheader_Module")),
                new GridField(typeof(String), "Module.Function", Translate("Gridheader_ModuleFunction"))
            };
        }

        private void DoOnCustomDisplayTextSourceAttribute(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is IAttributeRelatable attribute)
            {
                // Module-owned attributes are shown as kind | name | function | attribute, for
                // example "<Electrical caption> | M1 | F1 | A". A product owner or any other owner
                // shows only the attribute name.
                if (attribute.GetOwner() is ModuleBase module && !(module is Product))
                {
                    e.DisplayText = GetModuleType(module) + " | " + module.Name + " | " + module.Function + " | " + attribute.Name;
                    return;
                }

                e.DisplayText = attribute.Name;
            }
        }

        private string GetModuleType(ModuleBase moduleBase)
        {
            // The discard arm also matches null and Product, so those cases return empty text.
            return moduleBase switch
            {
                ModuleElectrical _ => Translate("Gridheader_Electrical"),
                ModuleDocument _ => Translate("Gridheader_Document"),
                ModuleScada _ => Translate("Gridheader_Scada"),
                ModuleLogical _ => Translate("Gridheader_Logical"),
                ModuleIo _ => Translate("GridheaderIO"),
                _ => string.Empty
            };
        }

        private IAttributeRelatable GetAttributeFromCell(FentavexPivotGrid pivotGrid, int column, int row)
        {
            // A cell maps to an attribute only when its drill-down holds exactly one record. Empty
            // cells, and cells that combine several records, give null.
            PivotDrillDownDataSource drillDownDataSource = pivotGrid.CreateDrillDownDataSource(column, row);
            if (drillDownDataSource != null && drillDownDataSource.RowCount == 1)
            {
                return (pivotGrid.DataSource as IList<IAttributeRelatable>)?[drillDownDataSource[0].ListSourceRowIndex];
            }

            return null;
        }

        private void PivotGrid_CustomAppearance(object sender, PivotCustomAppearanceEventArgs e)
        {
            // Only data cells are recoloured.
            if (e.DataField.Area != PivotArea.DataArea)
            {
                return;
            }

            var pivotGrid = sender as FentavexPivotGrid;
            IAttributeRelatable attribute = GetAttributeFromCell(pivotGrid, e.ColumnIndex, e.RowIndex);
            if (attribute != null)
            {
                // Colours have a fixed priority: focused or selected first, then highlighted, then
                // disabled when the attribute is read-only or not an AttributeBase, then value-set
                // key. Otherwise the default background stays.
                if (e.Focused || e.Selected)
                {
                    e.Appearance.BackColor = GuiSupport.Appearance.ItemSelectedColor;
                }
                else if (fHighLightedAttributes.Contains(attribute))
                {
                    e.Appearance.BackColor = GuiSupport.Appearance.ItemRelatedColor;
                }
                else
                {
                    var at = attribute as AttributeBase;
                    if (at == null || at.ReadOnly)
                    {
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    }
                    else if (at.IsValueSetKeyAttribute)
                    {
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemValueSetKeyColor;
                    }
                }
            }
            else
            {
                // Cells with no single attribute behind them, such as a name that the row's owner
                // does not have, get the not-exists colour.
                e.Appearance.BackColor = GuiSupport.Appearance.ItemNotExistsColor;
            }

            // The text colour is set for every data cell, including the not-exists cells.
            e.Appearance.ForeColor = GuiSupport.Appearance.FontColor;
        }

        private void PivotGrid_AcceptCreateAttributeRelation(object sender, OnRequestApprovalCollectionChangingEventArgs<IAttributeRelatable> onCollectionChanging)
        {
            string message;
            // Fewer than two attributes are rejected before the product is asked. For example, a
            // single attribute gets the minimum-two warning.
            if (onCollectionChanging.Collection.Count <= 1)
            {
                message = Translate("Input_OfMinimal2AttributesIsNeededForARelation");
                onCollectionChanging.Accepted = false;
            }
            else
            {
                // The product validates the creation and supplies the warning text used when it
                // refuses.
                onCollectionChanging.Accepted = fProduct.ValidateRelationCreation(onCollectionChanging.Collection.ToList(), out message);
            }

            if (!onCollectionChanging.Accepted)
            {
                FormDialog.ShowWarningDialog(message);
            }
        }

        private void PivotGrid_CreateAttributeRelation(object sender, OnCollectionChangingEventArgs<IAttributeRelatable> onCollectionChanging)
        {
            var attributes = onCollectionChanging.Collection.ToList();
            // Records which relations the attributes belonged to beforehand. After the commit,
            // this shows whether they joined an existing relation or formed a new one.
            var beforeRelationForAttributesIds = attributes.Select(attribute => attribute.AttributeRelation?.GlobalId).OfType<Guid>().Distinct().ToList();

            try
            {
                // Mixed attribute types require the user to pick a relation type first. Cancelling
                // that form returns early, but the finally block still refreshes the views and
                // raises the event.
                if (fProduct.AreDifferentTypesOfAttributesHighlighted(attributes))
                {
                    var selectedAttributeRelationType =
                        ShowSelectAttributeRelationTypeForm(Translate("Info_DifferentTypeOfAttributesInNewRelation"));
                    if (selectedAttributeRelationType == null)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    fProduct.CreateNewAttributeRelation(attributes, selectedAttributeRelationType);
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    fProduct.CreateNewAttributeRelation(attributes);
                }

                // The relation ids are read again after the commit and compared with the earlier
                // set.
                BusinessServices.Data.CommitAll();
                var existingAttributeRelationIds = attributes.Select(attribute => attribute.AttributeRelation?.GlobalId).OfType<Guid>().Distinct();
                if (!IsAttributeAddedToExistingRelation(beforeRelationForAttributesIds, existingAttributeRelationIds))
                {
                    // Only a newly formed relation containing lookup attributes, and without an
                    // allowed-lookup setup, triggers the warning that all values will be allowed.
                    if (attributes.OfType<IAttributeLookUp>().Any() && !AllowedLookUpService.HasAllowedAttributeLookUp(attributes))
                    {
                        FormDialog.ShowWarningDialog(Translate("Warning_CreatingAttributeRelationWillAllowAllValues"));
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // The refresh and the event run whether creation succeeded, was cancelled or
                // threw.
                AttributeRelationUC uc = sender as AttributeRelationUC;
                if (uc != null)
                {
                    uc.PivotGrid.FentavexPivotGrid.RefreshData();
                    UpdateAttributeRelationViews(uc, attributes);
                }
                LookUpRelationEdited?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true when every id in the first set still occurs in the second; an empty first
        /// set, a new relation, gives false.
        /// </summary>
        private bool IsAttributeAddedToExistingRelation(IEnumerable<Guid> existingAttributeRelationIds, IEnumerable<Guid> attributeRelationsAfterCreationIds)
        {
            // For example, ids {A} before and {A} after give true. {A, B} before and {C} after
            // give false, as does an empty set before.
            return existingAttributeRelationIds.Any() && !existingAttributeRelationIds.Except(attributeRelationsAfterCreationIds).Any();
        }

        private void OnChangeAttributeRelationType(object sender, OnCollectionChangedEventArgs<IAttributeRelatable> e)
        {
            // A relation type can only be changed when the selection maps to exactly one relation.
            // With zero or several relations nothing is changed, but the property panel is still
            // refreshed.
            var selectedAttributeRelationValueAttributes = e.Collection.Select(x => x.AttributeRelationValueAttribute).Where(x => x != null).Distinct().ToList();
            if (selectedAttributeRelationValueAttributes.Count == 1)
            {
                var attribute = selectedAttributeRelationValueAttributes.First() as AttributeBase;
                // The type form opens with the relation's current type as its preset. A null
                // result means the user cancelled.
                var selectedAttributeRelationType = ShowSelectAttributeRelationTypeForm(Translate("Info_ChangingTheAttributeRelationType"), AttributeDefinitionTypeDtoHelper.GetAttributeTypeDto(attribute));
                if (selectedAttributeRelationType != null)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        fProduct.ChangeAttributeRelationType(attribute, selectedAttributeRelationType);
                        BusinessServices.Data.CommitAll();
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
            }

            UpdateAttributeRelationPropertyView(sender as AttributeRelationUC, selectedAttributeRelationValueAttributes, e.Collection.ToList());
        }

        private AttributeDefinitionTypeDto ShowSelectAttributeRelationTypeForm(string comment)
        {
            // Without an explicit preset, the form opens on the helper's default attribute type.
            return ShowSelectAttributeRelationTypeForm(comment, AttributeDefinitionTypeDtoHelper.GetDefaultAttributeTypeDto());
        }

        private AttributeDefinitionTypeDto ShowSelectAttributeRelationTypeForm(string comment, AttributeDefinitionTypeDto attributeDefinitionTypeDto)
        {
            return AttributeDefinitionFormController.OpenAttributeRelationForm(attributeDefinitionTypeDto, comment);
        }

        private void PivotGrid_AcceptRemoveAttributesFromRelation(object sender, OnRequestApprovalCollectionChangingEventArgs<IAttributeRelatable> eventArgs)
        {
            // Validation runs on the list of selected attributes. A refusal shows its message and
            // leaves the removal unapproved.
            eventArgs.Accepted = eventArgs.Collection.ToList().ValidateRelationRemoving(out string message);
            if (!eventArgs.Accepted)
            {
                FormDialog.ShowWarningDialog(message);
            }
        }

        private void PivotGrid_RemoveAttributesFromRelation(object sender, OnCollectionChangingEventArgs<IAttributeRelatable> eventArgs)
        {
            var attributes = eventArgs.Collection.ToList();
            // An empty selection returns before the try block, so no refresh and no
            // LookUpRelationEdited event follow.
            if (!attributes.Any())
            {
                return;
            }

            try
            {
                // When the selected attributes have different types, the user must pick the type
                // for the remaining relation before the removal. Cancelling that form aborts the
                // removal, but the views are still refreshed.
                if (attributes.AreDifferentTypesOfAttributesHighlighted())
                {
                    var selectedAttributeRelationType =
                        ShowSelectAttributeRelationTypeForm(Translate("Info_TakeOverIsAboutToBeRemovedFromTheRelation"));
                    if (selectedAttributeRelationType == null)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    attributes.RemoveAttributesFromRelation(selectedAttributeRelationType);
                    BusinessServices.Data.CommitAll();
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    attributes.RemoveAttributesFromRelation();
                    BusinessServices.Data.CommitAll();
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                AttributeRelationUC uc = sender as AttributeRelationUC;
                if (uc != null)
                {
                    uc.PivotGrid.FentavexPivotGrid.RefreshData();
                    UpdateAttributeRelationViews(uc, attributes);
                }
                LookUpRelationEdited?.Invoke(this, EventArgs.Empty);
            }
        }

        private void PivotGrid_OnRemoveAttributeRelations(object sender, OnCollectionChangingEventArgs<IAttributeRelatable> eventArgs)
        {
            List<IAttributeRelatable> selectedAttributes = eventArgs.Collection.ToList();
            // Nothing happens unless at least one selected attribute has a relation. The user must
            // also confirm the deletion.
            if (selectedAttributes.Count == 0 || !selectedAttributes.Any(x => x.HasRelation))
            {
                return;
            }

            if (FormDialog.ShowWarningCancelableDialog(Translate("Delete_AllAttributeRelations")) != DialogResult.OK)
            {
                return;
            }

            try
            {
                selectedAttributes.RemoveAttributeRelations();
                BusinessServices.Data.CommitAll();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                AttributeRelationUC uc = sender as AttributeRelationUC;

                // Unlike the create and remove handlers, this one raises LookUpRelationEdited only
                // when the sender is the user control.
                if (uc != null)
                {
                    uc.PivotGrid.FentavexPivotGrid.RefreshData();
                    UpdateAttributeRelationViews(uc, selectedAttributes);
                    LookUpRelationEdited?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private List<IAttributeRelatable> GetDataSourceForRelationTableFromSelectedObjects(IProduct product, List<object> objects)
        {
            // Folders are replaced by the items in their tree collection. Other objects are kept
            // only if they are modules, interfaces or attributes.
            List<VisitorFolder> folders = objects.OfType<VisitorFolder>().ToList();
            List<object> nonFolders = objects.Where(x => !(x is VisitorFolder)).ToList();
            List<object> selectedObjects = new List<object>();
            if (folders.Any())
            {
                foreach (VisitorFolder treeCollection in folders.Where(x => x.TreeCollection != null))
                {
                    foreach (object treeColObj in treeCollection.TreeCollection)
                    {
                        selectedObjects.Add(treeColObj);
                    }
                }
            }

            if (nonFolders.Any())
            {
                selectedObjects.AddRange(nonFolders.Where(item => item is ModuleBase || item is SelectionProductInterface || item is IAttributeRelatable));
            }

            // we need to know the selected items in treeview.
            fSelectedItems = selectedObjects;

            // If the selection yields no attributes, the grid shows every attribute of the
            // product. fSelectedItems then falls back to the original objects for preselection in
            // the tree.
            List<IAttributeRelatable> attributes = GetDataSourceForRelationTableFromSelectedObjects(selectedObjects);
            if (attributes.Any())
            {
                return attributes;
            }

            fSelectedItems = objects;
            return GetAllAttributesFromProduct(product);
        }

        /// <summary>
        /// Collects attributes in three groups: those of selected interfaces, the attributes
        /// selected directly, and those of selected module containers. Nothing removes duplicates,
        /// so an attribute selected both directly and through its module appears twice.
        /// </summary>
        private List<IAttributeRelatable> GetDataSourceForRelationTableFromSelectedObjects(IReadOnlyCollection<object> objects)
        {
            List<IAttributeContainer> containers = objects.Where(x => x is IAttributeContainer).Cast<IAttributeContainer>().ToList();
            List<IAttributeRelatable> list = objects.OfType<SelectionProductInterface>().SelectMany(x => x.SelectionProductInterfaceAttributes).Cast<IAttributeRelatable>().ToList();
            list.AddRange(objects.Where(x => x is IAttributeRelatable).Cast<IAttributeRelatable>());
            // Only containers that are ModuleBase contribute attributes; other containers are
            // dropped by OfType.
            list.AddRange(GetAllAttributesFromAttributeContainers(containers.OfType<ModuleBase>()));
            return list;
        }

        private List<IAttributeRelatable> GetAllAttributesFromProduct(IProduct product)
        {
            // The product itself and its bottom containers go through the same ModuleBase filter.
            // The interface attributes are then added after all module attributes.
            var containers = new List<IAttributeContainer> { product };
            containers.AddRange(product.BottomAttributeContainers);
            List<IAttributeRelatable> attributes = GetAllAttributesFromAttributeContainers(containers.OfType<ModuleBase>());
            foreach (ISelectionProductInterface si in product.SelectionProductInterfaces)
            {
                attributes.AddRange(si.SelectionProductInterfaceAttributes);
            }

            return attributes;
        }

        private List<IAttributeRelatable> GetAllAttributesFromAttributeContainers(IEnumerable<ModuleBase> containers)
        {
            List<IAttributeRelatable> attributes = new List<IAttributeRelatable>();
            foreach (ModuleBase attributeContainer in containers)
            {
                attributes.AddRange(attributeContainer.Attributes);
            }

            return attributes;
        }

        private void OnShowInRelationTable(object sender, EventArgs e)
        {
            AttributeRelationUC uc = sender as AttributeRelationUC;
            if (uc == null)
            {
                return;
            }

            List<IAttributeRelatable> attributes = GetDataSourceFromSelectedItemsFromAttributeRelationTree();
            // The grid is only rebound when the tree selection yields a non-null first attribute.
            // An empty result keeps the current table.
            if (attributes?.FirstOrDefault() != null)
            {
                uc.PivotGrid.SetDataSource(attributes);
            }
        }

        private List<IAttributeRelatable> GetDataSourceFromSelectedItemsFromAttributeRelationTree()
        {
            List<object> objects = new List<object>();
            BaseDBTreeListUC treeList = fAttributeRelationUC.TreeList;
            // Each selected node contributes the data records of its visible leaf nodes. Nodes
            // with children contribute only their leaves, not themselves.
            foreach (TreeListNode node in treeList.GetSelectedTreeListNodes().ToList())
            {
                objects.AddRange(GetVisibleChildNodes(treeList, node));
            }

            return GetDataSourceForRelationTableFromSelectedObjects(objects);
        }

        private IEnumerable<object> GetVisibleChildNodes(BaseDBTreeListUC treeList, TreeListNode node)
        {
            try
            {
                // Each recursive call opens its own BeginUpdate, and its finally block closes it
                // with EndUpdate, so the calls stay paired at every depth.
                treeList.BeginUpdate();
                List<object> selectedObjects = new List<object>();
                // A hidden node contributes nothing, and neither do its children.
                if (!node.Visible)
                {
                    return selectedObjects;
                }

                bool expanded = node.Expanded;
                // expanding node is required to get nodes which are hidden now
                node.Expanded = true;
                if (node.HasChildren)
                {
                    node.Nodes.Where(childNode => childNode.Visible)
                        .ForEach(childNode => selectedObjects.AddRange(GetVisibleChildNodes(treeList, childNode)));
                }
                else
                {
                    // A node without children is a leaf, and its bound record is collected.
                    selectedObjects.Add(treeList.DbTreeList.GetDataRecordByNode(node));
                }

                // ok, we're done, expanding not required any more
                node.Expanded = expanded;
                return selectedObjects;
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        protected internal override void ReloadData()
        {
            // this has to throw exception cause attribute relation screen cannot be reloaded without params.
            // if we do not have params, we cannot initialize gui
            throw new NotSupportedException();
        }

        private List<GridField> GetTreeDisplayFields()
        {
            return new List<GridField>
            {
                new GridField(typeof(String), FIELD_NAME, Translate("Gridheader_Name")),
                new GridField(typeof(String), "Function", Translate("Gridheader_Function")),
                new GridField(typeof(Boolean), "ReadOnly", Translate("Gridheader_ReadOnly"), editable: false),
                new GridField(typeof(String), FIELD_TYPE, Translate("Gridheader_Type"))
                {
                    SortOrder = ColumnSortOrder.None,
                    Visible = false
                },
                new GridField(typeof(Int32), "SequenceNumber", Translate("Gridheader_SequenceNumber"))
                {
                    SortOrder = ColumnSortOrder.Ascending,
                    Visible = false
                }
            };
        }

        internal List<KeyValuePair<String, Image>> GetTreeImages()
        {
            // The keys here must match the ImageKey strings that TreeList_GetUnboundImage assigns.
            return ImageService.GetImageList("Product", "Logical module", "Scada module"
                , "Electrical module", "Document module", "Module I/O", "Attribute", "Selection Product Interface", "Selection Product Interface Attribute");
        }

        private void TreeList_GetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            // Only folder nodes get an image chosen here, based on the entity type of the folder.
            VisitorFolder folder = e.NodeData as VisitorFolder;
            if (folder == null)
            {
                return;
            }

            switch (folder.Type)
            {
                case EntityType.ModuleDocument:
                    e.ImageKey = "Document module";
                    break;
                case EntityType.ModuleElectrical:
                    e.ImageKey = "Electrical module";
                    break;
                case EntityType.ModuleLogical:
                    e.ImageKey = "Logical module";
                    break;
                case EntityType.ModuleScada:
                    e.ImageKey = "Scada module";
                    break;
                case EntityType.ModuleIo:
                    e.ImageKey = "Module I/O";
                    break;
                case EntityType.SelectionProductInterface:
                    e.ImageKey = "Selection Product Interface";
                    break;
                case EntityType.AttributeBase:
                    e.ImageKey = "Attribute";
                    break;
                default:
                    e.ImageKey = "VisitorFolder";
                    break;
            }
        }

        private void TreeView_BeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            // Only the ReadOnly column is restricted. Its editor opens only for AttributeBase
            // attributes whose IsEditable is true, and other nodes get a read-only cell.
            if ("ReadOnly".Equals(e.Column.FieldName))
            {
                if (e.NodeData is IAttributeRelatable)
                {
                    AttributeBase attribute = e.NodeData as AttributeBase;
                    e.ReadOnly = attribute == null || !attribute.IsEditable;
                }
                else
                {
                    e.ReadOnly = true;
                }
            }
        }

        private void TreeList_NodeCellEdit(object entity, GetCustomNodeCellEditEventArgs e)
        {
            if (!"ReadOnly".Equals(e.Column.FieldName))
            {
                return;
            }

            // Attributes get a check box for their ReadOnly flag. Other nodes get a text editor,
            // which the check above keeps read-only.
            e.RepositoryItem = entity is AttributeBase ? ComponentCreator.CreateBooleanControl() : ComponentCreator.CreateTextEditControl();
        }

        private void TreeView_OnSelectionStatusChange(object sender, bool status)
        {
            BaseDBTreeListUC tree = sender as BaseDBTreeListUC;
            if (tree == null)
            {
                return;
            }

            // Applies the new ReadOnly status to each selected, editable attribute whose flag
            // differs. Non-editable attributes keep their current value.
            var attributes = tree.GetSelectedItems<AttributeBase>()
                .Where(attribute => attribute.IsEditable && !(attribute.ReadOnly == status));
            foreach (AttributeBase attribute in attributes)
            {
                attribute.ReadOnly = status;
            }

            // refresh pivot data set (because cells are depending on is readonly property now)
            RefreshAttributeRelationTable();
            // The tree is refreshed as well, so its ReadOnly check boxes show the new values.
            fAttributeRelationUC.TreeList.RefreshData(true);
        }

        private void TreeView_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            // Edits to other columns do not affect the grid.
            if (e.Column.FieldName != "ReadOnly")
            {
                return;
            }

            FentavexTreeList tree = sender as FentavexTreeList;
            if (tree?.GetDataRecordByNode(e.Node) is not IAttributeBase attribute)
            {
                return;
            }

            // refresh pivot data set (because cells are depending on is readonly property now)
            RefreshAttributeRelationTable();
        }

        private void RefreshAttributeRelationTable()
        {
            // Refreshing makes the grid recompute its cell values and colours, including the
            // disabled colour that depends on ReadOnly.
            fAttributeRelationUC.PivotGrid.FentavexPivotGrid.RefreshData();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, after GetDataSourceForRelationTableFromSelectedObjects has
            // filled fSelectedItems.
            fAttributeRelationUC.TreeList.SelectNodes(fSelectedItems);
        }

        private void OnShowInTree(object sender, OnCollectionChangedEventArgs<IAttributeRelatable> e)
        {
            // Does nothing when the collection is empty or the tree has not been built yet.
            if (e.Collection.Count == 0 || fTreeViewCollection == null)
            {
                return;
            }

            // The tree collection is limited to the given attributes, with duplicates filtered
            // out. The tree is then reloaded, the grid's active filter is switched off and all
            // nodes are expanded to show the matches.
            List<IAttributeRelatable> attributes = e.Collection.ToList().FilterDuplicateItems();
            TreeViewFactory.SetFilterItemsInAttributeRelationTreeViewCollection(fTreeViewCollection, attributes);
            fAttributeRelationUC.TreeList.Reload(fTreeViewCollection);
            fAttributeRelationUC.TreeList.DbTreeList.ActiveFilterEnabled = false;
            fAttributeRelationUC.TreeList.ExpandAllNodes();
        }

        private void PivotGrid_ResetRelationTree(object sender, EventArgs e)
        {
            if (fTreeViewCollection == null)
            {
                return;
            }

            // Removes the attribute filter from the tree collection and reloads the full tree,
            // leaving the node expansion as it is.
            TreeViewFactory.ClearFilterItemsInAttributeRelationTreeViewCollection(fTreeViewCollection);
            fAttributeRelationUC.TreeList.Reload(fTreeViewCollection);
            fAttributeRelationUC.TreeList.DbTreeList.ActiveFilterEnabled = false;
        }
    }
}
