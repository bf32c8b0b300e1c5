using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    /// <summary>
    /// Checks that the main program that the add-in works with is installed beside it.
    /// </summary>
    public interface IGeneralApplicationService
    {
        IValidationResult ValidateApplicationDependency();
    }
}
