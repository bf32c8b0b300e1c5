using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The controller the client module binds to IEngineeringDataExportController; no screen asks the contract for a member yet.
    /// </summary>
    internal class EngineeringDataExportController : IEngineeringDataExportController
    {
    }
}
