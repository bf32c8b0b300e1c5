/*
 * Names the eighteen columns of the ViewIoPanelProductModuleIos view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// It joins panel columns PanelName and PanelOid with module and IO columns such as IoTypeName
    /// and ModuleSequenceNumber.
    /// </summary>
    internal enum ViewIoPanelProductModuleIos
    {
        GuiPresentationType,
        InstanceModuleGlobalId,
        InstanceProductGlobalId,
        IoSignalTypeName,
        IoSymbolicName,
        IoTextItemTranslatedValue,
        IoTypeName,
        ModuleFunction,
        ModuleGlobalId,
        ModuleName,
        ModuleSequenceNumber,
        PanelName,
        PanelOid,
        ProjectOid,
        StructureCode,
        StructureGlobalId,
        StructureId,
        TagId
    }
}
