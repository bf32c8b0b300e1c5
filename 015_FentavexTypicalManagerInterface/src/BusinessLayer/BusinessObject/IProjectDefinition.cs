using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// The project definition of a company standard.
    /// </summary>
    public interface IProjectDefinition : IFentavexOid
    {
    }
}
