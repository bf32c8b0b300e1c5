/*
 * Binds IModulePropertiesController to IModuleLogical, adding no members of its own.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IModuleLogicalPropertiesController : IModulePropertiesController<IModuleLogical>
    {
    }
}
