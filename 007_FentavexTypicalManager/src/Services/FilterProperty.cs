/*
 * Holds a caption and a field name that are fixed at construction, plus a list of filter values
 * that can be replaced later. The values come either from the three-argument constructor or from a
 * later call to SetFilterValues.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal class FilterProperty : IFilterProperty, IFilterPropertyBase
    {
        private readonly string caption;
        private readonly string fieldName;

        /// <summary>
        /// This chains to the two-argument constructor first, so caption and fieldName are set
        /// before the values are copied.
        /// </summary>
        internal FilterProperty(string caption, string fieldName, IEnumerable<IFilterValue> filterValues) : this(caption, fieldName)
        {
            SetFilterValues(filterValues, true);
        }

        internal FilterProperty(string caption, string fieldName)
        {
            this.caption = caption;
            this.fieldName = fieldName;
        }

        public string Caption => caption;

        public string FieldName => fieldName;

        public IEnumerable<IFilterValue> FilterValues { get; private set; }

        public IEnumerable<IFilterProperty> Children { get; private set; }

        /// <summary>
        /// A null Children counts as having no children, so this returns false until children are
        /// assigned.
        /// </summary>
        public bool HasChildren()
        {
            return Children?.Any() ?? false;
        }

        public string CurrentValueFieldName => string.Empty;

        public string GetCurrentValue(object parent)
        {
            return string.Empty;
        }

        /// <summary>
        /// ToList takes a snapshot, so later changes to the source do not show in FilterValues; a
        /// null argument makes ToList throw ArgumentNullException.
        /// </summary>
        public void SetFilterValues(IEnumerable<IFilterValue> filterValues, bool isAssignedFilterValueIncluded)
        {
            FilterValues = filterValues.ToList();
        }
    }
}
