using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Each list is worked out for the IFilterable that is passed in, and it is read-only for
  /// callers.
  /// </summary>
  internal interface IAttributeFilterProvider
  {
    /// <summary>
    /// Gets the property filters.
    /// </summary>
    IReadOnlyList<IFilterPropertyBase> GetPropertyFilters(IFilterable self);

    /// <summary>
    /// Loads main property paths for aggregate.
    /// </summary>
    IReadOnlyList<IFilterPropertyBase> GetBaseFilters(IFilterable self);

    /// <summary>
    /// Loads list of filter properties.
    /// </summary>
    IReadOnlyList<IFilterProperty> GetFilterProperties(IFilterable self);
  }
}
