/*
 * Names the twenty-two columns of the ModuleBase table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    /// <summary>
    /// Values follow declaration order, from 0 for DefinitionId to 21 for ValueSet.
    /// </summary>
    internal enum ModuleBase
    {
        DefinitionId,
        DerivedFromTypical,
        Description,
        Enabled,
        Function,
        GlobalId,
        Group,
        HasActiveValueSet,
        IsFixed,
        IsRoot,
        Library,
        ModuleKey,
        Name,
        ObjectType,
        OID,
        OptimisticLockField,
        OwnerDefinitionId,
        RootLibraryId,
        SequenceNumber,
        SubGroup,
        TypeId,
        ValueSet
    }
}
