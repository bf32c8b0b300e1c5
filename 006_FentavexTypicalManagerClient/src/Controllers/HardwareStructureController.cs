/*
 * Builds and runs the hardware structure tree for the active project. BuildForm reads the project,
 * builds the grid fields (one column per configuration field), creates a new tree control,
 * attaches the context menu, column header buttons and event handlers, then rebuilds the
 * configuration columns and may reopen the configuration window. Tree events go to handlers that
 * colour cells, pick editors, set read-only state and format text, mostly by looking at the column
 * FieldName, such as the "Configuration::" prefix. Moving focus updates the product details panel
 * and, when it is open, the configuration window. That window is created on first use and disposed
 * when it closes. ReloadData runs BuildForm again, so long-lived services can see several builds.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Services;
using Panel = Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IPanel;

namespace Fentavex.TypicalManager.Client.Controllers
{
  /// <inheritdoc cref="IHardwareProductController" />
  internal class HardwareStructureController : BaseStructureController<HardwareProduct>, IHardwareProductController, MenuControl.IFormPresenter
  {
    #region Members

    private readonly IHardwareStructureContextMenuExtender fHardwareStructureStructureContextMenuExtender;
    private readonly IHardwareStructureDisplayFieldsBuilder fHardwareStructureDisplayFieldsBuilder;
    private readonly IProjectConfigurationHelper fProjectConfigurationHelper;
    private readonly IConfigurationStructureHelper fConfigurationHelper;
    /// <summary>
    /// Caches one ProductName editor per hardware product GlobalId, so the editor is not rebuilt
    /// each time a cell editor is requested. The editors are disposed in Dispose.
    /// </summary>
    private readonly Dictionary<Guid, RepositoryItem> fRepositoryItems;
    private readonly IProjectProductGridLookUpUcBuilder fProjectProductGridLookUpUcBuilder;

    private IProject fProject;
    private ITreeViewCollection fTreeViewCollection;

    private IHardwareProductUC fHardwareStructureUC;

    /// <summary>
    /// Null while no configuration window is open. ShowProductConfiguration creates it, and
    /// ProductConfigurationControllerOnClosed disposes it and sets it back to null, so a non-null
    /// value means the window is live.
    /// </summary>
    private IProductConfigurationBaseController<IHardwareProduct> fProductConfigurationController;
    private InstanceProductDetailsController fProductDetailsController;

    /// <summary>
    /// Number of configuration grid fields for the hardware products at the last column build.
    /// UpdateConfigurationColumns compares against it to decide whether the columns must be
    /// rebuilt.
    /// </summary>
    private int fMaxConfigurations;

    private Lazy<ILibraryProductService> fLibraryProductService;
    private GridLookupUC fProductIdGridLookupUC;

    private ITreeListColumnLoadConfigExtender fColumnLoadConfigExtender;

    /// <summary>
    /// Created on first access, so CreateLoadConfigExtender subscribes its button click only once,
    /// even though BuildForm can run many times.
    /// </summary>
    private ITreeListColumnLoadConfigExtender ColumnLoadConfigExtender => fColumnLoadConfigExtender ??= CreateLoadConfigExtender();

    private ITreeListColumnConfigStatusExtender fColumnConfigStatusExtender;

    private ITreeListColumnConfigStatusExtender ColumnConfigStatusExtender => fColumnConfigStatusExtender ??= CreateConfigStatusExtender();

    #endregion

    #region CTor, Dtor and Setup

    /// <summary> Initializes a new instance of the <see cref="HardwareStructureController" /> class. </summary>
    public HardwareStructureController() : base(GuiView.None)
    {
      // These services are resolved once per controller and kept across every BuildForm call.
      fHardwareStructureStructureContextMenuExtender = ServiceLocator.Resolve<IHardwareStructureContextMenuExtender>();
      fHardwareStructureDisplayFieldsBuilder = ServiceLocator.Resolve<IHardwareStructureDisplayFieldsBuilder>();
      fProjectConfigurationHelper = ServiceLocator.Resolve<IProjectConfigurationHelper>();
      fProjectProductGridLookUpUcBuilder = ServiceLocator.Resolve<IProjectProductGridLookUpUcBuilder>();
      fLibraryProductService = ServiceLocator.Resolve<Lazy<ILibraryProductService>>();
      fConfigurationHelper = ServiceLocator.Resolve<IConfigurationStructureHelper>();

      // The details controller is created once, so each rebuilt tree control feeds the same
      // details panel.
      fProductDetailsController = new InstanceProductDetailsController(ProjectProductType.HardwareProduct);
      
      fRepositoryItems = new Dictionary<Guid, RepositoryItem>();
    }

    #endregion

    /// <inheritdoc />
    public void BuildForm()
    {
      // The project is read again on every build, so ReloadData picks up whichever project is
      // active now.
      fProject = BusinessServices.ProjectService.ActiveProject;

      // Must run after fProject is set. It also sets fProductIdGridLookupUC and
      // fMaxConfigurations, which the columns and later count checks depend on.
      var gridFields = GetHardwareStructureGridFields();

      fTreeViewCollection = new TreeViewHardwareStructure(TreeViewTypes.HardwareStructure, fProject, fConfigurationHelper);

      fHardwareStructureUC = UserControlBuilder.BuildHardwareProductUC();
      fHardwareStructureUC.RefreshNodeWhenFocused = true;
      AddContextMenuButtons();
      // The tags and configuration are applied to the new control only after the context menu has
      // been extended on it.
      SetTags(fHardwareStructureUC, Position.Top);
      fHardwareStructureUC.Configure(fTreeViewCollection, gridFields, null);

      // If the "Configuration status" column does not exist yet, this call does nothing.
      // UpdateConfigurationColumns runs it again after the columns are rebuilt.
      SetConfigurationStatusColumnFilterMode();

      ColumnConfigStatusExtender.AddButton(fHardwareStructureUC.DbTreeList, fTreeViewCollection, "Configuration status");

      SetDelegates(fHardwareStructureUC, fProductDetailsController);

      // Adds one load-config header button for each configuration field computed from the
      // project's products.
      var configurationColumns = fProjectConfigurationHelper.GetConfigurationGridFields(fProject.ProjectProducts);
      foreach (var columnField in configurationColumns)
      {
        ColumnLoadConfigExtender.AddButton(fHardwareStructureUC.DbTreeList, fTreeViewCollection, columnField.Name);
      }

      DoViewChanged(fHardwareStructureUC, fProductDetailsController.ProductDetailsUC);

      // force is true here, so the columns are rebuilt even when the configuration count has not
      // changed since GetHardwareStructureGridFields ran above.
      UpdateConfigurationColumns(true);
      // Runs last, after the tree is configured and filled, so that a focused record can exist.
      OpenConfigMap();
    }

    /// <summary>
    /// Builds the lookup control for the company standard's library products in the current
    /// language. It also stores the number of configuration fields, so three configuration fields
    /// give fMaxConfigurations = 3.
    /// </summary>
    private List<GridField> GetHardwareStructureGridFields()
    {
      fProductIdGridLookupUC = fProjectProductGridLookUpUcBuilder.GetProjectProductsUC(
        BusinessServices.Language.GetCurrentLanguage(),
        fProject.CompanyStandard.LibraryProducts.Select(x => x.ProductDefinition));

      var configurationGridFields = fProjectConfigurationHelper.GetConfigurationGridFields(fProject.HardwareProducts).ToList();
      fMaxConfigurations = configurationGridFields.Count;

      return fHardwareStructureDisplayFieldsBuilder.GetMainDisplayFields(configurationGridFields, fProductIdGridLookupUC);
    }

    /// <summary>
    /// Recounts the configuration fields. Example: the old count is 3 and the new one is 4, so the
    /// columns are rebuilt. If both are 3 and force is false, the rebuild is skipped. The rebuild
    /// calls GetHardwareStructureGridFields, which sets the count again.
    /// </summary>
    private void UpdateConfigurationColumns(bool force)
    {
      var oldCount = fMaxConfigurations;
      fMaxConfigurations = fProjectConfigurationHelper.GetConfigurationGridFields(fProject.HardwareProducts).Count();

      if (force || fMaxConfigurations != oldCount)
      {
        fHardwareStructureUC.TreeController.UpdateColumns(GetHardwareStructureGridFields());
      }

      SetConfigurationStatusColumnFilterMode();
    }

    private void SetConfigurationStatusColumnFilterMode()
    {
      // SingleOrDefault throws if more than one column has this field name, and returns null if
      // there is none.
      var columnConfigurationStatus = fHardwareStructureUC.DbTreeList.Columns
                                                          .SingleOrDefault(c => c.FieldName == "Configuration status");
      if (columnConfigurationStatus != null)
      {
        // Value filter mode makes the column filter by the cell value rather than its display
        // text, which is blanked in DbTreeList_CustomColumnDisplayText.
        columnConfigurationStatus.FilterMode = ColumnFilterMode.Value;
      }
    }

    /// <summary>
    /// Reopens the configuration window only when the user setting is non-empty and a hardware
    /// product record has focus.
    /// </summary>
    private void OpenConfigMap()
    {
      if (string.IsNullOrEmpty(BusinessServices.UserSetting.GetUserSetting("SelectedHardwareProductProductConfiguration")))
      {
        return;
      }

      var currentConfigProduct = fHardwareStructureUC.GetFocusedRecord<IHardwareProduct>();
      if (currentConfigProduct == null)
      {
        return;
      }

      ShowProductConfiguration(currentConfigProduct);
      fProductConfigurationController?.BringToFront();
    }

    private void SetDelegates(IHardwareProductUC hardwareStructure, InstanceProductDetailsController instanceProductDetailsController)
    {
      // Base handlers are attached first, then the handlers specific to hardware.
      SetDelegates(hardwareStructure);

      hardwareStructure.TreeListFocusedNodeChanged += HardwareStructure_FocusedNodeChanged;
      hardwareStructure.DrawNodeCell += HardwareStructureUC_DrawNodeCell;
      hardwareStructure.CustomNodeCellEditor += HardwareStructureUC_CustomNodeCellEditor;
      hardwareStructure.BeforeShowingTreeEditor += BeforeShowingTreeEditor;
      hardwareStructure.ShowHardwareConfiguration += ShowHardwareConfiguration;
      hardwareStructure.OnImportOld += HardwareStructureStructureUCOnImport;

      hardwareStructure.OnBeforeTreeSetCellValue += HardwareStructureUC_OnBeforeTreeSetCellValue;
      hardwareStructure.OnAfterTreeSetCellValue += OnAfterTreeSetCellValue;

      hardwareStructure.TreeController.OnCustomDisplayTextEvent += TreeController_OnCustomDisplayTextEvent;
      hardwareStructure.DbTreeList.CustomColumnDisplayText += DbTreeList_CustomColumnDisplayText;
      hardwareStructure.DbTreeList.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;

      hardwareStructure.GrayOutRecord += OnGrayOut;

      hardwareStructure.OnValidTreeListNode += OnValidTreeListNode;

      // After an attribute changes in the details panel, the focused tree node is redrawn so its
      // configuration cells show the new value.
      instanceProductDetailsController.OnAttributeValueChanged += (s, e) => RefreshTreeNode();
    }

    private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      fConfigurationHelper.ToolTipControllerGetActiveObjectInfo(sender, e);
    }

    private ITreeListColumnLoadConfigExtender CreateLoadConfigExtender()
    {
      // Each extender is resolved and subscribed once, through its lazy property.
      var extender = ServiceLocator.Resolve<ITreeListColumnLoadConfigExtender>();
      extender.OnButtonClick += OnColumnExtenderButtonClick;
      return extender;
    }

    private ITreeListColumnConfigStatusExtender CreateConfigStatusExtender()
    {
      var extender = ServiceLocator.Resolve<ITreeListColumnConfigStatusExtender>();
      extender.OnButtonClick += OnColumnConfigStatusButtonClick;
      return extender;
    }

    private void OnColumnConfigStatusButtonClick(object sender, EventArgs e)
    {
      CalculateAndRefresh();
    }

    private void OnColumnExtenderButtonClick(object sender, EventArgs e)
    {
      CalculateAndRefresh();
    }

    /// <summary>
    /// The calculation comes first so that the refreshed cells see the new IsCalculated state and
    /// status images when they redraw.
    /// </summary>
    private void CalculateAndRefresh()
    {
      fConfigurationHelper.TryCalculate();
      fHardwareStructureUC.RefreshData();
    }

    private void OnGrayOut(object sender, GrayOutTreeListItemEventArgs<IType> e)
    {
      if (e.Item is not IHardwareProduct product)
      {
        return;
      }

      // A row is greyed out only when a product is assigned and Selected is false. With no product
      // the comparison is null == false, which is false, so the row is not greyed.
      e.GrayOutItem = product.Product?.Selected == false;
    }

    private void OnValidTreeListNode(object sender, OnValidTreeListNodeEventArgs e)
    {
      RefreshTreeNode();
    }

    private void HardwareStructureUC_OnBeforeTreeSetCellValue(object sender, BeforeTreeSetCellValueEventArgs e)
    {
      // Order matters here. Configuration cells never ask the delete question, even when cleared.
      // Other columns ask it whenever a value is cleared (old value set, new value null), and a
      // Product change that is not a clear goes to BeforeSetProductCellValue.
      if (e.Column.FieldName.StartsWith("Configuration::"))
      {
        e.ShowDeleteQuestion = false;
        return;
      }

      if (e.OldValue != null && e.NewValue == null)
      {
        e.ShowDeleteQuestion = true;
        return;
      }

      if (e.Column.FieldName.Equals("Product"))
      {
        BeforeSetProductCellValue(e);
      }
    }

    private void OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
    {
      // The cast gives null for nodes that are not hardware products. The details panel then
      // receives null as its product.
      var project = e.FentavexNode as IHardwareProduct;

      if (e.Cancelled)
      {
        return;
      }

      ChangeProductInProductDetails(project);
      fProductDetailsController.RefreshAllValueAsObjectCells();

      // Changing the product id can change which configuration fields exist, so the columns are
      // rechecked. The node is refreshed only when at least one configuration column remains.
      if (e.Column.Caption == Client.Properties.Resources.LIBRARY_STRUCTURE_GRID_FIELD_PRODUCT_ID)
      {
        UpdateConfigurationColumns(false);

        if (fMaxConfigurations > 0)
        {
          RefreshTreeNode();
        }
      }
    }

    private void RefreshTreeNode()
    {
      // Refreshes only the focused record, not the whole tree.
      var oProduct = fHardwareStructureUC.GetFocusedRecord();
      fHardwareStructureUC.RefreshNode(oProduct);
    }

    private void AddContextMenuButtons()
    {
      fHardwareStructureStructureContextMenuExtender.ExtendUC(fHardwareStructureUC);
      // The extender outlives the control that ReloadData builds again, so its handlers are taken
      // off before being added.
      fHardwareStructureStructureContextMenuExtender.OnExecuteConfiguration -= ShowHardwareConfiguration;
      fHardwareStructureStructureContextMenuExtender.OnExecuteConfiguration += ShowHardwareConfiguration;
      fHardwareStructureStructureContextMenuExtender.OnExecuteImport -= HardwareStructureStructureUCOnImport;
      fHardwareStructureStructureContextMenuExtender.OnExecuteImport += HardwareStructureStructureUCOnImport;
    }

    private void ShowHardwareConfiguration(object sender, ItemEventArgs<IHardwareProduct> e)
    {
      // Menu actions with no item do nothing.
      var hardwareProduct = e.Item;
      if (hardwareProduct == null)
      {
        return;
      }

      ShowProductConfiguration(hardwareProduct);
      fProductConfigurationController?.BringToFront();
    }

    private void ShowProductConfiguration(IHardwareProduct hardwareProduct)
    {
      // The progress dialog is closed on every path. On first open, the Shown handler closes it.
      // When the window is reused, it is closed at once. If an exception occurs, it is closed and
      // the exception is swallowed.
      DialogProgress.ShowForm(WaitAction.ShowHardwareProductConfiguration);

      try
      {
        if (fProductConfigurationController == null)
        {
          fProductConfigurationController = ServiceLocator.Resolve<IProductConfigurationBaseController<IHardwareProduct>>();
          fProductConfigurationController.Initialize();

          fProductConfigurationController.Closed += ProductConfigurationControllerOnClosed;
          fProductConfigurationController.Shown += ProductConfigurationControllerOnShown;

          fProductConfigurationController.SetProduct(hardwareProduct);
          fProductConfigurationController.Show();
        }
        else
        {
          // The product is set again when it is null, has no Product, or differs from the one
          // shown. Selecting the same product leaves the window unchanged.
          if (hardwareProduct?.Product == null || !fProductConfigurationController.IsEqualToCurrentProduct(hardwareProduct))
          {
            fProductConfigurationController.SetProduct(hardwareProduct);
          }

          DialogProgress.CloseForm();
        }
      }
      catch
      {
        DialogProgress.CloseForm();
      }
    }

    private void ProductConfigurationControllerOnShown(object sender, EventArgs e)
    {
      DialogProgress.CloseForm();
    }

    private void ProductConfigurationControllerOnClosed(object sender, EventArgs e)
    {
      // Disposing and clearing the field means the next request builds a new controller and does
      // not reuse a closed one.
      fProductConfigurationController?.Dispose();
      fProductConfigurationController = null;
      TmClientApplication.BringToFront();
    }

    private void HardwareStructureUC_CustomNodeCellEditor(object sender, GetCustomNodeCellEditEventArgs e)
    {
      // The sender is the row's data object. Rows that are not hardware products keep their
      // default editor.
      if (sender is not IHardwareProduct hardwareProduct)
      {
        return;
      }

      if (e.Column.FieldName.StartsWith("Configuration::"))
      {
        fConfigurationHelper.SetAttributeCellEditor(fHardwareStructureUC, hardwareProduct, e);
      }
      else if (e.Column.FieldName == "ProductName")
      {
        // A product's ProductName editor is created on first request and reused after that.
        if (!fRepositoryItems.ContainsKey(hardwareProduct.GlobalId))
        {
          fRepositoryItems.Add(hardwareProduct.GlobalId,
                               fHardwareStructureUC.TreeController.GetRepositoryItemFromGridFieldDisplayFieldType(fHardwareStructureDisplayFieldsBuilder.GridFieldProductName));
        }

        e.RepositoryItem = fRepositoryItems[hardwareProduct.GlobalId];
        // The editor is shared per product, so ReadOnly is reset on every request. It is read-only
        // while no product is assigned.
        e.RepositoryItem.ReadOnly = hardwareProduct.Product == null;
      }
    }

    private void HardwareStructureUC_DrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
      // StructureId and Panel cells always use the disabled colour, and the rest of the drawing is
      // skipped for them.
      if (e.Column.FieldName is "StructureId" or "Panel")
      {
        e.Appearance.BackColor = Appearance.ItemDisabledColor;
        return;
      }

      // The node with Id -100000 is excluded from status drawing.
      if (e.Column.FieldName.Equals("Configuration status") && e.Node.Id != -100000)
      {
        // Before a calculation has run, every status cell shows a minus icon instead of a status
        // image.
        if (!fConfigurationHelper.IsCalculated)
        {
          var image = Client.Properties.Resources.minus_black_16;
          var bounds = e.Bounds;
          e.Cache.Paint.DrawImage(e.Graphics, image, new Rectangle(bounds.X + 5, bounds.Y + 1, image.Width, image.Height));
        }
        else
        {
          string imageKey = null;

          // Panel is the IPanel alias. Panel rows and hardware product rows get their image key
          // from different helper methods.
          if (sender is Panel panel)
          {
            imageKey = fConfigurationHelper.GetConfigurationStatusPanelImageKey(panel, new FentavexTreeListNode(e.Node));
          }
          else if (sender is IHardwareProduct hProduct)
          {
            imageKey = fConfigurationHelper.GetConfigurationStatusImageKey(hProduct, new FentavexTreeListNode(e.Node));
          }

          var image = ImageService.GetImageByTypeDisplayString(imageKey);

          var bounds = e.Bounds;
          e.Cache.Paint.DrawImage(e.Graphics, image, new Rectangle(bounds.X + 5, bounds.Y + 1, image.Width, image.Height));
        }
      }

      // The remaining styling applies only to the concrete HardwareProduct type. Panel rows stop
      // here.
      if (sender is not HardwareProduct hardwareProduct)
      {
        return;
      }

      if (e.Column.FieldName.Equals("Product"))
      {
        // Spare products are shown as disabled in the Product column, which matches
        // BeforeShowingTreeEditor making them read-only.
        if (hardwareProduct.Product != null && hardwareProduct.Product.IsSpare)
        {
          e.Appearance.BackColor = Appearance.ItemDisabledColor;
        }
      }
      else if (e.Column.FieldName.StartsWith("Configuration::"))
      {
        if (fConfigurationHelper.IsCalculated)
        {
          var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(hardwareProduct, e.Column.FieldName);
          // Once calculated, a configuration cell is greyed out when its attribute is read-only or
          // not editable. A missing attribute leaves the cell unchanged.
          if (attribute != null && (attribute.ReadOnly || !attribute.IsEditable))
          {
            e.Appearance.BackColor = Appearance.ItemDisabledColor;
          }
        }
        else
        {
          // Before calculation, only rows that have a business instance product show the minus
          // icon in configuration cells.
          if (hardwareProduct.BusinessInstanceProduct != null)
          {
            var image = Client.Properties.Resources.minus_black_16;
            var bounds = e.Bounds;
            e.Cache.Paint.DrawImage(e.Graphics, image, new Rectangle(bounds.X + 5, bounds.Y + 1, image.Width, image.Height));
          }
        }
      }
    }

    private void BeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
    {
      // Rows that are not HardwareProduct objects, such as panels, cannot be edited in any column.
      var hardwareProduct = e.NodeData as HardwareProduct;
      if (hardwareProduct == null)
      {
        e.ReadOnly = true;
        return;
      }

      if (e.Column.FieldName.Equals("Product"))
      {
        e.ReadOnly = hardwareProduct.Product?.IsSpare == true;
      }
      else if (e.Column.FieldName.StartsWith("Configuration::") && fConfigurationHelper.IsCalculated)
      {
        var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(hardwareProduct, e.Column.FieldName);
        e.ReadOnly = attribute.ReadOnly || !attribute.IsEditable;
      }
    }

    private void HardwareStructure_FocusedNodeChanged(object sender, IType nodeItem)
    {
      // Nodes that are not hardware products pass null, so the details panel is cleared.
      ChangeProductInProductDetails(nodeItem as HardwareProduct);
    }

    protected override void ChangeProductInProductDetails(IProductStructureBase productStructureBase)
    {
      // Resets the configure button, then shows the new product in the details panel.
      fHardwareStructureUC.ResetConfigureButtonCanExecute();

      fProductDetailsController.ChangeProduct(productStructureBase?.Product);

      // Only follows the focus when the configuration window is already open. A null product then
      // reaches SetProduct through the null check in ShowProductConfiguration.
      if (fProductConfigurationController != null)
      {
        ShowProductConfiguration(productStructureBase as IHardwareProduct);
      }
    }

    private void DbTreeList_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
      // Rows with no node, and the node with Id -100000, keep their default text.
      if (e.Node == null || e.Node.Id == -100000)
      {
        return;
      }

      if (e.Column.FieldName.StartsWith("Configuration::"))
      {
        // Configuration values are formatted by the helper only for rows that have a product
        // assigned.
        if (fHardwareStructureUC.DbTreeList.GetDataRecordByNode(e.Node) is IHardwareProduct hardwareProduct && hardwareProduct.Product != null)
        {
          e.DisplayText = fConfigurationHelper.GetConfigurationAttributeDisplayValue(hardwareProduct, e.Column.FieldName, e.Value);
        }
      }
      // This check is separate from the one above. The status cell text is blanked because
      // HardwareStructureUC_DrawNodeCell paints an image there.
      if (e.Column.FieldName == "Configuration status")
      {
        e.DisplayText = "";
      }
    }

    private void TreeController_OnCustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
    {
      // The repository item is found from the sender in one of three ways: the item itself, or the
      // Properties of a lookup edit or a checked combo box. Any other sender is ignored.
      var repositoryItem = sender as RepositoryItem;
      if (repositoryItem == null)
      {
        if (sender is not LookUpEditBase lookUpEditBase)
        {
          if (sender is not CheckedComboBoxEdit checkedComboBoxEdit)
          {
            return;
          }

          repositoryItem = checkedComboBoxEdit?.Properties;
        }
        else
        {
          repositoryItem = lookUpEditBase?.Properties;
        }
      }

      // The Product column shows the product's Id instead of the object's default text. A null
      // value gives null text.
      if (repositoryItem.Name == "Product")
      {
        var product = e.Value as IProduct;
        e.DisplayText = product?.Id;
      }
    }

    protected internal override void ReloadData()
    {
      BuildForm();
    }

    protected override bool OnNavigating()
    {
      // Navigation is allowed when no configuration window is open. Otherwise the result of Close
      // decides, so the window can block leaving the view.
      return fProductConfigurationController?.Close() ?? true;
    }

    private void HardwareStructureStructureUCOnImport(object sender, EventArgs e)
    {
      var activeProject = BusinessServices.ProjectService.ActiveProject;
      var hardwareProducts = activeProject.HardwareProducts;
      // Only the columns currently shown with the "Configuration::" prefix are passed to the
      // import and export dialog.
      var hardwareProductStructureColumns = fHardwareStructureUC.DbTreeList.Columns.Where(column => column.FieldName.StartsWith("Configuration::"));

      var controller = new ImportExportOld.ImportExportHardwareStructureController(activeProject, hardwareProducts, hardwareProductStructureColumns);
      controller.OnAfterImport += Controller_OnAfterImport;
      controller.ShowImportExportForm();
    }

    private void Controller_OnAfterImport()
    {
      // Refreshes the tree after an import so imported values appear.
      fHardwareStructureUC.RefreshData(true);
    }

    #region IDisposable Support

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        fHardwareStructureUC?.Dispose();
        fHardwareStructureUC = null;

        fProductIdGridLookupUC?.Dispose();
        fProductIdGridLookupUC = null;

        fProductDetailsController?.Dispose();
        fProductDetailsController = null;

        // The cached editors are disposed and then removed, so the dictionary holds no disposed
        // items.
        fRepositoryItems.ForEach(x => x.Value.Dispose());
        fRepositoryItems.Clear();
      }

      base.Dispose(disposing);
    }

    #endregion
  }
}
