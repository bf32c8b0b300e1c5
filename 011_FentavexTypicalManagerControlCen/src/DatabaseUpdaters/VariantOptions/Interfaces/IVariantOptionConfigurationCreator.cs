/*
 * Migration step that creates product configurations from variant option data, applies their
 * settings, and creates tokens. CreateTokens takes the interface types, while the other two
 * methods take the concrete classes.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    internal interface IVariantOptionConfigurationCreator
    {
        void CreateProductConfigurations(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto);
        void SetProductConfigurationSettings(ProductConfigurationMigrationDto configurationDto);
        void CreateTokens(IVariantOptionMigrationDto variantOptionDto, IProductConfigurationMigrationDto configurationDto);
    }
}
