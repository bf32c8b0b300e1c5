/*
 * Links entities of types T and TRelated many-to-many, with either side allowed to act as the
 * sender. Linking first checks that the sender and every item are on opposite sides. It then adds
 * a link object to the sender's XPO collection and a reverse link object to each item's
 * collection. Unlinking removes target entities from the sender's collection and from every
 * opposite item's collection, then deletes them or hands them back. Subclasses supply the
 * collections, link objects and descriptions, and may override pair validation, target selection
 * and the OnLinked/OnDetached hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Internal;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Services
{
  internal abstract partial class ManyToManyLinker<T, TRelated> : LinkRuleBase, ILinkedCollectionStrategy,
    ILinkedListOperations, ILinkedEntityStrategy, ILinkStrategy
    where T : class, ILinkedManyToMany
    where TRelated : class, ILinkedManyToMany
  {
    #region Protected virtual

    /// <summary>
    /// Called for each sender/item pair in Unlink before anything is removed, and through the
    /// public owner/item overload.
    /// </summary>
    protected abstract string GetLinkDescription(T first, TRelated second);

    /// <summary>
    /// The collection on the given side that holds its link objects; the link and unlink paths
    /// change it only through BaseAdd/BaseRemove.
    /// </summary>
    protected abstract XPBaseCollection GetLinkCollection(ILinkedManyToMany sender);

    protected abstract ILinked GetLinkedItem(ILinkedManyToMany sender, ILinkedManyToMany newItem);

    /// <summary>
    /// Builds the object for the opposite item's collection from the sender and the link object
    /// GetLinkedItem just created.
    /// </summary>
    protected internal abstract ILinked GetReverseLinkedItem(ILinkedManyToMany sender, ILinked newItem);

    #endregion

    #region ILinkStrategy

    public bool CanLink(ILinkedOwner sender, ILinked toLink)
    {
      return CanLinkAll(sender, new List<ILinked> { toLink });
    }

    public bool CanLinkAll(ILinkedOwner sender, IList<ILinked> toLink)
    {
      // Validation hands back the original items on success and an empty list on any rule failure.
      IList<ILinkedManyToMany> manyToManyToken =
        ValidateCanBeLinkedManyToManyIsValid(sender as ILinkedManyToMany,
          CollectionHelper2.AddRange<ILinkedManyToMany>(toLink));
      if (IsFailure)
        return false;

      // An empty result with no recorded failure comes from an empty input or from ValidatePair
      // returning false; both are reported as invalid.
      if (manyToManyToken == null || !manyToManyToken.Any())
      {
        FailureMessage = ApplicationMessagesRepository.LogObjectIsInvalid;
        return false;
      }

      return true;
    }

    /// <returns>
    /// The items to link if the request is valid, otherwise an empty list (check FailureMessage for details).
    /// </returns>
    private IList<ILinkedManyToMany> ValidateCanBeLinkedManyToManyIsValid(ILinkedManyToMany sender,
      IList<ILinkedManyToMany> toLink)
    {
      ResetFailureMessage();
      if (!IsLinked(sender))
      {
        FailureMessage = ApplicationMessagesRepository.LogObjectIsInvalid;
        return new List<ILinkedManyToMany>();
      }

      // With a T sender every item must be TRelated; with a TRelated sender every item must be T.
      if (toLink.Any(x => !IsLinked(x) || (sender is T ? !(x is TRelated) : !(x is T))))
      {
        FailureMessage = ApplicationMessagesRepository.LogObjectIsInvalid;
        return new List<ILinkedManyToMany>();
      }

      // Checking rule for entities
      var toLinkT = new List<T>();
      var toLinkTRelated = new List<TRelated>();
      // Resolves to the static list overload, which replaces both lists: a T sender gives
      // first=[sender], second=items; otherwise first=items, second=[sender].
      AssignLinkingTypeForCurrentMethod(sender, toLink, out toLinkT, out toLinkTRelated);
      // Subclass hook for entity-specific rules; the base version accepts every pair.
      if (!ValidatePair(toLinkT, toLinkTRelated))
      {
        IList<ILinkedManyToMany> list = new List<ILinkedManyToMany>();
        return list;
      }

      return toLink;
    }

    private static bool IsLinked(ILinkedManyToMany currentManager)
    {
      return currentManager is T || currentManager is TRelated;
    }

    protected virtual bool ValidatePair(IList<T> first, IList<TRelated> second)
    {
      return true;
    }

    public ILinked Link(ILinkedOwner sender, ILinked toLink)
    {
      IList<ILinked> related = LinkAll(sender, new List<ILinked> { toLink });
      // The guard receives the condition that one input produced at most one link.
      ArgumentGuard.CastAs(related.Count <= 1, ResourceLookup.Get(31487));
      return related.FirstOrDefault();
    }

    public IList<ILinked> LinkAll(ILinkedOwner sender, IList<ILinked> toLink)
    {
      // These shape checks return an empty list without setting FailureMessage, unlike CanLinkAll.
      if (!(sender is ILinked))
        return new List<ILinked>();
      if (toLink.Any(x => !(x is ILinkedOwner)))
        return new List<ILinked>();

      // Validate that current request can be processed.
      if (!CanLinkAll(sender, toLink) || IsFailure) return new List<ILinked>();

      // Linking objects
      return CreateLinks(sender as ILinkedManyToMany,
        CollectionHelper2.AddRange<ILinkedManyToMany>(toLink));
    }

    /// <param name="toLink">should be instance of either T or TRelated</param>
    /// <returns>Created linked items</returns>
    public IList<ILinked> CreateLinks(ILinkedManyToMany sender, IList<ILinkedManyToMany> toLink)
    {
      // Fetched once for the sender; each item's own collection is fetched inside the loop.
      XPBaseCollection collection1 = GetLinkCollection(sender);
      IList<ILinked> items = new List<ILinked>(toLink.Count);
      foreach (ILinkedManyToMany reference1 in toLink)
      {
        // Create item and save to context (without saving to db)
        ILinked related = GetLinkedItem(sender, reference1);

        int index1 = collection1.BaseAdd(related);

        XPBaseCollection collection2 = GetLinkCollection(reference1);

        ILinked obj = GetReverseLinkedItem(sender, related);

        int num = collection2.BaseAdd(obj);

        items.Add(related);
      }

      // OnLinked runs only when the first input element is non-null, so an empty request creates
      // nothing and raises no hook.
      if (toLink.FirstOrDefault() != null)
        OnLinked(sender, toLink, items);

      return items;
    }

    #endregion

    public ILinked Unlink(ILinkedOwner sender, ILinked toUnlink)
    {
      IList<ILinked> unlinked = UnlinkAll(sender, new List<ILinked> { toUnlink });
      // Success is reported only when exactly one item came back; zero or several give null.
      return unlinked?.Count == 1 ? unlinked[0] : null;
    }

    public IList<ILinked> UnlinkAll(ILinkedOwner sender, IList<ILinked> toUnlink)
    {
      return Unlink(sender as ILinkedManyToMany, CollectionHelper2.AddRange<ILinkedManyToMany>(toUnlink));
    }

    private IList<ILinked> Unlink(ILinkedManyToMany sender, IList<ILinkedManyToMany> toUnlink)
    {
      if (sender == null || toUnlink.IsNullOrEmpty())
        return new List<ILinked>();

      var unlinkedItems = new List<ILinked>(toUnlink.Count);
      // With the default GetTargets, sender t1 with items r1,r2 targets [r1,r2], while a TRelated
      // sender targets only itself.
      IList<ILinked> targetEntities = GetTargets(sender, toUnlink);

      XPBaseCollection collection = GetLinkCollection(sender);
      // Resumed in finally, so events come back on the early return and on exceptions.
      collection.SuspendChangedEvents();
      try
      {
        // нельзя делать unlink для объектов в состоянии delete. 
        if (targetEntities.Cast<FentavexBase>().Any(x =>
          x.IsDeleted || collection.BaseIndexOf(x) < 0))
        {
          // Any one deleted target, or any target missing from the sender's collection, aborts the
          // whole batch with nothing removed; every target must derive from FentavexBase for the
          // cast.
          return unlinkedItems;
        }

        foreach (ILinkedManyToMany toUnlinkItem in toUnlink)
        {
          var message = GetLinkDescription(sender, toUnlinkItem);
          if (StringChecks.IsBlank(message)) throw new FunctionalException(message);
        }

        // Removed entities that CanBeUnlinked accepts are deleted; the ones it refuses form the
        // result.
        foreach (FentavexBase unlinkedItem in UnlinkChildRelatedToParentObjectDirectly(sender, toUnlink, collection,
          targetEntities))
        {
          if (CanBeUnlinked(sender, unlinkedItem as ILinked))
            unlinkedItem.Delete();
          else
            unlinkedItems.Add(unlinkedItem as ILinked);
        }
      }
      finally
      {
        collection.ResumeChangedEvents();
      }

      return unlinkedItems;
    }

    public ILinked MoveLink(ILinkedOwner sender, ILinked toUnlink)
    {
      IList<ILinked> targetLinkedItems = ReplaceAll(sender, new List<ILinked> { toUnlink });

      return targetLinkedItems?.Count == 1 ? targetLinkedItems[0] : null;
    }

    public IList<ILinked> ReplaceAll(ILinkedOwner sender, IList<ILinked> toUnlink)
    {
      var manyToMany = sender as ILinkedManyToMany;
      List<ILinkedManyToMany> items = CollectionHelper2.AddRange<ILinkedManyToMany>(toUnlink);
      // Skips Unlink's deleted/membership and description checks and the event suspension, and
      // never deletes, so callers get the detached items back.
      return UnlinkChildRelatedToParentObjectDirectly(manyToMany, items, GetLinkedCollection(sender),
        GetTargets(manyToMany, items));
    }

    #region Private methods

    private IList<ILinked> UnlinkChildRelatedToParentObjectDirectly(ILinkedManyToMany sender,
      IList<ILinkedManyToMany> toUnlink, XPBaseCollection xpCollection, IList<ILinked> targetEntities)
    {
      // A deleted sender is left untouched; the cast requires the sender to derive from
      // FentavexBase.
      if (((FentavexBase) sender).IsDeleted)
        return new List<ILinked>(0);

      List<ILinked> unlinkedItems = RemoveFromCollections(toUnlink, xpCollection, targetEntities);
      if (unlinkedItems.Any())
      {
        // Raised only when something actually left the sender's collection, and never while
        // IsProcessingDerived is set.
        if (!IsProcessingDerived)
          OnDetached(sender, unlinkedItems);
      }

      return unlinkedItems;
    }

    private List<ILinked> RemoveFromCollections(IList<ILinkedManyToMany> toUnlink, XPBaseCollection xpCollection,
      IList<ILinked> targetEntities)
    {
      var unlinkedItems = new List<ILinked>();
      foreach (ILinked targetEntity in targetEntities)
      {
        // A target counts as unlinked only if it was in the sender's collection; removal from the
        // opposite items' collections is tried regardless.
        if (xpCollection.BaseRemove(targetEntity))
        {
          unlinkedItems.Add(targetEntity);
        }

        // unlink from opposite objects
        foreach (ILinkedManyToMany unlink in toUnlink)
        {
          // Unlink from context(with out call Save method)
          GetLinkCollection(unlink).BaseRemove(targetEntity);
        }
      }

      return unlinkedItems;
    }

    public string GetLinkDescription(ILinkedOwner sender, ILinked toLink)
    {
      // Orders the pair as (T, TRelated) whichever side the sender is on; an item of the wrong
      // type becomes null.
      this.AssignLinkingTypeForCurrentMethod(sender, toLink, out T first, out TRelated second);
      return GetLinkDescription(first, second);
    }

    private void AssignLinkingTypeForCurrentMethod(ILinkedOwner sender, ILinked toLink, out T first,
      out TRelated second)
    {
      if (sender is T tSender)
      {
        first = tSender;
        second = toLink as TRelated;
        return;
      }

      second = sender as TRelated;
      first = toLink as T;
    }

    public XPBaseCollection GetLinkedCollection(ILinkedOwner sender)
    {
      return GetLinkCollection(sender as ILinkedManyToMany);
    }

    protected virtual void OnLinked(ILinkedManyToMany sender, IList<ILinkedManyToMany> toLink,
      IList<ILinked> linkedItems)
    {
    }

    protected virtual void OnDetached(ILinkedOwner sender, IList<ILinked> unlinkedObj)
    {
    }

    private IList<ILinked> GetTargets(ILinkedManyToMany sender, IList<ILinkedManyToMany> toLink)
    {
      AssignLinkingTypeForCurrentMethod(sender, toLink, out List<T> first, out List<TRelated> second);
      return GetTargets(first, second);
    }

    protected virtual IList<ILinked> GetTargets(IList<T> first, IList<TRelated> second)
    {
      // By default the targets are the TRelated side of the pair.
      return second.Cast<ILinked>().ToList();
    }

    private static void AssignLinkingTypeForCurrentMethod(ILinkedManyToMany sender, IList<ILinkedManyToMany> toLink,
      out List<T> first, out List<TRelated> second)
    {
      first = new List<T>();
      second = new List<TRelated>();
      if (sender is T tSender)
      {
        first.Add(tSender);
        // Throws InvalidCastException if any item isn't TRelated; LinkAll checks this first, but
        // the unlink paths rely on the caller.
        second = toLink.Cast<TRelated>().ToList();
        return;
      }

      first = toLink.Cast<T>().ToList();
      // A sender that is neither type adds a null entry here.
      second.Add(sender as TRelated);
    }

    public ILinkedOwner FindOwner(ILinked item)
    {
      // Every call throws, so no owner can be looked up through this strategy.
      throw new NotSupportedException(FrameworkMessagesRepository.NotSupportedGetLinkedOwner);
    }

    #endregion
  }
}
