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

        /// <summary>
        /// The value-set viewer's names for the three kinds a user picks (plain, key, manufacturer
        /// group): aliases of the members above.
        /// </summary>
        LotAttribute = None,
        BatchAttribute = Key,
        BranchAttachmentFieldText = ManufacturerGroup,
        // The name the value set configuration form uses for the manufacturer group filter.
        Manufacturer = ManufacturerGroup,
        // The value-set viewer's name for the columns of a manufacturer group.
        Attribute = ManufacturerGroup,
        // The value-set import's name for the columns of a manufacturer group.
        CompanyAttribute = ManufacturerGroup,
    }
}
