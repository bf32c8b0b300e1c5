/*
 * Map contract for the project view. On top of the shared map refresh, expand and selection
 * members, it adds SetProduct, which takes a product structure.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
  using System;
  using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

  /// <summary>
  /// UserControl interface for showing the product configuration map.
  /// </summary>
  public interface IProductConfigurationMapProjectUC : IProductConfigurationMapBaseUC, IBaseUC, IDisposable
  {
    #region Public Methods

    void SetProduct(IProductStructureBase productStructureBase);
        #endregion Public Methods
    }
}
