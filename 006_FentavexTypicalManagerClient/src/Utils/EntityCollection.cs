using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// A list bound to grids and lookups; it describes its rows by the properties of its item type (an interface's
    /// own and inherited ones). PropertyNestingDepth says how deep the grid follows nested "A.B" paths.
    /// </summary>
    public class EntityCollection<T> : List<T>, IEntityCollection
    {
        public EntityCollection()
        {
        }

        public EntityCollection(IEnumerable<T> items) : base(items)
        {
        }

        public EntityCollection(IEnumerable<T> items, int propertyNestingDepth) : base(items)
        {
            PropertyNestingDepth = propertyNestingDepth;
        }

        /// <summary>
        /// An empty collection whose rows are described as itemType (a type deriving from T).
        /// </summary>
        public EntityCollection(Type itemType)
        {
            ItemType = itemType;
        }

        public Type ItemType { get; } = typeof(T);

        public int PropertyNestingDepth { get; set; } = 1;

        public string GetListName(PropertyDescriptor[] listAccessors) => ItemType.Name;

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            var types = ItemType.IsInterface ? new[] { ItemType }.Concat(ItemType.GetInterfaces()) : new[] { ItemType };
            var properties = types.SelectMany(t => TypeDescriptor.GetProperties(t).Cast<PropertyDescriptor>())
                .GroupBy(p => p.Name).Select(g => g.First()).ToArray();
            return new PropertyDescriptorCollection(properties);
        }
    }
}
