using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// The builder the client module binds to IEngineeringDataExportEecOneDisplayFieldsBuilder; no screen asks the contract for a member yet.
    /// </summary>
    internal class EngineeringDataExportEecOneDisplayFieldsBuilder : IEngineeringDataExportEecOneDisplayFieldsBuilder
    {
    }
}
