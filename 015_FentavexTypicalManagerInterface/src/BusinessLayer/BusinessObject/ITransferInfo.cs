/*
 * Tracks a copy or derive transfer: register old-to-new entity pairs and unresolved copies, look
 * new entities up by old entity or old GlobalId, then resolve or stop the transfer.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITransferInfo
    {
        void Register(IFentavexBase oldEntity, IFentavexBase newEntity);
        void RegisterUnresolvedCopy(IFentavexBase unresolvedCopy);
        bool IsDeriving { get; }
        bool IsCopying { get; }
        bool IsSubTransferInfo { get; }
        IFentavexBase TransferredItem { get; }
        TEntity LookUpItem<TEntity>(TEntity oldEntity) where TEntity : class, IFentavexBase;
        TEntity LookUpItem<TEntity>(Guid oldEntityGlobalId) where TEntity : class, IFentavexBase;
        /// <summary>
        /// Try-style overload: returns whether a mapping exists and hands back the new entity
        /// through the out parameter.
        /// </summary>
        bool LookUpItem<TEntity>(TEntity oldEntity, out TEntity newEntity) where TEntity : class, IFentavexBase;
        void ResolveTransferredItems(IFentavexBase source);
        void StopTransfer(IFentavexBase unresolvedCopy);
    }
}
