using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Properties controller of the typicals of one discipline.
    /// </summary>
    public interface ITypicalPropertiesController<T> : IPropertiesController<T> where T : ISelectionTypicalBase
    {
    }
}
