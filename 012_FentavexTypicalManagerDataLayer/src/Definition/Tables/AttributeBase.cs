/*
 * Names the thirty columns of the AttributeBase table as enum members, listed alphabetically.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    /// <summary>
    /// Members carry implicit values 0 to 29 in declaration order, so inserting one renumbers every
    /// member after it.
    /// </summary>
    internal enum AttributeBase
    {
        AttributeRelation,
        AttributeRelationValue,
        CadFieldName,
        CompanyStandard,
        DefinitionId,
        Description,
        Enabled,
        Expression,
        GlobalId,
        Group,
        IsFixed,
        IsRoot,
        LocationFormatLevelBase,
        Manufacturer,
        ManufacturerGroup,
        Module,
        Name,
        ObjectType,
        OID,
        OptimisticLockField,
        OwnerDefinitionId,
        Panel,
        PanelDefinition,
        Project,
        ProjectDefinition,
        ReadOnly,
        RootLibraryId,
        SequenceNumber,
        TypeId,
        ValueSetAttribute
    }
}
