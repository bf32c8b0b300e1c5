using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Builds the tag ids of project products from their tag codes and tag structure formats.
    /// </summary>
    public interface IProjectProductTagIdGenerator
    {
        /// <summary>
        /// Null when the product's tag id can be generated, else why not.
        /// </summary>
        ValidationResultDto ValidateGenerateTagIdStatus(IProjectProduct projectProduct);
        void GenerateTagById(IProjectProduct projectProduct);
        /// <summary>
        /// Null or an empty message when every tag id was generated, else the reasons per product.
        /// </summary>
        ValidationResultWithDetailsDto GenerateTagById(IEnumerable<IProjectProduct> projectProducts, bool includeChildren);
        bool ValidateRestructure(IEnumerable<IProjectProduct> projectProducts, out string reasons);
        void Restructure(IEnumerable<IProjectProduct> projectProducts);
        string ValidationResultWithDetailsDtoToString(ValidationResultWithDetailsDto validationResult);
    }
}
