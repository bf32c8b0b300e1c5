/*
 * A business entity that adds one parameterless EnsureDataEntityExists operation for its data
 * entity.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Instances
{
    public interface IInstanceBasePersistent : IBusinessEntity
    {
        void EnsureDataEntityExists();
    }
}
