using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The logical library modules.
    /// </summary>
    public interface IModuleLogicalService : IModuleService<IModuleLogical>
    {
    }
}
