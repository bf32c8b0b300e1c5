/*
 * Wraps a single typical variable, set read-only by the constructor, together with a
 * ServiceContainer that each holder creates for itself.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.DataLayer;

namespace Fentavex.TypicalManager.Services
{
    public class TypicalVariableHolder
    {
        private readonly ITypicalVariable _typicalVariable;
        private readonly ServiceContainer serviceContainer = new ServiceContainer();

        public TypicalVariableHolder(ITypicalVariable typicalVariable)
        {
            _typicalVariable = typicalVariable;
        }
    }
}
