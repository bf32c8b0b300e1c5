/*
 * Configures panel location links: sequencing on, links can be detached, and both labels come from
 * the message table.
 */
namespace Fentavex.TypicalManager.Services
{
    internal class PanelLocationRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => true;
        protected override bool IsDetachable => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(1640);
        protected override string TypeLabel => ResourceStrings.GetMessage(18082);
    }
}
