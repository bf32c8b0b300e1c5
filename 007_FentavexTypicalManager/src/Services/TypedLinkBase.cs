using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Typed base of the one-to-one rules: the untyped entry points accept only an owner of type T0
    /// and a link of type T1 and pass them to the typed members.
    /// </summary>
    internal abstract class TypedLinkBase<T0, T1> : LinkRuleBase
        where T0 : FentavexBase, ILinkedOwner where T1 : FentavexBase, ILinked
    {
        protected abstract bool CanLink(T0 owner, T1 linked);

        protected abstract bool CanLink3(T0 owner, T1 linked);

        protected abstract ILinked Link(T0 owner, T1 linked);

        protected abstract ILinked Unlink(T0 owner, T1 linked);

        protected abstract T1 MoveLink(T0 owner, T1 linked);

        protected abstract string GetLinkDescription(T0 owner, T1 linked);

        /// <summary>
        /// Detaches the link from the owner and returns it.
        /// </summary>
        protected T1 RemoveLink(T0 e, T1 x) => MoveLink(e, x);

        protected void ReleaseLink(T0 e, T1 x) => RemoveLink(e, x);

        public ILinkStrategyOption LinkOption { get; } = new LinkStrategyOption();

        public virtual bool IsLinkRequired => false;

        public virtual string GetLinkCaption() => typeof(T1).Name;

        public bool CanLink(ILinkedOwner owner, ILinked linked)
        {
            ResetFailureMessage();
            if (owner is T0 e && linked is T1 x) return CanLink(e, x);
            FailureMessage = MessageCatalog.Lookup("Keine Zuordnung möglich, Objekt ungültig!");
            return false;
        }

        public ILinked Link(ILinkedOwner owner, ILinked linked) => CanLink(owner, linked) ? Link((T0)owner, (T1)linked) : null;

        public ILinked Unlink(ILinkedOwner owner, ILinked linked) => owner is T0 e && linked is T1 x ? Unlink(e, x) : null;

        public ILinked MoveLink(ILinkedOwner owner, ILinked linked) => owner is T0 e && linked is T1 x ? MoveLink(e, x) : null;

        public string GetLinkDescription(ILinkedOwner owner, ILinked linked) => owner is T0 e && linked is T1 x ? GetLinkDescription(e, x) : string.Empty;
    }
}
