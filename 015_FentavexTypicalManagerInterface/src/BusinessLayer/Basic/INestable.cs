/*
 * Builds a tree contract in three layers: an untyped Parent link, a typed layer that adds
 * Children, and a full layer that also makes each node a linked, ordered owner with a root lookup.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface INestable
    {
        INestable Parent { get; }
    }

    public interface INestableBase<T> : INestable where T : INestableBase<T>, INestable
    {
        /// <summary>
        /// The new keyword hides INestable.Parent, so typed callers get T while callers through
        /// INestable still see the untyped property.
        /// </summary>
        new T Parent { get; }
        IList<T> Children { get; }
    }

    public interface INestable<T> : INestableBase<T>, INestable, ILinkedOwner, ILinked, ISequenceNumber where T : INestable<T>, INestable
    {
        ILinkedOwner GetRootOwner();
    }
}
