/*
 * Declares the variant option migration step that fills in default attribute values. Library and
 * project values are set by separate calls that take the same option and configuration data.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    internal interface IVariantOptionDefaultValueSetter
    {
        void SetDefaultLibraryAttributeValues(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto);

        void SetDefaultProjectAttributeValues(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto);
    }
}
