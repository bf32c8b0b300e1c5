using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Declares no members; RegisterChanges creates a new instance for each object it checks.
    /// </summary>
    internal sealed partial class ConfigurationChangeRegistrar : IConfigurationChangeRegisterService
	{
    }
}
