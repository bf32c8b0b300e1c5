using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Interfaces;

/// <summary>
/// Context menu of a product-configuration detail tree; the configuration is set before the menu shows.
/// </summary>
public interface IProductConfigurationDetailContextMenuExtender
{
    event ConfigurationsRemovedEventHandler ConfigurationsRemoved;
    event ShowAttributeRelationsEventHandler OnShowAttributeRelations;
    event DefaultOffChangedEventHandler DefaultOffModulesChanged;
    event DefaultOffChangedEventHandler DefaultOffTypicalsChanged;
    event DefaultOffChangedEventHandler DefaultOffAttributesChanged;
    event SelectedItemsChangedEventHandler<IFentavexBase> ShowInConfigurationMap;

    void ExtendUC(IBaseDBTreeListUC dbTreeListUC, ProductConfigurationType type);

    void SetProductConfiguration(IProductConfiguration productConfiguration);
}
