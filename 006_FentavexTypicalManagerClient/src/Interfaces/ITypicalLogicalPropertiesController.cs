/*
 * Fixes the type argument of ITypicalPropertiesController to ISelectionTypicalLogical; no members
 * are added.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ITypicalLogicalPropertiesController : ITypicalPropertiesController<ISelectionTypicalLogical>
    {
    }
}
