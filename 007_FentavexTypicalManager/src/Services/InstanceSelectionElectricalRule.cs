/*
 * Configured like InstanceModuleElectricalRule, with the same labels: no sequencing, flat mode
 * taken from the flatMode field, and labels from the message table.
 */
namespace Fentavex.TypicalManager.Services
{
    internal class InstanceSelectionElectricalRule : LinkStrategyBase
    {
        private bool flatMode;

        public override bool SequenceEnabled => false;
        protected override bool IsFlatMode => flatMode;
        protected override string CategoryLabel => ResourceStrings.GetMessage(38068);
        protected override string TypeLabel => ResourceStrings.GetMessage(18082);
    }
}
