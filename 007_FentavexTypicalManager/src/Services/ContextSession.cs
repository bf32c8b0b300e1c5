/*
 * Context session that fetches its XPO UnitOfWork from the data service on each use, passing
 * itself, and brings entities into that unit of work. GetEntityInSession returns the entity itself
 * when it already belongs there. It converts across one nested/parent step when possible and
 * otherwise looks the entity up by type and key. It also begins bulk inserts through the shared
 * session manager and reloads items.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;

using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
  internal partial class ContextSession : IContextSession, IDisposable
  {
    private IDataService DataService { get; set; }

    internal ContextSession(IDataService dataService, Guid contextSessionId)
    {
      ContextSessionId = contextSessionId;
      DataService = dataService;
    }

    public Guid ContextSessionId { get; }

    /// <summary>
    /// Not cached: every use asks the data service, so each call works on whatever unit of work it
    /// returns for this session at that moment.
    /// </summary>
    private UnitOfWork UnitOfWork => DataService.GetUnitOfWork(this);

    public void StartBulkInsert()
    {
      IBulkInsertSession insertSession = BulkInsertSessionManager.Instance.BeginBulkInsert(UnitOfWork);
    }

    public T GetEntityInSession<T>(T entity) where T : class, IFentavexBase
    {
      ArgumentGuard.CastAs(entity, nameof(entity));
      // Entities without a session are fetched by runtime type and EntityKey; the as-cast yields
      // null if the loaded object is not a T.
      if (!(entity is ISessionProvider sessionProvider))
      {
        return UnitOfWork.GetObjectByKey(entity.GetType(), entity.EntityKey) as T;
      }

      if (sessionProvider.Session == UnitOfWork)
      {
        return entity;
      }

      // The entity belongs to the parent of our nested unit of work, so its nested counterpart is
      // returned.
      if (UnitOfWork is NestedUnitOfWork nestedUow && sessionProvider.Session == nestedUow.Parent)
      {
        return nestedUow.GetNestedObject<T>(entity);
      }

      // The reverse case: the entity sits in a child of our unit of work, so its parent-level
      // object is returned.
      if (sessionProvider.Session is NestedUnitOfWork nested && nested.Parent == UnitOfWork)
      {
        return nested.GetParentObject<T>(entity);
      }

      return UnitOfWork.GetObjectByKey(entity.GetType(), entity.EntityKey) as T;
    }

    public void Reload(object item)
    {
      UnitOfWork.Reload(item, true);
    }

    public void Reload<T>(IEnumerable<T> list)
    {
      CollectionHelper2.AddRange(list, this.ReloadRaw<T>);
    }

    public void Dispose()
    {
      Dispose(true);
    }
  }
}
