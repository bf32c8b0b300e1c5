/*
 * Inherits IModuleDisplayFieldsBuilder unchanged and declares no members of its own.
 */
using Fentavex.TypicalManager.Client.Controllers.Modules;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IModuleScadaDisplayFieldsBuilder : IModuleDisplayFieldsBuilder
    {
    }
}
