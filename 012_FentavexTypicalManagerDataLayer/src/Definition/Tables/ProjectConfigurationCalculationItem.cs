/*
 * Names the seven columns of the ProjectConfigurationCalculationItem table as enum members, with
 * ProjectConfigurationCalculationId first.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ProjectConfigurationCalculationItem
    {
        ProjectConfigurationCalculationId,
        InstanceProductId,
        ProductModuleId,
        ProductAttributeId,
        ModuleTypicalId,
        IsSelected,
        IsConfigurationAttribute
    }
}
