/*
 * Migration step that removes unnecessary tokens, given the variant option data and the product
 * configuration data being migrated.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    internal interface IProductConfigurationOptimizer
    {
        void RemoveUnnecessaryTokens(VariantOptionMigrationDto variantOptionMigrationDto, ProductConfigurationMigrationDto productConfigurationMigrationDto);
    }
}
