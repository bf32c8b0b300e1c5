using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The electrical library modules.
    /// </summary>
    public interface IModuleElectricalService : IModuleService<IModuleElectrical>
    {
    }
}
