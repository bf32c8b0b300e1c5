using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    /// <summary>
    /// Gives the properties, with their selectable values, that a filterable record's filter can use.
    /// </summary>
    public interface IFilterService
    {
        IEnumerable<IFilterProperty> GetFilterItems(IFilterable filterable);
    }
}
