/*
 * Names the twenty columns of the ViewEngineeringLogicalModulesAllRows view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Members and order match the document module AllRows enum, so each member has the same value
    /// in both.
    /// </summary>
    internal enum ViewEngineeringLogicalModulesAllRows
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
