/*
 * Generic repository base that serves data entities through an external interface type. Each
 * TDataEntity is also a TExternal, so entities read from the XPO session are returned as they are,
 * with no conversion, while writes go the other way through the injected IEntityMapper. Lookups
 * resolve by Oid through the active session or, for entities that have no Oid yet, by GlobalId
 * through an XPQuery. Add and Update both end in ToDataEntity, which copies the external values
 * onto an entity bound to the session. Derived classes supply only the factory for new entities.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
  // <summary>
  // Provides an abstract class which contains the basic behaviour for a specific
  // DataRepository.
  // </summary>
  // <typeparam name="TDataEntity">The EntityType which should be handled.E.g. ProductGroupEntity</typeparam>
  // <typeparam name="TExternal">The ExternalType which should be returned. E.g. IProductGroup</typeparam>
  internal abstract partial class DataRepositoryBase<TExternal, TDataEntity> :
    IRepository<TExternal>
    where TExternal : IEntityBase, IFentavexOid
    where TDataEntity : FentavexOid, TExternal
  {
    #region private methods

    /// <summary>
    /// Supplies the new entity, bound to the session, that Add then fills through the mapper; each
    /// derived repository decides how it is constructed.
    /// </summary>
    internal abstract TDataEntity CreateNewDataEntity();
    #endregion

    #region constructors

    protected DataRepositoryBase(DatabaseUnitOfWork databaseUnitOfWork,
      IEntityMapper<TExternal, TDataEntity> translator)
    {
      DatabaseUnitOfWork = databaseUnitOfWork;
      EntityMapper = translator;
    }
    #endregion

    #region protected properties

    protected IDatabaseUnitOfWork
      DatabaseUnitOfWork { get; }

    /// <summary>
    /// Read on every access, so queries follow whichever session the unit of work currently holds
    /// as active.
    /// </summary>
    protected DevExpress.Xpo.Session Session => DatabaseUnitOfWork.ActiveSession;
    #endregion

    #region implementation IDataRepository<TExternal>

    public void Add(TExternal entity)
    {
      var dataEntity = CreateNewDataEntity();

      ToDataEntity(dataEntity, entity);
    }

    public virtual void Delete(TExternal entity)
    {
      // An unknown or non-positive Oid yields null here, which makes Delete a no-op instead of
      // throwing.
      var dataEntity = GetDataEntityByOid(entity.Oid);

      dataEntity?.Delete();
    }

    /// <summary>
    /// Get entity by id 
    /// </summary>
    public TExternal GetByOid(int oid)
    {
      return GetDataEntityByOid(oid);
    }

    internal protected TDataEntity GetDataEntityByInterface(TExternal iExternal)
    {
      // An Oid of -1 marks an entity that has not been keyed yet, so it is matched by GlobalId
      // instead; an entity with Oid 7 goes straight to GetObjectByKey.
      if (iExternal.Oid != -1) return GetDataEntityByOid(iExternal.Oid);

      return
        DataAccessFactoryDatabases.CreateXpQuery<TDataEntity>(Session)
          .FirstOrDefault(x => x.GlobalId == iExternal.GetGlobalId());
    }


    /// <summary>
    /// Get entity by id 
    /// </summary>
    internal protected TDataEntity GetDataEntityByOid(int oid)
    {
      // Zero and negative keys return null without touching the session, so an unsaved external
      // entity never reaches GetObjectByKey.
      if (oid <= 0) return null;

      return Session.GetObjectByKey<TDataEntity>(oid);
    }

    public TExternal Get(Expression<Func<TExternal, bool>> predicate)
    {
      var query = DataAccessFactoryDatabases.CreateXpQuery<TDataEntity>(Session);

      // The cast works through IQueryable covariance, since TDataEntity derives from TExternal, so
      // a predicate written against the interface runs on the XPO query; with a null predicate,
      // the first entity of the type is returned.
      if (predicate != null) return ((IQueryable<TExternal>)query).Where(predicate).FirstOrDefault();

      return (TExternal)query.FirstOrDefault();
    }

    /// <summary>
    /// Query all TDataEntities
    /// </summary>
    public System.Collections.Generic.IEnumerable<TExternal> Find(Expression<Func<TExternal, bool>> predicate)
    {
      var query = DataAccessFactoryDatabases.CreateXpQuery<TDataEntity>(Session);

      // Without a predicate, every entity of the type is materialized into the list.
      if (predicate == null) return query.ToList();
      return ((IQueryable<TExternal>)query).Where(predicate).ToList();
    }

    public TExternal Update(TExternal entity)
    {
      // Update needs an existing entity: the one returned is the entity already bound to the
      // session, changed in place, not a new instance.
      var dataEntity = GetDataEntityByInterface(entity);
      ToDataEntity(dataEntity, entity);

      return dataEntity;
    }
    #endregion

    #region interna Methods
    internal void ToDataEntity(TDataEntity dataEntity, TExternal external)
    {
      EntityMapper.MapToDataEntity(external, dataEntity);
    }
    #endregion
  }
}
