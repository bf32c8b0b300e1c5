/*
 * Links lists of objects to an owner, with hooks that subclasses override. CanLinkAll validates
 * the input and FilterLinks narrows it. LinkAt then creates each link, adds it to the owner's XPO
 * child collection when GetChildCollection supplies one, numbers it and raises OnLinksChanged.
 * UnlinkAll removes objects and raises OnLinksRemoved, and MoveLink and ReplaceAll are built from
 * these two paths. Failures are reported through FailureMessage, which CanLinkAll and UnlinkAll
 * reset.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class LinkStrategyBase : LinkRuleBase, ILinkedListStrategy, ILinkedListOperations, ILinkedEntityStrategy, ILinkStrategy
    {
        public abstract bool SequenceEnabled { get; }

        protected abstract string CategoryLabel { get; }

        protected abstract string TypeLabel { get; }

        /// <summary>
        /// Drops null entries. When duplicates are disallowed and a child collection exists, it
        /// also drops objects already in that collection. With the defaults (duplicates allowed)
        /// only nulls are removed.
        /// </summary>
        protected virtual IList<ILinked> FilterLinks(ILinkedOwner owner, IList<ILinked> links)
        {
            var children = GetChildCollection(owner);
            return links.Where(l => l != null && (AllowsDuplicates || children == null || children.BaseIndexOf(l) < 0)).ToList();
        }

        protected virtual XPBaseCollection GetChildCollection(ILinkedOwner owner) => null;

        protected virtual ILinkedOwner GetOwner22222222(ILinked link) => link.GetOwner();

        protected virtual ILinked CreateLink(ILinkedOwner owner, ILinked link) => link;

        /// <summary>
        /// Objects that are not FentavexOid stay unnumbered, and nothing happens at all while
        /// SequenceEnabled is false.
        /// </summary>
        protected virtual void SetSequence(ILinked link, int sequence)
        {
            if (SequenceEnabled) (link as FentavexOid)?.SetSequenceNumber(sequence);
        }

        /// <summary>
        /// True admits a link on its own; otherwise the links that FilterLinks keeps are admitted.
        /// </summary>
        protected virtual bool CanLink2(ILinkedOwner owner, ILinked link) => false;

        protected virtual void OnLinksChanged(ILinkedOwner owner, IList<ILinked> links, IList<ILinked> results)
        {
        }

        protected virtual void OnLinksRemoved(ILinkedOwner owner, IList<ILinked> links)
        {
        }

        public ILinkStrategyOption LinkOption { get; } = new LinkStrategyOption();

        public virtual bool IsLinkRequired => false;

        public virtual bool IsSingleLink => false;

        public virtual string GetLinkCaption() => $"{CategoryLabel} {TypeLabel}";

        public virtual string GetLinkDescription(ILinkedOwner owner, ILinked link) => $"{TypeLabel}: {link}";

        public bool CanLink(ILinkedOwner owner, ILinked linked) => CanLinkAll(owner, new List<ILinked> { linked });

        public virtual bool CanLinkAll(ILinkedOwner owner, IList<ILinked> linkedList)
        {
            ResetFailureMessage();
            if (owner == null || linkedList == null || linkedList.Count == 0 || linkedList.Contains(null))
            {
                FailureMessage = MessageCatalog.Lookup("Keine Zuordnung möglich, Objekt ungültig!");
                return false;
            }
            // When AllowsNesting is false, an owner may not be linked to itself.
            if (!AllowsNesting && linkedList.Any(l => ReferenceEquals(l, owner)))
            {
                FailureMessage = MessageCatalog.Lookup("Keine Zuordnung möglich, Objekt ungültig!");
                return false;
            }
            // && binds tighter than ||, so this reads: every object is admitted by CanLink2, or
            // else FilterLinks keeps at least one and no failure was flagged during filtering.
            return linkedList.All(l => CanLink2(owner, l)) || FilterLinks(owner, linkedList).Count > 0 && !IsFailure;
        }

        public ILinked Link(ILinkedOwner owner, ILinked linked) => LinkAt(owner, new List<ILinked> { linked }, -1).FirstOrDefault();

        public IList<ILinked> LinkAll(ILinkedOwner owner, IList<ILinked> linkedList) => LinkAt(owner, linkedList, -1);

        /// <summary>
        /// A negative index appends after the owner's existing links.
        /// </summary>
        public virtual IList<ILinked> LinkAt(ILinkedOwner owner, IList<ILinked> linkedList, int index)
        {
            var results = new List<ILinked>();
            if (!CanLinkAll(owner, linkedList)) return results;
            // Filtering is repeated here because CanLinkAll returns only a bool, not the filtered
            // list.
            var links = FilterLinks(owner, linkedList);
            var children = GetChildCollection(owner);
            // Example: with three existing children and index -1, two links get sequence numbers 3
            // and 4; with index 0 they get 0 and 1.
            var sequence = index < 0 ? children?.Count ?? 0 : index;
            foreach (var link in IsSingleLink ? links.Take(1) : links)
            {
                var previous = GetOwner22222222(link);
                if (IsDetachable && previous != null && !ReferenceEquals(previous, owner)) UnlinkAll(previous, new List<ILinked> { link });
                var result = CreateLink(owner, link);
                // A null from CreateLink skips the object without using up a sequence number.
                if (result == null) continue;
                if (children != null && children.BaseIndexOf(result) < 0) children.BaseAdd(result);
                SetSequence(result, sequence++);
                results.Add(result);
            }
            OnLinksChanged(owner, links, results);
            return results;
        }

        public ILinked Unlink(ILinkedOwner owner, ILinked linked) => UnlinkAll(owner, new List<ILinked> { linked }).FirstOrDefault();

        public virtual IList<ILinked> UnlinkAll(ILinkedOwner owner, IList<ILinked> linkedList)
        {
            ResetFailureMessage();
            var children = GetChildCollection(owner);
            // Without a child collection nothing is removed here; an object only counts as removed
            // when GetOwner22222222 reports this owner. With a collection, the result of
            // BaseRemove decides.
            var removed = linkedList.Where(l => l != null && (children == null ? ReferenceEquals(GetOwner22222222(l), owner) : children.BaseRemove(l))).ToList();
            if (removed.Count > 0) OnLinksRemoved(owner, removed);
            return removed;
        }

        public virtual ILinked MoveLink(ILinkedOwner owner, ILinked linked)
        {
            var previous = GetOwner22222222(linked);
            // Detaching from a different previous owner comes first, and Link then runs the full
            // LinkAt checks.
            if (previous != null && !ReferenceEquals(previous, owner)) UnlinkAll(previous, new List<ILinked> { linked });
            return Link(owner, linked);
        }

        /// <summary>
        /// Unlinks the owner's links missing from the list and links the new ones.
        /// </summary>
        public IList<ILinked> ReplaceAll(ILinkedOwner owner, IList<ILinked> linkedList)
        {
            var children = GetChildCollection(owner);
            // Example: children {A, B} and list {B, C} unlink A. B is still a child, so it is
            // filtered out below and only C is linked.
            if (children != null) UnlinkAll(owner, children.OfType<ILinked>().Where(l => !linkedList.Contains(l)).ToList());
            // Without a child collection nothing is unlinked, and the whole list goes to LinkAll.
            return LinkAll(owner, linkedList.Where(l => children == null || children.BaseIndexOf(l) < 0).ToList());
        }

        protected virtual bool IsDetachable => false;

        protected virtual bool AllowsNesting => true;

        protected virtual bool AllowsDuplicates => true;

        protected virtual bool IsFlatMode => false;
    }
}
