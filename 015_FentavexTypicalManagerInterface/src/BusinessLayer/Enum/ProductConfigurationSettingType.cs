/*
 * Kinds of product configuration setting: default-off flags numbered 1 to 8, unnumbered kinds that
 * continue from 9, and aliases. An implicit member counts on from the member just before it, alias
 * or not, so SelectionTypicalSwitch ends up as 23.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ProductConfigurationSettingType
    {
        None = 0,

        TypicalsDefaultOff = 1,
        SingleTypicalDefaultOff = 2,
        
        AttributesDefaultOff = 3,
        SingleAttributeDefaultOff = 4,

        SingleModuleDefaultOff = 5,
        
        ProductInterfaceAttributesDefaultOff = 6,
        SingleProductInterfaceDefaultOff = 7,
        SingleProductInterfaceAttributeDefaultOff = 8,
        /// <summary>
        /// Attribute is 9, following SingleProductInterfaceAttributeDefaultOff = 8; this unnumbered
        /// run ends at 23.
        /// </summary>
        Attribute,
        Category,
        Module,
        ModuleAttribute,
        ModuleAttributeSwitch,
        ModuleSwitch,
        ProductGroup,
        ProductInterface,
        ProductInterfaceCategory,
        SelectionProductAttributesAttribute,
        SelectionProductAttributesAttributeSwitch,
        SelectionProductAttributesSwitch,
        SelectionProductInterfaceAttribute,
        SelectionTypical,
        SelectionTypicalSwitch,

        // The names the database update gives the same settings.
        Hidden = SingleAttributeDefaultOff,
        ModuleHidden = SingleModuleDefaultOff,
        ProductInterfaceHidden = SingleProductInterfaceDefaultOff,
        PullPropertyHidden = SingleProductInterfaceAttributeDefaultOff,
        /// <summary>
        /// EntryHidden is set to 100, so Mandatory through Catalog become 101 to 106. Without it,
        /// EntryHidden to Catalog would follow PullPropertyHidden = 8 and reuse 9 to 15, the values
        /// of Attribute to ProductGroup.
        /// </summary>
        EntryHidden = 100,
        Mandatory,
        Disable,
        ConsiderAttributes,
        Remove,
        Part,
        Catalog,

        // The names of the product configuration details screen.
        AttributeModulesDefaultOff = SingleModuleDefaultOff,
        SelectionProductInterfaceDefaultOff = SingleProductInterfaceDefaultOff,
        SelectionProductInterfaceAttributesDefaultOff = ProductInterfaceAttributesDefaultOff,
        /// <summary>
        /// TypicalModulesDefaultOff is 200, clear of every other value here.
        /// </summary>
        TypicalModulesDefaultOff = 200,
    }
}
