/*
 * Restricts linking to tree-shaped elements of one nestable type. FilterLinks first checks that
 * the owner belongs to the tree type and that CanAddLinks accepts the batch. It then checks each
 * object: it must be of the tree type, stay within the nesting depth, be neither the owner nor one
 * of its ancestors, and pass CanAddNestable. Any failure empties the whole result, which
 * CanLinkAll and LinkAt then treat as nothing to link.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract partial class NestableLinkStrategy<T> : LinkStrategyBase
        where T : INestable<T>
    {
        protected abstract int NestingDepth { get; }

        protected abstract bool IsLinkable(ILinked element);
        protected abstract bool HasType(ILinkedOwner element);

        protected override string TypeLabel => ResourceLookup.Get(31837);

        /// <summary>
        /// An object's owner is its parent. A top-level element falls back to ResolveRootOwner, and
        /// a non-nestable object has no owner, so LinkAt never detaches it from a previous one.
        /// </summary>
        protected sealed override ILinkedOwner GetOwner22222222(ILinked obj)
        {
            if (!(obj is INestable<T> nestable))
            {
                return null;
            }

            var forOwner = (ILinkedOwner)nestable.Parent;
            if (forOwner != null)
            {
                return forOwner;
            }

            return ResolveRootOwner(nestable);
        }

        protected internal virtual ILinkedOwner ResolveRootOwner(INestable<T> nestable)
        {
            return nestable.GetRootOwner();
        }

        protected sealed override IList<ILinked> FilterLinks(ILinkedOwner e, IList<ILinked> x)
        {
            FailureMessage = null;
            // When IsProcessingDerived is set, the list passes through unchecked.
            if (IsProcessingDerived)
            {
                return x;
            }

            if (e is null || x is null)
            {
                FailureMessage = MessageCatalog.Lookup("Keine Zuordnung möglich, Objekt ungültig!");
                return new List<ILinked>();
            }

            if (!IsSameTreeType(e))
            {
                FailureMessage = MessageCatalog.Lookup("Elemente haben unterschiedliche Ursprünge.");
                return new List<ILinked>();
            }

            if (!CanAddLinks(e, x))
            {
                var returnList = new List<ILinked>();
                return returnList;
            }

            return FilterNestedLinks(e, x);
        }

        private bool IsSameTreeType(ILinkedOwner linkedOwner)
        {
            // An owner qualifies either as a root of the tree type or as a linkable nestable
            // element itself.
            if (HasType(linkedOwner))
            {
                return true;
            }

            if (linkedOwner is ILinked linked)
            {
                return IsSameTreeType(linked);
            }

            return false;
        }

        private bool IsSameTreeType(ILinked linked)
        {
            return IsLinkable(linked) && linked is INestable<T>;
        }

        private IList<ILinked> FilterNestedLinks(ILinkedOwner e, IList<ILinked> x)
        {
            var returnList = new List<ILinked>();
            foreach (var elem in x)
            {
                if (!IsSameTreeType(elem))
                {
                    FailureMessage = MessageCatalog.Lookup("Elemente haben unterschiedliche Ursprünge.");
                    return new List<ILinked>();
                }

                var child = elem as INestable<T>;

                if (!IsNestDepthValid(e, child))
                {
                    FailureMessage = MessageCatalog.Lookup(
                        "Nestlevel überschritten! (Tiefe des Baums nur {0} Ebenen unterstützt)",
                        new object[] { NestingDepth });
                    return new List<ILinked>();
                }

                // Blocks cycles, such as linking an element under itself or under one of its own
                // descendants.
                if (IsHeirOfTheChild(e, child))
                {
                    FailureMessage = MessageCatalog.Lookup("Das Gruppen gehören zusammen in einem Baum!");

                    return new List<ILinked>();
                }

                if (!CanAddNestable(e, child))
                {
                    return new List<ILinked>();
                }

                returnList.Add(elem);
            }

            return returnList;
        }

        /// <summary>
        /// Walks up from e through Parent. It returns true when it meets x, and false when it
        /// reaches a root of the tree type or an owner that is not nestable. Example: C's parent is
        /// B and B's parent is A, so IsHeirOfTheChild(C, A) is true and A cannot go under C.
        /// </summary>
        private bool IsHeirOfTheChild(ILinkedOwner e, INestable<T> x)
        {
            if (ReferenceEquals(e, x))
            {
                return true;
            }

            if (HasType(e))
            {
                return false;
            }

            if (e is INestable<T> nested)
            {
                return IsHeirOfTheChild((ILinkedOwner)nested.Parent, x);
            }


            return false;
        }

        /// <summary>
        /// Returning false here empties the whole result without setting a FailureMessage.
        /// </summary>
        protected virtual bool CanAddNestable(ILinkedOwner e, INestable<T> x)
        {
            return true;
        }
        protected virtual bool CanAddLinks(ILinkedOwner e, IList<ILinked> x)
        {
            return true;
        }
    }
}
