/*
 * Shows an OK/Cancel dialog where the user picks a product interface from a product's structure
 * tree, to be linked to a given target selection product interface. Initialize stores the target,
 * sets the caption, hooks the OK validation and builds a BaseDBTreeListUC. The control's tree
 * collection and columns depend on whether the target is the concrete SelectionProductInterface
 * class (library view) or another implementation (project view). When OK is pressed, the product
 * interface service is asked whether the focused item can be linked to the target, and its refusal
 * message is placed on the event args. After the dialog closes, SelectedProductInterface reads the
 * focused item back.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;
using Resource = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms;

[TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
public partial class ProductInterfaceSelectionForm : BaseOKCancelForm
{
    /// <summary>
    /// Created only in Initialize, so it is null until then and SelectedProductInterface returns
    /// null.
    /// </summary>
    private BaseDBTreeListUC? fTreeListUC;
    /// <summary>
    /// The interface that will receive the link, kept from Initialize.
    /// </summary>
    private ISelectionProductInterface? fSelectionProductInterface;
    /// <summary>
    /// Supplies the tooltip handler and the validation image keys for tree nodes.
    /// </summary>
    private readonly IProjectConfigurationHelper fProjectConfigurationHelper;

    /// <summary>
    /// Resolves both dependencies from the ServiceLocator and delegates to the injecting
    /// constructor.
    /// </summary>
    public ProductInterfaceSelectionForm() : this(ServiceLocator.GetService<IProductInterfaceService>(), ServiceLocator.GetService<IProjectConfigurationHelper>())
    {
    }

    public ProductInterfaceSelectionForm(IProductInterfaceService productInterfaceService, IProjectConfigurationHelper projectConfigurationHelper)
    {
        Guard.ArgumentNotNull(productInterfaceService, nameof(IProductInterfaceService));
        Guard.ArgumentNotNull(projectConfigurationHelper, nameof(IProjectConfigurationHelper));
        this.ProductInterfaceService = productInterfaceService;
        this.fProjectConfigurationHelper = projectConfigurationHelper;
        this.InitializeComponent();
    }

    /// <summary>
    /// Like the parameterless constructor, but passes tmForm on to the base form.
    /// </summary>
    public ProductInterfaceSelectionForm(TmForms tmForm) : this(tmForm, ServiceLocator.GetService<IProductInterfaceService>(), ServiceLocator.GetService<IProjectConfigurationHelper>())
    {
    }

    public ProductInterfaceSelectionForm(TmForms tmForm, IProductInterfaceService productInterfaceService, IProjectConfigurationHelper projectConfigurationHelper) : base(tmForm)
    {
        Guard.ArgumentNotNull(productInterfaceService, nameof(IProductInterfaceService));
        Guard.ArgumentNotNull(projectConfigurationHelper, nameof(IProjectConfigurationHelper));
        this.ProductInterfaceService = productInterfaceService;
        this.fProjectConfigurationHelper = projectConfigurationHelper;
        this.InitializeComponent();
    }

    /// <summary>
    /// Yields null when nothing is focused, when a folder or other non-interface node is focused,
    /// or before Initialize has created the tree.
    /// </summary>
    public ISelectionProductInterface? SelectedProductInterface => this.fTreeListUC?.GetFocusedTreeListObject() as ISelectionProductInterface;

    /// <summary>
    /// Call once before showing the dialog; each call subscribes another validation handler and
    /// builds and adds another tree control.
    /// </summary>
    internal void Initialize(ISelectionProductInterface selectionProductInterface)
    {
        this.fSelectionProductInterface = selectionProductInterface;
        // The caption placeholders are filled in order with the target's product id, its name and
        // its function.
        this.Caption = string.Format(Resource.Caption_Select_Source_Interface, selectionProductInterface.Product.Id, selectionProductInterface.Name, selectionProductInterface.Function);
        this.Name = "SelectSourceProductInterface";
        this.ShowInTaskbar = false;
        this.MinimizeBox = false;

        // The lambda captures the target, so validation compares it with whatever item is focused
        // at the moment OK is pressed.
        this.OnValidateFocusedItemBeforeOK += (s, e) => this.OnValidateFocusedItemBeforeOk(selectionProductInterface, e);
        this.fTreeListUC = this.GetSelectSourceProductInterfaceUC(this.fSelectionProductInterface);
        this.AddUserControl(this.fTreeListUC);
    }

    private void OnValidateFocusedItemBeforeOk(ISelectionProductInterface selectionProductInterface, ValidateFocusedItemEventArgs e)
    {
        // The cast gives null when the focused node is not an interface, and that null is passed
        // to CanLinkSelection; e.Message is written only when the link is refused.
        if (!this.ProductInterfaceService.CanLinkSelection(selectionProductInterface, e.FocusedItem as ISelectionProductInterface, out string message))
        {
            e.Message = message;
        }
    }

    /// <summary>
    /// Builds the picker tree in a fixed order: choose the tree view type, mark the target as
    /// active in the collection, load its child nodes, then configure columns and images and wire
    /// the events.
    /// </summary>
    private BaseDBTreeListUC GetSelectSourceProductInterfaceUC(ISelectionProductInterface selectionProductInterface)
    {
        // Arms are tested in order, so the concrete SelectionProductInterface class gets the
        // library structure, null gets no collection, and every other implementation gets the
        // project structure; both views start from Product.ProductStructureBase.
        ITreeViewCollection? treeViewCollection = selectionProductInterface switch
        {
            SelectionProductInterface => TreeViewFactory.GetTreeViewCollection(TreeViewTypes.ProductInterfaceLibraryProductStructure, selectionProductInterface.Product.ProductStructureBase),
            null => null,
            _ => TreeViewFactory.GetTreeViewCollection(TreeViewTypes.ProductInterfaceProjectProductStructure, selectionProductInterface.Product.ProductStructureBase)
        };
        // Marked before the next line loads the child nodes.
        TreeViewFactory.SetActiveProductInterfaceInTreeViewCollection(treeViewCollection, selectionProductInterface);
        // With a null collection no nodes are loaded; the collection is passed in as its own
        // parent.
        treeViewCollection?.VirtualTreeGetChildNodes(treeViewCollection);

        // The tree is used only for picking, so the Excel export button and deleting are switched
        // off.
        var treeList = new BaseDBTreeListUC
        {
            ShowExportExcelButton = false,
            AllowDeleting = false,
            Dock = DockStyle.Fill
        };
        // The columns come from the same type switch as the tree view, so library columns always
        // go with the library tree and project columns with the project tree.
        treeList.Configure(treeViewCollection, GetDisplayFields(selectionProductInterface), GetSourceProductInterfaceImageProject());
        this.SetDelegates(treeList);
        return treeList;
    }

    private void SetDelegates(BaseDBTreeListUC treeList)
    {
        // With this set, double-clicking a parent expands it, while OnDoubleClickRecord confirms
        // only on leaves.
        treeList.DbTreeList.OptionsBehavior.AllowExpandOnDblClick = true;
        treeList.DoubleClickRecord += this.OnDoubleClickRecord;
        treeList.OnGetUnboundImage += this.OnGetUnboundImage;
        treeList.CustomNodeCellEditor += DoHandleNodeCellEditor;
        treeList.OnGetDefaultSorting += this.OnGetDefaultSorting;
        treeList.DbTreeList.ToolTipController.GetActiveObjectInfo += this.fProjectConfigurationHelper.ToolTipControllerGetActiveObjectInfo;
    }

    private void OnGetDefaultSorting(object sender, SortingEventArgs e)
    {
        // Default sorting is SequenceNumber ascending, which matches the sort order declared on
        // that column.
        e.ColumnSortings = new Dictionary<string, ColumnSortOrder> { { nameof(IProductStructureBase.SequenceNumber), ColumnSortOrder.Ascending } };
    }

    private void OnDoubleClickRecord(object sender, DoubleClickRecordEventArgs e)
    {
        // A double-click on a leaf node acts like pressing OK; on a node with children it does
        // nothing here, and the tree expands it instead.
        if (!this.fTreeListUC!.GetFocusedTreeListNode().HasChildren)
        {
            this.ButtonOKClick();
        }
    }

    /// <summary>
    /// The same type dispatch as the tree view choice; a null target produces no columns.
    /// </summary>
    private static List<GridField> GetDisplayFields(ISelectionProductInterface selectionProductInterface) =>
        selectionProductInterface switch
        {
            SelectionProductInterface => GetDisplayFieldsLibrary(),
            null => new List<GridField>(),
            _ => GetDisplayFieldsProject()
        };

    /// <summary>
    /// The string field names must match property names on the node data, and the header texts come
    /// from resources. Description, tag, structure code, group, subgroup and enabled columns exist
    /// but are hidden.
    /// </summary>
    private static List<GridField> GetDisplayFieldsLibrary()
    {
        var idOrName = Resource.Gridheader_IdOrName;
        var function = Resource.Gridheader_Function;
        var name = Resource.Gridheader_Name;
        var nameExtra = Resource.Gridheader_NameExtra;
        var description = Resource.Gridheader_Description;
        var tagCode = Resource.Gridheader_TagCode;
        var structureCode = Resource.Gridheader_StructureCode;
        var structureId = Resource.Gridheader_StructureId;
        var group = Resource.Gridheader_Group;
        var subGroup = Resource.Gridheader_SubGroup;
        var enabled = Resource.Gridheader_Enable;
        var sequenceNumber = Resource.Gridheader_SequenceNumber;
        // SequenceNumber uses the longer overload, which gives it an ascending sort order.
        return
        [
            new GridField(typeof(string), "IdOrName", idOrName),
            new GridField(typeof(string), nameof(ILinkFentavexBaseToProductDto.Function), function),
            new GridField(typeof(string), "Name", name),
            new GridField(typeof(string), "NameExtra", nameExtra),
            new GridField(typeof(string), "Description", description){ Visible = false },
            new GridField(typeof(string), "TagCode", tagCode){ Visible = false },
            new GridField(typeof(string), nameof(IProductStructureBase.StructureCode), structureCode){ Visible = false },
            new GridField(typeof(string), nameof(IProductStructureBase.StructureId), structureId),
            new GridField(typeof(string), "Group", group){ Visible = false },
            new GridField(typeof(string), "SubGroup", subGroup){ Visible = false },
            new GridField(typeof(bool), "Enabled", enabled){ Visible = false },
            new GridField(typeof(int), nameof(IProductStructureBase.SequenceNumber), sequenceNumber, true, ColumnSortOrder.Ascending, false)
        ];
    }

    /// <summary>
    /// Project columns: the first five use the short constructor, and the rest use the longer
    /// overload with no sort order, except SequenceNumber, which sorts ascending.
    /// </summary>
    private static List<GridField> GetDisplayFieldsProject()
    {
        var tagId = Resource.Gridheader_TagId;
        var structureId = Resource.Gridheader_StructureId;
        var productId = Resource.Gridheader_ProductId;
        var name = Resource.Gridheader_Name;
        var function = Resource.Gridheader_Function;
        var productName = Resource.Gridheader_ProductName;
        var productNameExtra = Resource.Gridheader_ProductNameExtra;
        var tagCodeDescription = Resource.Gridheader_TagCodeDescription;
        var tagCode = Resource.Gridheader_TagCode;
        var sequenceNumber = Resource.Gridheader_SequenceNumber;
        var structureCode = Resource.Gridheader_StructureCode;
        var panelName = Resource.Gridheader_PanelName;
        return
        [
            new GridField(typeof(string), "TagId", tagId),
            new GridField(typeof(string), nameof(IProductStructureBase.StructureId), structureId, true, ColumnSortOrder.None, false),
            new GridField(typeof(string), nameof(IProductStructureBase.Product), productId),
            new GridField(typeof(string), "Name", name),
            new GridField(typeof(string), "Function", function),
            new GridField(typeof(string), nameof(IProductStructureBase.ProductName), productName, true, ColumnSortOrder.None, false),
            new GridField(typeof(string), nameof(IProductStructureBase.ProductNameExtra), productNameExtra, true, ColumnSortOrder.None, false),
            new GridField(typeof(string), "TagCodeDescription", tagCodeDescription, true, ColumnSortOrder.None, false),
            new GridField(typeof(string), "TagCode", tagCode, true, ColumnSortOrder.None, false),
            new GridField(typeof(int), nameof(IProductStructureBase.SequenceNumber), sequenceNumber, true, ColumnSortOrder.Ascending, false),
            new GridField(typeof(string), nameof(IProductStructureBase.StructureCode), structureCode, true, ColumnSortOrder.None, false),
            new GridField(typeof(string), "Panel", panelName, true, ColumnSortOrder.None, false),
        ];
    }

    /// <summary>
    /// Returns images keyed by name for product and selection-interface nodes, plus VisitorFolder
    /// for folder nodes; the tree uses these keys when drawing nodes.
    /// </summary>
    private static List<KeyValuePair<string, Image>> GetSourceProductInterfaceImageProject()
    {
        var imageService = ServiceLocator.GetService<IImageService>();
        var images = imageService.GetImageList(new[] { "Product", "Selection Product Interface" });
        images.Add(imageService.GetImageKeyValuePair("VisitorFolder"));
        return images;
    }

    private static void DoHandleNodeCellEditor(object sender, GetCustomNodeCellEditEventArgs e)
    {
        // Only a selection interface or a folder as sender gets a plain text editor for the cell;
        // other senders keep their default editor.
        if (sender is ISelectionProductInterface or VisitorFolder)
        {
             e.RepositoryItem = (RepositoryItem)ComponentCreator.CreateTextEditControl();
        }
    }

    private void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
    {
        // The image key is replaced only when the event comes from a BaseDBTreeListUC and the node
        // data is an IProductStructureBase; the helper derives a validation image from the wrapped
        // node and that data.
        if (sender is BaseDBTreeListUC)
        {
            if (e.NodeData is IProductStructureBase panelComponent)
            {
                e.ImageKey = this.fProjectConfigurationHelper.GetProductConfigurationValidationImageKey(new FentavexTreeListNode(e.Node), panelComponent);
            }
        }
    }
}
