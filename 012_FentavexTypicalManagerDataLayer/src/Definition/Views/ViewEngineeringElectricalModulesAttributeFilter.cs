/*
 * Names the twenty-two columns of the ViewEngineeringElectricalModulesAttributeFilter view as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Unlike its AllRows counterpart it has AttributeFilterId but no ParentProjectProductOid, so
    /// both count twenty-two with different members.
    /// </summary>
    internal enum ViewEngineeringElectricalModulesAttributeFilter
    {
        AttributeFilterId,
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
