/*
 * Names the nine columns of the AttributeFilterLink table, including OptimisticLockField, as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum AttributeFilterLink
    {
        Attribute,
        AttributeFilter,
        GlobalId,
        IsFixed,
        OID,
        OptimisticLockField,
        OwnerDefinitionId,
        SequenceNumber,
        TypeId
    }
}
