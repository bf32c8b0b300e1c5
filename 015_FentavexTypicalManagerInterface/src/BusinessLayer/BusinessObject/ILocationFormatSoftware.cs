using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Shared base of the logical and SCADA location formats.
    /// </summary>
    public interface ILocationFormatSoftware : ILocationFormatBase, IFentavexBase
    {
    }
}
