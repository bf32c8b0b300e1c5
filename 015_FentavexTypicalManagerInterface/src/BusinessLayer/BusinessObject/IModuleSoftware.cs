using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Shared base of the logical and SCADA modules, which can be linked to an I/O module.
    /// </summary>
    public interface IModuleSoftware : IModuleBase, ILinkedIO, IProductRelatable
    {
    }
}
