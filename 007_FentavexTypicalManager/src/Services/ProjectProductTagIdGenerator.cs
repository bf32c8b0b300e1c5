using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A tag id is the tag codes from the top of the structure down to the product, joined by its tag structure format;
    /// it is generated only for a product whose tag has a code that fits that format.
    /// </summary>
    internal class ProjectProductTagIdGenerator : IProjectProductTagIdGenerator
    {
        public ValidationResultDto ValidateGenerateTagIdStatus(IProjectProduct projectProduct)
        {
            var tag = ((ProjectProduct)projectProduct).Tag;
            if (string.IsNullOrEmpty(tag?.Code))
                return new ValidationResultDto(MessageCatalog.Lookup("{0} has no tag code", projectProduct.StructureId));
            return new ServiceHolder().GetCodeValidation(tag, true);
        }

        public void GenerateTagById(IProjectProduct projectProduct) => ((ProjectProduct)projectProduct).Tag.GenerateTagId();

        public ValidationResultWithDetailsDto GenerateTagById(IEnumerable<IProjectProduct> projectProducts, bool includeChildren)
        {
            var products = includeChildren ? projectProducts.Traverse(x => x.Children).Distinct() : projectProducts;
            var reasons = new List<string>();
            foreach (var projectProduct in products.ToList())
            {
                var result = ValidateGenerateTagIdStatus(projectProduct);
                if (result == null)
                    GenerateTagById(projectProduct);
                else
                    reasons.Add(result.Message);
            }
            return reasons.Count == 0 ? null : new ValidationResultWithDetailsDto(string.Join(Environment.NewLine, reasons));
        }

        public bool ValidateRestructure(IEnumerable<IProjectProduct> projectProducts, out string reasons)
        {
            reasons = string.Join(Environment.NewLine, projectProducts.Select(ValidateGenerateTagIdStatus).Where(x => x != null).Select(x => x.Message));
            return reasons.Length == 0;
        }

        /// <summary>
        /// The tags take the format items that match their codes again, then each product that can gets its tag id anew.
        /// </summary>
        public void Restructure(IEnumerable<IProjectProduct> projectProducts)
        {
            foreach (ProjectProduct projectProduct in projectProducts.ToList())
            {
                projectProduct.Tag?.UpdateTagCodeDescription();
                if (ValidateGenerateTagIdStatus(projectProduct) == null)
                    GenerateTagById(projectProduct);
            }
        }

        public string ValidationResultWithDetailsDtoToString(ValidationResultWithDetailsDto validationResult) => validationResult?.Message ?? string.Empty;
    }
}
