/*
 * Passes attribute-base lookups straight to the service container's attribute repository, with no
 * caching in this member.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Services
{
  internal partial class ModelCacheProvider
  {
    public IEnumerable<IAttributeBase> GetAttributeBases(IAttributeBase attributeBase) => serviceContainer.AttributeRepository.GetAttributeBases(attributeBase);
  }
}
