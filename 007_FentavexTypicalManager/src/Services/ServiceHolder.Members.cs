/*
 * Validation rules for a tag's code and descriptions; each returns null when the rule holds or
 * does not apply, and a result with a looked-up message otherwise.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    public partial class ServiceHolder
    {
        /// <summary>
        /// The code of a project product's tag must fit the tag structure format of the tag.
        /// </summary>
        internal ValidationResultDto GetCodeValidation(Tag tag, bool idChangedByCode = false)
        {
            // Only tags of a project product that have a structure format and a non-empty code are
            // checked; any other tag gives null.
            if (tag.ProductStructureBase is not ProjectProduct projectProduct || tag.TagStructureFormat == null || string.IsNullOrEmpty(tag.Code)) return null;
            // With idChangedByCode the code itself is checked against the format, otherwise the
            // tag's Id.
            return mValidator.ValidateProductTagFormat(projectProduct, idChangedByCode ? tag.Code : tag.Id, tag.TagStructureFormat);
        }

        /// <summary>
        /// A description is required only when a code format item is set; whitespace counts as
        /// empty.
        /// </summary>
        internal ValidationResultDto GetCodeDescriptionValidation(Tag tag) =>
            tag.TagCodeFormatItem != null && string.IsNullOrWhiteSpace(tag.CodeDescription) ? ValidationResultDto.Create(MessageCatalog.Lookup("The code description cannot be empty")) : null;

        /// <summary>
        /// An extra description may be filled only when the code description is.
        /// </summary>
        internal ValidationResultDto GetCodeDescriptionExtraValidation(Tag tag) =>
            string.IsNullOrWhiteSpace(tag.CodeDescription) && !string.IsNullOrWhiteSpace(tag.CodeDescriptionExtra) ? ValidationResultDto.Create(MessageCatalog.Lookup("An extra description needs a code description")) : null;
    }
}
