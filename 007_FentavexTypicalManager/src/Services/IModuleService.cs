using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The library modules of one discipline.
    /// </summary>
    public interface IModuleService<out TModule> where TModule : IModuleBase
    {
        /// <summary>
        /// With fullLoadDependencies the modules come with their dependencies loaded.
        /// </summary>
        IEnumerable<TModule> GetModulesLibraryList(IContextSession contextSession, bool fullLoadDependencies);
    }
}
