using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
  public partial class RootDerivedProvider
  {
    /// <summary>
    /// The root that shares the item's definition; a root is its own.
    /// </summary>
    public T GetRoot<T>(T item) where T : class, IRootDerived
    {
      if (item == null || item.IsRoot)
      {
        return item;
      }

      var criteria = CriteriaOperator.Parse($"{nameof(IRootDerived.DefinitionId)} = ? And {nameof(IRootDerived.IsRoot)} = true", item.DefinitionId);
      return ContextAccessor<ServiceHub>.Current.DataService.Find(item.Session, item.GetType(), criteria) as T;
    }

    private IList GetAllDerivedFromCache(IRootDerived root)
    {
      return GetAllDerivedFromCache(root, null);
    }

    /// <summary>
    /// With the cache on, the derived items of a definition are read once; a query always reads them anew.
    /// </summary>
    private IList GetAllDerivedFromCache(IRootDerived root, string additionalQuery)
    {
      if (!IsCacheEnabled || additionalQuery != null)
      {
        return GetDerivedObjectsWithQuery(root, additionalQuery);
      }

      if (!CachedObjects.TryGetValue(root.DefinitionId, out var derived))
      {
        CachedObjects[root.DefinitionId] = derived = GetDerivedObjectsWithQuery(root, null);
      }

      return derived;
    }

    private IList GetDerivedObjectsWithQuery(IRootDerived root, string additionalQuery)
    {
      var criteria = CriteriaOperator.Parse($"{nameof(IRootDerived.DefinitionId)} = ? And {nameof(IRootDerived.IsRoot)} = false", root.DefinitionId);
      if (!string.IsNullOrEmpty(additionalQuery))
      {
        criteria = CriteriaOperator.And(criteria, CriteriaOperator.Parse(additionalQuery));
      }

      return new List<object>(ContextAccessor<ServiceHub>.Current.DataService.FindAll(root.Session, root.GetType(), criteria).Cast<object>());
    }

    private void SetPropertiesOnDeriveds(XPMemberInfo member, IRootDerived root, object newValue)
    {
      foreach (FentavexBase derived in GetDerivedObjectsWithQuery(root, null))
      {
        member.SetValue(derived, newValue);
        derived.SetChanged(member.Name);
      }
    }
  }

  internal static class FentavexBaseDeleteExtensions
  {
    /// <summary>
    /// Marks the object deleted in its session; the store forgets it on commit.
    /// </summary>
    internal static void MarkAsDeleted(this FentavexBase entity)
    {
      entity.Delete();
    }
  }
}
