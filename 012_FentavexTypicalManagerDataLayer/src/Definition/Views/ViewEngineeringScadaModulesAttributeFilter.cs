/*
 * Names the twenty-one columns of the ViewEngineeringScadaModulesAttributeFilter view as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// The SCADA AllRows members follow AttributeFilterId in the same order, so ExternalRefId is 1
    /// here and 0 there.
    /// </summary>
    internal enum ViewEngineeringScadaModulesAttributeFilter
    {
        AttributeFilterId,
        ExternalRefId,
        InstanceProductGlobalId,
        LibraryProductOid,
        Description,
        ModuleFunction,
        ModuleGlobalId,
        ModuleName,
        ModuleSequenceNumber,
        ParentProjectProductOid,
        ProductId,
        ProductNameExtra,
        ProductNameTranslated,
        ProductStructureBaseOid,
        ProjectOid,
        StructureCode,
        StructureGlobalId,
        StructureId,
        TagCodeDescription,
        TagCodeDescriptionExtra,
        TagId
    }
}
