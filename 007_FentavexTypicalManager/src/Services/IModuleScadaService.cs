using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The SCADA library modules.
    /// </summary>
    public interface IModuleScadaService : IModuleService<IModuleScada>
    {
    }
}
