/*
 * Names the twenty-two columns of the ViewEngineeringElectricalModulesAllRows view as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// It adds InstanceModuleElectricalPanelName and InstanceModuleIoPanelName to the columns of
    /// the document module view, in the same positions otherwise.
    /// </summary>
    internal enum ViewEngineeringElectricalModulesAllRows
    {
        ExternalRefId,
        InstanceModuleElectricalPanelName,
        InstanceModuleIoPanelName,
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
