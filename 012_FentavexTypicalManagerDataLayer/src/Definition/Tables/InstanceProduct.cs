/*
 * Names the nine columns of the InstanceProduct table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum InstanceProduct
    {
        DefaultValues,
        GlobalId,
        HardwareProduct,
        InactiveValueSets,
        OptimisticLockField,
        Panel,
        Product,
        Project,
        ProjectProduct
    }
}
