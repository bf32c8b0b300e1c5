/*
 * Tracks one copy or derive operation and resolves the links of its copies once the operation
 * ends. StopTransfer, or Dispose, resolves every original-to-copy pair, commits the session's own
 * unit of work and then each sub-session's, and finally clears all state. A sub-session gets its
 * own unit of work and registers it with the primary. It forwards unresolved-copy registrations
 * and failed lookups to the primary. Resolving and stopping act only when the passed entity's
 * global id matches the id captured at construction, so calls for any other entity are ignored.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A TransferSession object is in use during copy and derive operations in order
    /// to avoid multiple copies of the same object and to resolve the links of the
    /// transferred objects when the transfer is stopped.
    /// </summary>
    public sealed partial class TransferSession : ITransferInfo, IDisposable
    {
        /// <summary>
        /// Gate id checked by StopTransfer and ResolveTransferredItems. It is reset to Guid.Empty
        /// once the transfer stops.
        /// </summary>
        private Guid _unresolvedCopyGlobalId;
        private Dictionary<IFentavexBase, IFentavexBase> _originalToCopy;
        private Dictionary<Guid, IFentavexBase> _lookUpDictionary;
        private Dictionary<Tuple<Guid, int>, int> _alignmentOrderHash;
        /// <summary>
        /// Non-null only while ResolveTransferredItems runs. Outside that window,
        /// RegisterUnresolvedCopy only forwards to the primary session.
        /// </summary>
        private List<IFentavexBase> _unresolvedCopies;
        private readonly TransferSession _primaryTransferInfo;
        private bool _resolveTransferredItemsIsRunning;
        /// <summary>
        /// Created only by the public primary constructor. Sub-sessions add their units of work
        /// here, and StopTransfer commits and disposes them.
        /// </summary>
        private List<UnitOfWork> _subUnitsOfWork;
        private readonly ToggleState _transferType;

        /// <summary>
        /// Primary session: the project is both the gate entity and the transferred item. For a
        /// copy, the project's session is passed to BeginBulkInsert, or null if the project is not
        /// an ISessionProvider.
        /// </summary>
        public TransferSession(ToggleState transferType, IFentavexBase project) : this(project, transferType, project)
        {
            _subUnitsOfWork = new List<UnitOfWork>();
            if (transferType == ToggleState.Copy)
                BulkInsertSessionManager.Instance.BeginBulkInsert((project as ISessionProvider)?.Session);
        }

        private TransferSession(IFentavexBase unresolvedCopy, ToggleState transferType, IFentavexBase transferredItem)
        {
            // Presized to 1000 entries so large transfers rehash less often.
            _originalToCopy = new Dictionary<IFentavexBase, IFentavexBase>(1000);
            _lookUpDictionary = new Dictionary<Guid, IFentavexBase>(1000);
            _alignmentOrderHash = new Dictionary<Tuple<Guid, int>, int>();
            _unresolvedCopyGlobalId = ((IEntityBase) unresolvedCopy).GetGlobalId();
            _transferType = transferType;
            TransferredItem = transferredItem;
        }

        /// <summary>
        /// Sub-session: inherits the transfer type and transferred item from the primary. Its new
        /// unit of work is added to the primary's list, so the primary commits and disposes it when
        /// it stops.
        /// </summary>
        public TransferSession(IFentavexBase unresolvedCopy, TransferSession primaryTransferInfo) : this(unresolvedCopy, primaryTransferInfo.TransferType, primaryTransferInfo.TransferredItem)
        {
            UnitOfWork = ContextAccessor<ServiceHub>.Instance.DataService.CreateUnitOfWork();
            _primaryTransferInfo = primaryTransferInfo;
            _primaryTransferInfo._subUnitsOfWork.Add(UnitOfWork);
        }

        public UnitOfWork UnitOfWork { get; private set; }
        private ToggleState TransferType => _transferType;

        public IFentavexBase TransferredItem { get; private set; }

        public bool IsCopying => TransferType == ToggleState.Copy;
        public bool IsDeriving => TransferType == ToggleState.Derive;
        public bool IsSubTransferInfo => _primaryTransferInfo != null;

        /// <summary>
        /// Has an effect only when TransferredItem's id equals the gate id. A completed stop nulls
        /// TransferredItem, so a repeated Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (TransferredItem != null)
            {
                StopTransfer(TransferredItem);
            }
        }

        public void StopTransfer(IFentavexBase unresolvedCopy)
        {
            if (((IEntityBase) unresolvedCopy).GetGlobalId() != _unresolvedCopyGlobalId)
            {
                return;
            }

            // The finally block clears all state even if resolution or a commit throws, so the
            // session cannot resolve again afterwards.
            try
            {
                ResolveTransferredItems(unresolvedCopy);
                if (UnitOfWork != null)
                {
                    ContextAccessor<ServiceHub>.Instance.DataService.CommitAll(UnitOfWork);
                }

                // Sub-units are committed after this session's own unit of work, and each one is
                // disposed right after its commit.
                if (_subUnitsOfWork != null)
                    foreach (var subUnitOfWork in _subUnitsOfWork)
                    {
                        ContextAccessor<ServiceHub>.Instance.DataService.CommitAll(subUnitOfWork);
                        ContextAccessor<ServiceHub>.Instance.DataService.DisposeUnitOfWork(subUnitOfWork);
                    }
            }
            finally
            {
                _subUnitsOfWork = null;
                UnitOfWork = null;
                _originalToCopy = null;
                _lookUpDictionary = null;
                _alignmentOrderHash = null;
                TransferredItem = null;
                _unresolvedCopyGlobalId = Guid.Empty;
            }
        }

        public void ResolveTransferredItems(IFentavexBase source)
        {
            if (((IEntityBase) source).GetGlobalId() != _unresolvedCopyGlobalId)
            {
                return;
            }

            // The original value is kept so it can be restored in the finally block. A primary
            // session has no unit of work of its own, so it borrows the source's session when that
            // session is a UnitOfWork.
            var originalUnitOfWork = UnitOfWork;
            var unitOfWork = UnitOfWork ??
                             (((source as ISessionProvider)?.Session) as UnitOfWork);
            try
            {
                UnitOfWork = unitOfWork;
                _resolveTransferredItemsIsRunning = true;
                _unresolvedCopies = new List<IFentavexBase>();
                // Enumerates a snapshot, so entries added to _originalToCopy during resolution
                // cannot invalidate the loop. Such entries are not visited in this pass.
                foreach (var kvPair in new Dictionary<IFentavexBase, IFentavexBase>(_originalToCopy))
                {
                    var originalEntity = GetRealEntity(kvPair.Key, unitOfWork);
                    var entityCopy     = GetRealEntity(kvPair.Value, unitOfWork);
                    if (entityCopy is ITransferable transferable)
                    {
                        transferable.DoResolveTransferredItems(originalEntity, this);
                    }
                    
                    // If the copy registered itself as unresolved while resolving, the list is
                    // cleared and the final lookup of the original is skipped.
                    if (_unresolvedCopies.Contains(entityCopy))
                    {
                        _unresolvedCopies.Clear();
                        continue;
                    }

                    GetRealEntity(originalEntity);
                }
            }
            finally
            {
                UnitOfWork = originalUnitOfWork;
                _resolveTransferredItemsIsRunning = false;
                _unresolvedCopies = null;
            }
        }

        /// <summary>
        /// Duplicates are ignored. The call is forwarded to the primary whether or not a local list
        /// exists.
        /// </summary>
        public void RegisterUnresolvedCopy(IFentavexBase unresolvedCopy)
        {
            if (_unresolvedCopies != null)
            {
                if (!_unresolvedCopies.Contains(unresolvedCopy))
                {
                    _unresolvedCopies.Add(unresolvedCopy);
                }
            }

            _primaryTransferInfo?.RegisterUnresolvedCopy(unresolvedCopy);
        }

        /// <summary>
        /// Returns true only for a different, non-null entity. When nothing is found, the fallback
        /// hands back oldEntity itself, so the result is false and newEntity equals oldEntity; a
        /// null oldEntity gives null and false.
        /// </summary>
        public bool LookUpItem<TEntity>(TEntity oldEntity, out TEntity newEntity) where TEntity : class, IFentavexBase
        {
            newEntity = LookUpItem<TEntity>(oldEntity);
            return (newEntity != null) && (!ReferenceEquals(newEntity, oldEntity));
        }

        public TEntity LookUpItem<TEntity>(TEntity oldEntity) where TEntity : class, IFentavexBase
        {
            if (oldEntity == null)
            {
                return null;
            }

            var entity =  LookUpItem<TEntity>(((IEntityBase) oldEntity).GetGlobalId());
            entity = entity ?? oldEntity;
            return entity;
        }

        public TEntity LookUpItem<TEntity>(Guid oldEntityGlobalId) where TEntity : class, IFentavexBase
        {
            // An empty id never matches, so null is returned at once.
            if (oldEntityGlobalId == Guid.Empty)
            {
                return null;
            }
            
            // Searches this session first, then the primary, still using this session's unit of
            // work.
            var entity =  GetRealEntity<TEntity>(oldEntityGlobalId, UnitOfWork);
            if ((entity == null) && (_primaryTransferInfo != null))
            {
                entity = _primaryTransferInfo.GetRealEntity<TEntity>(oldEntityGlobalId, UnitOfWork);
            }

            return entity;
        }
    }
}
