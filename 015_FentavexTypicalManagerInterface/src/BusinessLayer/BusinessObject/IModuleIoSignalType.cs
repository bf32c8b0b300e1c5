using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Link between an I/O module and a signal type it allows.
    /// </summary>
    public interface IModuleIoSignalType : IFentavexOid
    {
    }
}
