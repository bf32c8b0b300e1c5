/*
 * Relation id links: sequencing off, with category and type labels from the message table.
 */
namespace Fentavex.TypicalManager.Services
{
    internal class RelationIdRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;
        protected override string CategoryLabel => ResourceStrings.GetMessage(38119);
        protected override string TypeLabel => ResourceStrings.GetMessage(25661);
    }
}
