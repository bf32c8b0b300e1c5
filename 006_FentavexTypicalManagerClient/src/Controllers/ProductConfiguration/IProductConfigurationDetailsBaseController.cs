/*
 * A detail controller for product configuration. It is initialized with a context session and
 * returns a ViewInfoDto, then supplies its detail user controls, loads library product details and
 * receives the selected configuration and its elements. It offers several refresh levels, accepts
 * dropped objects and links them. Removal of one or more configurations, attribute relations and
 * show-in-map requests are reported through events.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;

public interface IProductConfigurationDetailsBaseController : IController
{
    event ConfigurationRemovedEventHandler ConfigurationRemoved;
        
    event ConfigurationsRemovedEventHandler ConfigurationsRemoved;

    event ShowAttributeRelationsEventHandler OnShowAttributeRelations;

    event SelectedItemsChangedEventHandler<IFentavexBase> OnShowInConfigurationMap;

    string Caption { get; }

    TmFunctions ControllerFunction { get; }

    /// <summary>
    /// Returns a ViewInfoDto built from the session.
    /// </summary>
    ViewInfoDto Initialize(IContextSession contextSession);

    IBaseUC[] GetDetails();

    void LoadProductDetails(ILibraryProduct libraryProduct);

    /// <summary>
    /// Receives the configuration together with the elements selected within it.
    /// </summary>
    void SetSelectedProductConfigurationElements(IProductConfiguration productConfiguration,
        IEnumerable<IProductConfigurationElement> productConfigurationElements);

    /// <summary>
    /// Refreshes only the items that belong to the given sources, unlike
    /// RefreshAllConfigurationItems.
    /// </summary>
    void RefreshSelectionConfigurationItems(IEnumerable<IFentavexBase> sources);
    void RefreshAllConfigurationItems();
    void RefreshAttributePropertyView();
    void RefreshProductDetailsData();
    /// <summary>
    /// Returns a bool for the objects carried in AcceptObjectsEventArgs.
    /// </summary>
    bool Accept(object sender, AcceptObjectsEventArgs e);

    /// <summary>
    /// Receives link details through SetLinkEventArgs.
    /// </summary>
    void Link(object sender, SetLinkEventArgs e);
}
