/*
 * Declares the service that links ILinked sources to an ILinkedOwner and unlinks them again.
 * Accepts overloads return a bool for whether a link is allowed, alongside a FailMessage string.
 * Link overloads differ by single or list source, optional sequence number, ILinkOption or a
 * multiple-source-types flag, and return the linked objects. UnLink and InternalUnLink have
 * matching shapes for removal.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer
{
    public interface ILinkerService
    {
        string FailMessage { get; }
        /// <summary>
        /// The Accepts overloads take one ILinked, an IEnumerable of IFentavexBase, or a list of
        /// ILinked with or without an ILinkOption.
        /// </summary>
        bool Accepts(ILinkedOwner owner, ILinked source);
        bool Accepts(ILinkedOwner owner, IEnumerable<IFentavexBase> sources);
        bool Accepts(ILinkedOwner owner, IList<ILinked> sources);
        bool Accepts(ILinkedOwner owner, IList<ILinked> sources, ILinkOption linkOption);
        /// <summary>
        /// The unlink-side bool check, taking one owner and one source.
        /// </summary>
        bool CheckUnLinkPermitted(ILinkedOwner owner, ILinked source);
        IList<ILinked> Link(ILinkedOwner owner, IEnumerable<IFentavexBase> sources, int sequenceNumber);
        /// <summary>
        /// TResult is constrained to class and ILinked, so the caller picks the concrete ILinked
        /// type returned.
        /// </summary>
        TResult Link<TResult>(ILinkedOwner owner, ILinked source) where TResult : class, ILinked;
        TResult Link<TResult>(ILinkedOwner owner, ILinked source, int sequenceNumber) where TResult : class, ILinked;
        IList<ILinked> Link(ILinkedOwner owner, IEnumerable<IFentavexBase> sources);
        ILinked Link(ILinkedOwner owner, ILinked source);
        IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources);
        /// <summary>
        /// Keeps the caller's element type, returning IEnumerable&lt;TLinkedSource&gt; rather than
        /// IList&lt;ILinked&gt;.
        /// </summary>
        IEnumerable<TLinkedSource> Link<TLinkedSource>(ILinkedOwner owner, IList<TLinkedSource> sources, int sequenceNumber) where TLinkedSource : ILinked;
        IList<ILinked> Link(ILinkedOwner owner, IList<IFentavexBase> sources, int sequenceNumber);
        IList<ILinked> Link(ILinkedOwner owner, ILinked sources, ILinkOption linkOption);
        ILinked Link(ILinkedOwner owner, ILinked sources, int sequenceNumber);
        IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources, int sequenceNumber);
        IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources, ILinkOption linkOption);
        IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources, bool multipleSourceTypes);
        ILinked UnLink(ILinkedOwner owner, ILinked linkedObject);
        ILinked UnLink(ILinkedOwner owner, ILinked linkedObject, ILinkOption linkOption);
        IList<ILinked> UnLink(ILinkedOwner owner, IList<ILinked> linkedObjects);
        IList<ILinked> UnLink(ILinkedOwner owner, IList<ILinked> linkedObjects, ILinkOption linkOption);
        /// <summary>
        /// InternalUnLink takes the same owner-and-object or owner-and-list shapes as UnLink but
        /// has no ILinkOption overload.
        /// </summary>
        ILinked InternalUnLink(ILinkedOwner owner, ILinked linkedObject);
        IList<ILinked> InternalUnLink(ILinkedOwner owner, IList<ILinked> sources);
    }
}
