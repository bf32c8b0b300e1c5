/*
 * Names the twenty columns of the ViewEngineeringDocumentModulesAllRows view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// The matching AttributeFilter enum has these members after a leading AttributeFilterId, so no
    /// member shares its value.
    /// </summary>
    internal enum ViewEngineeringDocumentModulesAllRows
    {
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
