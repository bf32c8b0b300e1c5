/*
 * Seven link strategies that only configure the shared base with sequencing, a category label and
 * a type label; none overrides any behavior. DerivedOnlyRule and DerivedLocationRule are the ones
 * with sequencing on, and OptionalRule alone also sets AllowsDuplicates to false. The first two
 * share one type label, OptionalRule has its own, and the last four share another.
 */
namespace Fentavex.TypicalManager.Services
{
    internal class PlainRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;
        protected override string CategoryLabel => ResourceStrings.GetMessage(37891);
        protected override string TypeLabel => ResourceStrings.GetMessage(18082);
    }

    internal class DerivedOnlyRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(35933);
        protected override string TypeLabel => ResourceStrings.GetMessage(18082);
    }

    internal class OptionalRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;
        /// <summary>
        /// Turns duplicate links off for this rule only; the other six keep the base's setting.
        /// </summary>
        protected override bool AllowsDuplicates => false;
        protected override string CategoryLabel => ResourceStrings.GetMessage(36053);
        protected override string TypeLabel => ResourceStrings.GetMessage(31837);
    }

    internal class PlainLocationRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;
        protected override string CategoryLabel => ResourceStrings.GetMessage(39146);
        protected override string TypeLabel => ResourceStrings.GetMessage(17952);
    }

    /// <summary>
    /// PlainRuleQ and PlainRuleU differ from PlainLocationRule only in their category labels.
    /// </summary>
    internal class PlainRuleQ : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;
        protected override string CategoryLabel => ResourceStrings.GetMessage(39179);
        protected override string TypeLabel => ResourceStrings.GetMessage(17952);
    }

    internal class DerivedLocationRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(39238);
        protected override string TypeLabel => ResourceStrings.GetMessage(17952);
    }

    internal class PlainRuleU : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;
        protected override string CategoryLabel => ResourceStrings.GetMessage(39668);
        protected override string TypeLabel => ResourceStrings.GetMessage(17952);
    }
}
