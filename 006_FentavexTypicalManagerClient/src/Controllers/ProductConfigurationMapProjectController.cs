/*
 * Drives the configuration map for a project product, combining a map user control, a view model,
 * a context-menu extender and a value-set helper. SetProduct swaps the current product structure.
 * It moves the `ConfigurationChanged` subscription from the old instance product to the new one,
 * passes the new product to the control and the extender, and refreshes the view model. When a
 * configuration change event arrives, the map is redrawn and the sender's active configuration is
 * recalculated. The context menu and its activate/deactivate value-set handlers are wired once, in
 * the constructor.
 */
namespace Fentavex.TypicalManager.Client.Controllers;

using System;

using Castle.Core.Logging;

using Common.UI.Interfaces.ClientEntity;
using Common.UI.Interfaces.UserControls;

using Interfaces;

using Interface.BusinessLayer.BusinessObject;
using Interface.BusinessLayer.Instances;
using Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

internal class ProductConfigurationMapProjectController : ProductConfigurationMapBaseController, IProductConfigurationMapProjectController
{
    private readonly IProductConfigurationMapProjectUC           fProductConfigurationMapUC;
    private readonly IProductConfigurationProjectViewModel       fProductConfigurationProjectViewModelProject;
    private readonly IValueSetHelper                             fValueSetHelper;
    private readonly IProductConfigurationMapProjectContextMenuExtender fContextMenuExtender;

        
    /// <summary>
    /// Current product structure. It is null until SetProduct is called, and every event
    /// subscription and value-set action is made against it.
    /// </summary>
    private IProductStructureBase fProductStructureBase;

    public ProductConfigurationMapProjectController(IProductConfigurationMapProjectUC productConfigurationMapUC,
                                                    IProductConfigurationProjectViewModel productConfigurationProjectViewModel,
                                                    IProductConfigurationMapProjectContextMenuExtender contextMenuExtender,
                                                    IValueSetHelper valueSetHelper)               
    {
        ThrowIf.Argument.IsNull(productConfigurationMapUC, nameof(productConfigurationMapUC));
        ThrowIf.Argument.IsNull(productConfigurationProjectViewModel, nameof(productConfigurationProjectViewModel));
        ThrowIf.Argument.IsNull(contextMenuExtender, nameof(contextMenuExtender));
        ThrowIf.Argument.IsNull(valueSetHelper, nameof(valueSetHelper));

        this.fProductConfigurationMapUC            = productConfigurationMapUC;
        this.fProductConfigurationProjectViewModelProject = productConfigurationProjectViewModel;
        this.fValueSetHelper                       = valueSetHelper;
        this.fContextMenuExtender                   = contextMenuExtender;
            
        // Runs after all fields are assigned, because the menu handlers it attaches use the
        // extender and the value-set helper.
        this.CreateContextMenu();
    }

    /// <summary>
    /// Null when no structure is set or the structure has no product.
    /// </summary>
    protected override IProductConfiguration ProductConfiguration { get => this.fProductStructureBase?.Product?.ProductConfiguration; }

    protected override IProductConfigurationMapBaseUC ProductConfigurationMapUC { get => this.fProductConfigurationMapUC; }

    protected override IProductConfigurationBaseViewModel ProductConfigurationBaseViewModel { get => this.fProductConfigurationProjectViewModelProject; }

    protected override void SetProduct(IProductStructureBase productStructure, IContextSession contextSession)
    {
        // The handler is detached from the previous structure before the field is overwritten, so
        // the old product stops refreshing this map. The subscribe call further down reads the
        // field again, so the assignment must happen between the two calls.
        SetConfigChangeEvent(fProductStructureBase, false);
        this.fProductStructureBase = productStructure;
        this.fProductConfigurationMapUC.SetProduct(productStructure);
        this.fContextMenuExtender.SetProduct(productStructure?.Product);
        SetConfigChangeEvent(fProductStructureBase, true);
        this.UpdateViewModel(false);
    }

    private void SetConfigChangeEvent(IProductStructureBase projectProduct, bool setEvent)
    {
        // Every caller passes the current field, so the null test and the type test look at the
        // same structure. Only products that are `IInstanceProduct` raise the event, so all other
        // products are skipped.
        if (projectProduct == null || !(fProductStructureBase.Product is IInstanceProduct productInstance))
        {
            return;
        }

        if (setEvent)
        {
            productInstance.ConfigurationChanged += ConfigurationChanged;
        }
        else
        {
            productInstance.ConfigurationChanged -= ConfigurationChanged;
        }
    }

    private void ConfigurationChanged(object sender, EventArgs e)
    {
        // The map is rebuilt from fresh data and the zoom is reset, because `keepZoom` is false.
        fProductConfigurationMapUC.RefreshConfigurationMap(keepZoom: false, refreshData: true);
        if (sender is IInstanceProduct instanceProduct)
        {
            // Recalculation happens only when the sender is an instance product that has a
            // configuration.
            instanceProduct.Configuration?.CalculateActiveConfiguration();
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The handler is detached before the base class disposes, so a product that outlives this
        // controller no longer calls into it.
        SetConfigChangeEvent(fProductStructureBase, false);
        base.Dispose(disposing);
    }

    internal override void UpdateViewModel(IProductConfiguration productConfiguration)
    {
        // The current product, possibly null, is passed along with the configuration so the
        // project view model can refresh both.
        this.fProductConfigurationProjectViewModelProject.UpdateViewModel(productConfiguration, fProductStructureBase?.Product);
    }

    protected void CreateContextMenu()
    {
        // The extender is attached to the map control first. Then the value-set handlers are
        // hooked up, and finally the base class adds its own menu entries to the same extender.
        this.fContextMenuExtender.ExtendUC(this.ProductConfigurationMapUC);

        this.fContextMenuExtender.ActivateValueSetEventHandler += this.ActivateValueSet;
        this.fContextMenuExtender.DeactivateValueSetEventHandler += this.DeactivateValueSet;

        ExtendBaseContextMenu(this.fContextMenuExtender);
    }

    private void ActivateValueSet(object sender, EventArgs e)
    {
        // Uses the product of the current structure, so a structure must have been set through
        // SetProduct before this menu action runs.
        this.fValueSetHelper.ActivateValueSet(this.fProductStructureBase.Product);
    }

    private void DeactivateValueSet(object sender, EventArgs e)
    {
        this.fValueSetHelper.DeactivateValueSet(this.fProductStructureBase.Product);
    }
}
