/*
 * Orders selection typical documents. Those on a fixed product structure come first, sorted by
 * structure id, then module document sequence, then their own sequence. The rest follow in the
 * order ProjectProductExtensions.OrderByPosition gives, with the same two tiebreaks.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
  public static class DocumentLocationExtensions
  {
    public static IEnumerable<ISelectionTypicalDocument> OrderSelectionDocuments(this IEnumerable<ISelectionTypicalDocument> typicalDocuments)
    {
      // Materialized once so both filtered queries read the same list instead of enumerating the
      // input twice.
      var utilizedTypicalDocuments = typicalDocuments.ToList();

      var standardModuleDocuments = utilizedTypicalDocuments.Where(x => x.ModuleDocument.Product.ProductStructureBase.IsFixed).OrderBy(x => x.ModuleDocument.Product.ProductStructureBase.StructureId).ThenBy(x => x.ModuleDocument.SequenceNumber).ThenBy(x => x.SequenceNumber);
      var productInstanceDocuments = ProjectProductExtensions.OrderByPosition(utilizedTypicalDocuments.Where(x => !x.ModuleDocument.Product.ProductStructureBase.IsFixed), x => (IProjectProduct)x.ModuleDocument.Product.ProductStructureBase).ThenBy(x => x.ModuleDocument.SequenceNumber).ThenBy(x => x.SequenceNumber);

      return standardModuleDocuments.Concat(productInstanceDocuments);
    }
  }
}
