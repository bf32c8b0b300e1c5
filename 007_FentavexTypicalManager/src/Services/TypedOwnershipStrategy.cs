/*
 * Keeps one-to-one ownership between two FentavexBase types. Link runs BeforeLink, frees the
 * object from its previous owner and frees the owner's other current link. It then attaches the
 * result of CreateTypedLink, marks both sides changed with their reason strings and calls
 * AfterLink. Unlink acts only on the owner's current, non-deleted link, and may delete it
 * depending on CanLink3.
 */
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class TypedOwnershipStrategy<T0, T1> : TypedLinkBase<T0, T1>, ILinkAttachPolicy, ILinkedEntityStrategy, ILinkStrategy
        where T0 : FentavexBase, ILinkedOwner where T1 : FentavexBase, ILinked
    {
        protected abstract string OwnerChangeReason { get; }
        protected abstract string TargetChangeReason { get; }

        protected abstract void AttachLink(T0 e, T1 x);

        public abstract T0 GetOwner(T1 e);

        protected abstract T1 GetCurrentLink(T0 e);

        protected override bool CanLink(T0 owner, T1 linked)
        {
            return true;
        }

        /// <summary>
        /// Returns true when the owner holds no link. Otherwise it sets the already-assigned
        /// failure message and returns false.
        /// </summary>
        protected bool CanDetach(T0 e)
        {
            var valueForRight = GetCurrentLink(e);
            if (valueForRight == null)
            {
                return true;
            }

            FailureMessage = MessageCatalog.Lookup("Element bereits zugeordnet");
            return false;
        }

        protected override bool CanLink3(T0 owner, T1 linked)
        {
            return true;
        }

        protected override ILinked Link(T0 owner, T1 linked)
        {
            BeforeLink(owner, linked);

            // Releasing first keeps the object from staying with its previous owner, and keeps the
            // owner from holding on to its old link.
            ReleaseExisting(owner, linked);

            var result = CreateTypedLink(owner, linked);
            AttachLink(owner, result);
            owner.SetChanged(OwnerChangeReason);
            ((FentavexBase)result)?.SetChanged(TargetChangeReason);

            AfterLink(owner, linked, result);
            return result;
        }

        private void ReleaseExisting(T0 e, T1 x)
        {
            DetachFromPreviousOwner(x);
            DetachCurrentLink(e, x);
        }

        private void DetachFromPreviousOwner(T1 e)
        {
            var previousOwner = GetOwner(e);
            if (previousOwner == null)
            {
                return;
            }

            RemoveLink(previousOwner, e);
        }

        private void DetachCurrentLink(T0 e, T1 x)
        {
            var current = GetCurrentLink(e);
            // Skips the release when the owner already holds this same object, so relinking that
            // object changes nothing at this step.
            if (current != null && current != x)
            {
                ReleaseLink(e, current);
            }
        }

        protected override ILinked Unlink(T0 owner, T1 linked)
        {
            // Returns null without making changes when the object is already deleted or is not the
            // owner's current link.
            if (ResolveLink(linked).IsDeleted)
            {
                return null;
            }

            if (GetCurrentLink(owner) != linked)
            {
                return null;
            }

            // Throws when the description is not blank; the base GetLinkDescription returns an
            // empty one, so it passes unless a subclass overrides it.
            ValidateLink(owner, linked);

            var valueForRight = ResolveLink(RemoveLink(owner, linked));
            valueForRight.SetChanged(TargetChangeReason);
            // With the default CanLink3 of true, the removed object is deleted and null is
            // returned. An override that returns false keeps the object and returns it.
            if (CanLink3(owner, valueForRight))
            {
                valueForRight.Delete();
                valueForRight = null;
            }

            return valueForRight;
        }

        protected override T1 MoveLink(T0 owner, T1 linked)
        {
            // Only detaches the link from this owner and runs OnLinkRemoved. The object is
            // returned unchanged and is not deleted.
            AttachLink(owner, null);
            OnLinkRemoved(owner, linked);
            return linked;
        }

        /// <summary>
        /// Throws a TechnicalException carrying the description when GetLinkDescription returns a
        /// blank one.
        /// </summary>
        protected void ValidateLink(T0 owner, T1 linked)
        {
            var description = GetLinkDescription(owner, linked);
            if (StringChecks.IsBlank(description))
            {
                throw new TechnicalException(description);
            }
        }

        protected override string GetLinkDescription(T0 owner, T1 linked)
        {
            return string.Empty;
        }

        protected virtual void BeforeLink(T0 e, T1 x)
        {
        }

        protected virtual T1 CreateTypedLink(T0 e, T1 x)
        {
            return x;
        }

        protected virtual void AfterLink(T0 e, T1 x, ILinked result)
        {
        }

        protected virtual void OnLinkRemoved(T0 e, T1 x)
        {
        }

        /// <summary>
        /// Maps an object to the one whose IsDeleted state and change marking Unlink uses; by
        /// default this is the object itself.
        /// </summary>
        protected virtual T1 ResolveLink(T1 e)
        {
            return e;
        }
    }
}
