/*
 * Names the twenty-seven columns of the ViewEngineeringIoModulesAttributeFilter view as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// It lists the IO AllRows members in the same order after AttributeFilterId, so each shifts up
    /// by one: ChannelAddress is 0 there, 1 here.
    /// </summary>
    internal enum ViewEngineeringIoModulesAttributeFilter
    {
        AttributeFilterId,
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
