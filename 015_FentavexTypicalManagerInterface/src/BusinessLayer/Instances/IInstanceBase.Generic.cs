/*
 * Typed view of an instance's definition. Being covariant, it lets an instance of a derived
 * definition serve as one of its base type.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Instances
{
    public interface IInstanceBase<out TDefinition> : IInstanceBase
        where TDefinition : class, IFentavexBase
    {
        TDefinition Definition
        { get; }
    }
}
