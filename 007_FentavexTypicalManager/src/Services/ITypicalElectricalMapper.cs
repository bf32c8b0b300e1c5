/*
 * Contract that creates builder, value collection and settings objects for electrical typicals,
 * and maps an electrical selection typical to an ElectricalMapping.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal interface ITypicalElectricalMapper
    {
        TypicalBuilder CreateBuilder();
        TypicalValueCollection CreateValues();
        ElectricalMapping MapElectrical(ISelectionTypicalElectrical selectionTypicalElectrical);
        TypicalSettingsContainer CreateSettings();
    }
}
