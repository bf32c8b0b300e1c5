/*
 * Names the twenty-six columns of the ViewEngineeringIoModulesAllRows view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Unlike the other module views it has channel and IO columns such as ChannelAddress and
    /// IoTypeName, and no LibraryProductOid or StructureGlobalId.
    /// </summary>
    internal enum ViewEngineeringIoModulesAllRows
    {
        ChannelAddress,
        ExternalRefId,
        InstanceModuleGlobalId,
        InstanceProductGlobalId,
        IoSignalTypeName,
        IoSymbolicName,
        IoTextItemTranslatedValue,
        IoTypeName,
        Description,
        ModuleFunction,
        ModuleGlobalId,
        ModuleIsSpare,
        ModuleName,
        ModuleSequenceNumber,
        ParentProjectProductOid,
        ProductId,
        ProductNameExtra,
        ProductNameTranslated,
        ProductSequenceNumber,
        ProductStructureBaseOid,
        ProjectOid,
        StructureCode,
        StructureId,
        TagCodeDescription,
        TagCodeDescriptionExtra,
        TagId
    }
}
