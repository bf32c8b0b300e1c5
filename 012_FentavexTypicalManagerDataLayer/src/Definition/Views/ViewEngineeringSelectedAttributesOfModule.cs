/*
 * Names the five columns of the ViewEngineeringSelectedAttributesOfModule view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    internal enum ViewEngineeringSelectedAttributesOfModule
    {
        InstanceProductId,
        ModuleTypeName,
        ProductAttributeId,
        ProductModuleId,
        ProjectOid
    }
}
