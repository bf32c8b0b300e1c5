using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Services
{
  internal partial class AttributeCacheProvider
  {
    /// <summary>
    /// The relations of the relation's product that share its source attribute.
    /// </summary>
    public IEnumerable<IAttributeRelation> GetAttributeRelations(IAttributeRelation attributeRelation)
      => attributeRelation.Product.AttributeRelations.Where(r => r.SourceAttribute == attributeRelation.SourceAttribute);
  }
}
