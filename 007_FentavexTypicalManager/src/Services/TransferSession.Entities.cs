using System;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class TransferSession
    {
        /// <summary>
        /// Records the copy of an original, found later by the original or its global id.
        /// </summary>
        public void Register(IFentavexBase original, IFentavexBase copy)
        {
            _originalToCopy[original] = copy;
            _lookUpDictionary[((IEntityBase)original).GetGlobalId()] = copy;
        }

        /// <summary>
        /// The entity as the unit of work holds it; an entity of another session is read by key into it, and one
        /// it cannot find there stays as it is.
        /// </summary>
        private static IFentavexBase GetRealEntity(IFentavexBase entity, UnitOfWork unitOfWork)
        {
            if (entity == null || unitOfWork == null || !(entity is ISessionProvider provider) || provider.Session == unitOfWork)
                return entity;
            return unitOfWork.GetObjectByKey(entity.GetType(), entity.EntityKey) as IFentavexBase ?? entity;
        }

        private IFentavexBase GetRealEntity(IFentavexBase entity) => GetRealEntity(entity, UnitOfWork);

        private TEntity GetRealEntity<TEntity>(Guid oldEntityGlobalId, UnitOfWork unitOfWork) where TEntity : class, IFentavexBase
        {
            if (_lookUpDictionary == null || !_lookUpDictionary.TryGetValue(oldEntityGlobalId, out var copy))
                return null;
            return GetRealEntity(copy, unitOfWork) as TEntity;
        }
    }
}
