/*
 * Names the six columns of this view, the same members in the same order as the
 * attribute-selection enum.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    internal enum ViewEngineeringAttributesByModuleSelection
    {
        AttributeFilter,
        InstanceProductId,
        ModuleTypeName,
        ProductAttributeId,
        ProductModuleId,
        ProjectOid
    }
}
