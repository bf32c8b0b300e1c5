/*
 * Tells whether an item is linked to an I/O module, and which module.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Link
{
    public interface ILinkedIO
    {
        bool IsLinkedToIo { get; }
        IModuleIo ModuleIo { get; }
    }
}
