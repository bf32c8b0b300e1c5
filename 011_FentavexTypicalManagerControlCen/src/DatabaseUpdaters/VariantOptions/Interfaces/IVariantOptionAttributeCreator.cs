/*
 * Migration step for attributes derived from variant options. It creates attributes for the
 * configuration, attaches them to products, and updates taken-over variant option attributes. Each
 * call gets both the variant option data and the configuration data.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    internal interface IVariantOptionAttributeCreator
    {
        void CreateAttributesForConfiguration(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto);
        void AddAttributesToProducts(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto);
        void UpdateTakeOverVariantOptionAttributes(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto);
    }
}
