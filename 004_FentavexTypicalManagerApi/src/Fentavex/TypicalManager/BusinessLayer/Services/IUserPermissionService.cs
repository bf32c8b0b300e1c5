using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.Services
{
    /// <summary>
    /// The licence modules that the logged-in user may use.
    /// </summary>
    public interface IUserPermissionService
    {
        bool HasModulePermission(ModulePermission modulePermission);
    }
}
