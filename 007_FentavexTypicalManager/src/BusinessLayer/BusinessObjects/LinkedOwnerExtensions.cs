/*
 * Walks owner chains of linked items to find a project, the root owner, the topmost product, and
 * type-based views of an owner. Each walk starts from the given item and follows the owner
 * returned by GetOwner. GetRoot and GetRootTypedPart record visited items, so an owner loop ends
 * the walk instead of running forever. A null start gives null, or the null itself for GetRoot.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;



namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class LinkedOwnerExtensions
    {
        [CanBeNull]
        public static IProject GetProject([CanBeNull] this ILinkedOwner e)
        {
            // Each pass either returns or moves one step up, and only a ProjectProduct moves up;
            // any other type stops the walk with null.
            while (e != null)
            {
                switch (e)
                {
                    case IProject x: return x;
                    // A hardware product's own Project is taken as final, even when it is null;
                    // its owners are not searched.
                    case IHardwareProduct x: return x.Project;
                    // A ProjectProduct with no Project falls back to its owner, which is then
                    // tested by the same switch.
                    case ProjectProduct x: e = x.Project ?? x.GetOwner(); break;
                    default: return null;
                }
            }
            return null;
        }

        /// <summary>
        /// The owner at the top of the owner chain; an owner that owns itself ends the walk.
        /// </summary>
        public static ILinkedOwner GetRoot([CanBeNull] this ILinkedOwner e)
        {
            var seen = new HashSet<ILinkedOwner>();
            // seen.Add runs last, so on a loop the item seen twice is returned. For A owned by B
            // owned by A, starting at A: A is added, e becomes B, B is added, e becomes A, A is
            // already seen, and A is returned.
            while (e is ILinked linked && linked.GetOwner() is ILinkedOwner owner && seen.Add(e))
                e = owner;
            return e;
        }

        /// <summary>
        /// The topmost product in the item's owner chain, or null when the chain holds none.
        /// </summary>
        public static IProduct GetRootTypedPart([CanBeNull] this ILinked e)
        {
            IProduct product = null;
            var seen = new HashSet<object>();
            // The start item itself is never tested; the walk begins with its owner.
            for (var owner = e?.GetOwner(); owner != null && seen.Add(owner); owner = (owner as ILinked)?.GetOwner())
                product = owner as IProduct ?? product;
            return product;
        }

        internal static bool TryGetRootDerived([CanBeNull] this ILinkedOwner e, [CanBeNull] out IRootDerived rootDerived)
        {
            var x = e as IRootDerived;
            if (x != null)
            {
                rootDerived = x;
                return true;
            }
            rootDerived = null;
            return false;
        }

        [CanBeNull]
        public static ISessionProvider GetSessionProvider([CanBeNull] this ILinkedOwner e)
        {
            var x = e as IFentavexBase;
            // Owners that are not IFentavexBase have no session provider and give null.
            return x != null ? FentavexBaseExtensions.AsSessionProvider(x) : null;
        }
    }
}
