/*
 * Links an owner to one linked object at a time through overridable hooks. Link checks with
 * CanLink, builds the link with CreateLink and stores it with AttachLink, while Unlink clears it
 * by attaching null. MoveLink first releases the object from a different previous owner found by
 * GetOwner, then links it to the new owner.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class LinkOwnershipStrategy : LinkRuleBase, ILinkAttachPolicy, ILinkedEntityStrategy, ILinkStrategy
    {
        protected abstract string PrimaryLabel { get; }

        protected abstract string SecondaryLabel { get; }

        /// <summary>
        /// Rejects only null arguments. The message is reset first so an earlier failure does not
        /// linger, and a rejection leaves the invalid-object message in FailureMessage.
        /// </summary>
        public virtual bool CanLink(ILinkedOwner owner, ILinked link)
        {
            ResetFailureMessage();
            if (owner != null && link != null) return true;
            FailureMessage = MessageCatalog.Lookup("Keine Zuordnung möglich, Objekt ungültig!");
            return false;
        }

        protected virtual ILinked CreateLink(ILinkedOwner owner, ILinked link) => link;

        protected virtual ILinked GetCurrentLink(ILinkedOwner owner) => null;

        protected virtual void AttachLink(ILinkedOwner owner, ILinked link)
        {
        }

        protected virtual ILinkedOwner GetOwner(ILinked link) => link.GetOwner();

        public ILinkStrategyOption LinkOption { get; } = new LinkStrategyOption();

        public virtual bool IsLinkRequired => false;

        public string GetLinkCaption() => PrimaryLabel;

        public virtual string GetLinkDescription(ILinkedOwner owner, ILinked link) => $"{PrimaryLabel} {SecondaryLabel}: {link}";

        /// <summary>
        /// The new link replaces the owner's current one.
        /// </summary>
        public ILinked Link(ILinkedOwner owner, ILinked link)
        {
            if (!CanLink(owner, link)) return null;
            var result = CreateLink(owner, link);
            AttachLink(owner, result);
            return result;
        }

        public ILinked Unlink(ILinkedOwner owner, ILinked link)
        {
            // Compares by reference, so only the exact object that GetCurrentLink reports for this
            // owner is detached.
            if (owner == null || link == null || !ReferenceEquals(GetCurrentLink(owner), link)) return null;
            AttachLink(owner, null);
            return link;
        }

        public ILinked MoveLink(ILinkedOwner owner, ILinked link)
        {
            var previous = GetOwner(link);
            if (previous != null && !ReferenceEquals(previous, owner)) Unlink(previous, link);
            return Link(owner, link);
        }
    }
}
