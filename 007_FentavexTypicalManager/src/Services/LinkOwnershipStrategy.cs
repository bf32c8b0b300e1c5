using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Untyped counterpart of the one-to-one rules: an owner holds a single current link.
    /// </summary>
    internal abstract class LinkOwnershipStrategy : LinkRuleBase, ILinkAttachPolicy, ILinkedEntityStrategy, ILinkStrategy
    {
        protected abstract string PrimaryLabel { get; }

        protected abstract string SecondaryLabel { get; }

        protected abstract bool CanLink(ILinkedOwner owner, ILinked link);

        protected abstract ILinked CreateLink(ILinkedOwner owner, ILinked link);

        protected abstract ILinked GetCurrentLink(ILinkedOwner owner);

        protected abstract void AttachLink(ILinkedOwner owner, ILinked link);

        protected abstract ILinkedOwner GetOwner(ILinked link);
    }
}
