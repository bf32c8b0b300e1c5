using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Properties controller of the modules of one discipline.
    /// </summary>
    public interface IModulePropertiesController<T> : IPropertiesController<T> where T : IModuleBase
    {
    }
}
