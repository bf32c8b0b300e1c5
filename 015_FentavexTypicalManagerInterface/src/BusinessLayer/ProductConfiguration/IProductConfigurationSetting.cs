/*
 * Wraps one ProductConfigurationSettingsDto, exposed read-only.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Dto;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationSetting
    {
        ProductConfigurationSettingsDto ProductConfigurationSettings { get; }
    }
}
