/*
 * Five concrete list strategies that only configure LinkStrategyBase. Each takes its category and
 * type labels from ResourceLookup, which GetLinkCaption joins, and sets whether LinkAt numbers the
 * links in sequence.
 */
namespace Fentavex.TypicalManager.Services
{
    internal partial class PlainLinkStrategy : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;

        protected override string CategoryLabel => ResourceLookup.Get(32019);

        protected override string TypeLabel => ResourceLookup.Get(32060);
    }

    internal partial class OrderedLinkStrategy : LinkStrategyBase
    {
        public override bool SequenceEnabled => true;

        /// <summary>
        /// Lets LinkAt unlink an object from a different previous owner before linking it here, so
        /// the object is not left linked to both owners.
        /// </summary>
        protected override bool IsDetachable => true;

        protected override string CategoryLabel => ResourceLookup.Get(32138);

        protected override string TypeLabel => ResourceLookup.Get(32179);
    }

    internal partial class FlatLinkStrategy : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;

        /// <summary>
        /// Of the five strategies here, only this one turns flat mode on; the others keep the base
        /// default of false.
        /// </summary>
        protected override bool IsFlatMode => true;

        protected override string CategoryLabel => ResourceLookup.Get(1640);

        protected override string TypeLabel => ResourceLookup.Get(1766);
    }

    internal partial class SimpleLinkStrategy : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;

        protected override string CategoryLabel => ResourceLookup.Get(32309);

        protected override string TypeLabel => ResourceLookup.Get(32374);
    }

    internal partial class SequencedLinkStrategy : LinkStrategyBase
    {
        public override bool SequenceEnabled => true;

        protected override string CategoryLabel => ResourceLookup.Get(32435);

        protected override string TypeLabel => ResourceLookup.Get(32494);
    }
}
