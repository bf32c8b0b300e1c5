using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The controller the client module binds to ICustomCapabilitySelectionController; no screen asks the contract for a member yet.
    /// </summary>
    internal class CustomCapabilitySelectionController : ICustomCapabilitySelectionController
    {
    }
}
