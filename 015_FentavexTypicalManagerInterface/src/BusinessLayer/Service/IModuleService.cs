using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    /// <summary>
    /// The stored modules behind rows of the engineering views: a module by its global id, a template by its key.
    /// </summary>
    public interface IModuleService
    {
        /// <summary>
        /// Null when no module of that id is stored.
        /// </summary>
        IModuleBase GetXpoModule(Guid moduleId);

        /// <summary>
        /// Null when no template of that key is stored.
        /// </summary>
        IModuleBase GetXpoModuleTemplate(int templateOid);
    }
}
