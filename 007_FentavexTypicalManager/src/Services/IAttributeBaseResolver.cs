/*
 * Contract that returns a sequence of attribute bases for a given attribute base.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Services
{
    public interface IAttributeBaseResolver
    {
        IEnumerable<IAttributeBase> GetAttributeBases(IAttributeBase attributeBase);
    }
}
