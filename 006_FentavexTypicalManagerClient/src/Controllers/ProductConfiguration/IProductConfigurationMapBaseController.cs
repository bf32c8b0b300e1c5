using System;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;

/// <summary>
/// Creates the map control and takes its product and session through SetProduct.
/// </summary>
public interface IProductConfigurationMapBaseController : IDisposable
{
    /// <summary>
    /// Raised with the configuration elements selected in the map.
    /// </summary>
    event SelectedItemsChangedEventHandler<IProductConfigurationElement> SelectedItemsChanged;

    IProductConfigurationMapBaseUC CreateMapConfigurator();

    /// <summary>
    /// The product comes with its context session, so both have to be supplied together.
    /// </summary>
    void SetProduct(IProductStructureBase productStructure, IContextSession contextSession);

    /// <summary>
    /// When the controller raises an ProductConfiguration related event, it calls method of UserControl which updates the ProductConfiguration view related elements.
    /// </summary>
    void UpdateViewModel(bool keepZoom);
}
