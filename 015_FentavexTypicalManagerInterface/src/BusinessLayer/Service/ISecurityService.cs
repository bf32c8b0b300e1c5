using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    /// <summary>
    /// Tells whether the logged-in user may use a module.
    /// </summary>
    public interface ISecurityService
    {
        bool HasPermission(ModulePermission permission);
    }
}
