/*
 * Generic repository over IEntityBase entities. It fetches one entity by Oid or by a LINQ
 * expression predicate, finds many by predicate, and adds, deletes or updates them; Update returns
 * an entity.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IRepository<TEntity> where TEntity : IEntityBase
	{
		TEntity GetByOid(int oid);
		TEntity Get(Expression<Func<TEntity, bool>> predicate);
		IEnumerable<TEntity> Find(Expression<Func<TEntity, bool>> predicate);

		void Add(TEntity entity);
		void Delete(TEntity entity);
		TEntity Update(TEntity entity);
	}
}
