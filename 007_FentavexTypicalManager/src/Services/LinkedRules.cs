/*
 * LinkedRuleBase gives linked-item rules sequencing, a MatchesLinked test that each subclass
 * supplies, and a product item linker fetched on first use. The five partial subclasses here add
 * only a category label and share one type label.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class LinkedRuleBase : LinkStrategyBase
    {
        private IProductItemLinker productItemLinker;

        /// <summary>
        /// Each subclass decides here whether a linked item belongs to it.
        /// </summary>
        protected abstract bool MatchesLinked(ILinked linked);

        /// <summary>
        /// The first read asks ProductLinkService for the linker and caches it in the field; a null
        /// result is not cached, so the call repeats on the next read.
        /// </summary>
        private IProductItemLinker ProductItemLinker => productItemLinker ?? (productItemLinker = ProductLinkService.GetProductItemLinker());

        public override bool SequenceEnabled => true;
    }

    internal partial class LinkedFilterRule : LinkedRuleBase
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(37402);
        protected override string TypeLabel => ResourceStrings.GetMessage(25661);
    }

    internal partial class LinkedPanelRule : LinkedRuleBase
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(34289);
        protected override string TypeLabel => ResourceStrings.GetMessage(25661);
    }

    internal partial class SpareModuleIoRule : LinkedRuleBase
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(38374);
        protected override string TypeLabel => ResourceStrings.GetMessage(25661);
    }

    internal partial class LinkedElectricalRule : LinkedRuleBase
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(38393);
        protected override string TypeLabel => ResourceStrings.GetMessage(25661);
    }

    internal partial class LinkedSoftwareRule : LinkedRuleBase
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(38422);
        protected override string TypeLabel => ResourceStrings.GetMessage(25661);
    }
}
