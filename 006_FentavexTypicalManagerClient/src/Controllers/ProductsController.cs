/*
 * Shows the library products of the active company standard as an editable tree, and keeps at most
 * one product-configuration window open beside it. BuildForm reads the active standard, builds the
 * tree view collection and display fields, creates a new ProductUC and wires its events;
 * ReloadData simply runs BuildForm again. The configuration controller is created on the first
 * configure request and then switched to whichever product gets focus. It is disposed and cleared
 * when it raises Closed. Most tree actions first ask it to save pending changes through
 * CanProceedFromConfigurationForm. The handlers depend on fCompanyStandard and fProductUC, so
 * BuildForm must run before any tree event arrives.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Ninject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using System.Windows.Documents;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.BusinessLayer.DataLayer;
using DevExpress.Utils.Svg;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationContextMenuExtender;
using Fentavex.TypicalManager.Services;
using Captions = Fentavex.TypicalManager.Client.Properties.Resources;
using BaseOKCancelForm = Fentavex.TypicalManager.Client.Forms.BaseOKCancelForm;

namespace Fentavex.TypicalManager.Client.Controllers
{
  partial class ProductsController : BaseController, IFormPresenter
  {
    #region Constructor

    /// <summary>
    /// Defaults to the desktop view and gets every dependency from the service locator.
    /// </summary>
    public ProductsController()
      : this(GuiView.Desktop)
    {
    }

    /// <summary>
    /// The managers and builders are wrapped in Lazy, so each one is only created the first time
    /// its Value is read.
    /// </summary>
    public ProductsController(GuiView view)
      : this(view, ServiceLocator.Get<IProductConfigurationContextMenuExtender<ILibraryProduct>>(),
        ServiceLocator.Get<Lazy<ILibraryProductManager>>(), ServiceLocator.Get<Lazy<ILibraryProductService>>(),
        ServiceLocator.Get<Lazy<IProductDetailDisplayFieldsBuilder>>(), ServiceLocator.Get<IDeleteEntityService>())
    {
    }

    /// <summary>
    /// Each dependency goes through Guard.ArgumentNotNull, so a null argument fails here, named by
    /// the given string, rather than at first use.
    /// </summary>
    public ProductsController(GuiView view, IProductConfigurationContextMenuExtender<ILibraryProduct> productConfigurationContextMenuExtender,
      Lazy<ILibraryProductManager> lockingService, Lazy<ILibraryProductService> libraryProductService,
      Lazy<IProductDetailDisplayFieldsBuilder> productDetailDisplayFieldsBuilder, IDeleteEntityService deleteEntityService)
      : base(view)
    {
      this.fProductConfigurationContextMenuExtender = Guard.ArgumentNotNull(productConfigurationContextMenuExtender,
        "IProductConfigurationContextMenuExtender");
      this.fLockingService = Guard.ArgumentNotNull(lockingService, "ILibraryProductManager");
      this.fLibraryProductService = Guard.ArgumentNotNull(libraryProductService, "ILibraryProductService");
      this.fProductDetailDisplayFieldsBuilder = Guard.ArgumentNotNull(productDetailDisplayFieldsBuilder, "IProductDetailDisplayFieldsBuilder");
      this.fDeleteEntityService = Guard.ArgumentNotNull(deleteEntityService, "IDeleteEntityService");
    }

    #endregion

    #region Fields

    /// <summary>
    /// Built anew by every BuildForm, so after ReloadData the handlers work on the latest control.
    /// </summary>
    private ProductUC fProductUC;
    /// <summary>
    /// The single open configuration window; null means none is open. ShowProductConfiguration sets
    /// it and ProductConfigurationControllerOnClosed clears it.
    /// </summary>
    private IProductConfigurationBaseController<ILibraryProduct> fProductConfigurationController;
    /// <summary>
    /// Products added by the last tree link or sub-product link, including all their descendants;
    /// DoDrawNodeCell paints these with the new-item color until the next such link replaces the
    /// list.
    /// </summary>
    private IList<ILinked> fAddedLibraryProducts;
    /// <summary>
    /// Captured in BuildForm; new root products and drops outside any product are added to this
    /// standard.
    /// </summary>
    private ICompanyStandard fCompanyStandard;
    private readonly IProductConfigurationContextMenuExtender<ILibraryProduct> fProductConfigurationContextMenuExtender;
    private readonly Lazy<IProductDetailDisplayFieldsBuilder> fProductDetailDisplayFieldsBuilder;
    private ITreeListColumnRefreshInUseExtender fColumnRefreshInUseExtender;

    /// <summary>
    /// Resolved from the service locator on first access and cached in the backing field.
    /// </summary>
    private ITreeListColumnRefreshInUseExtender ColumnRefreshInUseExtender
    {
      get { return fColumnRefreshInUseExtender ?? (fColumnRefreshInUseExtender = ServiceLocator.Get<ITreeListColumnRefreshInUseExtender>()); }
    }
    #endregion

    /// <summary>
    /// Navigation may go ahead when no window is open, or when the open window agrees to close.
    /// </summary>
    protected override bool OnNavigating()
    {
      var isClosed = this.fProductConfigurationController?.Close() ?? true;

      return isClosed;
    }

    /// <summary>
    /// After the active data reloads, the configuration window is opened again for the focused
    /// product if the user setting asks for it.
    /// </summary>
    protected override void AfterReloadActiveData()
    {
      this.OpenConfigMap();
    }

    public void BuildForm()
    {
      // Must be read first, because GetTreeViewCollection and the add and link handlers use this
      // standard.
      this.fCompanyStandard = this.BusinessServices.CompanyStandard.ActiveCompany;
      var treeViewCollection = this.GetTreeViewCollection();

      var allProducts = fLibraryProductService.Value.GetProductNames();
      // The display fields are built from the full list of product names that the service returns.
      var definitionDisplayFields = fProductDetailDisplayFieldsBuilder.Value.GetMainProductDisplayFields(allProducts);

      // Export is the only import/export option; select and deselect buttons and copying are
      // turned on, with captions from resources.
      var productNewLevelTreeSettings = new NewLevelTreeSettings
      {
        ImportExportButtonOption = NewLevelTreeSettings.ImportExportButton.Export,
        ShowSelectOptions = true,
        AllowCopy = true,
        NewButtonCaption = Captions.Button_Add,
        NewNodeButtonCaption = Captions.Button_NewProduct,
        NewChildNodeButtonCaption = Captions.Button_SubProducts,
        SelectCaption = Captions.Button_EnableCaption,
        DeselectCaption = Captions.Button_DisableCaption
      };

      this.fProductUC = new ProductUC(productNewLevelTreeSettings);
      this.fProductConfigurationContextMenuExtender.ExtendUC(this.fProductUC);
      // Configure from the context menu and the OnConfigure event of the control both go through
      // the same handler. The extender outlives the control that ReloadData builds again, so the
      // handler is taken off before being added.
      this.fProductConfigurationContextMenuExtender.OnExecuteConfiguration -= this.ProductConfigurationContextMenu_OnExecute;
      // Configure requests from the context menu and from OnConfigure are handled by the same
      // method.
      this.fProductConfigurationContextMenuExtender.OnExecuteConfiguration += this.ProductConfigurationContextMenu_OnExecute;

      this.SetTags(this.fProductUC, Position.NotVisited);
      // Events are wired only after Configure; the in-use button and OpenConfigMap run last
      // because they need the configured tree and its focused record.
      this.fProductUC.Configure(treeViewCollection, definitionDisplayFields, GetMainProductImages());
      this.SetProductDelegates(this.fProductUC);
      // Adds a header button for the "UnboundInUse" column, given the same collection the control
      // was configured with.
      ColumnRefreshInUseExtender.AddButton(this.fProductUC.DbTreeList, treeViewCollection, "UnboundInUse");
      this.DoViewChanged(this.fProductUC);
      this.OpenConfigMap();
    }

    /// <summary>
    /// Opens the window or switches it to the product, then raises it. If the product was skipped
    /// while a window was already open, that window is still brought forward.
    /// </summary>
    private void ProductConfigurationContextMenu_OnExecute(object sender, ItemEventArgs<ILibraryProduct> e)
    {
      this.ShowProductConfiguration(e.Item);
      this.fProductConfigurationController?.BringToFront();
    }

    /// <summary>
    /// Only follows focus into a window that is already open; it never opens one.
    /// </summary>
    private void ReloadProductInActiveProductConfigurationView(ILibraryProduct libraryProduct)
    {
      if (this.fProductConfigurationController != null)
        this.ShowProductConfiguration(libraryProduct);
    }

    /// <summary>
    /// Null products, unsaved new products and products locked by another user are skipped. The
    /// progress dialog shown here is closed by the Shown handler when a new window is created, at
    /// once when an open window is reused, and before rethrowing if anything throws.
    /// </summary>
    private void ShowProductConfiguration(ILibraryProduct libraryProduct)
    {
      if (libraryProduct == null || libraryProduct.IsNew)
        return;

      if (this.IsConfigurationLocked(libraryProduct))
        return;

      DialogProgress.ShowForm(WaitAction.Loading);
      try
      {
        if (this.fProductConfigurationController == null)
        {
          // The handlers are attached before Initialize and Show, so the Shown event that closes
          // the progress dialog is not missed.
          this.fProductConfigurationController = ServiceLocator.Get<IProductConfigurationBaseController<ILibraryProduct>>();
          this.fProductConfigurationController.Closed += this.ProductConfigurationControllerOnClosed;
          this.fProductConfigurationController.Shown += this.ProductConfigurationControllerOnShown;
          this.fProductConfigurationController.ConfigurationSaved += this.ConfigurationSaved;
          this.fProductConfigurationController.Initialize();
          this.fProductConfigurationController.SetProduct(libraryProduct);
          this.fProductConfigurationController.Show();
        }
        else
        {
          // Setting the same product again is avoided so the open window is not reloaded for no
          // reason.
          if (!this.fProductConfigurationController.IsEqualToCurrentProduct(libraryProduct))
            this.fProductConfigurationController.SetProduct(libraryProduct);
          DialogProgress.CloseForm();
        }
      }
      catch
      {
        DialogProgress.CloseForm();
        throw;
      }
    }

    /// <summary>
    /// After a save, every child of every library product whose definition matches the focused
    /// product's definition is reloaded. Then the allowed values of each of their look-up
    /// attributes are reloaded too. The products are reloaded first, so the attributes are read
    /// from the fresh product data.
    /// </summary>
    private void ConfigurationSaved(object sender, EventArgs e)
    {
      var productsToReload = this.fCompanyStandard.LibraryProducts.SelectMany(x => x.Children)
                                                  .Where(child => child.DefinitionId == this.fProductUC.GetFocusedRecord<ILibraryProduct>().DefinitionId)
                                                  .ToList();

      productsToReload
        .ForEach(libraryProduct => libraryProduct.Reload());

      productsToReload
        .ForEach(libraryProduct =>
                 {
                   var attributes = libraryProduct.Product.Attributes.OfType<AttributeLookUp>();
                   attributes.ToList().ForEach(attributeLookUp =>
                                      {
                                        attributeLookUp.AllowedLookUpValues.Reload();
                                      });
                 }
                );
    }

    
    /// <summary>
    /// The locking service returns the name of the user who holds the product; null, empty or
    /// whitespace means it is free. Otherwise that user is named in a warning and true is returned.
    /// </summary>
    private bool IsConfigurationLocked(ILibraryProduct libraryProduct)
    {
      var user = this.fLockingService.Value.GetProductKey(libraryProduct);
      if (string.IsNullOrWhiteSpace(user))
        return false;

      FormDialog.ShowWarningDialog(Captions.ConfigurationInUse.FormatToForUser(user));
      return true;
    }

    /// <summary>
    /// Disposing and clearing the field makes the next configure request create a new window.
    /// Go-to-reference is enabled again, because the Shown handler disabled it, and the main
    /// application is brought to the front.
    /// </summary>
    private void ProductConfigurationControllerOnClosed(object sender, EventArgs e)
    {
      this.fProductConfigurationController?.Dispose();
      this.fProductConfigurationController = null;
      ReferenceController.Instance.SetGoToReferenceEnabledState(true);
      TmClientApplication.BringToFront();
    }

    /// <summary>
    /// Closes the progress dialog that ShowProductConfiguration left open while creating the
    /// window.
    /// </summary>
    private void ProductConfigurationControllerOnShown(object sender, EventArgs e)
    {
      ReferenceController.Instance.SetGoToReferenceEnabledState(false);
      DialogProgress.CloseForm();
    }

    /// <summary>
    /// Does nothing unless the SelectedLibraryProductConfiguration user setting has a value and the
    /// tree has a focused library product.
    /// </summary>
    private void OpenConfigMap()
    {
      if (string.IsNullOrEmpty(this.BusinessServices.UserSetting.GetSettingValue(App.SettingKeys.SelectedLibraryProductConfiguration)))
        return;

      var selectedLibraryProduct = this.fProductUC.GetFocusedRecord<ILibraryProduct>();
      if (selectedLibraryProduct == null)
        return;

      this.ShowProductConfiguration(selectedLibraryProduct);
      this.fProductConfigurationController?.BringToFront();
    }

    /// <summary>
    /// A single image under the key "Product", passed to the control's Configure.
    /// </summary>
    private static List<KeyValuePair<string, Image>> GetMainProductImages()
    {
      var list = new List<KeyValuePair<string, Image>>
                 {
                   new KeyValuePair<string, Image>("Product", Resources.Products_16)
                 };
      return list;
    }
    
    /// <summary>
    /// Nodes that are not library products are fully read-only. StructureCode can be edited only on
    /// child products, while Id, Group, SubGroup, Enabled and Description can be edited only on
    /// root products. Other columns keep the read-only state they already had.
    /// </summary>
    private void BeforeShowingEditor(object sender, BeforeShowingTreeEditorEventArgs e)
    {
      var libraryProduct = e.NodeData as LibraryProduct;
      if (libraryProduct == null)
      {
        e.ReadOnly = true;
        return;
      }

      switch (e.Column.FieldName)
      {
        case "StructureCode":
          e.ReadOnly = libraryProduct.IsRoot;
          break;

        case "Id":
        case "Group":
        case "SubGroup":
        case "Enabled":
        case "Description":
          e.ReadOnly = !libraryProduct.IsRoot;
          break;
      }
    }

    /// <summary>
    /// When the editor becomes active in one of these columns, the result of IsProductReadonly is
    /// applied, with that column's header caption passed for the warning.
    /// </summary>
    private void ProductUC_OnNodeCellEditorActive(object sender, BeforeShowingTreeEditorEventArgs e)
    {
      var libraryProduct = e.NodeData as LibraryProduct;
      if (libraryProduct == null)
        return;

      switch (e.Column.FieldName)
      {
        case "Id":
          e.ReadOnly = IsProductReadonly(libraryProduct, Captions.Gridheader_Id);
          break;
        case "Group":
          e.ReadOnly = IsProductReadonly(libraryProduct, Captions.Gridheader_Group);
          break;
        case "SubGroup":
          e.ReadOnly = IsProductReadonly(libraryProduct, Captions.Gridheader_SubGroup);
          break;
        case "Enabled":
          e.ReadOnly = IsProductReadonly(libraryProduct, Captions.Gridheader_Enable);
          break;
        case "Description":
          e.ReadOnly = IsProductReadonly(libraryProduct, Captions.Gridheader_Description);
          break;
      }
    }
    /// <summary>
    /// Child products return false without asking the locking service. For a root product, a null
    /// validation result means it is free. Otherwise the warning is posted with BeginInvoke, so it
    /// appears after the editor event returns. For example, editing "Group" on a product in use
    /// names the Group caption and the service's message.
    /// </summary>
    private bool IsProductReadonly(LibraryProduct libraryProduct, string columnName)
    {
      if (!libraryProduct.IsRoot)
        return false;

      var validationDto = fLockingService.Value.Validate(libraryProduct);
      if (validationDto == null)
        return false;

      fProductUC.BeginInvoke(new Action(() => FormDialog.ShowWarningDialog(Captions.LibraryProductInUse.FormatToForUser(columnName, validationDto.Message))));
      return true;
    }

    /// <summary>
    /// A drop is accepted only when the first dragged item is a library product and it lands before
    /// or after a node, not onto it. On a product, the linker checks the target's owner; anywhere
    /// else it checks the company standard.
    /// </summary>
    private bool ProductUC_OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
    {
      if (!(sources[0] is LibraryProduct))
        return false;

      if (dragInsertPosition != DragInsertPosition.After && dragInsertPosition != DragInsertPosition.Before)
        return false;

      if (target is LibraryProduct libraryProductTarget)
        return this.BusinessServices.Linker.Accepts(libraryProductTarget.GetOwner(), sources);

      return this.BusinessServices.Linker.Accepts(this.fCompanyStandard, sources);
    }

    private IList<ILinked> ProductUC_OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
    {
      if (dragInsertPosition != DragInsertPosition.After && dragInsertPosition != DragInsertPosition.Before)
        return new List<ILinked>();

      // The insert index is the target's sequence number, plus one for After: a target at 3 gives
      // 3 for Before and 4 for After.
      var index = dragInsertPosition == DragInsertPosition.After ? 1 : 0;
      if (target is LibraryProduct libraryProductTarget)
      {
        var addedObjects = this.BusinessServices.Linker.Link(libraryProductTarget.GetOwner(), sources, libraryProductTarget.SequenceNumber + index);
        // Descendants are gathered so the whole linked subtree is highlighted as new.
        this.fAddedLibraryProducts = addedObjects.OfType<LibraryProduct>()
                                                 .SelectMany(x => x.GetAllNodesDown())
                                                 .OfType<ILinked>()
                                                 .ToList();
        return addedObjects;
      }

      // A drop not on a product appends at the end, at the current count of library products, and
      // does not change the highlight list.
      return this.BusinessServices.Linker.Link(this.fCompanyStandard, sources, this.fCompanyStandard.LibraryProducts.Count());
    }

    /// <summary>
    /// Nothing is painted before any link, and selected objects keep their selection color; the
    /// sender is compared with the node objects as they are.
    /// </summary>
    private void DoDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
      if (this.fAddedLibraryProducts == null || this.fProductUC.GetSelectedObjects().Contains(sender))
        return;

      if (this.fAddedLibraryProducts.Contains(sender))
        e.Appearance.BackColor = GuiSupport.Appearance.ItemNewColor;
    }

    private void SetProductDelegates(ProductUC productUC)
    {
      // Base wiring comes first, then this controller's handlers for the new control.
      this.SetDelegates(productUC);
      this.fDeleteEntityService.Progress.OnUpdate += this.OnProgressUpdate;
      productUC.BeforeFocusedNodeChanged += this.Products_BeforeFocusedNodeChanged;
      productUC.TreeListFocusedNodeChanged += this.Products_TreeListFocusedNodeChanged;
      productUC.UnlinkTreeObjects += this.Product_UnlinkTreeObjects;
      productUC.CheckUnlinkPermitted += this.ProductUC_DoCheckUnlinkPermitted;
      productUC.OnCreateNewLevel += this.Product_OnCreateNewLevel;
      productUC.OnCopyLevel += this.ProductsUC_OnCopyLevel;
      productUC.OnSelectionStatusChange += this.Products_OnSelectionStatusChange;
      productUC.OnConfigure += this.ProductConfigurationContextMenu_OnExecute;
      productUC.OnGoToOriginalProduct += this.DoGoToOriginalProduct;
      productUC.BeforeShowingTreeEditor += this.BeforeShowingEditor;
      productUC.OnNodeCellEditorActive += this.ProductUC_OnNodeCellEditorActive;
      productUC.OnAcceptSources += this.ProductUC_OnAcceptSources;
      productUC.OnLinkSources += this.ProductUC_OnLinkSources;
      productUC.DrawNodeCell += this.DoDrawNodeCell;
      productUC.OnFindReferences += this.DoFindReference;
    }

    /// <summary>
    /// Go-to-reference is offered only when no configuration window is open, which matches the
    /// state set in the Shown and Closed handlers.
    /// </summary>
    private void DoFindReference(object sender, FindAllReferencesEventArgs e)
    {
      e.IsGoToReferenceEnabled = this.fProductConfigurationController == null;
      ReferenceController.Instance.DoOnFindReferences(sender, e);
    }

    /// <summary>
    /// Moves focus to the original version; nothing happens when there is none or when the product
    /// is already the original.
    /// </summary>
    private void DoGoToOriginalProduct(object sender, LibraryProductActionEventArgs e)
    {
      var originalProduct = e.LibraryProduct.GetOriginalVersion();
      if (originalProduct == null || originalProduct == e.LibraryProduct)
        return;

      this.fProductUC.SetFocusedNode(originalProduct);
    }

    /// <summary>
    /// Sets Enabled to the given status on every selected item, then refreshes the selection so the
    /// new values show.
    /// </summary>
    private void Products_OnSelectionStatusChange(object sender, bool status)
    {
      var selectedProducts = this.fProductUC.GetSelectedItems(true);
      foreach (LibraryProduct item in selectedProducts)
      {
        item.Enabled = status;
      }
      this.fProductUC.RefreshSelection(true);
    }

    /// <summary>
    /// Refreshes the edited column on the product's whole subtree; after an uncancelled
    /// StructureCode change, the StructureId cells of that subtree are refreshed too.
    /// </summary>
    private void Product_OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
    {
      RefreshCells(e.FentavexNode as LibraryProduct, e.Column.FieldName);

      if (!e.Cancelled && e.Column.FieldName== "StructureCode")
        RefreshStructureIdCells(e.FentavexNode as LibraryProduct);
    }

    /// <summary>
    /// Sibling adds a new root product after the target (sequence number + 1), or at index 0
    /// without a target; a child target adds nothing. The new row opens in edit mode at Id. Child
    /// opens the add-sub-product dialog, and the first product added becomes the new level, which
    /// stays null when none is added.
    /// </summary>
    private void Product_OnCreateNewLevel(object sender, CreateNewLevelEventArgs e)
    {
      if (!this.CanProceedFromConfigurationForm())
        return;
      var target = e.Target as LibraryProduct;
      switch (e.InsertPosition)
      {
        case InsertPosition.Sibling:
          var index = 0;
          if (target != null)
          {
            if (!target.IsRoot)
              return;
            index = target.SequenceNumber + 1;
          }
          e.SetInEditMode = true;
          e.RequiredColumnFieldName = "Id";
          var libraryProduct = this.fCompanyStandard.AddLibraryProduct(index);
          e.NewLevel = libraryProduct;
          // Once the new product is saved, an open configuration window can switch to it.
          libraryProduct.OnSaved += OnNewLibraryProductSaved;
          break;

        case InsertPosition.Child:
          if (target != null)
          {
            var addedProducts = ShowAddSubProductForm(target);
            e.NewLevel = addedProducts?.OfType<LibraryProduct>().FirstOrDefault();
          }
          break;
      }
    }

    /// <summary>
    /// Reloads the configuration view only if the saved product is still the focused record.
    /// </summary>
    private void OnNewLibraryProductSaved(object sender, EventArgs e)
    {
      if (sender is ILibraryProduct newLibraryProduct && fProductUC.GetFocusedRecord<ILibraryProduct>() == newLibraryProduct)
        ReloadProductInActiveProductConfigurationView(newLibraryProduct);
    }

    /// <summary>
    /// Only root products can be copied. Pending configuration changes are saved, the copy is made
    /// and all data is committed; on any failure all pending changes are cancelled and the
    /// exception is rethrown.
    /// </summary>
    private void ProductsUC_OnCopyLevel(object sender, CreateLevelEventArgs e)
    {
      if (!this.CanProceedFromConfigurationForm())
        return;

      var sourcelibraryProduct = e.Target as LibraryProduct;
      if (sourcelibraryProduct == null || !sourcelibraryProduct.IsRoot)
        return;

      try
      {
        fProductConfigurationController?.SaveChangesAndProceed();
        e.NewLevel = sourcelibraryProduct.Copy() as LibraryProduct;
        this.BusinessServices.Data.CommitAll();
      }
      catch
      {
        this.BusinessServices.Data.CancelAll();
        throw;
      }
    }

    /// <summary>
    /// Given a child of a root, it moves up to that root and inserts after the child (sequence
    /// number + 1); given a root, it inserts at 0. Any other node ends in an empty list. Cancelling
    /// the dialog, selecting nothing or a failed check returns null.
    /// </summary>
    private IEnumerable<ILinked> ShowAddSubProductForm(LibraryProduct libraryProduct)
    {
      if (libraryProduct == null)
        return new List<ILinked>();

      var afterIndex = 0;
      if (libraryProduct.Parent != null && libraryProduct.Parent.IsRoot)
      {
        afterIndex = libraryProduct.SequenceNumber + 1;
        libraryProduct = libraryProduct.Parent as LibraryProduct;
      }

      if (!libraryProduct.IsRoot)
        return new List<ILinked>();

      IList<ILinked> addedItems = null;
      // CanLinkSubProducts fills failMessage when linking is not allowed; if the linker rejects
      // the selection, its FailMessage is used instead.
      var canLink = libraryProduct.CanLinkSubProducts(out var failMessage);
      if (canLink)
      {
        using (var addSubProductForm = new BaseOKCancelForm(TmForms.AddSubProductForm))
        {
          addSubProductForm.SetOkButtonCaption(Captions.Button_Add);
          addSubProductForm.Caption = string.Format(Captions.Caption_AddSubProducts, libraryProduct.ProductDefinition.Id);
          addSubProductForm.Name = "AddSubProductForm";
          addSubProductForm.ShowInTaskbar = false;
          addSubProductForm.MinimizeBox = false;

          var baseGridUc = GetAddSubProductUC(libraryProduct);
          addSubProductForm.AddUserControl(baseGridUc);
          baseGridUc.Dock = DockStyle.Fill;
          addSubProductForm.Shown += (sender, args) => { baseGridUc.Focus(); };

          if (addSubProductForm.ShowDialog() == DialogResult.OK)
          {
            var selectedItems = baseGridUc.GetSelectedRecords<LibraryProduct>().ToLinked().ToList();
            if (selectedItems.Any())
            {
              if (this.BusinessServices.Linker.Accepts(libraryProduct, selectedItems))
              {
                try
                {
                  Cursor.Current = Cursors.WaitCursor;
                  DialogProgress.ShowForm(WaitAction.Save);
                  addedItems = this.BusinessServices.Linker.Link(libraryProduct, selectedItems, afterIndex);
                  this.fAddedLibraryProducts = addedItems.OfType<LibraryProduct>()
                                                         .SelectMany(x => x.GetAllNodesDown())
                                                         .OfType<ILinked>()
                                                         .ToList();
                }
                finally
                {
                  fProductUC.DbTreeList.RefreshNode(fProductUC.GetFocusedTreeListNode());
                  DialogProgress.CloseForm();
                  Cursor.Current = Cursors.Default;
                }
              }
              else
                failMessage = this.BusinessServices.Linker.FailMessage;
            }
          }
        }
      }

      // Any reason for failure is shown in a warning under a fixed heading followed by a blank
      // line.
      if (failMessage.IsNullOrWhiteSpace())
        return addedItems;

      failMessage = $"Products can not be added because:{Environment.NewLine}{Environment.NewLine}{failMessage}";
      FormDialog.ShowWarningDialog(failMessage);
      return addedItems;
    }

    /// <summary>
    /// A grid of the products that can still be added, listed in ascending sequence-number order.
    /// </summary>
    private static BaseGridUC GetAddSubProductUC(LibraryProduct libraryProduct)
    {
      var baseGridUc = new BaseGridUC(GuiView.Desktop);

      var idColumn = Captions.Gridheader_Id;
      var namecolumn = Captions.Gridheader_Name;
      var groupColumn = Captions.Gridheader_Group;
      var subGroupColumn = Captions.Gridheader_SubGroup;
      var seqColumn = Captions.Gridheader_SequenceNumber;
      var enabledColumn = Captions.Gridheader_Enable;

      var gridDefinition = new List<GridField>
                           {
                             new GridField(typeof(string), LibraryProductProperties.ProductId, idColumn),
                             new GridField(typeof(string), LibraryProductProperties.ProductName, namecolumn),
                             new GridField(typeof(string), LibraryProductProperties.ProductGroup, groupColumn),
                             new GridField(typeof(string), LibraryProductProperties.ProductSubGroup, subGroupColumn),
                             new GridField(typeof(string), LibraryProductProperties.SequenceNumber, seqColumn, true, ColumnSortOrder.Ascending),
                             new GridField(typeof(bool), LibraryProductProperties.ProductEnabled, enabledColumn)
                           };

      var cursor = libraryProduct.GetAvailableSubProducts();

      baseGridUc.GridController.Configure(cursor, gridDefinition);
      return baseGridUc;
    }

    /// <summary>
    /// Cancels the unlink if the configuration window will not proceed, or at the first item whose
    /// owner does not allow unlinking, passing on the linker's message; the items after it are not
    /// checked.
    /// </summary>
    private void ProductUC_DoCheckUnlinkPermitted(object sender, CheckUnlinkPermittedEventArgs e)
    {
      if (!this.CanProceedFromConfigurationForm())
      {
        e.Cancel = true;
        return;
      }

      foreach (var item in e.Items.OfType<ILinked>())
      {
        if (!this.BusinessServices.Linker.CheckUnLinkPermitted(item.GetOwner(), item))
        {
          e.Cancel = true;
          e.Message = this.BusinessServices.Linker.FailMessage;
          return;
        }
      }
    }

    /// <summary>
    /// Deletes the control's selected library products rather than the passed list. An open window
    /// is closed without saving first. Products the service could not delete are listed by Id in
    /// one warning, and then everything is saved and the in-use column reloaded.
    /// </summary>
    private void Product_UnlinkTreeObjects(List<IType> treeObjects)
    {

      List<ILibraryProduct> selectedProducts = this.fProductUC.GetSelectedItems<ILibraryProduct>().ToList();

      if (!selectedProducts.Any())
        return;

      this.fProductConfigurationController?.CloseWithoutSaving();

      List<ILibraryProduct> notDeletedProducts;

      notDeletedProducts = fDeleteEntityService.DeleteProductAndProductDefinition(selectedProducts);

      if (notDeletedProducts.Any())
      {
        FormDialog.ShowWarningDialog(Captions.Warning_CannotDeleteAllProducts_ProductsAreLocked.FormatToForUser(string.Join(",", notDeletedProducts.Select(libraryProduct => { return libraryProduct.Product.Id; }))));
      }

      DoSaveAll();

      ReloadProductDetailsTree();
    }

    /// <summary>
    /// While a window is open, focusing a product locked by another user is refused, and
    /// IsConfigurationLocked has already warned. Otherwise focus may move only if the window saves
    /// and proceeds; with no window it always may.
    /// </summary>
    private void Products_BeforeFocusedNodeChanged(object sender, BeforeFocusedNodeChangedEventArgs e)
    {
      if (this.fProductConfigurationController != null)
      {
        if (e.NodeItem is ILibraryProduct libraryProduct)
        {
          if (IsConfigurationLocked(libraryProduct))
          {
            e.CanFocus = false;
            return;
          }
        }
      }
      e.CanFocus = this.CanProceedFromConfigurationForm();
    }


    /// <summary>
    /// After focus moves, an open window switches to the newly focused product.
    /// </summary>
    private void Products_TreeListFocusedNodeChanged(object sender, IType nodeItem)
    {
      if (nodeItem is LibraryProduct libraryProduct)
        ReloadProductInActiveProductConfigurationView(libraryProduct);
    }

    /// <summary>
    /// Rebuilds the whole form, including a new ProductUC and a new tree view collection.
    /// </summary>
    protected internal override void ReloadData()
    {
      this.BuildForm();
    }

    /// <summary>
    /// True when no window is open; otherwise whatever the window's save-and-proceed returns.
    /// </summary>
    private bool CanProceedFromConfigurationForm()
    {
      return this.fProductConfigurationController?.SaveChangesAndProceed() ?? true;
    }

    /// <summary>
    /// Fetches a fresh collection and lets the extender update its in-use column after the tree
    /// reload.
    /// </summary>
    private void ReloadProductDetailsTree()
    {
      var treeViewCollection = this.GetTreeViewCollection();
      ColumnRefreshInUseExtender.DoAfterTreeReload(treeViewCollection);
    }

    /// <summary>
    /// Each call builds a new collection and attaches the cell-value handler to it.
    /// </summary>
    private ITreeViewCollection GetTreeViewCollection()
    {
      var treeViewCollection = TreeViewFactory.GetTreeViewCollection(TreeViewTypes.Products, this.fCompanyStandard);
      treeViewCollection.OnAfterTreeSetCellValue += this.Product_OnAfterTreeSetCellValue;
      return treeViewCollection;
    }

    /// <summary>
    /// Refreshes StructureId on every node that GetAllNodesDown returns; a null product is ignored.
    /// </summary>
    private void RefreshStructureIdCells(LibraryProduct libraryProduct)
    {
      if (libraryProduct == null)
        return;

      foreach(var child in libraryProduct.GetAllNodesDown())
      {
        fProductUC.RefreshCell(child,"StructureId");
      }
    }

    /// <summary>
    /// Cell refreshes are grouped between BeginUpdate and EndUpdate; the finally block ends the
    /// update and closes the progress dialog even if a refresh throws.
    /// </summary>
    private void RefreshCells(LibraryProduct product, string columnName)
    {
      try
      {
        DialogProgress.ShowForm(WaitAction.Save);
        fProductUC.BeginUpdate();
        foreach (var child in product.GetAllNodesDown())
        {
          fProductUC.RefreshCell(child, columnName, false);
        }
      }
      finally
      {
        fProductUC.EndUpdate();
        DialogProgress.CloseForm();
      }
    }

    /// <summary>
    /// A drag-source grid over an XPO collection of all persisted Product objects.
    /// </summary>
    internal BaseGridUC GetProductsViewUC()
    {
      var baseGridUC = new BaseGridUC(GuiView.Desktop, dragDropMode: DragDropMode.DragSource);
      baseGridUC.GridController.Configure(new XPCollection<Product>(), GetProjectProductDisplayFields());
      return baseGridUC;
    }

    /// <summary>
    /// Product columns, sorted in ascending sequence-number order.
    /// </summary>
    private static List<GridField> GetProjectProductDisplayFields()
    {
      var idColumn = Captions.Gridheader_ProductId;
      var nameColumn = Captions.Gridheader_ProductName;
      var description = Captions.Gridheader_Description;
      var groupColumn = Captions.Gridheader_Group;
      var subGroupColumn = Captions.Gridheader_SubGroup;
      var seqNoColumn = Captions.Gridheader_SequenceNumber;

      return new List<GridField>
             {
               new GridField(typeof(string), Product.Fields.Id.PropertyName, idColumn),
               new GridField(typeof(string), Product.Fields.Name.PropertyName, nameColumn),
               new GridField(typeof(string), Product.Fields.Description.PropertyName, description),
               new GridField(typeof(string), Product.Fields.Group.PropertyName, groupColumn),
               new GridField(typeof(string), Product.Fields.SubGroup.PropertyName, subGroupColumn),
               new GridField(typeof(int), Product.Fields.ProductStructureBase.SequenceNumber.PropertyName, seqNoColumn, true, ColumnSortOrder.Ascending)
             };
    }
  }
}
