/*
 * Adapts the untyped LinkStrategyBase hooks to typed ones. Each sealed override casts the owner to
 * T0 and the objects to T1, or the results to T2, and forwards to an abstract or virtual typed
 * counterpart. FilterLinks and the change and removal callbacks check the owner's type first. The
 * other forwarders cast directly, so they need the caller to pass matching types.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class TypedLinkStrategy<T0, T1, T2> : LinkStrategyBase
        where T0 : ILinkedOwner where T1 : ILinked where T2 : ILinked
    {
        protected abstract bool CanLink2(T0 owner, ILinked link);

        protected abstract IList<ILinked> FilterLinks(T0 owner, IList<T1> links);

        protected abstract XPBaseCollection GetChildCollection(T0 owner);

        protected abstract ILinked CreateLink(T0 owner, T1 link);

        protected abstract T0 GetOwner22222222(T1 link);

        public abstract string GetLinkDescription(T0 owner, T1 link);

        /// <summary>
        /// Tells whether an object is a T1, which is the type the forwarding casts below expect.
        /// </summary>
        protected static bool IsTypedLink(ILinked linked)
        {
            return linked is T1;
        }

        protected sealed override bool CanLink2(ILinkedOwner linkedOwner, ILinked linked)
        {
            return CanLink2((T0)linkedOwner, linked);
        }

        /// <summary>
        /// Unlike the direct casts elsewhere, a wrong owner type here produces a failure message
        /// and an empty list rather than an exception.
        /// </summary>
        protected sealed override IList<ILinked> FilterLinks(ILinkedOwner e, IList<ILinked> x)
        {
            ResetFailureMessage();
            if (e is null || x is null)
            {
                FailureMessage = MessageCatalog.Lookup("Keine Zuordnung möglich, Objekt ungültig!");
                return new List<ILinked>();
            }

            if (!(e is T0 owner))
            {
                FailureMessage = MessageCatalog.Lookup("Elemente haben unterschiedliche Ursprünge.");
                return new List<ILinked>();
            }

            // The untyped list is converted through CollectionHelper2.AddRange<T1> before it
            // reaches the typed overload.
            return FilterLinks(owner, (IList<T1>)CollectionHelper2.AddRange<T1>((IEnumerable)x));
        }

        /// <summary>
        /// This forwarder stays overridable, unlike the others, but it still casts the owner
        /// directly to T0.
        /// </summary>
        protected override XPBaseCollection GetChildCollection(ILinkedOwner linkedOwner)
        {
            return GetChildCollection((T0)linkedOwner);
        }

        protected sealed override ILinked CreateLink(ILinkedOwner linkedOwner, ILinked linked)
        {
            return CreateLink((T0)linkedOwner, (T1)linked);
        }

        protected sealed override void OnLinksChanged(ILinkedOwner e, IList<ILinked> x, IList<ILinked> y)
        {
            // An owner that is not a T0 skips the typed callback without any message.
            if (e is T0 owner)
            {
                OnTypedLinksChanged(
                    owner,
                    (IList<T1>)CollectionHelper2.AddRange<T1>((IEnumerable)x),
                    (IList<T2>)CollectionHelper2.AddRange<T2>((IEnumerable)y));
            }
        }

        protected virtual void OnTypedLinksChanged(T0 owner, IList<T1> links, IList<T2> results)
        {
        }

        protected sealed override void OnLinksRemoved(ILinkedOwner e, IList<ILinked> x)
        {
            if (e is T0 owner)
            {
                OnTypedLinksRemoved(owner, (IList<T1>)CollectionHelper2.AddRange<T1>((IEnumerable)x));
            }
        }

        protected virtual void OnTypedLinksRemoved(T0 owner, IList<T1> links)
        {
        }

        protected override ILinkedOwner GetOwner22222222(ILinked linked)
        {
            return GetOwner22222222((T1)linked);
        }

        public sealed override string GetLinkDescription(ILinkedOwner linkedOwner, ILinked linked)
        {
            return GetLinkDescription((T0)linkedOwner, (T1)linked);
        }

        /// <summary>
        /// Unlike the base version, this casts directly, so while sequencing is on every result
        /// must be a FentavexOid.
        /// </summary>
        protected sealed override void SetSequence(ILinked e, int x)
        {
            if (SequenceEnabled)
            {
                ((FentavexOid)e).SetSequenceNumber(x);
            }
        }
    }
}
