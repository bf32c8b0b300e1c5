/*
 * Two list strategies share a base that turns sequence numbering off and fixes the type label.
 * Each subclass adds its own category label, and ToggleableLinkStrategy reports flat mode from its
 * _flatMode field.
 */
namespace Fentavex.TypicalManager.Services
{
    internal abstract partial class BaseNestingStrategy : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;

        protected override string TypeLabel => ResourceLookup.Get(32004);
    }

    internal class CategorizedLinkStrategy : BaseNestingStrategy
    {
        protected override string CategoryLabel => ResourceLookup.Get(31932);
    }

    internal partial class ToggleableLinkStrategy : BaseNestingStrategy
    {
        private bool _flatMode;

        protected override bool IsFlatMode => _flatMode;

        protected override string CategoryLabel => ResourceLookup.Get(31967);
    }
}
