using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// The builder the client module binds to IEngineeringDataExportSeeElectricalDisplayFieldsBuilder; no screen asks the contract for a member yet.
    /// </summary>
    internal class EngineeringDataExportSeeElectricalDisplayFieldsBuilder : IEngineeringDataExportSeeElectricalDisplayFieldsBuilder
    {
    }
}
