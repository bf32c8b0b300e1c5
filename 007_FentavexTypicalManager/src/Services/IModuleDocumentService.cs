using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The document library modules.
    /// </summary>
    public interface IModuleDocumentService : IModuleService<IModuleDocument>
    {
    }
}
