/*
 * Names the twenty-one columns of the ViewEngineeringDocumentModulesAttributeFilter view as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// AttributeFilterId takes 0, so each shared member is one higher than in the AllRows enum:
    /// ExternalRefId is 1 here, 0 there.
    /// </summary>
    internal enum ViewEngineeringDocumentModulesAttributeFilter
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
