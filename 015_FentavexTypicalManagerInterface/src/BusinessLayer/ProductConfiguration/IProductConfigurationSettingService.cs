using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    /// <summary>
    /// The switch settings (default off, token) that a product configuration keeps per product item.
    /// </summary>
    public interface IProductConfigurationSettingService
    {
        void Add(IProductConfiguration productConfiguration, IFentavexBase productItem, ProductConfigurationSettingType settingType);

        void Remove(IProductConfiguration productConfiguration, IFentavexBase productItem, ProductConfigurationSettingType settingType);

        void RemoveTokenSetting(IProductConfiguration productConfiguration, IFentavexBase productItem);

        IReadOnlyList<ProductConfigurationSettingType> GetSettingsTypes(IProductConfiguration productConfiguration, IFentavexBase productItem);
    }
}
