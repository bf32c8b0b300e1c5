/*
 * Names the six columns of the ViewEngineeringAttributesByAttributeSelection view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    internal enum ViewEngineeringAttributesByAttributeSelection
    {
        AttributeFilter,
        InstanceProductId,
        ModuleTypeName,
        ProductAttributeId,
        ProductModuleId,
        ProjectOid
    }
}
