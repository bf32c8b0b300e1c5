/*
 * Gives the default value setter its migration service through a get-only property.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions
{
    internal partial class VariantOptionDefaultValueSetter
    {
        protected IVariantOptionMigrationService MigrationService { get; }
    }
}
