using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Shared base of list-style strategies; the virtual flags below select sequenced, flat,
    /// detachable or nesting behaviour.
    /// </summary>
    internal abstract class LinkStrategyBase : LinkRuleBase, ILinkedListStrategy, ILinkedListOperations, ILinkedEntityStrategy, ILinkStrategy
    {
        public abstract bool SequenceEnabled { get; }

        protected abstract string CategoryLabel { get; }

        protected abstract string TypeLabel { get; }

        protected abstract IList<ILinked> FilterLinks(ILinkedOwner owner, IList<ILinked> links);

        protected abstract XPBaseCollection GetChildCollection(ILinkedOwner owner);

        /// <summary>
        /// Returns the owner a link currently hangs under, or null.
        /// </summary>
        protected abstract ILinkedOwner GetOwner22222222(ILinked link);

        protected abstract ILinked CreateLink(ILinkedOwner owner, ILinked link);

        protected abstract void SetSequence(ILinked link, int sequence);

        protected virtual bool IsDetachable => false;

        protected virtual bool AllowsNesting => true;

        protected virtual bool AllowsDuplicates => true;

        protected virtual bool IsFlatMode => false;
    }
}
