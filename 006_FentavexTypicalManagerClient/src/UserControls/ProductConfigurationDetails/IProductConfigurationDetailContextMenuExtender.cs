/*
 * Extends a database tree list for one configuration type and receives the current product
 * configuration. It raises events for removing configurations, showing attribute relations,
 * showing items in the configuration map, and changes to default-off modules, typicals and
 * attributes.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

public interface IProductConfigurationDetailContextMenuExtender
{
    event ConfigurationsRemovedEventHandler ConfigurationsRemoved;
    event ShowAttributeRelationsEventHandler OnShowAttributeRelations;
    event DefaultOffChangedEventHandler DefaultOffModulesChanged;
    event DefaultOffChangedEventHandler DefaultOffTypicalsChanged;
    /// <summary>
    /// All three default-off events share one delegate type and differ by the kind of item.
    /// </summary>
    event DefaultOffChangedEventHandler DefaultOffAttributesChanged;
    event SelectedItemsChangedEventHandler<IFentavexBase> ShowInConfigurationMap;
    /// <summary>
    /// The configuration type is passed along with the tree list.
    /// </summary>
    void ExtendUC(IBaseDBTreeListUC dbTreeListUC, ProductConfigurationType type);
    /// <summary>
    /// Sets the configuration the menu actions refer to.
    /// </summary>
    void SetProductConfiguration(IProductConfiguration productConfiguration);
}
