/*
 * Columns a document list can be filtered on, numbered 0 to 18, with Default as 0 for no column.
 * Each real column carries a Description attribute holding its display caption, which code can
 * read by reflection on the enum field. The members after Document_ReferenceName are aliases that
 * reuse those numbers: Tag is 2 like TagId, and Variant is 4 like TypicalName. So they compare
 * equal and cannot both be case labels in one switch.
 */
using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum DocumentFilterItem
    {
        Default = 0,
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
        [Description("Document links")]
        DocumentLinks = 10,
        [Description("Planning template year")]
        PlanningTemplate_Year = 11,
        [Description("Planning template version")]
        PlanningTemplate_Version = 12,
        [Description("Planning template revision")]
        PlanningTemplate_Revision = 13,
        [Description("Currency reference")]
        Currency_Reference = 14,
        [Description("Currency company code")]
        Currency_CompanyCode = 15,
        [Description("Document reference version")]
        Document_ReferenceVersion = 16,
        [Description("Document reference revision")]
        Document_ReferenceRevision = 17,
        [Description("Document reference name")]
        Document_ReferenceName = 18,
        // The names the document service uses for the same filter columns.
        Tag = TagId,
        /// <summary>
        /// Aliases have no Description of their own, so reading the attribute from the
        /// TagDescription field finds none.
        /// </summary>
        TagDescription = TagCodeDescription,
        Variant = TypicalName,
        Description = TypicalDescription,
        Group = TypicalGroup,
        SubGroup = TypicalSubGroup,
        Function = ModuleFunction,
        None = Default,
    }
}
