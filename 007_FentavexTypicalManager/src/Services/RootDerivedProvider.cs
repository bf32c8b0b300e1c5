/*
 * Finds and updates the derived entities that share a root's definition id, querying the current
 * ServiceHub's data service in the root's own XPO session. Derived lists come either from
 * cache-named helpers or from a query variant, chosen by IsCacheEnabled and by whether an extra
 * query is given. Property setters write a member on the root through XPO class info, mark it
 * changed, and then copy the same value to each derived item. DeleteInDerived marks matching rows
 * tied to other definitions as deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DevExpress.Data.Filtering;
using DevExpress.Xpo.Helpers;

using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Services
{
  public partial class RootDerivedProvider : IRootDerivedProvider
  {
    private bool isCacheEnabled;
    public readonly ServiceContainer Services = new ServiceContainer();
    /// <summary>
    /// Static, so one dictionary is shared by every provider instance.
    /// </summary>
    private static readonly Dictionary<Guid, IList> CachedObjects = new Dictionary<Guid, IList>();

    public bool IsCacheEnabled
    {
      get
      {
        return isCacheEnabled;
      }

      set
      {
        isCacheEnabled = value;
      }
    }

    public bool AreDerivedItemsPresent(IRootDerived root)
    {
      // Matches objects of the root's runtime type whose definition id equals the root's, so the
      // root itself can appear among the results.
      CriteriaOperator criteria = CriteriaOperator.Parse($"{nameof(ModuleGeneralInformation.Definition)}.{nameof(IEntityDefinitionBase.DefinitionId)} = ?", root.DefinitionId);

      // The cast to ISessionProvider throws if root does not implement it.
      IList found = 
        ContextAccessor<ServiceHub>.Current.DataService.FindAll(((ISessionProvider)root).Session, root.GetType(), criteria);
      // True only when a match other than the root itself exists.
      foreach (object item in found)
      {
        if (!ReferenceEquals(item, root))
        {
          return true;
        }
      }

      return false;
    }

    public IList GetAllDerived(object root)
    {
      // Anything that is not IRootDerived, including null, yields null rather than an empty list.
      if (!(root is IRootDerived rootDerived))
      {
        return null;
      }

      return GetAllDerived(rootDerived);
    }

    public IList GetAllDerived(IRootDerived root)
    {
      return GetAllDerived(root, null);
    }

    /// <summary>
    /// The order of checks decides the path: with the cache enabled the extra query goes to the
    /// cache helper; otherwise a non-null query goes to the query path and a null one to the
    /// one-argument cache call.
    /// </summary>
    public IList GetAllDerived(IRootDerived root, string additionalQuery)
    {
      if (IsCacheEnabled)
      {
        return GetAllDerivedFromCache(root, additionalQuery);
      }

      if (additionalQuery != null)
      {
        return GetDerivedObjectsWithQuery(root, additionalQuery);
      }

      return GetAllDerivedFromCache(root);
    }

    public void DeleteInDerived(IRootDerived owner, string ownerProperty, IRootDerived target, CriteriaOperator extraCriteria)
    {
      // A new target is skipped only while the data service is cancelling changes; targets that
      // are not IFentavexBase always continue to the query.
      var targetBase = target as IFentavexBase;

      if (targetBase != null)
      {
        if (targetBase.IsNew)
        {
          if (Services.DataService.CancelChangesInProgress)
          {
            return;
          }
        }
      }

      // Selects rows whose ownerProperty definition id equals the owner's but not the target's; if
      // owner and target share one id, nothing matches.
      var criteria = CriteriaOperator.Parse($"{ownerProperty}.{nameof(ModuleGeneralInformation.Definition)}.{nameof(IEntityDefinitionBase.DefinitionId)} = ? and not {ownerProperty}.{nameof(ModuleGeneralInformation.Definition)}.{nameof(IEntityDefinitionBase.DefinitionId)} = ?", owner.DefinitionId, target.DefinitionId);
      // ReferenceEquals tests the plain reference and avoids CriteriaOperator's overloaded ==,
      // which builds criteria instead of comparing.
      if (!ReferenceEquals(extraCriteria, null))
      {
        criteria = CriteriaOperator.And(criteria, extraCriteria);
      }

      IList items = ContextAccessor<ServiceHub>.Current.DataService.FindAll(((ISessionProvider)target).Session, target.GetType(), criteria);
      // Iterates backwards, so indexing stays valid even if marking an item deleted removes it
      // from the list.
      for (int i = items.Count - 1; i >= 0; i--)
      {
        ((FentavexBase)items[i]).MarkAsDeleted();
      }
    }

    public void SetIntProperty(IRootDerived root, string fieldName, int newValue, string propertyName, string additionalQuery)
    {
      ArgumentGuard.CastAs(root, out FentavexBase rootEntity);
      // During loading any entity may be written; otherwise a non-root entity ignores the call
      // silently.
      if (!rootEntity.IsLoading)
      {
        if (!root.IsRoot)
        {
          return;
        }
      }

      // Writes the field through XPO member info instead of the property setter, then reports the
      // change under propertyName.
      var member = rootEntity.ClassInfo.GetMember(fieldName);
      member.SetValue(root, newValue);
      rootEntity.SetChanged(propertyName);
      // Every derived item returned for the query gets the same value and the same change
      // notification.
      foreach (FentavexBase derived in RootProviderLocator.GetAllDerivedRaw(root, additionalQuery))
      {
        member.SetValue(derived, newValue);
        derived.SetChanged(propertyName);
      }
    }

    public void SetIntProperty(IRootDerived root, string fieldName, int newValue, string propertyName, string additionalQuery, Guid ownerDefinitionId)
    {
      ArgumentGuard.CastAs(root, out FentavexBase rootEntity);
      // Unlike the overload above, this one does nothing during loading and applies no root check.
      if (rootEntity.IsLoading)
      {
        return;
      }

      var member = rootEntity.ClassInfo.GetMember(fieldName);
      member.SetValue(root, newValue);
      rootEntity.SetChanged(propertyName);
      // Prepends an exclusion of the owner's definition: owner id G and query "X = 1" become
      // "Definition.DefinitionId != 'G' AND X = 1".
      additionalQuery = string.Format(
          $"{nameof(ModuleGeneralInformation.Definition)}.{nameof(ModuleGeneralInformation.DefinitionId)} != '{{0}}' AND {{1}}", ownerDefinitionId, additionalQuery);
      foreach (FentavexBase derived in RootProviderLocator.GetAllDerivedRaw(root, additionalQuery))
      {
        member.SetValue(derived, newValue);
        derived.SetChanged(propertyName);
      }
    }

    public void SetProperty(IRootDerived root, string fieldName, object newValue, string propertyName)
    {
      ArgumentGuard.CastAs(root, out FentavexBase rootEntity);
      // Outside loading, a non-root entity throws here instead of being ignored as in
      // SetIntProperty.
      if (!rootEntity.IsLoading)
      {
        if (!root.IsRoot)
        {
          throw new TechnicalException($"{propertyName} is not setable on childs. Only the root can set it.");
        }
      }

      var member = rootEntity.ClassInfo.GetMember(fieldName);
      // == on object compares references, so two separately boxed 5s count as different and the
      // write proceeds.
      if (member.GetValue(root) == newValue)
      {
        return;
      }

      member.SetValue(root, newValue);

      rootEntity.SetChanged(propertyName);
      // During loading only the root changes; derived items are left untouched.
      if (rootEntity.IsLoading)
      {
        return;
      }

      SetPropertiesOnDeriveds(member, root, newValue);
    }
  }
}
