/*
 * A module base repository on TypicalServiceBase, built with no arguments.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ModuleSelectionService : TypicalServiceBase, IModuleBaseRepository
    {
        public ModuleSelectionService()
        {
        }
    }
}
