/*
 * Builds and drives one tree-list control that shows the configuration details of a library
 * product, and relays its user actions to the page that owns this controller. A caller first gets
 * the control through GetProductDetailsUC, which creates it lazily on first use and fills it from
 * the given product. ReloadProductDetails then swaps in another product, moves the product's
 * PropertyChanged subscription and retargets the context menu extender. Drag-and-drop, unlink,
 * focus and context-menu actions are re-raised as this controller's own events, so subscribers
 * decide what gets linked or accepted. Whether the grid is editable depends on whether the current
 * library product is the root. Subclasses only choose the page type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

namespace Fentavex.TypicalManager.Client.Controllers;

internal abstract class ProductDetailTreeBaseController : BaseController, IProductDetailTreeBaseController
{
    #region Fields, constructors

    private readonly IProductDetailDisplayFieldsBuilder fDisplayFieldsBuilder;
    private readonly IProductConfigurationCompositionProvider fCompositionProvider;
    private readonly ITreeViewProductDetailsBase fTreeViewProductDetails;
    private readonly IProductConfigurationDetailContextMenuExtender fDetailContextMenuExtender;
    private readonly IRowHeightCalculator fRowHeightCalculator;
    /// <summary>
    /// Not readonly because it is filled on first access to ProductDetailsUC, not in the
    /// constructor.
    /// </summary>
    private IBaseDBTreeListUC fProductDetailsUC;

    protected ProductDetailTreeBaseController(
        IProductDetailDisplayFieldsBuilder displayFieldsBuilder,
        IProductConfigurationCompositionProvider compositionProvider,
        ITreeViewProductDetailsBase treeViewProductDetails,
        IProductConfigurationDetailContextMenuExtender detailContextMenuExtender,
        IRowHeightCalculator rowHeightCalculator)
        : base(GuiView.LibraryProductPage)
    {
        // Each dependency is passed to Guard with its interface name before it is stored.
        displayFieldsBuilder.Guard("IProductDetailDisplayFieldsBuilder");
        compositionProvider.Guard("IProductConfigurationCompositionProvider");
        treeViewProductDetails.Guard("ITreeViewProductDetailsBase");
        detailContextMenuExtender.Guard("IProductConfigurationDetailContextMenuExtender");
        rowHeightCalculator.Guard("IRowHeightCalculator");

        fDisplayFieldsBuilder = displayFieldsBuilder;
        fCompositionProvider = compositionProvider;
        fTreeViewProductDetails = treeViewProductDetails;
        fDetailContextMenuExtender = detailContextMenuExtender;
        fRowHeightCalculator = rowHeightCalculator;

        // The tree view's cell-value event is wired here, so the virtual hook below can fire for
        // the controller's whole lifetime.
        SubScribeEvents();
    }

    #endregion

    #region events

    /// <summary>
    /// These are raised only by forwarding from the tree control or the context menu extender;
    /// OnAcceptSources and OnLinkSources also pass a result back to the control.
    /// </summary>
    public event FocusedNodeChanged OnTreeItemChanged;
    public event LinkSources OnLinkSources;
    public event AcceptSources OnAcceptSources;
    public event EventHandler BeforeUnlink;
    public event ConfigurationsRemovedEventHandler ConfigurationsRemoved;
    public event ShowAttributeRelationsEventHandler OnShowAttributeRelations;
    public event DefaultOffChangedEventHandler OnDefaultOffModulesChanged;
    public event DefaultOffChangedEventHandler OnDefaultOffTypicalsChanged;
    public event DefaultOffChangedEventHandler OnDefaultOffAttributesChanged;
    public event SelectedItemsChangedEventHandler<IFentavexBase> OnShowInConfigurationMap;

    #endregion

    #region protected properties

    /// <summary>
    /// CreateProductDetailUC also assigns the field itself, so the assignment here stores the same
    /// instance, and the build and event wiring run once.
    /// </summary>
    protected IBaseDBTreeListUC ProductDetailsUC => fProductDetailsUC ?? (fProductDetailsUC = CreateProductDetailUC());

    /// <summary>
    /// This is true only when a product is set and it is not the root; with no product, null ==
    /// false gives false, so the grid stays editable.
    /// </summary>
    protected bool IsReadonly => LibraryProduct?.IsRoot == false;

    protected IContextSession ContextSession { get; private set; }

    protected ILibraryProduct LibraryProduct { get; private set; }

    #endregion

    #region Private/protected methods

    /// <summary>
    /// Read once, when the context menu extender is attached to the newly created control.
    /// </summary>
    protected abstract ProductConfigurationType GetPageType();

    private void SubScribeEvents()
    {
        fTreeViewProductDetails.OnBeforeTreeSetCellValue += TreeViewProductDetailsOnBeforeTreeSetCellValue;
    }

    /// <summary>
    /// This hook does nothing by default; subclasses override it to react before the tree writes a
    /// cell value.
    /// </summary>
    protected virtual void TreeViewProductDetailsOnBeforeTreeSetCellValue(object sender, BeforeTreeSetCellValueEventArgs e)
    {
    }

    #region IProductDetailTreeBaseController methods

    IBaseDBTreeListUC IProductDetailTreeBaseController.GetProductDetailsUC(
        ILibraryProduct libraryProduct,
        IContextSession contextSession)
    {
        // This stores only the session; LibraryProduct is not set here, so IsReadonly and the
        // handlers still see whichever product was set before.
        ContextSession = contextSession;

        LoadProductDetails(libraryProduct);

        return ProductDetailsUC;
    }

    void IProductDetailTreeBaseController.ReloadProductDetails(ILibraryProduct libraryProduct)
    {
        // The old product must be unsubscribed before LibraryProduct is replaced, or its changes
        // would keep refreshing this grid after the switch.
        SetPropertyChangedEvent(LibraryProduct, false);

        SetLibraryProduct(libraryProduct);

        fDetailContextMenuExtender.SetProductConfiguration(libraryProduct?.ProductConfiguration);
        SetPropertyChangedEvent(LibraryProduct, true);
        LoadProductDetails(LibraryProduct);
    }

    /// <summary>
    /// This only assigns the property; it neither moves the PropertyChanged subscription nor
    /// reloads, which ReloadProductDetails does.
    /// </summary>
    public void SetLibraryProduct(ILibraryProduct libraryProduct)
    {
        LibraryProduct = libraryProduct;
    }

    #endregion

    private void LoadProductDetails(ILibraryProduct libraryProduct)
    {
        // With a null product, the control keeps whatever it showed before.
        if (libraryProduct == null) return;

        fTreeViewProductDetails.Initialize(libraryProduct);

        // The tree view must be initialized with the product before the control reloads from it.
        ProductDetailsUC.Reload(fTreeViewProductDetails, TreeListSaveStateType.Reload);

        // The display fields are rebuilt on every load because they depend on IsReadonly, which
        // changes with the product.
        ProductDetailsUC.TreeController.UpdateDisplayFields(GetProductDetailDisplayFields());

        // Deleting is off when the control is created and is enabled here only for a root product.
        ProductDetailsUC.AllowDeleting = libraryProduct.IsRoot;
    }

    private void SetPropertyChangedEvent(ILibraryProduct libraryProduct, bool setEvents)
    {
        if (libraryProduct?.Product == null) return;

        if (setEvents)
        {
            libraryProduct.Product.PropertyChanged += LibraryProduct_PropertyChanged;
            return;
        }

        libraryProduct.Product.PropertyChanged -= LibraryProduct_PropertyChanged;
    }

    private void LibraryProduct_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Any change that affects dependents, or a change to Attributes, refreshes the whole grid.
        if (e.PropertyName.ShouldUpdateDependents() || e.PropertyName == "Attributes") ProductDetailsUC.RefreshData(true);
    }

    private IBaseDBTreeListUC CreateProductDetailUC()
    {
        // The field is assigned first because CreateContextMenu and the later steps read
        // fProductDetailsUC, not the lazy property.
        fProductDetailsUC = UserControlBuilder.BuildTreeList();

        fProductDetailsUC.Configure(
            null,
            GetProductDetailDisplayFields(),
            GetProductDetailImageProject());

        fProductDetailsUC.ShowExportExcelButton = false;
        fProductDetailsUC.ShowImportExportButton = false;
        fProductDetailsUC.AllowDeleting = false;
        SetDelegates(fProductDetailsUC);

        CreateContextMenu();

        fProductDetailsUC.TreeListFocusedNodeChanged += TreeListFocusedNodeChanged;
        fProductDetailsUC.UnlinkTreeObjects += UnlinkTreeObjects;
        fProductDetailsUC.OnAcceptSources += DbTreeListUC_OnAcceptSources;
        fProductDetailsUC.OnAcceptFolderSources += DbTreeListUC_OnAcceptFolderSources;
        fProductDetailsUC.OnLinkSources += DbTreeListUC_OnLinkSources;
        fProductDetailsUC.CustomNodeCellEditor += ProductDetailsUCOnCustomNodeCellEdit;
        fProductDetailsUC.BeforeShowingTreeEditor += ProductDetailsUCBeforeShowingTreeEditor;
        fProductDetailsUC.CustomRowFilter += DbTreeListUC_CustomRowFilter;
        fProductDetailsUC.CalcNodeHeight += ProductDetailsUCOnCalcNodeHeight;
        fProductDetailsUC.DrawNodeCell += DbTreeListUC_DrawNodeCell;

        return fProductDetailsUC;
    }

    private void ProductDetailsUCOnCalcNodeHeight(
        object sender,
        CalcNodeHeightEventArgs e)
    {
        // Without a configuration, the row keeps its default height.
        if (LibraryProduct?.ProductConfiguration == null) return;

        fRowHeightCalculator.CalculateNodeHeight(
            sender,
            e,
            LibraryProduct.ProductConfiguration);
    }

    private void ProductDetailsUCBeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
    {
        e.ReadOnly = IsReadOnly(e);

        // This runs each time an editor opens, so the configuration column's filter stays off even
        // if something turns it back on.
        DisableFilterForConfigurationColumn();
    }

    private void DisableFilterForConfigurationColumn()
    {
        var column = fProductDetailsUC.GetColumnByFieldName("ConfigurationTokens");
        column.OptionsFilter.AllowFilter = false;
        column.OptionsFilter.AllowAutoFilter = false;
    }

    /// <summary>
    /// A cell is editable only in the configurations column, or in the name column on a value-set
    /// placeholder row. For example, a name cell on a placeholder gives true &amp;&amp; (false ||
    /// false) = false, so it is editable. Captions are compared against translated resource
    /// strings.
    /// </summary>
    private bool IsReadOnly(BeforeShowingTreeEditorEventArgs e)
    {
        return e.Column.Caption != GetTranslation("GridHeaderConfigurations")
               && (e.Column.Caption != GetTranslation("Gridheader_Name") || !(e.NodeData is IValueSetPlaceHolder));
    }

    private static string GetTranslation(string name) => Resources.GetString(name);

    protected virtual List<GridField> GetProductDetailDisplayFields()
    {
        return fDisplayFieldsBuilder.GetProductDetailDisplayFields(IsReadonly);
    }

    private void CreateContextMenu()
    {
        // CreateContextMenu runs only from the lazy creation, so these forwarding handlers are
        // subscribed once per controller.
        fDetailContextMenuExtender.ExtendUC(fProductDetailsUC, GetPageType());
        fDetailContextMenuExtender.ConfigurationsRemoved += Disconnect;
        fDetailContextMenuExtender.OnShowAttributeRelations += ConnectAttributes;
        fDetailContextMenuExtender.DefaultOffModulesChanged += ModulesChanged;
        fDetailContextMenuExtender.DefaultOffTypicalsChanged += TypicalsChanged;
        fDetailContextMenuExtender.DefaultOffAttributesChanged += AttributesChanged;
        fDetailContextMenuExtender.ShowInConfigurationMap += ShowInConfigurationMap;

        void Disconnect(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            ConfigurationsRemoved?.Invoke(sender, e);
        }

        void ConnectAttributes(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            OnShowAttributeRelations?.Invoke(sender, e);
        }

        void ModulesChanged(object sender, DefaultOffChangedEventArgs e)
        {
            OnDefaultOffModulesChanged?.Invoke(sender, e);
        }

        void TypicalsChanged(object sender, DefaultOffChangedEventArgs e)
        {
            OnDefaultOffTypicalsChanged?.Invoke(sender, e);
        }

        void AttributesChanged(object sender, DefaultOffChangedEventArgs e)
        {
            OnDefaultOffAttributesChanged?.Invoke(sender, e);
        }

        void ShowInConfigurationMap(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            OnShowInConfigurationMap?.Invoke(sender, e);
        }
    }

    protected virtual void ProductDetailsUCOnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
    {
        HandleTokenNodeCellEdit(e);
    }

    private void HandleTokenNodeCellEdit(GetCustomNodeCellEditEventArgs e)
    {
        // Tokens are supplied only for the ConfigurationTokens column, only when a configuration
        // exists, and only when the editor is a token edit.
        if (LibraryProduct?.ProductConfiguration == null ||
            e.Column.FieldName != "ConfigurationTokens") return;

        if (!(e.RepositoryItem is RepositoryItemTokenEdit repositoryItemTokenEdit)) return;

        var dictionary = fCompositionProvider.GetConfigurations(LibraryProduct.ProductConfiguration);

        // The token list is cleared and rebuilt from the provider on every edit, with one token
        // per dictionary entry. The finally block ends the batch update even if filling it throws.
        repositoryItemTokenEdit.Tokens.BeginUpdate();
        try
        {
            repositoryItemTokenEdit.Tokens.Clear();
            dictionary.ForSureDo(token =>
                repositoryItemTokenEdit.Tokens.AddToken(token.Value, token.Key));
            e.RepositoryItem = repositoryItemTokenEdit;
        }
        finally
        {
            repositoryItemTokenEdit.Tokens.EndUpdate();
        }
    }

    #region Events

    private void TreeListFocusedNodeChanged(object sender, IType nodeItem)
    {
        // Events without a sender or a node are dropped; the others are re-raised with this
        // controller as sender.
        if (sender == null || nodeItem == null) return;

        OnTreeItemChanged?.Invoke(this, nodeItem);
    }

    #endregion

    private List<KeyValuePair<string, Image>> GetProductDetailImageProject()
    {
        return ImageService.GetImageList(
            "Product"
            , "Attribute"
            , "Module I/O"
            , "Logical module"
            , "Scada module"
            , "Electrical module"
            , "Document module"
            , "Selection Typical Electrical"
            , "Selection Typical Logical"
            , "Selection Typical Scada"
            , "Selection Typical Document"
            , "Typical variable"
            , "Value set"
            , "Selection Product Interface"
            , "Selection Product Interface Attribute"
            , "VisitorFolder"
        );
    }

    /// <summary>
    /// BeforeUnlink fires inside the update batch but before any unlinking. Objects that are not
    /// ILinked are skipped, each remaining object is unlinked from its owner, and EndUpdate runs
    /// even if an unlink throws.
    /// </summary>
    protected virtual void UnlinkTreeObjects(List<IType> objects)
    {
        try
        {
            ProductDetailsUC.BeginUpdate();

            BeforeUnlink?.Invoke(this, EventArgs.Empty);

            foreach (var linked in objects.OfType<ILinked>())
            {
                BusinessServices.Linker.UnLink(linked.GetOwner(), linked);
            }
        }
        finally
        {
            ProductDetailsUC.EndUpdate();
        }
    }

    private bool DbTreeListUC_OnAcceptSources(
        ILinked target,
        List<ILinked> sources,
        DragInsertPosition dragInsertPosition)
    {
        // With no subscriber, the drop is rejected.
        return OnAcceptSources?.Invoke(target, sources, dragInsertPosition) ?? false;
    }

    private IList<ILinked> DbTreeListUC_OnLinkSources(
        ILinked target,
        List<ILinked> sources,
        DragInsertPosition dragInsertPosition)
    {
        // With no subscriber, an empty list is returned, so nothing is reported as linked.
        return OnLinkSources?.Invoke(target, sources, dragInsertPosition) ?? new List<ILinked>();
    }

    private bool DbTreeListUC_OnAcceptFolderSources(
        IVisitorFolder folder,
        List<ILinked> sources,
        DragInsertPosition dragInsertPosition)
    {
        // Drops onto a visitor folder are always rejected.
        return false;
    }

    private void DbTreeListUC_CustomRowFilter(object sender, CustomRowFilterEventArgs e)
    {
        // Placeholder rows are forced visible and marked handled; for other rows Handled stays
        // false, so the tree's own filter decides.
        var visible = e.Row is IValueSetPlaceHolder;
        e.Visible = visible;
        e.Handled = visible;
    }

    private void DbTreeListUC_DrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
        // Only token cells that span more than two rows get the extra marker; other cells draw
        // normally.
        if (!(e.EditViewInfo is TokenEditViewInfo editViewInfo) ||
            editViewInfo.RowCount <= 2)
        {
            return;
        }

        e.DefaultDraw();

        // A 15x15 box in the bottom-right corner of the content area. For example, with Right 200,
        // Y 10 and Height 60, it lands at X 185, Y 55.
        var imageRectangle = new Rectangle
        {
            X = editViewInfo.ContentRect.Right - 15,
            Y = editViewInfo.ContentRect.Y + editViewInfo.ContentRect.Height - 15,
            Width = 15,
            Height = 15
        };

        var customImage = Resources.DownIcon;

        e.Cache.DrawImage(customImage, imageRectangle);

        // The default drawing already ran above, so marking the event handled stops it from being
        // drawn a second time over the icon.
        e.Handled = true;
    }

    #endregion
}
