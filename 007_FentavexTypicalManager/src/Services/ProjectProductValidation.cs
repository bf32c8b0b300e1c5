/*
 * Checks project products' tags against their tag structure formats. ValidateProjectProducts runs
 * ValidateProjectProduct over each product. That method skips products with no tag, no format or
 * an empty tag id, and otherwise asks the format through ValidateProductTagFormat. A null result
 * means the product passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The checks of the project structure's products: a tag's code or id fits the tag structure format of its tag when
    /// its separators are those of the format (TagStructureFormat.IsConform).
    /// </summary>
    internal class ProjectProductValidation : IProjectProductValidator
    {
        public ValidationResultWithDetailsDto ValidateProjectProducts(IList<ProjectProduct> projectProducts, bool includeDetails)
        {
            // Only failing products carry messages. Example: three products with two failing give
            // two messages.
            var messages = projectProducts.Select(ValidateProjectProduct).Where(r => r != null).Select(r => r.Message).ToList();
            // When every product passes, the result is null rather than an empty result.
            if (messages.Count == 0)
                return null;
            // With includeDetails all messages are joined by newlines; without it only the first
            // failure is reported.
            return new ValidationResultWithDetailsDto(includeDetails ? string.Join(Environment.NewLine, messages) : messages[0]);
        }

        public void RemoveProjectProduct(ProjectProduct projectProduct) => projectProduct.Delete();

        public ValidationResultDto ValidateProjectProduct(IProjectProduct projectProduct)
        {
            // The cast needs the ProjectProduct implementation; any other IProjectProduct raises
            // InvalidCastException.
            var tag = ((ProjectProduct)projectProduct).Tag;
            return tag?.TagStructureFormat == null || string.IsNullOrEmpty(tag.Id) ? null : ValidateProductTagFormat(projectProduct, tag.Id, tag.TagStructureFormat);
        }

        public ValidationResultDto ValidateProductTagFormat(IProjectProduct projectProduct, string tagName, ITagStructureFormat tagStructureFormat)
            => ((TagStructureFormat)tagStructureFormat).IsConform(tagName) ? null
             : new ValidationResultDto(MessageCatalog.Lookup("{0} does not fit the tag structure format {1}", tagName, tagStructureFormat.Name));

        /// <summary>
        /// Gives the empty string for a null result.
        /// </summary>
        public string GetValidationMessage(ValidationResultWithDetailsDto validationResult) => validationResult?.Message ?? string.Empty;
    }
}
