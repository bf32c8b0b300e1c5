/*
 * Contract that returns a sequence of attribute relations for a given attribute relation.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Services
{
    public interface IAttributeRelationResolver
    {
        IEnumerable<IAttributeRelation> GetAttributeRelations(IAttributeRelation attributeRelation);
    }
}
