using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Each Description attribute holds the display label for its filter item; Default has no
    /// label.
    /// </summary>
    public enum DocumentFilterItem
    {
        Default = 0,
        /// <summary>
        /// Labels come from DescriptionAttribute; renaming a member leaves the shown label
        /// unchanged.
        /// </summary>
        [Description("Panel name")]
        Panel = 1,
        [Description("Tag Id")]
        TagId = 2,
        [Description("Tag code description")]
        TagCodeDescription = 3,
        [Description("Typical name")]
        TypicalName = 4,
        [Description("Typical description")]
        TypicalDescription = 5,
        [Description("Typical group")]
        TypicalGroup = 6,
        [Description("Typical sub group")]
        TypicalSubGroup = 7,
        [Description("Module name")]
        ModuleName = 8,
        [Description("Module function")]
        ModuleFunction = 9,
        // The names the document service uses for the same filter columns.
        Tag = TagId,
        TagDescription = TagCodeDescription,
        Variant = TypicalName,
        Description = TypicalDescription,
        Group = TypicalGroup,
        SubGroup = TypicalSubGroup,
        Function = ModuleFunction,
    }
}
