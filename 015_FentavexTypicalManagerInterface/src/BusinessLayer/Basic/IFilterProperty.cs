/*
 * Filter properties nest through Children, with HasChildren as a check; SetFilterValues takes the
 * values together with the isAssignedFilterValueIncluded flag.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IFilterProperty : IFilterPropertyBase
    {
        IEnumerable<IFilterValue> FilterValues { get; }
        IEnumerable<IFilterProperty> Children { get; }
        bool HasChildren();
        void SetFilterValues(IEnumerable<IFilterValue> filterValues, bool isAssignedFilterValueIncluded);
    }
}
