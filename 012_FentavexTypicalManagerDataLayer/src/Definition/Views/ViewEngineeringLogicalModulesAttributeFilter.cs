/*
 * Names the twenty-one columns of the ViewEngineeringLogicalModulesAttributeFilter view as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Description directly follows AttributeFilterId, so it is 1 here while in the logical AllRows
    /// enum it is 3.
    /// </summary>
    internal enum ViewEngineeringLogicalModulesAttributeFilter
    {
        AttributeFilterId,
        Description,
        ExternalRefId,
        InstanceProductGlobalId,
        LibraryProductOid,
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
