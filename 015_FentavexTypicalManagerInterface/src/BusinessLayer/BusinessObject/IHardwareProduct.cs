/*
 * A product structure entry tied to a project and to an IO module library.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IHardwareProduct : IProductStructureBase
    {
        IProject Project { get; }
        IIoModuleLibrary IoModuleLibrary { get; }
    }
}
