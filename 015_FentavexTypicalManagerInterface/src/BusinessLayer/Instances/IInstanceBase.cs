/*
 * Non-generic instance view, which exposes the definition as IFentavexBase.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Instances
{
    public interface IInstanceBase
    {
        IFentavexBase DefinitionBase
        { get; }
    }
}
