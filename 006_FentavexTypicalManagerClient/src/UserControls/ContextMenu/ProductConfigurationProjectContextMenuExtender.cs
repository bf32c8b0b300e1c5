/*
 * Narrows the generic product-configuration context menu extender to project products. Its
 * commands are allowed only for a saved project product that has a product attached.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

// ReSharper disable once CheckNamespace
namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;

public class ProductConfigurationProjectContextMenuExtender : ProductConfigurationContextMenuExtender<IProjectProduct>
{
    #region Constructor

    public ProductConfigurationProjectContextMenuExtender()
    {
    }

    #endregion

    #region Overrides of ProductConfigurationContextMenuExtender<IProjectProduct>

    protected override bool CanExecute(IProjectProduct item)
    {
      // Both conditions must hold. For example, an item with IsNew true is rejected even when its
      // Product is set.
      return item.Product != null && !item.IsNew;
    }

    #endregion
}
