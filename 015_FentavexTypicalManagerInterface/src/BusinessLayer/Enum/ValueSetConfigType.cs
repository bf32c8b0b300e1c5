using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ValueSetConfigType
    {
        None = 0,
        /// <summary>
        /// If current attribute value is linked to Key-Value rule then filter by list of values.
        /// </summary>
        Key = 1,

        /// <summary>
        /// Filters attribute value by manufacturers already used in project
        /// </summary>
        ManufacturerGroup = 2,
        KeyAttribute,
        Selectable,
        ValueAttribute,
        ValueSetKeyAttribute,
        // The value-set viewer's name for the columns of a manufacturer group.
        Attribute = ManufacturerGroup,
    }
}
